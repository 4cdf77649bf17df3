/*
 * Builds Oracle SQL text for three letter reports and runs it through the base class, so the
 * behaviour depends on the order of clauses and on how optional filters are joined on.
 * GetUnPledgeRptData puts together a main query of unpledge rows and a query of signatories. It
 * sends both as named queries to ExecuteQueryUsingThread and returns the class's loDataSet.
 * GetRTAListForRTARematSetupLetter and GetRRNForRTARematSetupLetter each build one remat query and
 * return the table from ExecuteDataTable. Every method sets lcErrorMessage to "OK" on success, or
 * to the stack trace and returns null when an exception is caught.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Data.Common;

namespace TelraVio
{
    public partial class RptLetters : ValidateConnection
    {

        /// <summary>
        /// Each optional range needs both of its bounds to be non-blank and, except for the PRN
        /// range, its own flag: lbAlpha for client names, lbCodeWise for BO IDs and lbNone for the
        /// listed clients. A range with one blank bound is ignored rather than left open.
        /// </summary>
        public DataSet GetUnPledgeRptData(int lnFirmNumber, string lcSortOption,
             bool lbCodeWise, string lcClientBoIdFrom, string lcClientBoIdTo,
             bool lbAlpha, string lcClientNameFrom, string lcClientNameTo,
             bool lbNone, string lcUdsClients,
             string lcPrnNoFrom, string lcPrnNoTo,
             DateTime ldDateFrom, DateTime ldDateTo,
             bool vIsBranchlogin, string vFinancialyear, string vUsername,string vReportoutput, ref string lcErrorMessage,
             bool lbReturnError = false)
        {
            // Collects the optional filter clauses. Each one starts with "And", so the whole
            // string can follow the fixed WHERE conditions directly.
            string lcCriteria = string.Empty;
            string lcOrderBy = string.Empty;
            StringBuilder loSb = null;
            StringBuilder loSb1 = null;

            try
            {
                loSb = new StringBuilder();
                loSb1 = new StringBuilder();

                // The non-short-circuit & evaluates all three operands but gives the same result
                // as &&, because IsNullOrWhiteSpace has no side effects. For example, a From of
                // "A" with a blank To adds no name filter at all.
                if (!string.IsNullOrWhiteSpace(lcClientNameFrom)
                    & !string.IsNullOrWhiteSpace(lcClientNameTo)
                    & lbAlpha)
                {
                    // Both bounds are inclusive and compared as strings after trimming. With a
                    // range of 'A' to 'M', a client named exactly 'M' is included, but 'MARK'
                    // sorts after 'M' and is left out.
                    lcCriteria += string.Format(" And (trim(TBLCDSLCLMAST.cClientname) >= '{0}' ", EscapeSqlText(lcClientNameFrom));
                    lcCriteria += string.Format(" And trim(TBLCDSLCLMAST.cClientname) <= '{0}' )", EscapeSqlText(lcClientNameTo));
                }
                if (!string.IsNullOrWhiteSpace(lcClientBoIdFrom)
                    & !string.IsNullOrWhiteSpace(lcClientBoIdTo)
                    & lbCodeWise)
                {

                    // Unlike the name range, the BO ID is compared without trimming.
                    lcCriteria += string.Format(" And (TBLCDSLCLMAST.Cclientboid >= '{0}' ", EscapeSqlText(lcClientBoIdFrom));
                    lcCriteria += string.Format(" And TBLCDSLCLMAST.Cclientboid <= '{0}' )", EscapeSqlText(lcClientBoIdTo));
                }
                if (!string.IsNullOrWhiteSpace(lcUdsClients) & lbNone)
                {
                    // The text from BuildSqlTextList goes straight after "in", so it has to be a
                    // complete parenthesised list.
                    lcCriteria += string.Format(" And  TBLCDSLCLMAST.Cclientboid in {0} ", BuildSqlTextList(lcUdsClients));
                }
                if (!string.IsNullOrWhiteSpace(lcPrnNoFrom)
                     && !string.IsNullOrWhiteSpace(lcPrnNoTo))
                {
                    // Because the left side is a number, Oracle converts the quoted bound to a
                    // number. The range is therefore numeric: serial 9 falls within '2' to '10',
                    // although it would not as text.
                    lcCriteria += string.Format(" And (to_number(Rtrim(ltrim(TBLCDSLUNPLEDGEDTL.nserialno))) >= '{0}' ", EscapeSqlText(lcPrnNoFrom));
                    lcCriteria += string.Format(" And to_number(Rtrim(ltrim(TBLCDSLUNPLEDGEDTL.nserialno))) <= '{0}' )", EscapeSqlText(lcPrnNoTo));
                }
                // The match is exact and case-sensitive, so only "Digital" limits the rows to
                // clients whose back-office digital status is 'Y'.
                if(vReportoutput == "Digital")
                {
                    lcCriteria += string.Format(" And tblcdslclbackoffdetails.cDigitalStatus = 'Y' ");
                }
                if (vIsBranchlogin == true)
                {
                    // The subquery opens its parenthesis here and closes it in the next clause, so
                    // the two appends must stay together. The allowed branches are the operator's
                    // branches for the financial year, united with the sub-branches where the
                    // operator has Callowdplogin 'Y'.
                    lcCriteria += string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlText(vFinancialyear), lnFirmNumber, EscapeSqlText(vUsername));
                    lcCriteria += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", lnFirmNumber, EscapeSqlText(vUsername));
                }

                // Any value other than "Alpha", null included, sorts by BO ID first and name
                // second. The remaining keys are shared by both orders.
                if (lcSortOption == "Alpha")
                {
                    lcOrderBy = string.Format(" order by TBLCDSLCLMAST.cclientname,TBLCDSLCLMAST.cclientboid, TBLCDSLUNPLEDGEDTL.dtransactiondate, cpledgeeboid, TBLCDSLUNPLEDGEDTL.nserialno,TBLCDSLUNPLEDGEDTL.cisincode, TBLCDSLUNPLEDGEDTL.nsubtransaction ");
                }
                else
                {
                    lcOrderBy = string.Format(" order by TBLCDSLCLMAST.cclientboid,TBLCDSLCLMAST.cclientname, TBLCDSLUNPLEDGEDTL.dtransactiondate, cpledgeeboid, TBLCDSLUNPLEDGEDTL.nserialno,TBLCDSLUNPLEDGEDTL.cisincode, TBLCDSLUNPLEDGEDTL.nsubtransaction ");
                }

                // In the old Oracle join syntax, (+) marks the optional side. Holder names, DP
                // master, ISIN and security type may be missing, but client details, back-office
                // details and branch are required. A client that lacks any of these required rows
                // yields no letter rows.
                loSb.AppendLine("select TBLCDSLUNPLEDGEDTL.nfirmnumber,TBLCDSLUNPLEDGEDTL.nserialno, TBLCDSLUNPLEDGEDTL.cpledgorboid, TBLCDSLUNPLEDGEDTL.npledgesequenceno, TBLCDSLUNPLEDGEDTL.cisincode, TBLCDSLISIN.cisinshortname,  ");
                loSb.AppendLine(" tblcdslisinsectype.csecuritytypedescription as  csecuritytype, nquantity, npledgevalue, TBLCDSLCLMAST.cdpinternalreferenceno,cpledgeeboid, ");
                loSb.AppendLine(" TBLCDSLUNPLEDGEDTL.cagreementno, TBLCDSLUNPLEDGEDTL.dtransactiondate, TBLCDSLCLMAST.cclientname, ");
                loSb.AppendLine(" initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS1,'')) as CCLIENTADDRESS1,initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS2,'')) as CCLIENTADDRESS2 , initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS3,'')) as CCLIENTADDRESS3, ");
                // decode treats the null that nvl gives for a missing city as equal to '', so only
                // the pin part remains. For example, a null city gives 'Pin : ' followed by the
                // pincode, and 'city' gives 'City, Pin : ' followed by the pincode.
                loSb.AppendLine(" initcap(TBLCDSLCLDETAILS.CCLIENTCITY) as CCLIENTCITY,initcap(TBLCDSLCLDETAILS.CCLIENTSTATE) as CCLIENTSTATE,initcap(TBLCDSLCLDETAILS.cclientcountry) as cclientcountry ,  decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',TRIM(initcap(nvl(TBLCDSLCLDETAILS.cclientcity,'')))||', ') || 'Pin : ' || nvl(TBLCDSLCLDETAILS.cclientpincode,'')  AS cclientcityPin, ");
                loSb.AppendLine(" nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,' ') as CCLIENTTELEPHONENO, ");
                loSb.AppendLine(" nvl(TBLCDSLCLDETAILS.cclientfaxno,' ') as cclientfaxno, TBLCDSLCLDETAILS.cemailaddress,  ");
                loSb.AppendLine(" nvl(TBLCDSLDPMAST.cdpname, ' ') as cdpname, TBLCDSLUNPLEDGEDTL.nsubtransaction, ");
                // Only the ends are trimmed, so a missing middle part leaves a double space. For
                // example, suffix null, title 'Mr', first 'Ravi', middle null and last 'K' builds
                // ' Mr Ravi  K', which trims to 'Mr Ravi  K'.
                loSb.AppendLine(" trim(nvl(TBLCDSLCUSTSTHOLDER.cshsuffix, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cshtitle, '') || ' ' || ");
                loSb.AppendLine("      nvl(TBLCDSLCUSTSTHOLDER.cshfirstname, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cshmiddlename, '') || ' ' || ");
                loSb.AppendLine("       nvl(TBLCDSLCUSTSTHOLDER.cshlastname, '')) as cClientShName, ");
                loSb.AppendLine(" trim(nvl(TBLCDSLCUSTSTHOLDER.cthsuffix, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cthtitle, '') || ' ' || ");
                loSb.AppendLine("      nvl(TBLCDSLCUSTSTHOLDER.cthfirstname, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cthmiddlename, '') || ' ' || ");
                loSb.AppendLine("       nvl(TBLCDSLCUSTSTHOLDER.cthlastname, '')) as cClientThName, ");
                loSb.AppendLine(" tblcdslbrmast.cbranchcode,tblcdslbrmast.cbranchname,TBLCDSLCLDETAILS.Citpannumber,TBLCDSLCLDETAILS.Cemailaddress,tblcdslclbackoffdetails.cemailaddresscc,tblcdslclbackoffdetails.cemailaddressbcc ");
                loSb.AppendLine(" from TBLCDSLCLDETAILS, TBLCDSLCUSTSTHOLDER, TBLCDSLDPMAST, TBLCDSLUNPLEDGEDTL, TBLCDSLISIN,tblcdslisinsectype, TBLCDSLCLMAST,tblcdslbrmast,tblcdslclbackoffdetails ");
                loSb.AppendLine(" where TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid ");
                loSb.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber ");
                loSb.AppendLine(" and TBLCDSLCLMAST.cclientboid = tblcdslclbackoffdetails.cclientboid ");
                loSb.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = tblcdslclbackoffdetails.nfirmnumber ");
                loSb.AppendLine(" and  TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode ");
                loSb.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber ");
                loSb.AppendLine(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTSTHOLDER.cclientboid(+) ");
                loSb.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTSTHOLDER.nfirmnumber(+) ");
                loSb.AppendLine(" and TBLCDSLUNPLEDGEDTL.nquantity > 0 ");
                // The DP master is matched on the first eight characters of the pledgee BO ID.
                loSb.AppendLine(" and substr(cpledgeeboid, 1, 8) = TBLCDSLDPMAST.ndpid(+) ");
                // AppendFormat adds no line break, so the leading space on the next fragment is
                // what keeps the tokens apart.
                loSb.AppendFormat(" and TBLCDSLUNPLEDGEDTL.nfirmnumber = {0} ", lnFirmNumber);
                loSb.AppendLine(" and TBLCDSLUNPLEDGEDTL.cisincode = TBLCDSLISIN.cisincode(+) ");
                loSb.AppendLine(" and TBLCDSLISIN.csecuritytype = tblcdslisinsectype.csecuritytype(+)  ");
                loSb.AppendFormat(" and TBLCDSLUNPLEDGEDTL.nfirmnumber = {0} ", lnFirmNumber);
                loSb.AppendLine(" and TBLCDSLUNPLEDGEDTL.nquantity > 0 ");
                loSb.AppendLine(" and TBLCDSLUNPLEDGEDTL.cpledgorboid = TBLCDSLCLMAST.cclientboid ");
                loSb.AppendLine(" and TBLCDSLUNPLEDGEDTL.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                // The dates are written in the same day/month/year order as the to_date mask.
                // to_date yields midnight, so if dtransactiondate carries a time, a transaction
                // later on the To day falls outside the range.
                loSb.AppendFormat(" and TBLCDSLUNPLEDGEDTL.dtransactiondate >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                loSb.AppendFormat(" and TBLCDSLUNPLEDGEDTL.dtransactiondate <= to_date('{0}', 'dd/mm/yyyy') ", ldDateTo.ToString("dd/MM/yyyy"));

                // The optional filters go in only after every fixed condition, since each one
                // starts with "And".
                if (!string.IsNullOrWhiteSpace(lcCriteria))
                {
                    loSb.AppendLine(lcCriteria);
                }
               
                // ORDER BY has to be the last part of the query text.
                loSb.AppendLine(lcOrderBy);

                // This second query returns each signatory of the firm joined with the firm's
                // report-13 rows, along with their print-signature flag.
                loSb1.AppendFormat(" select  TBLCDSLSIGNATORY.nfirmnumber,TBLCDSLREPORT.cprintsignature,TBLCDSLSIGNATORY.cauthorisedsignatory ");
                loSb1.AppendFormat(" from TBLCDSLSIGNATORY,TBLCDSLREPORT ");
                loSb1.AppendFormat(" where TBLCDSLSIGNATORY.nfirmnumber = {0} and TBLCDSLSIGNATORY.nfirmnumber=TBLCDSLREPORT.nfirmnumber ", lnFirmNumber);
                loSb1.AppendFormat(" and TBLCDSLREPORT.nreportcode=13 ");

                // Each entry pairs the query text with a table name. "TblMain" and "TblAuthSign"
                // are the names under which consumers of the returned DataSet find the two
                // results.
                List<lcQueryList> lcqueryColl = new List<lcQueryList>();

                lcQueryList lcQryinfo = new lcQueryList();
                lcQueryList lcQryinfo1 = new lcQueryList();

                lcQryinfo.lcQuery = loSb.ToString();
                lcQryinfo.lcTableName = "TblMain";

                lcQryinfo1.lcQuery = loSb1.ToString();
                lcQryinfo1.lcTableName = "TblAuthSign";

                lcqueryColl.Add(lcQryinfo);
                lcqueryColl.Add(lcQryinfo1);

                // loDataSet is returned after this call, without any check of its contents.
                ExecuteQueryUsingThread(lcqueryColl);

                lcErrorMessage = "OK";
                if (lbReturnError)
                {
                    // With lbReturnError, both query texts are appended after "OK" on new lines,
                    // so callers that compare the message with "OK" will see a different value.
                    lcErrorMessage += System.Environment.NewLine + "Query : " + loSb.ToString() + System.Environment.NewLine + loSb1.ToString();
                }
                return loDataSet;
            }

            catch (Exception err)
            {
                // The stack trace is stored rather than err.Message.
                lcErrorMessage = err.StackTrace.ToString();
                return null;
            }
        }


        /// <summary>
        /// Lists the distinct active RTAs whose ISINs have remat entries for the firm within the
        /// entry-date range, where the RRN status is 'S' or blank and the status flag is 'E'.
        /// </summary>
        public DataTable GetRTAListForRTARematSetupLetter(long lnFirmNumber, DateTime ldDateFrom, DateTime ldDateTo, ref string lcErrorMessage)
        {
            StringBuilder loSb = null;

            try
            {
                loSb = new StringBuilder();

                // The constant 0 takes the place of the firm number, so DISTINCT collapses the
                // rows to one per RTA name and id.
                loSb.AppendLine(" select distinct 0 as  nfirmnumber, TBLCDSLRTAMAST.crtafirstname as CRTANAME, ");
                loSb.AppendLine(" TBLCDSLRTAMAST.nrtaid as NRTACODE                                            ");
                loSb.AppendLine(" FRom TBLCDSLRTAMAST, TBLCDSLREMAT, TBLCDSLISIN                                       ");
                loSb.AppendLine(" where TBLCDSLREMAT.cisincode = TBLCDSLISIN.cisincode                             ");
                loSb.AppendLine(" and TBLCDSLISIN.nrtaid = TBLCDSLRTAMAST.nrtaid                                   ");
                loSb.AppendLine(" and TBLCDSLRTAMAST.crtastatus = 'A'                                         ");
                loSb.AppendFormat("  and TBLCDSLREMAT.nfirmnumber = {0} ", lnFirmNumber);
                // nvl maps a null status to ' ', so the test accepts both a null status and a
                // single space as not yet set.
                loSb.AppendFormat("  and ((TBLCDSLREMAT.crrnstatus = 'S' or nvl(TBLCDSLREMAT.crrnstatus, ' ') = ' ') and TBLCDSLREMAT.cstatusflag = 'E')            ");
                loSb.AppendFormat("  and TBLCDSLREMAT.dentrydate >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                loSb.AppendFormat("  and TBLCDSLREMAT.dentrydate <= to_date('{0}', 'dd/mm/yyyy')", ldDateTo.ToString("dd/MM/yyyy"));

                // "OK" is set before the query runs. If ExecuteDataTable throws, the catch block
                // replaces it.
                lcErrorMessage = "OK";

                return ExecuteDataTable(loSb.ToString());

            }
            catch (Exception err)
            {
                lcErrorMessage = err.StackTrace.ToString();
                return null;
            }
        }


        /// <summary>
        /// Lists the distinct remat RRN numbers with their active RTA for the firm and date range,
        /// using the same status tests as GetRTAListForRTARematSetupLetter. Unlike that method, it
        /// keeps the real firm number.
        /// </summary>
        public DataTable GetRRNForRTARematSetupLetter(int lnFirmNumber, DateTime ldDateFrom, DateTime ldDateTo, long? lnSrNo, ref string lcErrorMessage)
        {
            string loStr = string.Empty;

            try
            {
                loStr = "   select distinct TBLCDSLREMAT.nfirmnumber as nfirmnumber, TBLCDSLREMAT.nrrnnumber as nrrnnumber, ";
                loStr += "  TBLCDSLRTAMAST.NRTAID,TBLCDSLRTAMAST.crtafirstname as crtafirstname ";
                loStr += "  from TBLCDSLRTAMAST, TBLCDSLREMAT, TBLCDSLISIN ";
                loStr += "  where TBLCDSLISIN.nrtaid = TBLCDSLRTAMAST.nrtaid ";
                loStr += "  and TBLCDSLREMAT.cisincode = TBLCDSLISIN.cisincode ";
                loStr += "  and TBLCDSLRTAMAST.crtastatus = 'A' ";
                loStr += string.Format("  and TBLCDSLREMAT.nfirmnumber = {0} ", lnFirmNumber);
                loStr += "  and ((TBLCDSLREMAT.crrnstatus = 'S' or nvl(TBLCDSLREMAT.crrnstatus, ' ') = ' ') and TBLCDSLREMAT.cstatusflag = 'E')            ";
                loStr += string.Format(" and TBLCDSLREMAT.dentrydate >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                loStr += string.Format(" and TBLCDSLREMAT.dentrydate <= to_date('{0}', 'dd/mm/yyyy') ", ldDateTo.ToString("dd/MM/yyyy"));

                // Both null and 0 leave out the RRN filter. A value of 1205, for example, adds
                // "nrrnnumber = 1205".
                if (lnSrNo != null)
                {
                    if (lnSrNo != 0)
                    {
                        loStr += string.Format(" and  TBLCDSLREMAT.nrrnnumber = {0} ", lnSrNo);

                    }

                }
                lcErrorMessage = "OK";

                return ExecuteDataTable(loStr.ToString());

            }
            catch (Exception err)
            {
                lcErrorMessage = err.StackTrace.ToString();
                return null;
            }
        }
    }
}
