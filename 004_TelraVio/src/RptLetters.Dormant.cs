/*
 * Builds Oracle SQL text for two client-letter reports: the data for dormant-account letters, and
 * the list of clients whose records were updated in a date window. Both methods assemble the query
 * in a StringBuilder from fixed join text, optional filter fragments and a sort clause. The
 * dormant method queues its main query and a signatory query as two named tables, then returns the
 * shared loDataSet field. The client-list method runs one query through ExecuteDataTable and
 * returns the resulting table. Both report status or failure through the ref lcErrorMessage
 * parameter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Oracle.ManagedDataAccess.Client;

namespace TelraVio
{
    public partial class RptLetters : ValidateConnection
    {
        /// <summary>
        /// Selects active clients, filtered by account opening date, whose last transaction is
        /// older than the firm's dormant-day limit. Optional filters are gathered in lcParameter,
        /// and each fragment starts with "And" so the fragments can simply be placed after the
        /// fixed WHERE conditions. The main query is queued as table "TblMain" and the signatory
        /// query as "TblAuthSign". Unlike the client-list methods, this one rethrows after filling
        /// lcErrorMessage instead of returning null.
        /// </summary>
        public DataSet GetDataForRptDormentLetterData(long lnFirmNumber, DateTime vFROMDATE, DateTime vTODATE, string vBRANCHCODE, string vGROUPCODE, string vFROMFAMILYCODE, string vTOFAMILYCODE, string vFROMCLIENTNAME, string vTOCLIENTNAME, bool vIsALPHA, string vFROMCLIENTID, string vTOCLIENTID, bool vIsCODE, string vUDSClients, bool vIsNONE, int vSORTORDER, bool vIsBranchlogin, string vFinancialyear, string vUsername, string vReportoutput, ref string lcErrorMessage, bool lbReturnError = false)
        {
            StringBuilder loSelect = null;
            string vSORTORDERField = string.Empty;
            string lcParameter = string.Empty;
            StringBuilder lcSignSelect = null;
            loSelect = new StringBuilder();

            try
            {
                lcSignSelect = new StringBuilder();

                // The name range applies only when both bounds are non-blank and vIsALPHA is set.
                // Both bounds are inclusive and are compared against the trimmed stored name, so a
                // range from "A" to "C" keeps a name like "C" but drops "CA", which sorts after
                // "C".
                if (!string.IsNullOrWhiteSpace(vFROMCLIENTNAME) & !string.IsNullOrWhiteSpace(vTOCLIENTNAME) & vIsALPHA)
                {
                    lcParameter += string.Format(" And (trim(TBLCDSLCLMAST.cClientname) >= '{0}' ", EscapeLetterSqlValue(vFROMCLIENTNAME));
                    lcParameter += string.Format(" And trim(TBLCDSLCLMAST.cClientname) <= '{0}' )", EscapeLetterSqlValue(vTOCLIENTNAME));
                }

                // The BO id range works like the name range but is gated by vIsCODE, and it
                // compares the column as stored, without trimming.
                if (!string.IsNullOrWhiteSpace(vFROMCLIENTID) & !string.IsNullOrWhiteSpace(vTOCLIENTID) & vIsCODE)
                {
                    lcParameter += string.Format(" And (TBLCDSLCLMAST.Cclientboid >= '{0}' ", EscapeLetterSqlValue(vFROMCLIENTID));
                    lcParameter += string.Format(" And TBLCDSLCLMAST.Cclientboid <= '{0}' )", EscapeLetterSqlValue(vTOCLIENTID));
                }

                // When vIsNONE is set, the explicit client list is turned into an SQL IN list by
                // BuildLetterSqlInList, and its result is placed after "in" as is.
                if (!string.IsNullOrWhiteSpace(vUDSClients) & vIsNONE)
                {
                    lcParameter += string.Format(" And  TBLCDSLCLMAST.Cclientboid in {0} ", BuildLetterSqlInList(vUDSClients));
                }

                // Branch and group are exact-match filters, and each is added independently
                // whenever its value is non-blank.
                if (!string.IsNullOrWhiteSpace(vBRANCHCODE))
                {
                    lcParameter += string.Format(" And TBLCDSLCLMAST.Cbranchcode = '{0}' ", EscapeLetterSqlValue(vBRANCHCODE));
                }

                if (!string.IsNullOrWhiteSpace(vGROUPCODE))
                {
                    lcParameter += string.Format(" And TBLCDSLCLMAST.cgroupcode = '{0}' ", EscapeLetterSqlValue(vGROUPCODE));
                }

                // Unlike the name and id ranges, the family range needs no mode flag: it applies
                // whenever both bounds are given.
                if (!string.IsNullOrWhiteSpace(vFROMFAMILYCODE) & !string.IsNullOrWhiteSpace(vTOFAMILYCODE))
                {
                    lcParameter += string.Format(" And (TBLCDSLCLMAST.Cfamilycode >= '{0}' ", EscapeLetterSqlValue(vFROMFAMILYCODE));
                    lcParameter += string.Format(" And TBLCDSLCLMAST.Cfamilycode <= '{0}' )", EscapeLetterSqlValue(vTOFAMILYCODE));
                }

                // Restricts rows to the branches this operator may see: the branches in
                // tblCdslInetuser for the given financial year, unioned with sub-branches that
                // have Callowdplogin 'Y'. The parenthesis opened here is closed by the next
                // fragment, so the two lines must stay together and in this order.
                if (vIsBranchlogin)
                {
                    lcParameter += string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeLetterSqlValue(vFinancialyear),lnFirmNumber,EscapeLetterSqlValue(vUsername));
                    lcParameter += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ",lnFirmNumber,EscapeLetterSqlValue(vUsername));
                }

                // Only the exact, case-sensitive value "Digital" adds the digital-status
                // condition; any other output value leaves it off.
                if (vReportoutput == "Digital")
                {
                    lcParameter += string.Format(" And tblcdslclbackoffdetails.cDigitalStatus = 'Y'  ");
                }

                // A sort order of 0 sorts by BO id, and any other value sorts by client name with
                // BO id as the tie-breaker.
                if (vSORTORDER == 0)
                {
                    vSORTORDERField = " order by TBLCDSLCLMAST.cclientboid";
                }
                else
                {
                    vSORTORDERField = " order by TBLCDSLCLMAST.cclientname,TBLCDSLCLMAST.cclientboid";
                }

                // ndate is the whole number of days since the client's latest transaction. For
                // example, if that transaction was 100.6 days ago, floor gives 100.
                loSelect.AppendLine("select floor(sysdate - max(dtransactiondate)) as ndate, TBLCDSLCLMAST.cclientboid, TBLCDSLCLMAST.cclientname,  ");
                loSelect.AppendLine(" initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS1,'')) as CCLIENTADDRESS1,initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS2,'')) as CCLIENTADDRESS2 , initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS3,'')) as CCLIENTADDRESS3, ");
                loSelect.AppendLine(" initcap(TBLCDSLCLDETAILS.CCLIENTCITY) as CCLIENTCITY,initcap(TBLCDSLCLDETAILS.CCLIENTSTATE) as CCLIENTSTATE,  decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',initcap(nvl(TBLCDSLCLDETAILS.cclientcity,''))||', ') || 'Pin : ' || nvl(TBLCDSLCLDETAILS.cclientpincode,'')  AS cclientcityPin,nvl(TBLCDSLCLDETAILS.cclientpincode,'') as cclientpincode, ");
                loSelect.AppendLine(" nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,' ') as CCLIENTTELEPHONENO, ");
                loSelect.AppendLine(" nvl(TBLCDSLCLDETAILS.cclientfaxno,' ') as cclientfaxno, TBLCDSLCLDETAILS.cemailaddress,  ");
                loSelect.AppendLine(" initcap(TBLCDSLCLDETAILS.cclientcountry) as cclientcountry,TBLCDSLCLMAST.cbranchcode,tblcdslbrmast.cbranchname, ");
                // The holder names are built from trimmed parts joined by spaces, then trimmed
                // again so that missing leading or trailing parts leave no outer spaces.
                // AppendFormat is called here without arguments, so any brace added to this text
                // would be read as a format item.
                loSelect.AppendFormat("  trim(trim(nvl(TBLCDSLCUSTSTHOLDER.cshsuffix,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cshtitle,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cshfirstname,''))||' '|| trim(nvl(TBLCDSLCUSTSTHOLDER.cshmiddlename,'')) ||' '|| trim(nvl(TBLCDSLCUSTSTHOLDER.cshlastname,'')))  as cClientShName,  ");
                loSelect.AppendFormat(" trim(trim(nvl(TBLCDSLCUSTSTHOLDER.cthsuffix,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthtitle,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthfirstname,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthmiddlename,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthlastname,''))) as cClientThName,   ");
                loSelect.AppendLine("max(dtransactiondate) as dtrandate, TBLCDSLPARAMETER.ndormantdays, ");
                loSelect.AppendLine("tblcdslclbackoffdetails.cemailaddresscc,tblcdslclbackoffdetails.cemailaddressbcc,tblcdslcldetails.citpannumber  ");
                // Old-style comma joins: every condition in the WHERE list, from here down to the
                // status check, acts as a join or a filter. The history table is joined per firm
                // and client, which is what lets max(dtransactiondate) be worked out per client
                // after grouping.
                loSelect.AppendLine("from TBLCDSLTRNHISTORYNEW, TBLCDSLCLMAST, TBLCDSLCLDETAILS, TBLCDSLPARAMETER, TBLCDSLCOMPANY,tblcdslbrmast,TBLCDSLCUSTSTHOLDER,tblcdslclbackoffdetails ");
                loSelect.AppendLine("where TBLCDSLTRNHISTORYNEW.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber ");
                loSelect.AppendLine("and TBLCDSLCOMPANY.nfirmnumber = TBLCDSLPARAMETER.nfirmnumber ");
                loSelect.AppendLine(" and TBLCDSLTRNHISTORYNEW.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                loSelect.AppendLine("and TBLCDSLTRNHISTORYNEW.cclientboid = TBLCDSLCLMAST.cclientboid ");
                loSelect.AppendLine("and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber ");
                loSelect.AppendLine("and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid ");
                loSelect.AppendLine("and TBLCDSLCLMAST.nfirmnumber = tblcdslclbackoffdetails.nfirmnumber ");
                loSelect.AppendLine("and TBLCDSLCLMAST.cclientboid = tblcdslclbackoffdetails.cclientboid ");
                loSelect.AppendLine("and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber ");
                loSelect.AppendLine("and TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode ");
                 // The (+) marks make the holder table an outer join, so clients with no holder
                 // row are still returned, with the holder name parts null.
                 loSelect.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTSTHOLDER.nfirmnumber(+) "); 
                loSelect.AppendFormat(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTSTHOLDER.cclientboid(+) "); 
                // The firm number is a long and is embedded directly. The two dates are written as
                // dd/MM/yyyy and read back by to_date with the matching mask, so both masks must
                // change together.
                loSelect.AppendFormat("and  TBLCDSLCLMAST.nfirmnumber = {0} ", lnFirmNumber);
                loSelect.AppendFormat("and TBLCDSLCLDETAILS.daccountopeningdate >= to_date('{0}', 'dd/mm/yyyy') ", vFROMDATE.ToString("dd/MM/yyyy"));
                loSelect.AppendFormat("and TBLCDSLCLDETAILS.daccountopeningdate <= to_date('{0}', 'dd/mm/yyyy') ", vTODATE.ToString("dd/MM/yyyy"));
                loSelect.AppendLine("and TBLCDSLCLMAST.cclientstatus = 'A' ");

                // The optional filters go after every fixed condition and before GROUP BY, so they
                // narrow the rows before the aggregation.
                if (!string.IsNullOrWhiteSpace(lcParameter))
                {
                    loSelect.AppendLine(lcParameter);
                }

                // Every non-aggregated column or column used inside a select expression is listed
                // here, and Oracle rejects the query if a select column is added without also
                // being added to this list.
                loSelect.AppendLine("group by TBLCDSLCLMAST.cclientboid, TBLCDSLCLMAST.cclientname, TBLCDSLCLDETAILS.cclientaddress1, TBLCDSLCLDETAILS.cclientaddress2, ");
                loSelect.AppendLine("         TBLCDSLCLDETAILS.cclientaddress3, TBLCDSLCLDETAILS.cclientcity, TBLCDSLCLDETAILS.cclientstate, TBLCDSLCLDETAILS.cclientcountry, ");
                loSelect.AppendLine("         TBLCDSLCLDETAILS.cclientpincode, TBLCDSLCLDETAILS.cclienttelephoneno, TBLCDSLPARAMETER.ndormantdays,TBLCDSLCLMAST.cbranchcode,tblcdslbrmast.cbranchname, TBLCDSLCLDETAILS.cclientfaxno,TBLCDSLCLDETAILS.cemailaddress, ");
                loSelect.AppendLine("  TBLCDSLCUSTSTHOLDER.cshsuffix,TBLCDSLCUSTSTHOLDER.cshtitle,TBLCDSLCUSTSTHOLDER.cshfirstname,TBLCDSLCUSTSTHOLDER.cshmiddlename,TBLCDSLCUSTSTHOLDER.cshlastname, ");
                loSelect.AppendLine("  TBLCDSLCUSTSTHOLDER.cthsuffix,TBLCDSLCUSTSTHOLDER.cthtitle,TBLCDSLCUSTSTHOLDER.cthfirstname,TBLCDSLCUSTSTHOLDER.cthmiddlename,TBLCDSLCUSTSTHOLDER.cthlastname, ");
                loSelect.AppendLine(" tblcdslclbackoffdetails.cemailaddresscc,tblcdslclbackoffdetails.cemailaddressbcc,tblcdslcldetails.citpannumber ");
                // The dormancy test uses the unfloored difference. With ndormantdays 90, a gap of
                // 90.4 days is kept even though ndate shows 90, while a gap of exactly 90 days is
                // dropped.
                loSelect.AppendLine("having sysdate - max(dtransactiondate) > TBLCDSLPARAMETER.ndormantdays ");

                loSelect.AppendLine(vSORTORDERField);
                // The signatory query reads report code 20 for the firm, and its rows become the
                // second table returned to the caller.
                lcSignSelect.AppendFormat(" select  TBLCDSLSIGNATORY.nfirmnumber,TBLCDSLREPORT.cprintsignature,TBLCDSLSIGNATORY.cauthorisedsignatory ");
                lcSignSelect.AppendFormat(" from TBLCDSLSIGNATORY,TBLCDSLREPORT ");
                lcSignSelect.AppendFormat(" where TBLCDSLSIGNATORY.nfirmnumber = {0} and TBLCDSLSIGNATORY.nfirmnumber=TBLCDSLREPORT.nfirmnumber ",lnFirmNumber);
                lcSignSelect.AppendFormat(" and TBLCDSLREPORT.nreportcode=20 ");

                // The table names are the keys under which the caller is expected to find the two
                // result sets.
                List<lcQueryList> loSubTableList = new List<lcQueryList>()
                {
                    new lcQueryList() {lcQuery = loSelect.ToString(),lcTableName="TblMain"},
                    new lcQueryList() {lcQuery = lcSignSelect.ToString(),lcTableName="TblAuthSign"}
                };                
                ExecuteQueryUsingThread(loSubTableList);

                // On success the message always carries the full main query, whatever
                // lbReturnError says.
                lcErrorMessage = "OK   " + Environment.NewLine + "Query : " + loSelect.ToString() + Environment.NewLine;
                return loDataSet;
            }
            catch (Exception ex)
            {
                // The message holds only the stack trace, plus the query when lbReturnError is
                // set, and the exception is then rethrown to the caller.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError)
                    lcErrorMessage += Environment.NewLine + "Query : " + loSelect.ToString();
                throw;
            }
        }

        /// <summary>
        /// Lists clients whose update records have an upload date in the given range, sorted by
        /// name. When vIsBranchlogin is set, the list is limited to the operator's branches. The
        /// method returns null on failure, with the stack trace and the query text in
        /// lcErrorMessage.
        /// </summary>
        public DataTable GetClientListForClientModifyLetter(int vFirmnumber, DateTime vFromDate, DateTime vToDate, bool vIsBranchlogin, string vFinancialyear, string vUsername, ref string lcErrorMessage, bool lbReturnError = false)
        {
            StringBuilder loSelect = null;
            try
            {
                loSelect = new StringBuilder();
                // DISTINCT collapses the repeats that occur when a client has several update rows
                // in the range.
                loSelect.AppendLine("select distinct nvl(TBLCDSLCLMAST.cclientname, ' ') as cclientname,  ");
                loSelect.AppendLine(" TBLCDSLCLMAST.nfirmnumber,TBLCDSLCLUPDATED.cclientboid,  TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.CFAMILYCODE,TBLCDSLCLMAST.cgroupcode,initcap(TBLCDSLDPSTATUS.cdpstatusdescription) as cdpstatusdescription  ");
                loSelect.AppendFormat(" from TBLCDSLCLUPDATED, TBLCDSLCLMAST,  TBLCDSLCLDETAILS,TBLCDSLDPSTATUS where TBLCDSLCLUPDATED.nfirmnumber = {0} ", vFirmnumber);
                loSelect.AppendLine(" and TBLCDSLCLUPDATED.cclientboid = TBLCDSLCLMAST.cclientboid ");
                loSelect.AppendLine(" and TBLCDSLCLUPDATED.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                loSelect.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber ");
                // The status table is outer-joined, so a client whose status code has no
                // description row is still listed, with a null description.
                loSelect.AppendLine(" and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus(+) ");
                loSelect.AppendLine(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid ");
                // The upload timestamp is cut to its day before comparing, so a row uploaded late
                // in the afternoon on the to-date day is still included.
                loSelect.AppendFormat(" and (to_date(to_char(TBLCDSLCLUPDATED.duploadedon, 'dd/mm/yyyy'), 'dd/mm/yyyy') >= to_date('{0}', 'dd/mm/yyyy')  ", vFromDate.ToString("dd/MM/yyyy"));
                loSelect.AppendFormat(" and  to_date(to_char(TBLCDSLCLUPDATED.duploadedon, 'dd/mm/yyyy'), 'dd/mm/yyyy') <= to_date('{0}', 'dd/mm/yyyy')) ", vToDate.ToString("dd/MM/yyyy"));
                if (vIsBranchlogin)
                {
                    loSelect.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeLetterSqlValue(vFinancialyear), vFirmnumber, EscapeLetterSqlValue(vUsername));
                    loSelect.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vFirmnumber, EscapeLetterSqlValue(vUsername));
                }
                loSelect.AppendLine(" order by cclientname ");
                // With lbReturnError set, the query text is appended right after "OK" with no
                // separator.
                lcErrorMessage = "OK";
                if (lbReturnError)
                    lcErrorMessage = "OK" + loSelect.ToString();

                return this.ExecuteDataTable(loSelect.ToString());
            }
            catch (Exception ex)
            {
                // The query text built so far is appended to the stack trace, so a failure inside
                // ExecuteDataTable still reports the SQL that was attempted.
                lcErrorMessage = ex.StackTrace.ToString() + " " + loSelect.ToString();
                return null;
            }
        }

    }
}
