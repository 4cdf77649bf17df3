/*
 * Builds Oracle SQL text for internal rejection letters, one set over demat rejections in
 * TBLCDSLDEMATREJECT and one over client rejections in TBLCDSLCLMASTreject, and runs it through
 * helpers inherited from ValidateConnection. The list methods return a DataTable of clients or DRF
 * numbers rejected within a date range. The data methods build a letter query and a signatory
 * query, hand both to ExecuteQueryUsingThread, then return the class member loDataSet. Every
 * method reports "OK" or the exception's stack trace through lcErrorMessage and returns null on
 * failure. A branch login narrows rows to branch codes tied to the operator.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.Text;

namespace TelraVio
{
    public partial class RptLetters : ValidateConnection
    {
        #region Functions to get data from table

        #region GetClientListForInternalRejectionDematLetter()
        /// <summary>
        /// Lists each client with a live demat rejection dated inside the range, with branch,
        /// family, group and status description. DISTINCT is needed because every selected column
        /// is client-level, so a client with several rejections appears once. Callers must check
        /// for null, which means the query failed, and read the stack trace from lcErrorMessage.
        /// </summary>
        public DataTable GetClientListForInternalRejectionDematLetter(long lnFirmNumber, DateTime ldDateFrom, DateTime ldDateTo, bool vIsBranchlogin, string vFinancialyear, string vUsername, ref string lcErrorMessage)
        {
            StringBuilder loSb = null;
            try
            {
                loSb = new StringBuilder();
                loSb.AppendLine(" select distinct TBLCDSLDEMATREJECT.nfirmnumber as nfirmnumber, ");
                loSb.AppendLine(" TBLCDSLCLMAST.cclientboid as cClientBoId,TBLCDSLCLMAST.cclientname as cClientName, ");
                loSb.AppendLine(" TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.CFAMILYCODE,TBLCDSLCLMAST.cgroupcode,initcap(TBLCDSLDPSTATUS.cdpstatusdescription) as cdpstatusdescription ");
                loSb.AppendLine(" from TBLCDSLCLMAST, TBLCDSLDEMATREJECT,TBLCDSLDPSTATUS  ");
                loSb.AppendLine(" where   ");
                // Both firm number and BO id are joined, so a BO id reused under another firm
                // cannot pair with this firm's rejection.
                loSb.AppendLine(" TBLCDSLDEMATREJECT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                loSb.AppendLine(" and TBLCDSLDEMATREJECT.cclientboid = TBLCDSLCLMAST.cclientboid ");
                // AppendFormat adds no line break, so each fragment starts with a space; without
                // it the firm number would run into the next keyword.
                loSb.AppendFormat(" and TBLCDSLDEMATREJECT.nfirmnumber = {0} ", lnFirmNumber);
                // The (+) marks TBLCDSLDPSTATUS as the optional side, so a client whose status
                // code has no description is still listed, with a null description.
                loSb.AppendLine(" and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus(+) ");
                // The .NET pattern dd/MM/yyyy is paired with the Oracle mask dd/mm/yyyy, so the
                // day and month land in the same positions on both sides. The parenthesis opened
                // here is closed by the upper bound on the next line.
                loSb.AppendFormat(" and ( TBLCDSLDEMATREJECT.drejectdate  >= to_date('{0}', 'dd/mm/yyyy')   ", ldDateFrom.ToString("dd/MM/yyyy"));
                loSb.AppendFormat(" and  TBLCDSLDEMATREJECT.drejectdate  <=  to_date('{0}', 'dd/mm/yyyy'))  ", ldDateTo.ToString("dd/MM/yyyy"));
                // A rejection with any revoked date is left out, so only rejections still in force
                // reach the letter.
                loSb.AppendLine(" and TBLCDSLDEMATREJECT.drevokeddate is null ");

                if (vIsBranchlogin)
                {

                    // This fragment opens an IN ( ... subquery that is closed only by the union
                    // fragment that follows. The two appends must stay together, or the SQL will
                    // not parse. The operator's own branches come from tblCdslInetuser for the
                    // given financial year.
                    loSb.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlText(vFinancialyear), lnFirmNumber, EscapeSqlText(vUsername));

                    // Adds sub-branches that the operator may log into, those flagged
                    // Callowdplogin 'Y', and closes the IN list. UNION also removes duplicate
                    // branch codes.
                    loSb.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", lnFirmNumber, EscapeSqlText(vUsername));
                }

                // "OK" is set before execution. If ExecuteDataTable throws, the catch block
                // overwrites it with the stack trace.
                lcErrorMessage = "OK";
                return ExecuteDataTable(loSb.ToString());
            }
            catch (Exception loEx)
            {
                // Only the stack trace is kept, not the exception message, and null is returned in
                // place of a table.
                lcErrorMessage = loEx.StackTrace.ToString();
                return null;
            }
        }
        #endregion

        #region GetDRFDetailsForInternalRejectionDematLetter()
        /// <summary>
        /// Returns the DRF numbers of live demat rejections in the date range, each with its client
        /// BO id and name. lcDrfNo narrows the result to one DRF. DISTINCT collapses repeated
        /// rejection rows for the same DRF and client.
        /// </summary>
        public DataTable GetDRFDetailsForInternalRejectionDematLetter(int lnFirmNumber, DateTime ldDateFrom,
                                                DateTime ldDateTo, string lcDrfNo, bool vIsBranchlogin, string vFinancialyear, string vUsername, ref string lcErrorMessage)
        {
            StringBuilder loSb = null;
            try
            {
                loSb = new StringBuilder();
                loSb.AppendLine(" select distinct TBLCDSLDEMATREJECT.nfirmnumber as nfirmnumber, ");
                loSb.AppendLine(" TBLCDSLDEMATREJECT.cdrfnumber,TBLCDSLCLMAST.cclientboid,TBLCDSLCLMAST.cclientname ");
                loSb.AppendLine(" from TBLCDSLCLMAST, TBLCDSLDEMATREJECT ");
                loSb.AppendLine(" where TBLCDSLDEMATREJECT.cclientboid = TBLCDSLCLMAST.cclientboid ");
                loSb.AppendLine(" and TBLCDSLDEMATREJECT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                loSb.AppendFormat(" and TBLCDSLDEMATREJECT.nfirmnumber = {0} ", lnFirmNumber);
                loSb.AppendLine(" and (TBLCDSLDEMATREJECT.drevokeddate is null) ");
                loSb.AppendFormat(" and (TBLCDSLDEMATREJECT.drejectdate >=  to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                loSb.AppendFormat(" and  TBLCDSLDEMATREJECT.drejectdate <=  to_date('{0}', 'dd/mm/yyyy')) ", ldDateTo.ToString("dd/MM/yyyy"));
                // Only a null lcDrfNo skips this filter. Any other value, blank or whitespace
                // included, is matched exactly against cdrfnumber.
                if (lcDrfNo != null)
                {
                    loSb.AppendFormat(" and TBLCDSLDEMATREJECT.cdrfnumber = '{0}' ", EscapeSqlText(lcDrfNo));
                }
                if (vIsBranchlogin)
                {
                    loSb.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlText(vFinancialyear), lnFirmNumber, EscapeSqlText(vUsername));

                    loSb.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", lnFirmNumber, EscapeSqlText(vUsername));
                }

                lcErrorMessage = "OK";
                return ExecuteDataTable(loSb.ToString());
            }
            catch (Exception loEx)
            {
                lcErrorMessage = loEx.StackTrace.ToString();
                return null;
            }
        }
        #endregion

        #region GetDataForInternalRejectionDematLetterData()
        /// <summary>
        /// Builds the demat rejection letter rows from optional name, BO id, user-list and DRF
        /// filters, with a date range, branch scope and output mode. It also builds the signatory
        /// query for report code 10. The two queries are run as one batch. The return value is the
        /// shared loDataSet member, so two calls on the same instance share it.
        /// </summary>
        public DataSet GetDataForInternalRejectionDematLetterData(int lnFirmNumber, int lnSortOn,
                                                                 bool lbCodeWise, string lcClientBoIdFrom, string lcClientBoIdTo,
                                                                 bool lbAlpha, string lcClientNameFrom, string lcClientNameTo,
                                                                 bool lbNone, string lcUdsClients,
                                                                 string lcDrfNoFrom, string lcDrfNoTo, DateTime ldDateFrom, DateTime ldDateTo, int lnFileType, bool vIsBranchlogin, string vFinancialyear, string vUsername, string vReportoutput, ref string lcErrorMessage, bool lbReturnError = false)
        {
            // Collects optional WHERE fragments that each begin with And, so they can be appended
            // after the fixed conditions in any combination.
            string lcWhereClinetMasHeader = string.Empty;
            string lcOrderBy = string.Empty;
            StringBuilder loSb = null;
            StringBuilder loSbSign = null;
            try
            {
                loSb = new StringBuilder();
                loSbSign = new StringBuilder();

                // The name range applies only when lbAlpha is set and both bounds are non-blank; a
                // single bound alone is ignored. The comparison uses trimmed names and includes
                // both ends. Each & operand is always evaluated, and IsNullOrWhiteSpace accepts
                // null.
                if (!string.IsNullOrWhiteSpace(lcClientNameFrom) & !string.IsNullOrWhiteSpace(lcClientNameTo) & lbAlpha == true) //Name Wise
                {
                    lcWhereClinetMasHeader += string.Format(" And (trim(TBLCDSLCLMAST.cClientname) >= '{0}' ", EscapeSqlText(lcClientNameFrom));
                    lcWhereClinetMasHeader += string.Format(" And trim(TBLCDSLCLMAST.cClientname) <= '{0}' )", EscapeSqlText(lcClientNameTo));
                }

                // The BO id range works like the name range and includes both ends. If both
                // lbAlpha and lbCodeWise are set, both ranges are applied and rows must satisfy
                // both.
                if (!string.IsNullOrWhiteSpace(lcClientBoIdFrom) & !string.IsNullOrWhiteSpace(lcClientBoIdTo) & lbCodeWise == true) //BOId Wise
                {
                    lcWhereClinetMasHeader += string.Format(" And (TBLCDSLCLMAST.Cclientboid >= '{0}' ", EscapeSqlText(lcClientBoIdFrom));
                    lcWhereClinetMasHeader += string.Format(" And TBLCDSLCLMAST.Cclientboid <= '{0}' )", EscapeSqlText(lcClientBoIdTo));
                }

                // ToSqlInList turns the user-defined client text into the list placed after IN.
                // Its result must be parenthesised, or the query will not parse.
                if (!string.IsNullOrWhiteSpace(lcUdsClients) & lbNone == true) //For User defined Clients
                {
                    lcWhereClinetMasHeader += string.Format(" And  TBLCDSLCLMAST.Cclientboid in {0} ", ToSqlInList(lcUdsClients));
                }

                // This is the same two-part branch subquery used by the list methods. Here it is
                // stored in the fragment string, so it lands after the fixed conditions.
                if (vIsBranchlogin)
                {

                    lcWhereClinetMasHeader += string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlText(vFinancialyear), lnFirmNumber, EscapeSqlText(vUsername));

                    lcWhereClinetMasHeader += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", lnFirmNumber, EscapeSqlText(vUsername));
                }

                //ClientBoId Wise OR Name Wise
                if (lnSortOn == 1)
                {
                    // lnSortOn 1 orders by BO id. Any other value, 0 included, falls to the else
                    // branch and orders by name and then BO id.
                    lcOrderBy = " order by cclientboid";
                }
                else
                {
                    lcOrderBy = " order by cclientname,cclientboid";
                }

                // Both DRF bounds must be non-blank. Leading and trailing spaces are stripped from
                // the stored DRF number, so a value stored with padding still falls inside the
                // range.
                if (!string.IsNullOrWhiteSpace(lcDrfNoFrom) &&
                           !string.IsNullOrWhiteSpace(lcDrfNoTo))
                {
                    lcWhereClinetMasHeader += string.Format(" And (Rtrim(ltrim(TBLCDSLDEMATREJECT.cdrfnumber))  >= '{0}' ", EscapeSqlText(lcDrfNoFrom));
                    lcWhereClinetMasHeader += string.Format(" And Rtrim(ltrim(TBLCDSLDEMATREJECT.cdrfnumber)) <= '{0}' )", EscapeSqlText(lcDrfNoTo));
                }

                // The match on "Digital" is exact and case-sensitive. The back-office table is
                // outer-joined, but this condition has no (+), so clients with no back-office row
                // are dropped in digital mode.
                if (vReportoutput == "Digital")
                {
                    lcWhereClinetMasHeader += string.Format(" And tblcdslclbackoffdetails.cDigitalStatus = 'Y' ");
                }

                //Query to fetch data
                loSb.AppendLine("select TBLCDSLCLMAST.nfirmnumber,TBLCDSLDEMATREJECT.cclientboid,nvl(TBLCDSLCLMAST.cclientname, ' ') as cclientname, TBLCDSLCLMAST.cbranchcode as cbranchcode,trunc(TBLCDSLDEMATREJECT.drejectdate) as drejectdate, ");
                loSb.AppendLine(" initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS1,'')) as CCLIENTADDRESS1,initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS2,'')) as CCLIENTADDRESS2 , initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS3,'')) as CCLIENTADDRESS3, ");
                // decode sends a null city to an empty prefix, so the text starts directly with
                // 'Pin : ' and the pin code. Otherwise it reads as the initcapped city, a comma
                // and space, then 'Pin : ' and the pin. For example, city ABC gives 'Abc, Pin : '
                // followed by the pin.
                loSb.AppendLine(" initcap(TBLCDSLCLDETAILS.CCLIENTCITY) as CCLIENTCITY,initcap(TBLCDSLCLDETAILS.CCLIENTSTATE) as CCLIENTSTATE,  decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',trim(initcap(nvl(TBLCDSLCLDETAILS.cclientcity,'')))||', ') || 'Pin : ' || nvl(TBLCDSLCLDETAILS.cclientpincode,'')  AS cclientcityPin, ");
                loSb.AppendLine(" nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,' ') as CCLIENTTELEPHONENO, ");
                loSb.AppendLine(" nvl(TBLCDSLCLDETAILS.cclientfaxno,' ') as cclientfaxno, TBLCDSLCLDETAILS.cemailaddress,  ");
                loSb.AppendLine(" initcap(TBLCDSLCLDETAILS.cclientcountry) as cclientcountry,");
                loSb.AppendLine("  TBLCDSLISIN.cisinshortname, TBLCDSLDEMATREJECT.cdrfnumber, TBLCDSLDEMATREJECT.nquantity, ");
                loSb.AppendLine(" TBLCDSLDEMATREJECT.nrejectioncode, TBLCDSLDEMATREJECT.cremarks, TBLCDSLREJECTIONMAST.crejectiondesc, tblcdslbrmast.cbranchname, ");
                // The holder name joins suffix, title, first, middle and last names with single
                // spaces, and trim removes only the outer spaces. With only first name A and last
                // name B, the result is 'A  B' with two inner spaces.
                loSb.AppendLine(" trim(nvl(TBLCDSLCUSTSTHOLDER.cshsuffix, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cshtitle, '') || ' ' || ");
                loSb.AppendLine("      nvl(TBLCDSLCUSTSTHOLDER.cshfirstname, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cshmiddlename, '') || ' ' || ");
                loSb.AppendLine("       nvl(TBLCDSLCUSTSTHOLDER.cshlastname, '')) as cClientShName, ");
                loSb.AppendLine(" trim(nvl(TBLCDSLCUSTSTHOLDER.cthsuffix, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cthtitle, '') || ' ' || ");
                loSb.AppendLine("      nvl(TBLCDSLCUSTSTHOLDER.cthfirstname, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cthmiddlename, '') || ' ' || ");
                loSb.AppendLine("       nvl(TBLCDSLCUSTSTHOLDER.cthlastname, '')) as cClientThName ,tblcdslclbackoffdetails.cemailaddresscc,tblcdslclbackoffdetails.cemailaddressbcc,tblcdslcldetails.citpannumber  ");

                // Comma joins with (+) on the detail, back-office, rejection master, ISIN and
                // holder tables keep a rejection even when those rows are missing, with nulls in
                // their columns. The branch master is inner-joined here, so a client whose branch
                // is absent from tblcdslbrmast produces no letter row.
                loSb.AppendLine(" from TBLCDSLDEMATREJECT, TBLCDSLCLMAST, TBLCDSLCLDETAILS, TBLCDSLREJECTIONMAST, TBLCDSLISIN, tblcdslbrmast,TBLCDSLCUSTSTHOLDER,tblcdslclbackoffdetails ");
                loSb.AppendFormat(" where TBLCDSLDEMATREJECT.nfirmnumber = {0} ", lnFirmNumber);
                loSb.AppendLine(" and TBLCDSLDEMATREJECT.cclientboid = TBLCDSLCLMAST.cclientboid ");
                loSb.AppendLine(" and TBLCDSLDEMATREJECT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                loSb.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber(+) ");
                loSb.AppendLine(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid(+) ");
                loSb.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = tblcdslclbackoffdetails.nfirmnumber(+) ");
                loSb.AppendLine(" and TBLCDSLCLMAST.cclientboid = tblcdslclbackoffdetails.cclientboid(+) ");
                loSb.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber ");
                loSb.AppendLine(" and TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode ");
                loSb.AppendLine(" and TBLCDSLDEMATREJECT.nrejectioncode = TBLCDSLREJECTIONMAST.nrejectioncode(+) ");
                loSb.AppendLine(" and TBLCDSLDEMATREJECT.cisincode = TBLCDSLISIN.cisincode(+) ");
                loSb.AppendLine("  and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTSTHOLDER.cclientboid(+) ");
                loSb.AppendLine("  and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTSTHOLDER.nfirmnumber(+) ");
                // trunc removes the time of day from the rejection date, so a rejection recorded
                // at any time on the end date still falls inside the range.
                loSb.AppendFormat(" and (trunc(TBLCDSLDEMATREJECT.drejectdate) >= to_date('{0}', 'dd/mm/yyyy')   ", ldDateFrom.ToString("dd/MM/yyyy"));
                loSb.AppendFormat(" and trunc(TBLCDSLDEMATREJECT.drejectdate) <=  to_date('{0}', 'dd/mm/yyyy'))  ", ldDateTo.ToString("dd/MM/yyyy"));
                loSb.AppendLine("  and TBLCDSLDEMATREJECT.drevokeddate is null ");


                // The optional fragments go after every fixed condition, and the ORDER BY goes
                // last. Appending anything after it would break the statement.
                if (!string.IsNullOrWhiteSpace(lcWhereClinetMasHeader)) loSb.AppendLine(lcWhereClinetMasHeader);
                loSb.AppendLine(lcOrderBy);

                // The signatory query joins TBLCDSLSIGNATORY to TBLCDSLREPORT on firm number only.
                // It returns the print-signature flag of the report row with code 10, paired with
                // each authorised signatory of the firm.
                loSbSign.AppendFormat(" select  TBLCDSLSIGNATORY.nfirmnumber,TBLCDSLREPORT.cprintsignature,TBLCDSLSIGNATORY.cauthorisedsignatory ");
                loSbSign.AppendFormat(" from TBLCDSLSIGNATORY,TBLCDSLREPORT ");
                loSbSign.AppendFormat(" where TBLCDSLSIGNATORY.nfirmnumber = {0} and TBLCDSLSIGNATORY.nfirmnumber=TBLCDSLREPORT.nfirmnumber ", lnFirmNumber);
                loSbSign.AppendFormat(" and TBLCDSLREPORT.nreportcode=10 ");


                // Each entry pairs a SQL text with a table name: TblMain for letter rows and
                // TblAuthSign for signatory rows. Both are queued in one list so they run in a
                // single call.
                List<lcQueryList> lsQueryTable = new List<lcQueryList>();
                lcQueryList loQuery = default(lcQueryList);

                loQuery.lcQuery = loSb.ToString();
                loQuery.lcTableName = "TblMain";

                lcQueryList loQuerySign = default(lcQueryList);

                loQuerySign.lcQuery = loSbSign.ToString();
                loQuerySign.lcTableName = "TblAuthSign";

                lsQueryTable.Add(loQuery);
                lsQueryTable.Add(loQuerySign);
                // The return value is not used. The result is read from loDataSet, a class member
                // rather than a local.
                ExecuteQueryUsingThread(lsQueryTable);

                lcErrorMessage = "OK";

                // When lbReturnError is set, both SQL texts are appended after "OK". A caller that
                // compares the message with "OK" exactly will then see a different string even on
                // success.
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + loSb.ToString() + Environment.NewLine + loSbSign.ToString();
                }

                return loDataSet;
            }
            catch (Exception loEx)
            {
                lcErrorMessage = loEx.StackTrace.ToString();
                return null;
            }
        }
        #endregion

        #endregion

        //Client Internal RejectionLetter

        public DataTable GetClientListForInternalRejectionClientLetter(long lnFirmNumber, DateTime ldDateFrom, DateTime ldDateTo, bool vIsBranchlogin, string vFinancialyear, string vUsername, ref string lcErrorMessage)
        {
            StringBuilder loSb = null;
            try
            {
                loSb = new StringBuilder();
                // Lists each client with a live client-level rejection in the date range, driven
                // by TBLCDSLCLMASTreject. The client master is outer-joined, so a rejected BO id
                // with no master row still appears, with a null name, unless the branch filter
                // applies.
                loSb.AppendLine(" select distinct TBLCDSLCLMASTreject.nfirmnumber as nfirmnumber, TBLCDSLCLMAST.cclientname as cclientname, ");
                loSb.AppendLine(" TBLCDSLCLMAST.cclientboid as cClientBoId,TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.CFAMILYCODE,TBLCDSLCLMAST.cgroupcode,initcap(TBLCDSLDPSTATUS.cdpstatusdescription) as cdpstatusdescription  ");
                loSb.AppendLine(" from TBLCDSLCLMAST, TBLCDSLCLMASTreject,   TBLCDSLDPSTATUS ");
                loSb.AppendFormat(" where TBLCDSLCLMASTreject.nfirmnumber = {0} ", lnFirmNumber);
                loSb.AppendLine(" and TBLCDSLCLMASTreject.nfirmnumber = TBLCDSLCLMAST.nfirmnumber(+) ");
                loSb.AppendLine(" and TBLCDSLCLMASTreject.cclientboid = TBLCDSLCLMAST.cclientboid(+) ");
                loSb.AppendFormat(" and TBLCDSLCLMASTreject.nfirmnumber = {0} ", lnFirmNumber);
                // The status join is also outer, so a missing status description leaves a null
                // column instead of dropping the client.
                loSb.AppendLine(" and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus(+) ");
                loSb.AppendLine(" and (TBLCDSLCLMASTreject.drevokeddate is null) ");
                loSb.AppendFormat(" and ( TBLCDSLCLMASTreject.drejectdate  >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                loSb.AppendFormat(" and  TBLCDSLCLMASTreject.drejectdate  <= to_date('{0}', 'dd/mm/yyyy')) ", ldDateTo.ToString("dd/MM/yyyy"));

                if (vIsBranchlogin)
                {

                    // This condition is on TBLCDSLCLMAST.cbranchcode without (+). Under a branch
                    // login, it drops rejected BO ids that have no client master row.
                    loSb.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlText(vFinancialyear), lnFirmNumber, EscapeSqlText(vUsername));

                    loSb.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", lnFirmNumber, EscapeSqlText(vUsername));
                }

                // The ordering uses the master name. Oracle sorts null names last in ascending
                // order, so orphan rejections come at the end.
                loSb.AppendLine(" order by TBLCDSLCLMAST.cclientname ");

                lcErrorMessage = "OK";
                return ExecuteDataTable(loSb.ToString());
            }
            catch (Exception loEx)
            {
                lcErrorMessage = loEx.StackTrace.ToString();
                return null;
            }
        }

        /// <summary>
        /// Builds the client rejection letter rows and the signatory query for report code 14. It
        /// shares the batch execution, the loDataSet return and the error handling with the demat
        /// data method.
        /// </summary>
        public DataSet GetDataForInternalRejectionClientLetterData(int lnFirmNumber, int lnSortOn,
                                                                 bool lbCodeWise, string lcClientBoIdFrom, string lcClientBoIdTo,
                                                                 bool lbAlpha, string lcClientNameFrom, string lcClientNameTo,
                                                                 bool lbNone, string lcUdsClients,
                                                                 string lcDrfNoFrom, string lcDrfNoTo, DateTime ldDateFrom, DateTime ldDateTo, int lnFileType, bool vIsBranchlogin, string vFinancialyear, string vUsername, ref string lcErrorMessage, bool lbReturnError = false)
        {
            string lcWhereClinetMasHeader = string.Empty;
            string lcOrderBy = string.Empty;
            StringBuilder loSb = null;
            StringBuilder loSbSign = null;
            try
            {
                loSb = new StringBuilder();
                loSbSign = new StringBuilder();

                if (!string.IsNullOrWhiteSpace(lcClientNameFrom) & !string.IsNullOrWhiteSpace(lcClientNameTo) & lbAlpha == true) //Name Wise
                {
                    // The name and BO id ranges filter on the columns of TBLCDSLCLMASTreject
                    // itself. The printed cclientname comes from TBLCDSLCLMAST, so the filtered
                    // name and the shown name can differ.
                    lcWhereClinetMasHeader += string.Format(" And (trim(TBLCDSLCLMASTreject.cClientname) >= '{0}' ", EscapeSqlText(lcClientNameFrom));
                    lcWhereClinetMasHeader += string.Format(" And trim(TBLCDSLCLMASTreject.cClientname) <= '{0}' )", EscapeSqlText(lcClientNameTo));
                }

                if (!string.IsNullOrWhiteSpace(lcClientBoIdFrom) & !string.IsNullOrWhiteSpace(lcClientBoIdTo) & lbCodeWise == true) //BOId Wise
                {
                    lcWhereClinetMasHeader += string.Format(" And (TBLCDSLCLMASTreject.Cclientboid >= '{0}' ", EscapeSqlText(lcClientBoIdFrom));
                    lcWhereClinetMasHeader += string.Format(" And TBLCDSLCLMASTreject.Cclientboid <= '{0}' )", EscapeSqlText(lcClientBoIdTo));
                }

                if (!string.IsNullOrWhiteSpace(lcUdsClients) & lbNone == true) //For User defined Clients
                {
                    // The user-defined list is matched against the BO id in the reject table. That
                    // id is kept even when no client master row exists.
                    lcWhereClinetMasHeader += string.Format(" And  TBLCDSLCLMASTreject.Cclientboid in {0} ", ToSqlInList(lcUdsClients));
                }

                if (vIsBranchlogin)
                {

                    // The branch condition is on the outer-joined master without (+). Under a
                    // branch login, rejections with no master row are excluded from the letters.
                    lcWhereClinetMasHeader += string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlText(vFinancialyear), lnFirmNumber, EscapeSqlText(vUsername));

                    lcWhereClinetMasHeader += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", lnFirmNumber, EscapeSqlText(vUsername));
                }

                //ClientBoId Wise OR Name Wise
                if (lnSortOn == 1)
                {
                    // ORDER BY cclientboid resolves to the single cclientboid column in the select
                    // list, taken from TBLCDSLCLMASTreject. cclientname resolves to the nvl alias,
                    // so a missing master name sorts as a blank.
                    lcOrderBy = " order by cclientboid";
                }
                else
                {
                    lcOrderBy = " order by cclientname,cclientboid";
                }

                //Query to fetch data
                loSb.AppendLine("select TBLCDSLCLMASTreject.nfirmnumber,TBLCDSLCLMASTreject.cclientboid, nvl(TBLCDSLCLMAST.cclientname, ' ') as cclientname,trunc(TBLCDSLCLMASTreject.drejectdate) as drejectdate,  ");
                loSb.AppendLine(" initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS1,'')) as CCLIENTADDRESS1,initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS2,'')) as CCLIENTADDRESS2 , initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS3,'')) as CCLIENTADDRESS3, ");
                // The city and pin text is built the same way as in the demat letter: a null city
                // leaves just 'Pin : ' and the pin code.
                loSb.AppendLine(" initcap(TBLCDSLCLDETAILS.CCLIENTCITY) as CCLIENTCITY,initcap(TBLCDSLCLDETAILS.CCLIENTSTATE) as CCLIENTSTATE,  decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',trim(initcap(nvl(TBLCDSLCLDETAILS.cclientcity,'')))||', ') || 'Pin : ' || nvl(TBLCDSLCLDETAILS.cclientpincode,'')  AS cclientcityPin, ");
                loSb.AppendLine(" nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,' ') as CCLIENTTELEPHONENO, ");
                loSb.AppendLine(" nvl(TBLCDSLCLDETAILS.cclientfaxno,' ') as cclientfaxno, TBLCDSLCLDETAILS.cemailaddress,  ");
                loSb.AppendLine(" initcap(TBLCDSLCLDETAILS.cclientcountry) as cclientcountry,");
                loSb.AppendLine(" TBLCDSLCLMASTreject.cremarks,  ");
                loSb.AppendLine("TBLCDSLCLMAST.cbranchcode as cbranchcode,  tblcdslbrmast.cbranchname,  ");
                // The joint holder names are built with the same join-and-trim rule as the demat
                // letter, so missing middle parts leave doubled inner spaces.
                loSb.AppendLine(" trim(nvl(TBLCDSLCUSTSTHOLDER.cshsuffix, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cshtitle, '') || ' ' || ");
                loSb.AppendLine("      nvl(TBLCDSLCUSTSTHOLDER.cshfirstname, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cshmiddlename, '') || ' ' || ");
                loSb.AppendLine("       nvl(TBLCDSLCUSTSTHOLDER.cshlastname, '')) as cClientShName, ");
                loSb.AppendLine(" trim(nvl(TBLCDSLCUSTSTHOLDER.cthsuffix, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cthtitle, '') || ' ' || ");
                loSb.AppendLine("      nvl(TBLCDSLCUSTSTHOLDER.cthfirstname, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cthmiddlename, '') || ' ' || ");
                loSb.AppendLine("       nvl(TBLCDSLCUSTSTHOLDER.cthlastname, '')) as cClientThName,tblcdslclbackoffdetails.cemailaddresscc,tblcdslclbackoffdetails.cemailaddressbcc,tblcdslcldetails.citpannumber  ");


                // All joins beyond the reject table are outer, including the branch master, so
                // every live rejection in range yields a row even with no master, detail, holder
                // or branch data.
                loSb.AppendLine(" from TBLCDSLCLMASTreject, TBLCDSLCLMAST, TBLCDSLCLDETAILS, tblcdslbrmast ,TBLCDSLCUSTSTHOLDER,tblcdslclbackoffdetails ");
                loSb.AppendFormat(" where TBLCDSLCLMASTreject.nfirmnumber = {0}  ", lnFirmNumber);
                loSb.AppendLine(" and TBLCDSLCLMASTreject.cclientboid = TBLCDSLCLMAST.cclientboid(+)  ");
                loSb.AppendLine(" and TBLCDSLCLMASTreject.nfirmnumber = TBLCDSLCLMAST.nfirmnumber(+)  ");
                loSb.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber(+)  ");
                loSb.AppendLine(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid(+)  ");
                loSb.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = tblcdslclbackoffdetails.nfirmnumber(+)  ");
                loSb.AppendLine(" and TBLCDSLCLMAST.cclientboid = tblcdslclbackoffdetails.cclientboid(+)  ");
                loSb.AppendLine("  and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTSTHOLDER.cclientboid(+) ");
                loSb.AppendLine("  and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTSTHOLDER.nfirmnumber(+) ");
                loSb.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber(+)  ");
                loSb.AppendLine(" and TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode(+)  ");
                // The parenthesis opened here is closed by the upper bound on the next line. trunc
                // keeps rejections made at any time on the end date.
                loSb.AppendFormat(" and ( trunc(TBLCDSLCLMASTreject.drejectdate) >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                loSb.AppendFormat(" and trunc(TBLCDSLCLMASTreject.drejectdate) <= to_date('{0}', 'dd/mm/yyyy'))  ", ldDateTo.ToString("dd/MM/yyyy"));
                loSb.AppendLine(" and TBLCDSLCLMASTreject.drevokeddate is null  ");

                // The optional filters come after the fixed conditions, and the ORDER BY stays
                // last.
                if (!string.IsNullOrWhiteSpace(lcWhereClinetMasHeader)) loSb.AppendLine(lcWhereClinetMasHeader);
                loSb.AppendLine(lcOrderBy);

                loSbSign.AppendFormat(" select  TBLCDSLSIGNATORY.nfirmnumber,TBLCDSLREPORT.cprintsignature,TBLCDSLSIGNATORY.cauthorisedsignatory ");
                loSbSign.AppendFormat(" from TBLCDSLSIGNATORY,TBLCDSLREPORT ");
                loSbSign.AppendFormat(" where TBLCDSLSIGNATORY.nfirmnumber = {0} and TBLCDSLSIGNATORY.nfirmnumber=TBLCDSLREPORT.nfirmnumber ", lnFirmNumber);
                // Report code 14 selects this letter's TBLCDSLREPORT row, and with it the
                // print-signature flag returned beside each signatory.
                loSbSign.AppendFormat(" and TBLCDSLREPORT.nreportcode=14 ");


                List<lcQueryList> lsQueryTable = new List<lcQueryList>();
                lcQueryList loQuery = default(lcQueryList);

                loQuery.lcQuery = loSb.ToString();
                loQuery.lcTableName = "TblMain";

                lcQueryList loQuerySign = default(lcQueryList);

                loQuerySign.lcQuery = loSbSign.ToString();
                loQuerySign.lcTableName = "TblAuthSign";

                lsQueryTable.Add(loQuery);
                lsQueryTable.Add(loQuerySign);
                // The return value is ignored. The method returns the loDataSet member, which
                // holds whatever the class-level state contains after this call.
                ExecuteQueryUsingThread(lsQueryTable);

                lcErrorMessage = "OK";

                if (lbReturnError)
                {
                    // The diagnostic text appends both queries to "OK". A caller must not test the
                    // message for an exact "OK" when lbReturnError is true.
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + loSb.ToString() + Environment.NewLine + loSbSign.ToString();
                }

                return loDataSet;
            }
            catch (Exception loEx)
            {
                // On failure, only the stack trace reaches the caller and the DataSet return is
                // null. Neither query text is reported, even when lbReturnError was set.
                lcErrorMessage = loEx.StackTrace.ToString();
                return null;
            }
        }

    }
}
