/*
 * Builds Oracle SQL text for rejection letters and runs it for reporting. The letter-data methods
 * (pledge rejection and instruction/DIS rejection) gather optional filters into one WHERE fragment
 * and pick a sort order. Each also builds a second query that reads authorised-signatory settings
 * for one report code. Both queries are tagged as TblMain and TblAuthSign, passed to
 * ExecuteQueryUsingThread, and the method then returns the shared loDataSet. The two list methods
 * return a single DataTable from ExecuteDataTable, for choosing clients or serial numbers. Every
 * method sets lcErrorMessage to "OK" on success, or to the exception's stack trace with a null
 * result on failure.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
namespace TelraVio
{
   public partial class RptLetters: ValidateConnection
   {

       //----print rejection pledge slips warning /irregularities letter ----------
       public DataSet GetDataForInternalRejectionPledgeLetterData(int lnFirmNumber,bool lbCode, string lcClientBoIdFrom, string lcClientBoIdTo, bool lbAlpha, string lcClientNameFrom, string lcClientNameTo,
                                                   bool lbNone, string lcUdsClients, string lcPrfNoFrom, string lcPrfNoTo, int lnSortOn, DateTime ldDateFrom, DateTime ldDateTo,bool vIsBranchlogin,
                                                  string vFinancialyear,string vUsername, string vReportoutput, ref string lcErrorMessage, bool lbReturnError = false)
        {
            // Collects the optional filter fragments. Each fragment begins with " And" or " and",
            // so the whole string can be appended directly after the fixed WHERE conditions
            // without a connector.
            string lcSortQuery = String.Empty;
            string lcOrderBy = String.Empty;
            // Two builders are kept, one for the letter rows and one for the signatory lookup.
            // Both are also echoed back in lcErrorMessage when lbReturnError is set.
            StringBuilder loSqlBuilderMain = null;
            StringBuilder loSqlBuilderAuthSign = null;
            
            try
            {   
                loSqlBuilderMain = new StringBuilder();
                loSqlBuilderAuthSign = new StringBuilder();      
                // The name range applies only when lbAlpha is true and both bounds are non-blank.
                // With one bound missing, no name filter is added at all. The code-wise and UDS
                // filters below are tested independently, so more than one can be active at once;
                // they then combine with AND.
                if ((!String.IsNullOrWhiteSpace(lcClientNameFrom) & !String.IsNullOrWhiteSpace(lcClientNameTo)) & (lbAlpha))
                {
                    // The comparison is against the trimmed client name. The opening parenthesis
                    // here is closed by the next fragment, so both lines must always be appended
                    // together.
                    lcSortQuery += string.Format(" And (trim(TBLCDSLCLMAST.cClientname) >= '{0}' ", EscapeSqlText(lcClientNameFrom));
                    lcSortQuery += string.Format(" And trim(TBLCDSLCLMAST.cClientname) <= '{0}' )", EscapeSqlText(lcClientNameTo));
                }
                if ((!String.IsNullOrWhiteSpace(lcClientBoIdFrom) & !String.IsNullOrWhiteSpace(lcClientBoIdTo)) & (lbCode))
                {
                    lcSortQuery += string.Format(" And (TBLCDSLCLMAST.Cclientboid >= '{0}' ", EscapeSqlText(lcClientBoIdFrom));
                    lcSortQuery += string.Format(" And TBLCDSLCLMAST.Cclientboid <= '{0}' )", EscapeSqlText(lcClientBoIdTo));
                }
                // When lbNone is set and a client list is supplied, BuildSqlTextList turns
                // lcUdsClients into the parenthesised operand of the IN clause.
                if ((!String.IsNullOrWhiteSpace(lcUdsClients) & lbNone))
                {
                    lcSortQuery += string.Format(" And  TBLCDSLCLMAST.Cclientboid in {0} ", BuildSqlTextList(lcUdsClients));
                }
                // lnSortOn 0 sorts by BO id; any other value sorts by client name and then BO id.
                // The ORDER BY is appended last, so it can be chosen before the remaining filters
                // are added.
                if (lnSortOn == 0)
                {
                    lcOrderBy = " order by cclientboid";
                }
                else
                {
                    lcOrderBy = " order by cclientname,cclientboid";
                }
                // PRF numbers are compared as trimmed text, so the range is lexical. The filter is
                // added only when both bounds are given.
                if (!String.IsNullOrWhiteSpace(lcPrfNoFrom) && !String.IsNullOrWhiteSpace(lcPrfNoTo))
                {
                    lcSortQuery += String.Format(" And (Rtrim(ltrim(TBLCDSLPLEDGEREJECT.cprfnumber))  >= '{0}' ", EscapeSqlText(lcPrfNoFrom));
                    lcSortQuery += string.Format(" And Rtrim(ltrim(TBLCDSLPLEDGEREJECT.cprfnumber)) <= '{0}' )", EscapeSqlText(lcPrfNoTo));

                }
                // For branch logins, rows are limited to branch codes assigned to vUsername in
                // tblCdslInetuser for the given financial year and firm. The list also includes
                // any sub-branches in TBLCDSLIESUBBRANCH flagged Callowdplogin='Y'. The IN
                // subquery opens its parenthesis on the first line and closes it after the UNION
                // on the second.
                if (vIsBranchlogin)
                {
                    lcSortQuery += string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlText(vFinancialyear), lnFirmNumber, EscapeSqlText(vUsername));
                    lcSortQuery += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", lnFirmNumber, EscapeSqlText(vUsername));
                }
             // The string comparison is exact and case-sensitive; only "Digital" keeps just
             // clients whose back-office digital status is 'Y'.
             if (vReportoutput == "Digital")
             {
                 lcSortQuery += string.Format(" And TBLCDSLCLBACKOFFDETAILS.cDigitalStatus = 'Y' ");
             }
                
                   // Address parts are wrapped in nvl and initcap so that missing values print as
                   // blanks rather than nulls in the letter.
                   loSqlBuilderMain.AppendLine("select TBLCDSLPLEDGEREJECT.nfirmnumber,TBLCDSLPLEDGEREJECT.cclientboid,nvl(TBLCDSLCLMAST.cclientname, ' ') as cclientname, TBLCDSLCLMAST.cbranchcode as cbranchcode, ");
                loSqlBuilderMain.AppendLine(" initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS1,'')) as CCLIENTADDRESS1,initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS2,'')) as CCLIENTADDRESS2 , initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS3,'')) as CCLIENTADDRESS3, ");
                // When the city is null or empty, decode drops the city prefix and the column
                // holds just "Pin : " plus the pincode. Otherwise the trimmed, capitalised city
                // and ", " come first. For example, city "pune" becomes "Pune, Pin : " followed by
                // the pincode.
                loSqlBuilderMain.AppendLine(" initcap(TBLCDSLCLDETAILS.CCLIENTCITY) as CCLIENTCITY,initcap(TBLCDSLCLDETAILS.CCLIENTSTATE) as CCLIENTSTATE,  decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',trim(initcap(nvl(TBLCDSLCLDETAILS.cclientcity,'')))||', ') || 'Pin : ' || nvl(TBLCDSLCLDETAILS.cclientpincode,'')  AS cclientcityPin, ");
                loSqlBuilderMain.AppendLine(" nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,' ') as CCLIENTTELEPHONENO, ");
                loSqlBuilderMain.AppendLine(" nvl(TBLCDSLCLDETAILS.cclientfaxno,' ') as cclientfaxno, TBLCDSLCLDETAILS.cemailaddress,  ");
                loSqlBuilderMain.AppendLine(" initcap(TBLCDSLCLDETAILS.cclientcountry) as cclientcountry ," );
                loSqlBuilderMain.AppendLine(" TBLCDSLISIN.cisincode,TBLCDSLISIN.cisinshortname, TBLCDSLPLEDGEREJECT.cprfnumber as cprfnumber, ");
                // The rejection master description and the slip's own remarks are trimmed and
                // joined with no separator. Either part becomes a single space trimmed away when
                // it is null.
                loSqlBuilderMain.AppendLine("TBLCDSLPLEDGEREJECT.nquantity,trunc(TBLCDSLPLEDGEREJECT.drejectdate) as drejectdate,  trim(nvl(TBLCDSLREJECTIONMAST.crejectiondesc,' '))||trim(nvl(TBLCDSLPLEDGEREJECT.cremarks,' ')) as crejectiondesc, ");
                loSqlBuilderMain.AppendLine("tblcdslbrmast.cbranchname, ");
                // Builds the second and third holder names from suffix, title, first, middle and
                // last name. The outer trim removes leading and trailing spaces when parts are
                // missing, but inner spaces between empty parts remain.
                loSqlBuilderMain.AppendLine(" trim(nvl(TBLCDSLCUSTSTHOLDER.cshsuffix, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cshtitle, '') || ' ' || ");
                loSqlBuilderMain.AppendLine("      nvl(TBLCDSLCUSTSTHOLDER.cshfirstname, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cshmiddlename, '') || ' ' || ");
                loSqlBuilderMain.AppendLine("       nvl(TBLCDSLCUSTSTHOLDER.cshlastname, '')) as cClientShName, ");
                loSqlBuilderMain.AppendLine(" trim(nvl(TBLCDSLCUSTSTHOLDER.cthsuffix, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cthtitle, '') || ' ' || ");
                loSqlBuilderMain.AppendLine("      nvl(TBLCDSLCUSTSTHOLDER.cthfirstname, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cthmiddlename, '') || ' ' || ");
                loSqlBuilderMain.AppendLine("       nvl(TBLCDSLCUSTSTHOLDER.cthlastname, '')) as cClientThName ,tblcdslclbackoffdetails.cemailaddresscc,tblcdslclbackoffdetails.cemailaddressbcc,tblcdslcldetails.citpannumber  ");
                loSqlBuilderMain.AppendLine("from TBLCDSLPLEDGEREJECT, TBLCDSLCLMAST, TBLCDSLCLDETAILS, TBLCDSLREJECTIONMAST, TBLCDSLISIN, tblcdslbrmast,TBLCDSLCUSTSTHOLDER,tblcdslclbackoffdetails ");
                // AppendFormat adds no line break. The next fragment's leading "and" still follows
                // a space, so the clauses stay separated.
                loSqlBuilderMain.AppendFormat("where TBLCDSLPLEDGEREJECT.nfirmnumber = {0} ", lnFirmNumber);
                loSqlBuilderMain.AppendLine("and TBLCDSLPLEDGEREJECT.cclientboid = TBLCDSLCLMAST.cclientboid  ");
                loSqlBuilderMain.AppendLine(" and TBLCDSLPLEDGEREJECT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                loSqlBuilderMain.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber ");
                loSqlBuilderMain.AppendLine(" and TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode ");
                loSqlBuilderMain.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber ");
                loSqlBuilderMain.AppendLine(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid ");
                  loSqlBuilderMain.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = tblcdslclbackoffdetails.nfirmnumber ");
                loSqlBuilderMain.AppendLine(" and TBLCDSLCLMAST.cclientboid = tblcdslclbackoffdetails.cclientboid ");
                
                // The (+) marks are Oracle outer joins. Clients with no joint-holder row,
                // rejections with an unknown rejection code, and ISINs missing from TBLCDSLISIN
                // still produce a row, with those columns null.
                loSqlBuilderMain.AppendLine("  and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTSTHOLDER.cclientboid(+) ");
                loSqlBuilderMain.AppendLine("  and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTSTHOLDER.nfirmnumber(+) ");
                loSqlBuilderMain.AppendLine(" and TBLCDSLPLEDGEREJECT.nrejectioncode = TBLCDSLREJECTIONMAST.nrejectioncode(+) ");
                loSqlBuilderMain.AppendLine(" and TBLCDSLPLEDGEREJECT.cisincode = TBLCDSLISIN.cisincode(+) ");
                // Rejections with a revoke date are left out, so only rejections still in force
                // reach the letter.
                loSqlBuilderMain.AppendLine(" and TBLCDSLPLEDGEREJECT.drevokeddate is null ");
                // Dates are sent as dd/MM/yyyy text and parsed back with the matching Oracle mask.
                // The reject date is truncated to the day, so the range includes both end days in
                // full. The parenthesis opened here closes on the next line.
                loSqlBuilderMain.AppendFormat(" and ( trunc(TBLCDSLPLEDGEREJECT.drejectdate)  >= to_date('{0}', 'dd/mm/yyyy')   ", ldDateFrom.ToString("dd/MM/yyyy"));
                loSqlBuilderMain.AppendFormat(" and  trunc(TBLCDSLPLEDGEREJECT.drejectdate)  <= to_date('{0}', 'dd/mm/yyyy')) ", ldDateTo.ToString("dd/MM/yyyy"));
                // The filter fragment is appended only when at least one optional filter was
                // chosen. The ORDER BY is then always appended last.
                if (!String.IsNullOrWhiteSpace(lcSortQuery))
                {
                    loSqlBuilderMain.AppendLine(lcSortQuery);
                }
                loSqlBuilderMain.AppendLine(lcOrderBy );


                // The signatory query pairs each signatory row for the firm with the TBLCDSLREPORT
                // row for report code 8. This code, not the firm alone, selects the signature
                // settings used by this letter; the DIS letter below uses code 9.
                loSqlBuilderAuthSign.AppendFormat(" select  TBLCDSLSIGNATORY.nfirmnumber,TBLCDSLREPORT.cprintsignature,TBLCDSLSIGNATORY.cauthorisedsignatory ");
                loSqlBuilderAuthSign.AppendFormat(" from TBLCDSLSIGNATORY,TBLCDSLREPORT ");
                loSqlBuilderAuthSign.AppendFormat(" where TBLCDSLSIGNATORY.nfirmnumber = {0} and TBLCDSLSIGNATORY.nfirmnumber=TBLCDSLREPORT.nfirmnumber ", lnFirmNumber);
                loSqlBuilderAuthSign.AppendFormat(" and TBLCDSLREPORT.nreportcode=8 ");
                // Each lcQueryList entry carries a query and the table name its result should get.
                // Together they produce the two tables TblMain and TblAuthSign.
                List<lcQueryList> loQueryList = new List<lcQueryList>();
                lcQueryList loSearchPledge;
                loSearchPledge = new lcQueryList();
                lcQueryList loAuthSign;
                loAuthSign= new lcQueryList();
                loSearchPledge.lcQuery= loSqlBuilderMain.ToString();
                loSearchPledge.lcTableName = "TblMain";
                loAuthSign.lcQuery = loSqlBuilderAuthSign.ToString();
                loAuthSign.lcTableName = "TblAuthSign";
                loQueryList.Add(loSearchPledge);
                loQueryList.Add(loAuthSign);
                // The method then returns loDataSet, so its result is whatever this call has
                // stored there for the two queries.
                ExecuteQueryUsingThread(loQueryList);
                // "OK" is set only after the queries have run. With lbReturnError, both SQL texts
                // are appended after a newline so the caller can inspect the exact statements that
                // were executed.
                lcErrorMessage = "OK";
                if (lbReturnError)
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " +  loSqlBuilderMain.ToString() + System.Environment.NewLine + loSqlBuilderAuthSign.ToString(); 
                return loDataSet;
            }
            catch (Exception Ex)
            {
                // The stack trace, not the exception message, becomes the error text, and the
                // caller receives null instead of a DataSet.
                lcErrorMessage = Ex.StackTrace.ToString();
                return null;
            }
        
        }
       
       //--------Internal Rejection Slips Letter-----------//
       
        public DataTable GetClientListForInternalRejectionDISLetter(int lnFirmNumber, DateTime ldDateFrom, DateTime ldDateTo, int? lnInstId, bool vIsBranchlogin, string vFinancialyear, string vUsername, ref string lcErrorMessage)
        {
        // Returns one distinct row per client that has a non-revoked instruction rejection in the
        // date range. Each row includes branch, family and group codes, DP status description,
        // CC/BCC e-mail and PAN, for picking which clients get a DIS letter.
        StringBuilder loSqlBuilder = null;
         
         try
         {
             loSqlBuilder = new StringBuilder();
           loSqlBuilder.AppendLine(" select distinct TBLCDSLINSTREJECT.nfirmnumber as nfirmnumber, ");
            loSqlBuilder.AppendLine(" TBLCDSLCLMAST.cclientboid as cClientBoId,TBLCDSLCLMAST.cclientname as cClientName, ");
            loSqlBuilder.AppendLine(" TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.CFAMILYCODE,TBLCDSLCLMAST.cgroupcode,initcap(TBLCDSLDPSTATUS.cdpstatusdescription) as cdpstatusdescription,tblcdslclbackoffdetails.cemailaddresscc,tblcdslclbackoffdetails.cemailaddressbcc,tblcdslcldetails.citpannumber  ");
            loSqlBuilder.AppendLine(" from TBLCDSLCLMAST, TBLCDSLINSTREJECT,TBLCDSLDPSTATUS,tblcdslcldetails,tblcdslclbackoffdetails  ");
            loSqlBuilder.AppendLine(" where   ");
            loSqlBuilder.AppendLine(" TBLCDSLINSTREJECT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
            loSqlBuilder.AppendLine(" and TBLCDSLINSTREJECT.cclientboid = TBLCDSLCLMAST.cclientboid ");
            loSqlBuilder.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = tblcdslcldetails.nfirmnumber ");
            loSqlBuilder.AppendLine(" and TBLCDSLCLMAST.cclientboid = tblcdslcldetails.cclientboid ");
              loSqlBuilder.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = tblcdslclbackoffdetails.nfirmnumber ");
            loSqlBuilder.AppendLine(" and TBLCDSLCLMAST.cclientboid = tblcdslclbackoffdetails.cclientboid ");
            loSqlBuilder.AppendFormat(" and TBLCDSLINSTREJECT.nfirmnumber = {0} ", lnFirmNumber);
            // Outer join on DP status, so a client whose status code has no description row is
            // still listed, with a null cdpstatusdescription.
            loSqlBuilder.AppendLine(" and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus(+) ");
            loSqlBuilder.AppendLine(" and (TBLCDSLINSTREJECT.drevokeddate is null) ");
            // Unlike the letter query, the reject date is compared here without trunc.
            loSqlBuilder.AppendFormat(" and (TBLCDSLINSTREJECT.drejectdate  >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
            loSqlBuilder.AppendFormat(" and  TBLCDSLINSTREJECT.drejectdate  <= to_date('{0}', 'dd/mm/yyyy')) ", ldDateTo.ToString("dd/MM/yyyy"));
            // A null lnInstId lists rejections of every file type; a value restricts them to that
            // nfiletype.
            if (lnInstId != null)
                loSqlBuilder.AppendFormat(" and TBLCDSLINSTREJECT.nfiletype = {0} ",lnInstId);
            // Same branch restriction as in the letter queries. The subquery parenthesis spans
            // both appended lines.
            if (vIsBranchlogin)
            {
                loSqlBuilder.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlText(vFinancialyear), lnFirmNumber, EscapeSqlText(vUsername));
                loSqlBuilder.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", lnFirmNumber, EscapeSqlText(vUsername));
            }
            lcErrorMessage = "OK";
            // "OK" is assigned before ExecuteDataTable runs. If that call throws, the catch
            // overwrites it with the stack trace.
            return ExecuteDataTable(loSqlBuilder.ToString());
         }
         catch (Exception Ex)
         {
             lcErrorMessage = Ex.StackTrace.ToString();
             return null;
         }
         
        }

        /// <summary>
        /// Lists the distinct serial numbers, with their client BO id and name, for non-revoked
        /// instruction rejections of one file type in the date range. Unlike the client list, the
        /// file type here is required.
        /// </summary>
        public DataTable GetSerialNoDetailsInternalRejectionDISLetter(int lnFirmNumber, DateTime ldDateFrom, DateTime ldDateTo, int lnInstType,
            int? lnSrNo, bool vIsBranchlogin, string vFinancialyear, string vUsername, ref string lcErrorMessage)
        {
            StringBuilder loSqlBuilder = null;
            try
            {
                loSqlBuilder = new StringBuilder();

                loSqlBuilder.AppendLine(" select distinct TBLCDSLINSTREJECT.nfirmnumber as nfirmnumber, ");
                loSqlBuilder.AppendLine(" TBLCDSLINSTREJECT.nserialno ,TBLCDSLCLMAST.cclientboid,TBLCDSLCLMAST.cclientname ");
                loSqlBuilder.AppendLine(" from TBLCDSLCLMAST, TBLCDSLINSTREJECT ");
                loSqlBuilder.AppendLine(" where TBLCDSLINSTREJECT.cclientboid = TBLCDSLCLMAST.cclientboid ");
                loSqlBuilder.AppendLine(" and TBLCDSLINSTREJECT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                loSqlBuilder.AppendFormat(" and TBLCDSLINSTREJECT.nfirmnumber = {0} ", lnFirmNumber);
                loSqlBuilder.AppendLine(" and (TBLCDSLINSTREJECT.drevokeddate is null) ");
                loSqlBuilder.AppendFormat(" and (TBLCDSLINSTREJECT.drejectdate >=  to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                loSqlBuilder.AppendFormat(" and  TBLCDSLINSTREJECT.drejectdate <=  to_date('{0}', 'dd/mm/yyyy')) ", ldDateTo.ToString("dd/MM/yyyy"));
                loSqlBuilder.AppendFormat(" and TBLCDSLINSTREJECT.nfiletype = {0} ", lnInstType);
                // A null lnSrNo returns every matching serial; a value narrows the list to that
                // one serial number.
                if (lnSrNo != null )
                {
                    loSqlBuilder.AppendFormat(" and TBLCDSLINSTREJECT.nserialno = {0} ", lnSrNo);
                }
                if (vIsBranchlogin)
                {
                    loSqlBuilder.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlText(vFinancialyear), lnFirmNumber, EscapeSqlText(vUsername));
                    loSqlBuilder.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", lnFirmNumber, EscapeSqlText(vUsername));
                }
                lcErrorMessage = "OK";
                return ExecuteDataTable(loSqlBuilder.ToString());
            }

            catch (Exception Ex)
            {
                lcErrorMessage = Ex.StackTrace.ToString();
                return null;
            }
            
    }
        /// <summary>
        /// Builds the DIS rejection letter data. Each rejected serial is tied back to the client's
        /// issued slip book, and the client, address, holder and branch details are attached for
        /// printing. The signatory query uses report code 9.
        /// </summary>
        public DataSet GetDataInternalRejectionDISLetterData(int lnFirmNumber, int lnSortOn, bool lbCodeWise, string lcClientBoIdFrom,
            string lcClientBoIdTo, bool lbAlpha, string lcClientNameFrom, string lcClientNameTo, bool lbNone, string lcUdsClients,
            string lcSerialNoFrom, string lcSerialNoTo, DateTime ldDateFrom, DateTime ldDateTo, int lnFileType, bool vIsBranchlogin,
            string vFinancialyear, string vUsername, string vReportoutput, ref string lcErrorMessage, bool lbReturnError = false)
        {
        
        string lcSortQuery = String.Empty;
        string lcOrderBy = String.Empty;
        StringBuilder loSqlBuilderMain = null;
        StringBuilder loSqlBuilderAuthSign = null;
             
        try
        {
            loSqlBuilderMain = new StringBuilder();
            loSqlBuilderAuthSign= new StringBuilder();

            // The name, code and UDS filters follow the same rules as the pledge letter. Each
            // needs its flag plus non-blank input, and all that apply combine with AND.
            if ((!String.IsNullOrWhiteSpace(lcClientNameFrom) & !String.IsNullOrWhiteSpace(lcClientNameTo)) & (lbAlpha))
            {
                lcSortQuery += string.Format(" And (trim(TBLCDSLCLMAST.cClientname) >= '{0}' ", EscapeSqlText(lcClientNameFrom));
                lcSortQuery += string.Format(" And trim(TBLCDSLCLMAST.cClientname) <= '{0}' )", EscapeSqlText(lcClientNameTo));
            }
            if ((!String.IsNullOrWhiteSpace(lcClientBoIdFrom) & !String.IsNullOrWhiteSpace(lcClientBoIdTo)) & (lbCodeWise))
            {
                lcSortQuery += string.Format(" And (TBLCDSLCLMAST.Cclientboid >= '{0}' ", EscapeSqlText(lcClientBoIdFrom));
                lcSortQuery += string.Format(" And TBLCDSLCLMAST.Cclientboid <= '{0}' )", EscapeSqlText(lcClientBoIdTo));
            }
            if ((!String.IsNullOrWhiteSpace(lcUdsClients) & lbNone))
            {
                lcSortQuery += string.Format(" And  TBLCDSLCLMAST.Cclientboid in {0} ", BuildSqlTextList(lcUdsClients));
            }
            if (vIsBranchlogin)
            {
                lcSortQuery += string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlText(vFinancialyear), lnFirmNumber, EscapeSqlText(vUsername));
                lcSortQuery += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", lnFirmNumber, EscapeSqlText(vUsername));
            }
        // The first Digital check keeps clients whose back-office digital status is 'Y'. A second
        // Digital check further down also requires a usable e-mail address.
        if (vReportoutput == "Digital")
        {
            lcSortQuery += string.Format(" And tblcdslclbackoffdetails.cDigitalStatus = 'Y' ");
        }
            
            if (lnSortOn == 0)
            {
                lcOrderBy = " order by cclientboid";
            }
            else
            {
                lcOrderBy = " order by cclientname,cclientboid";
            }

            // The && operators short-circuit, so blank strings never reach Convert.ToInt32.
            // Non-numeric text throws, and the catch returns null. A zero at either end disables
            // the serial filter. For example, "10" and "25" add "And (nSerialNo >= 10 And
            // nSerialNo <= 25 )", while "0" and "25" add nothing.
            if (!String.IsNullOrWhiteSpace(lcSerialNoFrom) && !String.IsNullOrWhiteSpace(lcSerialNoTo) && Convert.ToInt32(lcSerialNoTo) != 0 && Convert.ToInt32(lcSerialNoFrom) != 0)
            {
                lcSortQuery += String.Format(" And (TBLCDSLINSTREJECT.nSerialNo   >= {0} ", Convert.ToInt32(lcSerialNoFrom));
                lcSortQuery += string.Format(" And TBLCDSLINSTREJECT.nSerialNo  <= {0} )", Convert.ToInt32(lcSerialNoTo));
            }
              // nvl turns a null address into a single space of length 1. The length test
              // therefore drops both null and one-character addresses when the output is Digital.
              if (vReportoutput == "Digital")
                {
                    lcSortQuery += string.Format(" and TBLCDSLCLDETAILS.cemailaddress is not null and length(nvl(TBLCDSLCLDETAILS.cemailaddress,' '))>1 ");
                }
            loSqlBuilderMain.AppendLine("select TBLCDSLINSTREJECT.nfirmnumber,TBLCDSLCLMAST.cclientboid, nvl(TBLCDSLCLMAST.cclientname, ' ') as cclientname, TBLCDSLCLMAST.cbranchcode as cbranchcode, ");
            loSqlBuilderMain.AppendLine(" initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS1,'')) as CCLIENTADDRESS1,initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS2,'')) as CCLIENTADDRESS2 , initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS3,'')) as CCLIENTADDRESS3, ");
            loSqlBuilderMain.AppendLine(" initcap(TBLCDSLCLDETAILS.CCLIENTCITY) as CCLIENTCITY,initcap(TBLCDSLCLDETAILS.CCLIENTSTATE) as CCLIENTSTATE,  decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',trim(initcap(nvl(TBLCDSLCLDETAILS.cclientcity,'')))||', ') || 'Pin : ' || nvl(TBLCDSLCLDETAILS.cclientpincode,'')  AS cclientcityPin, ");
            loSqlBuilderMain.AppendLine(" nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,' ') as CCLIENTTELEPHONENO, ");
            loSqlBuilderMain.AppendLine(" nvl(TBLCDSLCLDETAILS.cclientfaxno,' ') as cclientfaxno, TBLCDSLCLDETAILS.cemailaddress,  ");
            loSqlBuilderMain.AppendLine(" initcap(TBLCDSLCLDETAILS.cclientcountry) as cclientcountry,");
            // cslipno and nserialno come from the rejection row. The join below uses them to find
            // the slip book the serial belongs to.
            loSqlBuilderMain.AppendLine(" TBLCDSLINSTREJECT.nserialno,trunc(TBLCDSLINSTREJECT.drejectdate) as drejectdate,TBLCDSLINSTREJECT.cslipno, ");
            loSqlBuilderMain.AppendLine(" trim(nvl(TBLCDSLREJECTIONMAST.crejectiondesc,' ')) as crejectiondesc, trim(nvl(TBLCDSLINSTREJECT.cremarks,' ')) as cremarks, TBLCDSLINSTREJECT.nfiletype, tblcdslbrmast.cbranchname, ");
            // Maps nfiletype 3, 10, 4 and 5 to a printable description. Any other file type yields
            // a null CDESCRIPTION.
            loSqlBuilderMain.AppendLine(" case when TBLCDSLINSTREJECT.nfiletype=3 then 'OnMarket' when TBLCDSLINSTREJECT.nfiletype=10 then 'Early PayIn' when  TBLCDSLINSTREJECT.nfiletype=4 then 'Interdepository' when TBLCDSLINSTREJECT.nfiletype=5 then 'OffMarket' end as CDESCRIPTION, ");
            loSqlBuilderMain.AppendLine(" trim(nvl(TBLCDSLCUSTSTHOLDER.cshsuffix, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cshtitle, '') || ' ' || ");
            loSqlBuilderMain.AppendLine("      nvl(TBLCDSLCUSTSTHOLDER.cshfirstname, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cshmiddlename, '') || ' ' || ");
            loSqlBuilderMain.AppendLine("       nvl(TBLCDSLCUSTSTHOLDER.cshlastname, '')) as cClientShName, ");
            loSqlBuilderMain.AppendLine(" trim(nvl(TBLCDSLCUSTSTHOLDER.cthsuffix, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cthtitle, '') || ' ' || ");
            loSqlBuilderMain.AppendLine("      nvl(TBLCDSLCUSTSTHOLDER.cthfirstname, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cthmiddlename, '') || ' ' || ");
            loSqlBuilderMain.AppendLine("       nvl(TBLCDSLCUSTSTHOLDER.cthlastname, '')) as cClientThName,tblcdslclbackoffdetails.cemailaddresscc,tblcdslclbackoffdetails.cemailaddressbcc,tblcdslcldetails.citpannumber  ");
            loSqlBuilderMain.AppendLine(" from TBLCDSLCLMAST, TBLCDSLINSTREJECT, TBLCDSLCLIENTCHQ, TBLCDSLCLDETAILS, TBLCDSLREJECTIONMAST, tblcdslbrmast,TBLCDSLCUSTSTHOLDER,tblcdslclbackoffdetails ");
            // Matches a rejected serial to the client's slip-book record when the serial lies
            // inside the book's range. For a book starting at 101 with 50 slips, the upper bound
            // is 50 + 101 - 1 = 150, so serials 101 to 150 match. The slip number and client must
            // also agree.
            loSqlBuilderMain.AppendLine(" where TBLCDSLINSTREJECT.nserialno between TBLCDSLCLIENTCHQ.nstartchequeno and ");
            loSqlBuilderMain.AppendLine("       (TBLCDSLCLIENTCHQ.ntotalcheques + TBLCDSLCLIENTCHQ.nstartchequeno - 1) ");
            loSqlBuilderMain.AppendLine("   and TBLCDSLINSTREJECT.cslipno=TBLCDSLCLIENTCHQ.cslipno ");
            loSqlBuilderMain.AppendLine("   and TBLCDSLINSTREJECT.cclientboid = TBLCDSLCLMAST.cclientboid ");
            loSqlBuilderMain.AppendLine("   and TBLCDSLINSTREJECT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
            loSqlBuilderMain.AppendLine("   and TBLCDSLCLIENTCHQ.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
            loSqlBuilderMain.AppendLine("   and TBLCDSLCLIENTCHQ.cclientboid = TBLCDSLCLMAST.cclientboid ");
              loSqlBuilderMain.AppendLine("   and TBLCDSLCLMAST.nfirmnumber = tblcdslclbackoffdetails.nfirmnumber ");
            loSqlBuilderMain.AppendLine("   and TBLCDSLCLMAST.cclientboid = tblcdslclbackoffdetails.cclientboid ");
            loSqlBuilderMain.AppendLine("   and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber ");
            loSqlBuilderMain.AppendLine("   and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid ");
            loSqlBuilderMain.AppendLine("  and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTSTHOLDER.cclientboid(+) ");
            loSqlBuilderMain.AppendLine("  and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTSTHOLDER.nfirmnumber(+) ");
            loSqlBuilderMain.AppendLine("   and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber ");
            loSqlBuilderMain.AppendLine("   and TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode ");
            loSqlBuilderMain.AppendLine("   and TBLCDSLINSTREJECT.nrejectioncode = TBLCDSLREJECTIONMAST.nrejectioncode(+) ");
            // AppendFormat adds no line break. The following fragment begins with spaces, so "and"
            // stays separated from the firm number.
            loSqlBuilderMain.AppendFormat(" and TBLCDSLINSTREJECT.nfirmnumber = {0} ", lnFirmNumber);
            loSqlBuilderMain.AppendLine("   and (TBLCDSLINSTREJECT.drevokeddate is null) ");
            loSqlBuilderMain.AppendFormat("   and ( trunc(TBLCDSLINSTREJECT.drejectdate)  >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
            loSqlBuilderMain.AppendFormat("   and  trunc(TBLCDSLINSTREJECT.drejectdate)  <= to_date('{0}', 'dd/mm/yyyy')) ", ldDateTo.ToString("dd/MM/yyyy"));
            // A file type of 0 means all file types. Any other value limits the letter to
            // rejections of that nfiletype.
            if (lnFileType != 0)
            {
                loSqlBuilderMain.AppendFormat("   and TBLCDSLINSTREJECT.nfiletype = {0} ", lnFileType);
            }

            if (!String.IsNullOrWhiteSpace(lcSortQuery))
            {
                loSqlBuilderMain.AppendLine(lcSortQuery);
            }
            loSqlBuilderMain.AppendLine(lcOrderBy);

            // The signatory lookup matches the pledge letter except for report code 9, which
            // selects this letter's signature settings from TBLCDSLREPORT.
            loSqlBuilderAuthSign.AppendFormat(" select  TBLCDSLSIGNATORY.nfirmnumber,TBLCDSLREPORT.cprintsignature,TBLCDSLSIGNATORY.cauthorisedsignatory ");
            loSqlBuilderAuthSign.AppendFormat(" from TBLCDSLSIGNATORY,TBLCDSLREPORT ");
            loSqlBuilderAuthSign.AppendFormat(" where TBLCDSLSIGNATORY.nfirmnumber = {0} and TBLCDSLSIGNATORY.nfirmnumber=TBLCDSLREPORT.nfirmnumber ", lnFirmNumber);
            loSqlBuilderAuthSign.AppendFormat(" and TBLCDSLREPORT.nreportcode=9 ");
            List<lcQueryList> loQueryList = new List<lcQueryList>();
            lcQueryList loSearchInstr;
            loSearchInstr = new lcQueryList();
            lcQueryList loAuthSign;
            loAuthSign = new lcQueryList();
            loSearchInstr.lcQuery = loSqlBuilderMain.ToString();
            loSearchInstr.lcTableName = "TblMain";
            loAuthSign.lcQuery = loSqlBuilderAuthSign.ToString();
            loAuthSign.lcTableName = "TblAuthSign";
            loQueryList.Add(loSearchInstr);
            loQueryList.Add(loAuthSign);
            // The two queries run together; the method then returns loDataSet, holding the TblMain
            // and TblAuthSign results.
            ExecuteQueryUsingThread(loQueryList);
            lcErrorMessage = "OK";
            // With lbReturnError, the executed SQL for both the letter and the signatory query is
            // appended to "OK" for inspection.
            if (lbReturnError)
                lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : "  + loSqlBuilderMain.ToString() + System.Environment.NewLine + loSqlBuilderAuthSign.ToString();
            
            return loDataSet;
        }
        catch (Exception Ex)
        {
            // Any failure, including a non-numeric serial bound, ends here. The caller receives
            // null and the stack trace text.
            lcErrorMessage = Ex.StackTrace.ToString();
            return null;
        }
    }
        

}
}
