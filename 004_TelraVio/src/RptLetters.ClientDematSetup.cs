/*
 * Builds Oracle SQL for demat setup and close letters: client or DRN lists chosen by status and
 * date range, and the full data set for printing setup letters. The list methods each run one
 * statement through ExecuteDataTable and return its table. GetDataForClientDematSetupLetterData
 * builds a filter string, an ORDER BY, a main query and a signatory query, runs both by name
 * through ExecuteQueryUsingThread and returns loDataSet. Text values are quoted after
 * EscapeSqlText or listed by BuildSqlTextList; numbers and dates go straight into the statement.
 * Every method sets the ref message to "OK" on success, and on an exception stores the stack trace
 * and returns null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace TelraVio
{
    public partial class RptLetters:ValidateConnection
    {

        #region DRN Single Demat Setup Letter
        /// <summary>
        /// Returns one row per distinct firm, DRN and client for requests in setup state (DRN
        /// status 'S' or pending status exactly 'Setup') whose setup date is in the inclusive
        /// range. When lnDrnno has a value the list narrows to that one DRN, still subject to the
        /// date range; when it is null, every DRN in range is listed.
        /// </summary>
        public DataTable GetDrnSingleClientDematSetupLetter(long lnFirmNumber, DateTime ldDateFrom, DateTime ldToDate, long? lnDrnno, Boolean vIsBranchlogin, string vFinancialyear, string vUsername, ref string lcErrorMessage)
        {
            StringBuilder lcSqlQuery = null;
            string lcFilter = string.Empty;
            try
            {
                lcSqlQuery = new StringBuilder();
                lcSqlQuery.AppendLine(" select distinct TBLCDSLPHYSICALTODEMAT.nfirmnumber as nfirmnumber, ");
                lcSqlQuery.AppendLine(" TBLCDSLPHYSICALTODEMAT.ndematrequestnumber as ndematrequestnumber, ");
                lcSqlQuery.AppendLine(" TBLCDSLCLMAST.Cclientboid,TBLCDSLCLMAST.cclientname as cclientname ");
                lcSqlQuery.AppendLine(" from TBLCDSLCLMAST, TBLCDSLPHYSICALTODEMAT ");
                lcSqlQuery.AppendLine(" where TBLCDSLPHYSICALTODEMAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                lcSqlQuery.AppendLine(" and TBLCDSLPHYSICALTODEMAT.cclientboid = TBLCDSLCLMAST.cclientboid ");
                lcSqlQuery.AppendFormat(" and TBLCDSLPHYSICALTODEMAT.nfirmnumber = {0} ", lnFirmNumber);
                // These status tests compare exact text with no trimming or case folding, unlike
                // the pending-status test in the rejection query.
                lcSqlQuery.AppendLine(" and (TBLCDSLPHYSICALTODEMAT.cdrnstatus = 'S' or TBLCDSLPHYSICALTODEMAT.cdematpendingstatus = 'Setup') ");
                lcSqlQuery.AppendFormat(" and TBLCDSLPHYSICALTODEMAT.ddrnsetupdate >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                lcSqlQuery.AppendFormat(" and TBLCDSLPHYSICALTODEMAT.ddrnsetupdate <=  to_date('{0}', 'dd/mm/yyyy') ", ldToDate.ToString("dd/MM/yyyy"));
                if (lnDrnno.HasValue)
                {
                    // The nullable is formatted through its boxed value, so a DRN with a value
                    // prints as a plain number.
                    lcSqlQuery.AppendFormat(" and TBLCDSLPHYSICALTODEMAT.ndematrequestnumber = {0} ", lnDrnno);
                }
                // Branch users are limited to branches listed for them plus sub-branches with DP
                // login allowed. The subquery's parenthesis opens in the first fragment and closes
                // in the second, so both must stay together.
                if (vIsBranchlogin == true)
                {
                    lcSqlQuery.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlText(vFinancialyear), lnFirmNumber, EscapeSqlText(vUsername));
                    lcSqlQuery.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", lnFirmNumber, EscapeSqlText(vUsername));
                }

                lcErrorMessage = "OK";
                return (ExecuteDataTable(lcSqlQuery.ToString()));
            }
            catch (Exception ex)
            {
                lcErrorMessage = ex.StackTrace.ToString();
                return null;
            }
        }

        /// <summary>
        /// Collects one row per setup-state request, with client, address, holder, branch, RTA and
        /// security details for printing setup letters, plus a signatory table. Optional filters
        /// (name or code range, explicit client list, DRN range, branch login, digital output) are
        /// gathered in lcFilter and appended after the fixed conditions. Dates bound the setup date
        /// inclusively, and lnSortOrder picks name-first or code-first order within each RTA.
        /// </summary>
        public DataSet GetDataForClientDematSetupLetterData(long lnFirmNumber, Boolean lbAlpha, string lcFromClientName, string lcToClientName, Boolean lbCode, string lcFromClientCode, string lcToClientCode, Boolean lbNone, string lcUdsClient, DateTime ldDateFrom, DateTime ldToDate, string lcDrnFrom, string lcDrnTo, int lnSortOrder, Boolean vIsBranchlogin, string vFinancialyear, string vUsername, string vReportoutput, ref string lcErrorMessage, bool lbReturnError = false)
        {
            string lcFilter = string.Empty; string lcOrderBy = string.Empty;
            StringBuilder lcSqlQuery = null;
            StringBuilder lcSqlQuery1 = null;

            try
            {

                lcSqlQuery = new StringBuilder();
                lcSqlQuery1 = new StringBuilder();
                // The single & evaluates all three operands, which gives the same result as &&
                // because none has side effects. The name range applies only when lbAlpha is set
                // and both bounds are non-blank.
                if (((!string.IsNullOrWhiteSpace(lcFromClientName)) & (!string.IsNullOrWhiteSpace(lcToClientName)) & (lbAlpha == true)))
                {
                    lcFilter += string.Format(" And (trim(TBLCDSLCLMAST.cClientname) >= '{0}' ", EscapeSqlText(lcFromClientName));
                    lcFilter += string.Format(" And trim(TBLCDSLCLMAST.cClientname) <= '{0}' )", EscapeSqlText(lcToClientName));
                }

                if (((!string.IsNullOrWhiteSpace(lcFromClientCode)) & (!string.IsNullOrWhiteSpace(lcToClientCode)) & (lbCode == true)))
                {
                    lcFilter += string.Format(" And (TBLCDSLCLMAST.Cclientboid >= '{0}' ", EscapeSqlText(lcFromClientCode));
                    lcFilter += string.Format(" And TBLCDSLCLMAST.Cclientboid <= '{0}' )", EscapeSqlText(lcToClientCode));
                }

                if (((!string.IsNullOrWhiteSpace(lcUdsClient)) & (lbNone == true)))
                {
                    // The text returned by BuildSqlTextList follows IN, so it has to be a
                    // parenthesized list.
                    lcFilter += string.Format(" And  TBLCDSLCLMAST.Cclientboid in {0} ", BuildSqlTextList(lcUdsClient));
                }

                // DRN bounds stay text here and are converted by to_number after trim in SQL, so '
                // 120 ' compares as 120. A non-numeric bound fails in the database and reaches the
                // catch block as an exception.
                if (!string.IsNullOrWhiteSpace(lcDrnFrom) && !string.IsNullOrWhiteSpace(lcDrnTo))
                {
                    lcFilter += string.Format(" And (TBLCDSLPHYSICALTODEMAT.NDEMATREQUESTNUMBER >= to_number(trim('{0}')) ", EscapeSqlText(lcDrnFrom));
                    lcFilter += string.Format(" And TBLCDSLPHYSICALTODEMAT.NDEMATREQUESTNUMBER <= to_number(trim('{0}')) )", EscapeSqlText(lcDrnTo));
                }

                if(vIsBranchlogin == true)
                {
                    lcFilter += string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlText(vFinancialyear), lnFirmNumber, EscapeSqlText(vUsername));
                            lcFilter += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", lnFirmNumber, EscapeSqlText(vUsername));
                }

                // Only the exact text "Digital" adds this test. The back-office table is inner
                // joined in this query, so clients without a back-office row are excluded whatever
                // the output type.
                if(vReportoutput == "Digital")
                {
                    lcFilter += string.Format(" And tblcdslclbackoffdetails.cDigitalStatus = 'Y' ");
                }
                // Both orders group rows by RTA first; lnSortOrder 0 then sorts by name, and any
                // other value by code.
                if (lnSortOrder == 0)
                {
                    lcOrderBy = string.Format(" order by TBLCDSLPHYSICALTODEMAT.nrtaid, TBLCDSLCLMAST.cclientname, TBLCDSLCLMAST.cclientboid, TBLCDSLPHYSICALTODEMAT.ndematrequestnumber ");
                }
                else
                {
                    lcOrderBy = string.Format(" order by TBLCDSLPHYSICALTODEMAT.nrtaid, TBLCDSLCLMAST.cclientboid,TBLCDSLCLMAST.cclientname,  TBLCDSLPHYSICALTODEMAT.ndematrequestnumber ");
                }


                lcSqlQuery.AppendLine(" select distinct TBLCDSLPHYSICALTODEMAT.nfirmnumber, TBLCDSLPHYSICALTODEMAT.ndematrequestnumber, TBLCDSLPHYSICALTODEMAT.nrtaid, ");
                // ndpid is cut from the client BO id: five characters from position 3, converted
                // to a number. A BO id beginning 1203456 gives the text 03456, which becomes 3456.
                lcSqlQuery.AppendLine(" TBLCDSLPHYSICALTODEMAT.ndematreqqty, TBLCDSLPHYSICALTODEMAT.cisincode,to_number(substr(TBLCDSLPHYSICALTODEMAT.cclientboid,3,5)) as ndpid, TBLCDSLPHYSICALTODEMAT.cclientboid, ");
                lcSqlQuery.AppendLine(" TBLCDSLPHYSICALTODEMAT.cdrfnumber, TBLCDSLPHYSICALTODEMAT.cdematpendingstatus, TBLCDSLPHYSICALTODEMAT.ddrnsetupdate, ");
                lcSqlQuery.AppendLine(" TBLCDSLPHYSICALTODEMAT.nnoofcertificates, TBLCDSLPHYSHARE.ndrnnumber, TBLCDSLCLMAST.cclientboid, ");
                lcSqlQuery.AppendLine(" TBLCDSLCLMAST.cdpinternalreferenceno, TBLCDSLCLMAST.cclientname, TBLCDSLISIN.cisinshortname, TBLCDSLCLMAST.nfirmnumber, ");
                // The lock-in status comes from the outer-joined physical share record and is null
                // when no share row matches the request's client, firm and DRF number.
                lcSqlQuery.AppendLine(" TBLCDSLRTAMAST.crtafirstname, TBLCDSLPHYSHARE.clockinstatus as clockinstatus, ");
                lcSqlQuery.AppendLine(" tblcdslisinsectype.csecuritytypedescription as csecuritydescription, ");
                lcSqlQuery.AppendLine(" initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS1,'')) as CCLIENTADDRESS1,initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS2,'')) as CCLIENTADDRESS2 , initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS3,'')) as CCLIENTADDRESS3, ");
                lcSqlQuery.AppendLine(" initcap(TBLCDSLCLDETAILS.CCLIENTCITY) as CCLIENTCITY ,initcap(TBLCDSLCLDETAILS.CCLIENTSTATE) as CCLIENTSTATE,  decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',trim(initcap(nvl(TBLCDSLCLDETAILS.cclientcity,'')))||', ') || 'Pin : ' || nvl(TBLCDSLCLDETAILS.cclientpincode,'')  AS cclientcityPin,nvl(TBLCDSLCLDETAILS.cclientpincode,'') as cclientpincode, ");
                lcSqlQuery.AppendLine(" nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,' ') as CCLIENTTELEPHONENO, ");
                lcSqlQuery.AppendLine(" nvl(TBLCDSLCLDETAILS.cclientfaxno,' ') as cclientfaxno, TBLCDSLCLDETAILS.cemailaddress,  ");
                lcSqlQuery.AppendLine("initcap(TBLCDSLCLDETAILS.cclientcountry) as cclientcountry,");
                lcSqlQuery.AppendLine(" trim(nvl(TBLCDSLCUSTSTHOLDER.cshsuffix, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cshtitle, '') || ' ' || ");
                lcSqlQuery.AppendLine("      nvl(TBLCDSLCUSTSTHOLDER.cshfirstname, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cshmiddlename, '') || ' ' || ");
                lcSqlQuery.AppendLine("       nvl(TBLCDSLCUSTSTHOLDER.cshlastname, '')) as cClientShName, ");
                lcSqlQuery.AppendLine(" trim(nvl(TBLCDSLCUSTSTHOLDER.cthsuffix, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cthtitle, '') || ' ' || ");
                lcSqlQuery.AppendLine("      nvl(TBLCDSLCUSTSTHOLDER.cthfirstname, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cthmiddlename, '') || ' ' || ");
                lcSqlQuery.AppendLine("       nvl(TBLCDSLCUSTSTHOLDER.cthlastname, '')) as cClientThName, ");
                lcSqlQuery.AppendLine(" tblcdslbrmast.cbranchcode,tblcdslbrmast.cbranchname, ");
                lcSqlQuery.AppendLine(" tblcdslcldetails.citpannumber,tblcdslclbackoffdetails.CEMAILADDRESSCC,tblcdslclbackoffdetails.CEMAILADDRESSBCC,tblcdslcldetails.cemailaddress ");
                // In these comma joins, "(+)" marks optional tables: the share record, security
                // type and holder may be missing. The ISIN row must exist, because its RTA id is
                // matched by a plain join further down. Client details, back-office details,
                // branch and RTA rows must also exist.
                lcSqlQuery.AppendLine(" from TBLCDSLCLMAST, TBLCDSLCLDETAILS, TBLCDSLISIN,TBLCDSLCUSTSTHOLDER, TBLCDSLPHYSICALTODEMAT, TBLCDSLPHYSHARE, TBLCDSLRTAMAST,tblcdslbrmast,tblcdslclbackoffdetails,tblcdslisinsectype ");
                lcSqlQuery.AppendLine(" where TBLCDSLPHYSICALTODEMAT.cclientboid = TBLCDSLCLMAST.cclientboid ");
                lcSqlQuery.AppendLine(" and TBLCDSLPHYSICALTODEMAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                lcSqlQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber ");
                lcSqlQuery.AppendLine(" and TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode ");
                lcSqlQuery.AppendLine(" and TBLCDSLPHYSICALTODEMAT.cclientboid = TBLCDSLPHYSHARE.cclientboid(+) ");
                lcSqlQuery.AppendLine(" and TBLCDSLPHYSICALTODEMAT.nfirmnumber = TBLCDSLPHYSHARE.nfirmnumber(+) ");
                lcSqlQuery.AppendLine(" and TBLCDSLPHYSICALTODEMAT.cdrfnumber = TBLCDSLPHYSHARE.cdrfnumber(+) ");
                lcSqlQuery.AppendLine(" and TBLCDSLPHYSICALTODEMAT.cisincode = TBLCDSLISIN.cisincode(+) ");
                lcSqlQuery.AppendLine("  and TBLCDSLISIN.csecuritytype = tblcdslisinsectype.csecuritytype(+)   ");
                lcSqlQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid ");
                lcSqlQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber ");

                lcSqlQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid = tblcdslclbackoffdetails.cclientboid ");
                lcSqlQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = tblcdslclbackoffdetails.nfirmnumber ");
                lcSqlQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTSTHOLDER.cclientboid(+) ");
                lcSqlQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTSTHOLDER.nfirmnumber(+) ");
                lcSqlQuery.AppendLine(" and TBLCDSLISIN.nrtaid = TBLCDSLRTAMAST.nrtaid ");
                lcSqlQuery.AppendLine(" and (TBLCDSLPHYSICALTODEMAT.cdrnstatus = 'S' or TBLCDSLPHYSICALTODEMAT.cdematpendingstatus = 'Setup') ");
                lcSqlQuery.AppendLine(" and TBLCDSLPHYSICALTODEMAT.cisincode = TBLCDSLISIN.cisincode(+) ");
                lcSqlQuery.AppendLine(" and TBLCDSLISIN.nrtaid = TBLCDSLRTAMAST.nrtaid ");
                // Only requests whose RTA master row has status 'A' are printed.
                lcSqlQuery.AppendLine(" and TBLCDSLRTAMAST.crtastatus = 'A' ");
                lcSqlQuery.AppendFormat(" and TBLCDSLPHYSICALTODEMAT.nfirmnumber = {0} ", lnFirmNumber);

                // On top of the setup-state test above, a request with a null pending status is
                // excluded outright.
                lcSqlQuery.AppendLine(" and TBLCDSLPHYSICALTODEMAT.cdematpendingstatus is not null ");
                lcSqlQuery.AppendLine(" and TBLCDSLPHYSICALTODEMAT.cclientboid = TBLCDSLCLMAST.cclientboid ");
                lcSqlQuery.AppendLine(" and TBLCDSLPHYSICALTODEMAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                // The setup-date bounds are inclusive and written as dd/MM/yyyy to match the
                // to_date mask.
                lcSqlQuery.AppendFormat(" and TBLCDSLPHYSICALTODEMAT.ddrnsetupdate >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                lcSqlQuery.AppendFormat(" and TBLCDSLPHYSICALTODEMAT.ddrnsetupdate <= to_date('{0}', 'dd/mm/yyyy') ", ldToDate.ToString("dd/MM/yyyy"));
                // Filters go after the last fixed condition and before the ORDER BY, which must
                // end the statement.
                if (!string.IsNullOrWhiteSpace(lcFilter))
                {
                    lcSqlQuery.AppendLine(lcFilter);
                }
                lcSqlQuery.AppendLine(lcOrderBy);


                // This signatory query matches the one in the rejection data method except that it
                // reads report row code 3, and it is likewise joined on firm number only.
                lcSqlQuery1.AppendFormat(" select  TBLCDSLSIGNATORY.nfirmnumber,TBLCDSLREPORT.cprintsignature,TBLCDSLSIGNATORY.cauthorisedsignatory ");
                lcSqlQuery1.AppendFormat(" from TBLCDSLSIGNATORY,TBLCDSLREPORT ");
                lcSqlQuery1.AppendFormat(" where TBLCDSLSIGNATORY.nfirmnumber = {0} and TBLCDSLSIGNATORY.nfirmnumber=TBLCDSLREPORT.nfirmnumber ", lnFirmNumber);
                lcSqlQuery1.AppendFormat(" and TBLCDSLREPORT.nreportcode=3 ");

                // The table names TblMain and TblAuthSign are the same ones the rejection data
                // method uses.
                List<lcQueryList> tlcDsnQuery = new List<lcQueryList>();

                lcQueryList lcrow;
                lcrow = new lcQueryList();

                lcQueryList lcrow1;
                lcrow1 = new lcQueryList();


                lcrow.lcQuery = lcSqlQuery.ToString();
                lcrow.lcTableName = "TblMain";

                lcrow1.lcQuery = lcSqlQuery1.ToString();
                lcrow1.lcTableName = "TblAuthSign";

                tlcDsnQuery.Add(lcrow);
                tlcDsnQuery.Add(lcrow1);
                // loDataSet is returned only after ExecuteQueryUsingThread has run both entries.
                ExecuteQueryUsingThread(tlcDsnQuery);

                lcErrorMessage = "OK";
                // With lbReturnError, the success message also carries both statements after
                // "Query : ", each on its own line.
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcSqlQuery.ToString() + Environment.NewLine + lcSqlQuery1.ToString();
                }

                return loDataSet;


            }
            catch (Exception ex)
            {
                // On any exception the stack trace replaces "OK" and null is returned, so callers
                // must check one or the other.
                lcErrorMessage = ex.StackTrace.ToString(); return null;
            }
        }
        #endregion

        #region Bo Single Close Single Letter
        /// <summary>
        /// Lists the distinct clients with closed demat requests (DRN status 'C' or pending status
        /// exactly 'Close') whose close date lies in the inclusive range. It mirrors the setup
        /// client list in the rejection file, including the inner ISIN join and the outer-joined
        /// status description.
        /// </summary>
        public DataTable GetBoSingleClientDematCloseLetter(long lnFirmNumber, DateTime ldDateFrom, DateTime ldToDate, Boolean vIsBranchlogin, string vFinancialyear, string vUsername, ref string lcErrorMessage)
        {
            StringBuilder lcSqlQuery = null;

            try
            {
                lcSqlQuery = new StringBuilder();

                lcSqlQuery.AppendLine(" select distinct TBLCDSLPHYSICALTODEMAT.nfirmnumber as nfirmnumber, ");
                lcSqlQuery.AppendLine(" TBLCDSLCLMAST.cclientboid as cClientBoId,TBLCDSLCLMAST.cclientname as cClientName, ");
                lcSqlQuery.AppendLine(" TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.CFAMILYCODE,TBLCDSLCLMAST.cgroupcode,initcap(TBLCDSLDPSTATUS.cdpstatusdescription) as cdpstatusdescription ");
                lcSqlQuery.AppendLine(" from TBLCDSLCLMAST, TBLCDSLPHYSICALTODEMAT, TBLCDSLISIN,TBLCDSLDPSTATUS ");
                lcSqlQuery.AppendLine(" where TBLCDSLPHYSICALTODEMAT.cisincode = TBLCDSLISIN.cisincode ");
                lcSqlQuery.AppendLine(" and TBLCDSLPHYSICALTODEMAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                lcSqlQuery.AppendLine(" and TBLCDSLPHYSICALTODEMAT.cclientboid = TBLCDSLCLMAST.cclientboid ");
                lcSqlQuery.AppendLine(" and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus(+) ");
                lcSqlQuery.AppendFormat(" and TBLCDSLPHYSICALTODEMAT.nfirmnumber = {0} ", lnFirmNumber);
                lcSqlQuery.AppendLine(" and (TBLCDSLPHYSICALTODEMAT.cdrnstatus = 'C' or TBLCDSLPHYSICALTODEMAT.cdematpendingstatus = 'Close') ");
                lcSqlQuery.AppendFormat(" and TBLCDSLPHYSICALTODEMAT.DCLOSEDATE >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                lcSqlQuery.AppendFormat(" and TBLCDSLPHYSICALTODEMAT.DCLOSEDATE <= to_date('{0}', 'dd/mm/yyyy') ", ldToDate.ToString("dd/MM/yyyy"));
                // This is the same branch restriction as elsewhere; the two fragments together
                // form one IN subquery and must stay together.
                if (vIsBranchlogin == true)
                {
                    lcSqlQuery.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlText(vFinancialyear), lnFirmNumber, EscapeSqlText(vUsername));
                            lcSqlQuery.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", lnFirmNumber, EscapeSqlText(vUsername));
                }

                lcErrorMessage = "OK";
                return (ExecuteDataTable(lcSqlQuery.ToString()));
            }
            catch (Exception ex)
            {
                lcErrorMessage = ex.StackTrace.ToString(); return null;
            }
        }
        #endregion

        #region DRN Single Demat Close Letter
        /// <summary>
        /// Lists distinct firm, DRN and client rows for closed requests, bounded by close date, and
        /// narrowed to one DRN when lnDrnno has a value; otherwise it is shaped like the setup DRN
        /// list above.
        /// </summary>
        public DataTable GetDrnSingleClientDematCloseLetter(long lnFirmNumber, DateTime ldDateFrom, DateTime ldToDate, long? lnDrnno, Boolean vIsBranchlogin, string vFinancialyear, string vUsername, ref string lcErrorMessage)
        {
            StringBuilder lcSqlQuery = null;
            string lcFilter = string.Empty;
            try
            {
                lcSqlQuery = new StringBuilder();

                lcSqlQuery.AppendLine(" select distinct TBLCDSLPHYSICALTODEMAT.nfirmnumber as nfirmnumber, ");
                lcSqlQuery.AppendLine(" TBLCDSLPHYSICALTODEMAT.ndematrequestnumber as ndematrequestnumber, ");
                lcSqlQuery.AppendLine(" TBLCDSLCLMAST.Cclientboid,TBLCDSLCLMAST.cclientname as cclientname ");
                lcSqlQuery.AppendLine(" from TBLCDSLCLMAST, TBLCDSLPHYSICALTODEMAT ");
                lcSqlQuery.AppendLine(" where TBLCDSLPHYSICALTODEMAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                lcSqlQuery.AppendLine(" and TBLCDSLPHYSICALTODEMAT.cclientboid = TBLCDSLCLMAST.cclientboid ");
                lcSqlQuery.AppendFormat(" and TBLCDSLPHYSICALTODEMAT.nfirmnumber = {0} ", lnFirmNumber);
                lcSqlQuery.AppendLine(" and (TBLCDSLPHYSICALTODEMAT.cdrnstatus = 'C' or TBLCDSLPHYSICALTODEMAT.cdematpendingstatus = 'Close') ");
                lcSqlQuery.AppendFormat(" and TBLCDSLPHYSICALTODEMAT.DCLOSEDATE >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                lcSqlQuery.AppendFormat(" and TBLCDSLPHYSICALTODEMAT.DCLOSEDATE <=  to_date('{0}', 'dd/mm/yyyy') ", ldToDate.ToString("dd/MM/yyyy"));
                // A null lnDrnno leaves every closed DRN in the date range.
                if (lnDrnno.HasValue)
                {
                    lcSqlQuery.AppendFormat(" and TBLCDSLPHYSICALTODEMAT.ndematrequestnumber = {0} ", lnDrnno);
                }
                if (vIsBranchlogin == true)
                {
                    lcSqlQuery.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlText(vFinancialyear), lnFirmNumber, EscapeSqlText(vUsername));
                    lcSqlQuery.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", lnFirmNumber, EscapeSqlText(vUsername));
                }

                lcErrorMessage = "OK";
                return (ExecuteDataTable(lcSqlQuery.ToString()));
            }
            catch (Exception ex)
            {
                lcErrorMessage = ex.StackTrace.ToString(); return null;
            }
        }
       
    #endregion

    }
}
