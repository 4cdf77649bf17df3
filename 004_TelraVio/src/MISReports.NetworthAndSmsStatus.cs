/*
 * Builds Oracle SQL text for client-list, net-worth and SMS/e-mail status reports and runs it
 * through ExecuteDataTable or ExecuteQueryUsingThread. Text arguments are quoted through
 * EscapeSqlText, and free-form client lists go through BuildSqlInList, before being spliced into
 * the SQL. Numbers and dates are formatted straight into the text. Each report writes its outcome
 * to the ref lcErrorMessage. Two methods return null on failure and the others rethrow after
 * setting the message. Branch-login callers get an extra IN subquery that limits branch codes to
 * the operator's branches.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;

namespace TelraVio
{
    public partial class MISReports : ValidateConnection
    {
        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal; for example,
        /// O'Neil becomes O''Neil. Null passes through as null, and string.Format renders that as
        /// empty text.
        /// </summary>
        private static string EscapeSqlText(string lcValue)
        {
            return lcValue == null ? null : lcValue.Replace("'", "''");
        }

        /// <summary>
        /// Turns a comma-separated list, with or without outer brackets and with or without quotes
        /// on each item, into a bracketed list of quoted literals. Example: "('A','B''C', D)" loses
        /// its brackets and splits into 'A', 'B''C' and D. These unquote to A, B'C and D, which are
        /// re-escaped to "('A','B''C','D')". Callers pass only non-blank text, because a null
        /// argument would throw at Trim.
        /// </summary>
        private static string BuildSqlInList(string lcList)
        {
            string lcItems = lcList.Trim();
            // Only a matching pair of outer brackets is removed; a lone leading or trailing
            // bracket stays part of the first or last item.
            if (lcItems.StartsWith("(") && lcItems.EndsWith(")"))
            {
                lcItems = lcItems.Substring(1, lcItems.Length - 2);
            }
            List<string> laItems = new List<string>();
            foreach (string lcItem in lcItems.Split(','))
            {
                string lcValue = lcItem.Trim();
                // The length check stops a single quote character from counting as both the
                // opening and the closing quote. Doubled quotes are undone before re-escaping, so
                // already-escaped input and raw input produce the same literal rather than a
                // doubly escaped one.
                if (lcValue.Length >= 2 && lcValue.StartsWith("'") && lcValue.EndsWith("'"))
                {
                    lcValue = lcValue.Substring(1, lcValue.Length - 2).Replace("''", "'");
                }
                laItems.Add("'" + EscapeSqlText(lcValue) + "'");
            }
            return "(" + string.Join(",", laItems) + ")";
        }

        /// <summary>
        /// Lists one firm's clients whose account closing date falls between the two dates
        /// inclusive. The list can be narrowed to one client and, for branch logins, to the
        /// operator's branches. On success lcErrorMessage is "OK", with the SQL appended when
        /// lbReturnError is set. On any exception it holds the stack trace and null is returned
        /// instead of throwing.
        /// </summary>
        public DataTable GetClientListForAmcRefund(int lnFirmNumber, DateTime ldFromDate, DateTime ldToDate, string lcclientboid,bool vIsBranchlogin, string vFinancialyear, string vUsername, ref string lcErrorMessage,
      bool lbReturnError)
        {
            StringBuilder loSB = null;
            try
            {
                loSB = new StringBuilder();

                loSB.AppendLine(" select distinct TBLCDSLCLMAST.nfirmnumber as nfirmnumber, ");
                loSB.AppendLine(" TBLCDSLCLMAST.cclientboid as cClientBoId,TBLCDSLCLMAST.cclientname as cClientName,TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.CFAMILYCODE,TBLCDSLCLMAST.cgroupcode,initcap(TBLCDSLDPSTATUS.cdpstatusdescription) as cdpstatusdescription,TBLCDSLCLDETAILS.daccountopeningdate,TBLCDSLCLDETAILS.daccountclosingdate,TBLCDSLCLMAST.cclientstatus   ");
                loSB.AppendLine(" from TBLCDSLCLMAST,   TBLCDSLDPSTATUS,TBLCDSLCLDETAILS ");
                loSB.AppendLine(" where   ");
                // (+) marks Oracle outer joins, so a client with no matching status row still
                // appears, with a null description.
                loSB.AppendLine(" TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus(+) ");
                loSB.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber(+) ");
                loSB.AppendLine(" and TBLCDSLCLMAST.cClientBoId = TBLCDSLCLDETAILS.cClientBoId(+) ");
                loSB.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = {0} ", lnFirmNumber);
                // The closing-date conditions carry no (+), so a client without a details row has
                // a null closing date and is dropped here. Dates go in as dd/mm/yyyy text and are
                // parsed back by to_date with the matching mask.
                loSB.AppendFormat(" and TBLCDSLCLDETAILS.DACCOUNTCLOSINGDATE >= to_date('{0}', 'dd/mm/yyyy') ", ldFromDate.ToString("dd/MM/yyyy"));
                loSB.AppendFormat(" and TBLCDSLCLDETAILS.DACCOUNTCLOSINGDATE <= to_date('{0}', 'dd/mm/yyyy')  ", ldToDate.ToString("dd/MM/yyyy"));

                if (!string.IsNullOrWhiteSpace(lcclientboid))
                {
                    loSB.AppendFormat(" and TBLCDSLCLDETAILS.cClientBoId ='{0}' ", EscapeSqlText(lcclientboid));
                }

                // The two appended fragments form one clause: the first opens the IN subquery's
                // bracket and the second closes it after the UNION, so they must stay together and
                // in this order. Allowed branches are those on the operator's user row for the
                // given financial year and firm, plus sub-branches marked Callowdplogin='Y'.
                if (vIsBranchlogin)
                {
                    loSB.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlText(vFinancialyear), lnFirmNumber, EscapeSqlText(vUsername));
                    loSB.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", lnFirmNumber, EscapeSqlText(vUsername));
                }

                loSB.AppendLine(" order by TBLCDSLCLMAST.cclientboid");

                // Set before execution so a successful run reports OK; if ExecuteDataTable throws,
                // the catch overwrites it.
                lcErrorMessage = "OK";
                if (lbReturnError == true)
                {
                    lcErrorMessage = "OK" + Environment.NewLine + "Query : " + loSB.ToString();
                }

                return ExecuteDataTable(loSB.ToString());

            }
            catch (Exception ex)
            {
                // Only the stack trace is kept, not ex.Message, and the null return tells the
                // caller the query did not run.
                lcErrorMessage = ex.StackTrace.ToString();
                return null;
            }
        }

        /// <summary>
        /// Computes one row of holding values as at vFromdate for a firm, all priced from the same
        /// per-ISIN closing rates, and relates them to vnCompanynetworth. Unlike the list methods,
        /// lcErrorMessage always carries the full SQL after "OK   ". Failures are rethrown after
        /// the message is set, so the caller gets both the exception and the text in its ref
        /// variable.
        /// </summary>
        public DataTable GetDataForNetworth(Int64 vFirmnumber, DateTime vFromdate, double vnCompanynetworth, double vnallownetworth, ref string lcErrorMessage, bool lbReturnError = false)
        {
            StringBuilder loSB = new StringBuilder();
            string lcQuery = string.Empty;
          string   lcQuery1 = string.Empty;
            try
            {
                // tblparam holds the firm's parameter row, whose two flags go to the closing-rate
                // function. If the firm has no such row, tblclosingrate is empty and every sum
                // below comes out null.
                loSB.AppendFormat(" with tblparam as (select TBLCDSLPARAMETER.cgetfacevalue,TBLCDSLPARAMETER.cGetlastclrate,TBLCDSLPARAMETER.nfirmnumber  from TBLCDSLPARAMETER where nfirmnumber= {0} ) , ",vFirmnumber);
                loSB.AppendLine("   tblclosingrate as ");
                loSB.AppendLine(" (select TBLCDSLISINdetails.cisincode, ");
                // Each ISIN's rate comes from the object that dpcdsl.newclosingrate returns for
                // the holding date and the two parameter flags, read through its getrate method.
                loSB.AppendFormat(" dpcdsl.newclosingrate(TBLCDSLISINdetails.cisincode, to_date('{0}','dd/mm/yyyy'),tblparam.cgetfacevalue,tblparam.cGetlastclrate).getrate() as nclosingrate ", vFromdate.ToString("dd/MM/yyyy"));
                // The inner select groups holdings by ISIN, so each ISIN held on the date and
                // present in TBLCDSLISIN gets exactly one rate row. Without this, the sums below
                // would count duplicate rates.
                loSB.AppendLine(" from (select TBLCDSLBOHOLDINGNEW.cisincode,TBLCDSLBOHOLDINGNEW.nfirmnumber  ");
                loSB.AppendLine(" from TBLCDSLBOHOLDINGNEW, TBLCDSLISIN ");
                loSB.AppendFormat(" where TBLCDSLBOHOLDINGNEW.nfirmnumber =  {0} ", vFirmnumber);
                loSB.AppendFormat(" and TBLCDSLBOHOLDINGNEW.dholdingdate = to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                loSB.AppendLine(" and TBLCDSLBOHOLDINGNEW.cisincode = TBLCDSLISIN.cisincode ");
                loSB.AppendLine(" group by TBLCDSLBOHOLDINGNEW.cisincode,TBLCDSLBOHOLDINGNEW.nfirmnumber) TBLCDSLISINdetails,tblparam where TBLCDSLISINdetails.nfirmnumber=tblparam.nfirmnumber ), ");

                // Value of holding type 1 for clients whose customer status code is 26. nvl in the
                // final select turns a null sum from no matching rows into 0.
                loSB.AppendLine(" tblclearmember as ");
                loSB.AppendLine(" (select sum(nholdingqty * tblclosingrate.nclosingrate) as nclearmemberval ");
                loSB.AppendLine(" from TBLCDSLBOHOLDINGNEW, TBLCDSLCLDETAILS, tblclosingrate ");
                loSB.AppendLine(" where TBLCDSLBOHOLDINGNEW.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber ");
                loSB.AppendLine(" and TBLCDSLBOHOLDINGNEW.cclientboid = TBLCDSLCLDETAILS.cclientboid ");
                loSB.AppendLine(" and TBLCDSLBOHOLDINGNEW.cisincode = tblclosingrate.cisincode ");
                loSB.AppendFormat(" and TBLCDSLBOHOLDINGNEW.nfirmnumber =  {0} ", vFirmnumber);
                loSB.AppendLine(" and TBLCDSLBOHOLDINGNEW.nholdingtype = 1 ");
                loSB.AppendLine(" and TBLCDSLCLDETAILS.ncustomerstatuscode = 26 ");
                loSB.AppendFormat(" and TBLCDSLBOHOLDINGNEW.dholdingdate = to_date('{0}','dd/mm/yyyy')), ", vFromdate.ToString("dd/MM/yyyy"));

                // Value of holdings that match a promoter row on firm, client and ISIN.
                loSB.AppendLine(" tblpromoter as ");
                loSB.AppendLine(" (select sum(nholdingqty * tblclosingrate.nclosingrate) as npromoterval ");
                loSB.AppendLine(" from TBLCDSLBOHOLDINGNEW, TBLCDSLPROMOTERS, tblclosingrate ");
                loSB.AppendLine(" where TBLCDSLBOHOLDINGNEW.nfirmnumber = TBLCDSLPROMOTERS.nfirmnumber ");
                loSB.AppendLine(" and TBLCDSLBOHOLDINGNEW.cclientboid = TBLCDSLPROMOTERS.cclientboid ");
                loSB.AppendLine(" and TBLCDSLBOHOLDINGNEW.cisincode = TBLCDSLPROMOTERS.cisincode ");
                loSB.AppendLine(" and TBLCDSLBOHOLDINGNEW.cisincode = tblclosingrate.cisincode ");
                loSB.AppendFormat(" and TBLCDSLBOHOLDINGNEW.nfirmnumber =  {0} ", vFirmnumber);
                loSB.AppendLine(" and TBLCDSLBOHOLDINGNEW.nholdingtype = 1 ");
                loSB.AppendFormat(" and TBLCDSLBOHOLDINGNEW.dholdingdate = to_date('{0}','dd/mm/yyyy')), ", vFromdate.ToString("dd/MM/yyyy"));

                // Value for clients with customer status code 30. Any holding that also appears as
                // a promoter holding is left out, so this sum does not overlap with tblpromoter.
                loSB.AppendLine(" TBLCDSLBANK as ");
                loSB.AppendLine(" (select sum(nholdingqty * tblclosingrate.nclosingrate) as nbankval ");
                loSB.AppendLine(" from TBLCDSLBOHOLDINGNEW, TBLCDSLCLDETAILS, tblclosingrate ");
                loSB.AppendLine(" where TBLCDSLBOHOLDINGNEW.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber ");
                loSB.AppendLine(" and TBLCDSLBOHOLDINGNEW.cclientboid = TBLCDSLCLDETAILS.cclientboid ");
                loSB.AppendLine(" and TBLCDSLBOHOLDINGNEW.cisincode = tblclosingrate.cisincode ");
                loSB.AppendFormat(" and TBLCDSLBOHOLDINGNEW.nfirmnumber =  {0} ", vFirmnumber);
                loSB.AppendLine(" and TBLCDSLBOHOLDINGNEW.nholdingtype = 1 ");
                loSB.AppendLine(" and TBLCDSLCLDETAILS.ncustomerstatuscode = 30 ");
                loSB.AppendFormat(" and TBLCDSLBOHOLDINGNEW.dholdingdate = to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                loSB.AppendLine(" and not exists (select cclientboid ");
                loSB.AppendLine(" from TBLCDSLPROMOTERS ");
                loSB.AppendLine(" where TBLCDSLPROMOTERS.nfirmnumber = TBLCDSLBOHOLDINGNEW.nfirmnumber ");
                loSB.AppendLine(" and TBLCDSLPROMOTERS.cclientboid = TBLCDSLBOHOLDINGNEW.cclientboid ");
                loSB.AppendLine(" and TBLCDSLPROMOTERS.cisincode = TBLCDSLBOHOLDINGNEW.cisincode ");
                loSB.AppendLine(" and TBLCDSLPROMOTERS.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber ");
                loSB.AppendLine(" and TBLCDSLPROMOTERS.cclientboid = TBLCDSLCLDETAILS.cclientboid ");
                loSB.AppendLine(" and TBLCDSLPROMOTERS.cisincode = tblclosingrate.cisincode)), ");

                // Value of every type 1 holding for the firm on the date, with no client filter;
                // the other sums are compared against this total.
                loSB.AppendLine(" tblall as ");
                loSB.AppendLine(" (select sum(nholdingqty * tblclosingrate.nclosingrate) as nallval ");
                loSB.AppendLine(" from TBLCDSLBOHOLDINGNEW, tblclosingrate ");
                loSB.AppendLine(" where TBLCDSLBOHOLDINGNEW.cisincode = tblclosingrate.cisincode ");
                loSB.AppendFormat(" and TBLCDSLBOHOLDINGNEW.nfirmnumber = {0} ", vFirmnumber);
                loSB.AppendLine(" and TBLCDSLBOHOLDINGNEW.nholdingtype = 1 ");
                loSB.AppendFormat(" and TBLCDSLBOHOLDINGNEW.dholdingdate = to_date('{0}','dd/mm/yyyy')) ", vFromdate.ToString("dd/MM/yyyy"));

                // Each CTE is an aggregate without GROUP BY, so each yields exactly one row, and
                // the comma join of the four gives a single result row.
                loSB.AppendLine(" select nvl(tblclearmember.nclearmemberval,0) as nclearmemberval, tblpromoter.npromoterval, TBLCDSLBANK.nbankval, tblall.nallval, ");
                // nholdpercentage divides the raw total by net worth and stays null when there are
                // no holdings. nholdingvalue is the total less bank less promoter, with missing
                // sums as 0, and nperholdtonetworth divides that by net worth. Example: total
                // 1000, bank 200, promoter 300 and net worth 5000 give 0.2, 500 and 0.1, each
                // rounded to four places.
                loSB.AppendFormat(" round((tblall.nallval / {0} ),4) as nholdpercentage, ", vnCompanynetworth);
                loSB.AppendLine(" round((nvl(tblall.nallval, 0) - (nvl(TBLCDSLBANK.nbankval, 0) + nvl(tblpromoter.npromoterval, 0))),4) as nholdingvalue, ");
                loSB.AppendFormat(" round((nvl(tblall.nallval, 0) - (nvl(TBLCDSLBANK.nbankval, 0) + nvl(tblpromoter.npromoterval, 0))) / {0},4) as nperholdtonetworth ", vnCompanynetworth);
                loSB.AppendLine(" from tblclearmember, tblpromoter, TBLCDSLBANK, tblall ");

                lcErrorMessage = "OK   " + loSB.ToString();

                return ExecuteDataTable(loSB.ToString());
            }
            catch (Exception ex)
            {
                // The message is built before the rethrow so the caller's ref variable already
                // holds it when the exception arrives.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError == true)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + loSB.ToString();
                }
                // A bare throw keeps the original exception and its stack for the caller.
                throw;
            }

        }

        /// <summary>
        /// Runs two lookup queries, for client status choices and message output types, each with
        /// an ALL entry, through ExecuteQueryUsingThread and returns loDataSet. Errors set
        /// lcErrorMessage and are rethrown.
        /// </summary>
        public DataSet GetListForDPSMSEmailSTATUS(Int64 vFirmnumber, ref string lcErrorMessage, bool lbReturnError = false)
        {
            string lcQuery = string.Empty; string lcQuery1 = string.Empty;;
            string lcQuery2 = string.Empty;
            try
            {


                // The ALL row comes from dual with status '0'. The ORDER BY applies to the whole
                // union, so ALL takes its place by description among the real statuses.
                lcQuery1 = "select 'ALL' as cdpstatusdescription,'0' as cdpstatus from dual union " + " select cdpstatusdescription,cdpstatus as cdpstatus from TBLCDSLDPSTATUS " + " Order by cdpstatusdescription ";

                // Here ALL is selected from TBLCDSLSMSTYPE itself. UNION's de-duplication leaves
                // one ALL row when the table has rows, and none when it is empty.
                lcQuery = "select 'ALL' as csmsoutputdesc ,0 as Nsmsoutputtype FROM TBLCDSLSMSTYPE UNION select csmsoutputdesc,Nsmsoutputtype FROM TBLCDSLSMSTYPE ";

                // Each query is paired with its table name, DPTable or SMSTable, before the list
                // is handed to ExecuteQueryUsingThread.
                List<lcQueryList> laQuery = new List<lcQueryList>();
                lcQueryList lcQueryData;

                lcQueryData = new lcQueryList();
                lcQueryData.lcQuery = lcQuery1;
                lcQueryData.lcTableName = "DPTable";
                laQuery.Add(lcQueryData);

                lcQueryData = new lcQueryList();
                lcQueryData.lcQuery = lcQuery;
                lcQueryData.lcTableName = "SMSTable";
                laQuery.Add(lcQueryData);


                ExecuteQueryUsingThread(laQuery);


                lcErrorMessage = "OK";

                return loDataSet;
            }
            catch (Exception ex)
            {
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError == true)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : ";
                }
                throw;
            }

        }



        /// <summary>
        /// Lists SMS detail rows for a firm sent within the date range, joined to client master for
        /// the name and ordered by client name. Optional filters are first collected in
        /// lcBankFilter and appended after the fixed conditions. Each filter starts with "and", so
        /// any combination of them concatenates into valid SQL. Error reporting matches the other
        /// rethrowing methods.
        /// </summary>
        public DataTable GetDataForSMSSTATUS(Int64 vFirmnumber, string vBranchcode, string vFamilyFromcode, string vFamilyTocode, bool Iscode, string vClientCodeFrom, string vClientCodeTo, bool IsAlpha, string vClientNameFrom, string vClientNameTo,
         bool IsNone, string vClientUds, DateTime vFromdate, DateTime vTodate, string vCLIENTSTATUS, string vnsmsoutputtype, bool vIsBranchlogin, string vFinancialyear, string vUsername, ref string lcErrorMessage, bool lbReturnError = false)
        {
            StringBuilder loSB = new StringBuilder();
            string lcBankFilter = string.Empty;
            string lcQuery = string.Empty;
            try
            {
                if (!string.IsNullOrWhiteSpace(vBranchcode))
                {
                    lcBankFilter = string.Format(" and TBLCDSLCLMAST.cbranchcode = '{0}' ", EscapeSqlText(vBranchcode));
                }

                // The family range applies only when both ends are given; a single end is ignored.
                // Comparison is by string, so 'F10' lies between 'F1' and 'F2'.
                if ((!string.IsNullOrWhiteSpace(vFamilyFromcode) && !string.IsNullOrWhiteSpace(vFamilyTocode)))
                {
                    lcBankFilter = lcBankFilter + string.Format(" and (TBLCDSLCLMAST.cfamilycode >= '{0}' and TBLCDSLCLMAST.cfamilycode <= '{1}' )  ", EscapeSqlText(vFamilyFromcode), EscapeSqlText(vFamilyTocode));
                }


                // The client-code and client-name ranges each need both ends plus their own flag,
                // Iscode or IsAlpha respectively.
                if ((!string.IsNullOrWhiteSpace(vClientCodeFrom) && !string.IsNullOrWhiteSpace(vClientCodeTo)) && Iscode == true)
                {
                    lcBankFilter = lcBankFilter + string.Format(" and (TBLCDSLCLMAST.cclientboid >= '{0}' and TBLCDSLCLMAST.cclientboid <= '{1}' )", EscapeSqlText(vClientCodeFrom), EscapeSqlText(vClientCodeTo));
                }

                if ((!string.IsNullOrWhiteSpace(vClientNameFrom) && !string.IsNullOrWhiteSpace(vClientNameTo)) && IsAlpha == true)
                {
                    lcBankFilter = lcBankFilter + string.Format(" and (TBLCDSLCLMAST.cclientname >= '{0}' and TBLCDSLCLMAST.cclientname <= '{1}' )", EscapeSqlText(vClientNameFrom), EscapeSqlText(vClientNameTo));
                }

                // IsNone gates the explicit client list. BuildSqlInList makes "A,B" and
                // "('A','B')" both become ('A','B').
                if ((!string.IsNullOrWhiteSpace(vClientUds)) & IsNone == true)
                {
                    lcBankFilter = lcBankFilter + string.Format(" And  TBLCDSLCLMAST.Cclientboid in {0} ", BuildSqlInList(vClientUds));
                }

                if (!string.IsNullOrWhiteSpace(vCLIENTSTATUS))
                {
                    lcBankFilter = lcBankFilter + string.Format(" and TBLCDSLCLMAST.cclientstatus='{0}' ", EscapeSqlText(vCLIENTSTATUS));
                }

                if (!string.IsNullOrWhiteSpace(vnsmsoutputtype))
                {
                    // The output type goes in as one quoted literal, so the IN compares against
                    // that single value.
                    lcBankFilter = lcBankFilter + string.Format(" and TBLCDSLSMSDETAIL.nsmsoutputtype in '{0}' ", EscapeSqlText(vnsmsoutputtype));
                }
                // As in the refund list, the two appended pieces open and close one bracketed
                // subquery and must stay paired.
                if (vIsBranchlogin == true)
                {
                    lcBankFilter = lcBankFilter + string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlText(vFinancialyear), vFirmnumber, EscapeSqlText(vUsername));
                    lcBankFilter = lcBankFilter + string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vFirmnumber, EscapeSqlText(vUsername));
                }



                loSB.AppendLine("  select TBLCDSLSMSDETAIL.CCLIENTBOID, ");
                loSB.AppendLine("  TBLCDSLCLMAST.cclientname, ");
      
                loSB.AppendLine("  TBLCDSLSMSDETAIL.DSENDONDATE, ");
                loSB.AppendLine("  TBLCDSLSMSDETAIL.CSMSSENDTONUMBER, ");
                loSB.AppendLine("  TBLCDSLSMSDETAIL.CINSTRUCTIONREFERENCENO, ");
                loSB.AppendLine("  TBLCDSLSMSDETAIL.CSENDBYUSER, ");
                loSB.AppendLine("  TBLCDSLSMSDETAIL.cserialno as CSERIALNO, ");
                loSB.AppendLine("  TBLCDSLSMSDETAIL.CMESSAGEDESCRIPTION, ");
                loSB.AppendLine("  TBLCDSLSMSDETAIL.CRETURNMESSAGE, ");
                loSB.AppendLine("  TBLCDSLSMSDETAIL.NSMSPROVIDER, ");
                loSB.AppendLine("  TBLCDSLSMSDETAIL.NRETURNSTATUS ");
                loSB.AppendLine("  from TBLCDSLSMSDETAIL TBLCDSLSMSDETAIL, TBLCDSLCLMAST TBLCDSLCLMAST ");
                loSB.AppendLine(string.Format("  where TBLCDSLSMSDETAIL.nfirmnumber = {0} ", vFirmnumber));
                loSB.AppendLine("   and TBLCDSLSMSDETAIL.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                loSB.AppendLine("   and TBLCDSLSMSDETAIL.cclientboid = TBLCDSLCLMAST.cclientboid ");
                // Converting the send date to day text and back drops its time, so both bounds are
                // whole days inclusive. A range from one day to the same day therefore includes a
                // message sent late that evening.
                loSB.AppendLine(string.Format(" and to_date(to_char(TBLCDSLSMSDETAIL.DSENDONDATE,'dd/mm/yyyy'),'dd/mm/yyyy') >= to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                 loSB.AppendLine(string.Format(" and to_date(to_char(TBLCDSLSMSDETAIL.DSENDONDATE,'dd/mm/yyyy'),'dd/mm/yyyy') <= to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));
                // Filters are added only when at least one applies, after the join and date
                // conditions they extend.
                if (!string.IsNullOrWhiteSpace(lcBankFilter))
                {
                    loSB.AppendLine(string.Format("{0}", lcBankFilter));
                }
                loSB.AppendLine(" order by TBLCDSLCLMAST.cclientname ");



                lcErrorMessage = "OK";
                if (lbReturnError == true)
                {
                    lcErrorMessage = "OK" + Environment.NewLine + "Query : " + loSB.ToString();
                }

                return ExecuteDataTable(loSB.ToString());
            }
            catch (Exception ex)
            {
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError == true)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + loSB.ToString();
                }
                throw;
            }



        }

        /// <summary>
        /// Lists distinct clients with status 'A' that have at least one SMS detail row sent in the
        /// date range. DISTINCT collapses several messages per client into one row. The details and
        /// SMS joins are inner; only the status description is an outer join. Failures return null
        /// with the stack trace in lcErrorMessage, and there is no option to return the SQL.
        /// </summary>
        public DataTable GetClientListForSMSLetter(int lnFirmNumber, DateTime ldFromDate, DateTime ldToDate,string lcclientboid,bool vIsBranchlogin, string vFinancialyear, string vUsername,ref string lcErrorMessage)
        {
            StringBuilder loSB = null;
            try
            {
                loSB = new StringBuilder();
                loSB.AppendLine(" select distinct TBLCDSLCLMAST.nfirmnumber as nfirmnumber, ");
                loSB.AppendLine(" TBLCDSLCLMAST.cclientboid as cClientBoId,TBLCDSLCLMAST.cclientname as cClientName,TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.CFAMILYCODE,TBLCDSLCLMAST.cgroupcode,initcap(TBLCDSLDPSTATUS.cdpstatusdescription) as cdpstatusdescription,TBLCDSLCLDETAILS.daccountopeningdate,TBLCDSLCLDETAILS.daccountclosingdate,TBLCDSLCLMAST.cclientstatus   ");
                loSB.AppendLine(" from TBLCDSLCLMAST,   TBLCDSLDPSTATUS,TBLCDSLCLDETAILS,TBLCDSLSMSDETAIL ");
                loSB.AppendLine(" where TBLCDSLCLMAST.cclientstatus='A' ");
                loSB.AppendLine(" and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus(+) ");

                loSB.AppendLine(" and TBLCDSLSMSDETAIL.nfirmnumber = TBLCDSLCLMAST.nfirmnumber  ");
                loSB.AppendLine(" and TBLCDSLSMSDETAIL.cClientBoId = TBLCDSLCLMAST.cClientBoId  ");
                loSB.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber  ");
                loSB.AppendLine(" and TBLCDSLCLMAST.cClientBoId = TBLCDSLCLDETAILS.cClientBoId  ");
                loSB.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = {0} ", lnFirmNumber);
                loSB.AppendLine(string.Format(" and to_date(to_char(TBLCDSLSMSDETAIL.DSENDONDATE,'dd/mm/yyyy'),'dd/mm/yyyy') >= to_date('{0}','dd/mm/yyyy') ", ldFromDate.ToString("dd/MM/yyyy")));
                loSB.AppendLine(string.Format(" and to_date(to_char(TBLCDSLSMSDETAIL.DSENDONDATE,'dd/mm/yyyy'),'dd/mm/yyyy') <= to_date('{0}','dd/mm/yyyy') ", ldToDate.ToString("dd/MM/yyyy")));


                // A given client code narrows the list to that one client; a blank value leaves
                // all clients in.
                if (!string.IsNullOrWhiteSpace(lcclientboid))
                {
                    loSB.AppendLine(string.Format(" and  TBLCDSLCLMAST.cClientBoId = '{0}' ", EscapeSqlText(lcclientboid)  ));
                }


                // Same paired open-and-close subquery as the other branch-login filters.
                if (vIsBranchlogin)
                {
                    loSB.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlText(vFinancialyear), lnFirmNumber, EscapeSqlText(vUsername));
                    loSB.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", lnFirmNumber, EscapeSqlText(vUsername));
                }

                loSB.AppendLine(" order by TBLCDSLCLMAST.cclientboid");

                lcErrorMessage = "OK";


                return ExecuteDataTable(loSB.ToString());

            }
            catch (Exception ex)
            {
                lcErrorMessage = ex.StackTrace.ToString();
                return null;
            }
        }

     

        /// <summary>
        /// Same report as GetDataForSMSSTATUS, with identical filters and column list, but read
        /// from TBLCDSLEMAILDETAIL. The output-type filter tests the e-mail table's own
        /// nsmsoutputtype column.
        /// </summary>
        public DataTable GetDataForEmailTranSTATUS(Int64 vFirmnumber, string vBranchcode, string vFamilyFromcode, string vFamilyTocode, bool Iscode, string vClientCodeFrom, string vClientCodeTo, bool IsAlpha, string vClientNameFrom, string vClientNameTo,
         bool IsNone, string vClientUds, DateTime vFromdate, DateTime vTodate, string vCLIENTSTATUS, string vnsmsoutputtype, bool vIsBranchlogin, string vFinancialyear, string vUsername, ref string lcErrorMessage, bool lbReturnError = false)
        {
            StringBuilder loSB = new StringBuilder();
            string lcBankFilter = string.Empty;
            string lcQuery = string.Empty;
            try
            {
                if (!string.IsNullOrWhiteSpace(vBranchcode))
                {
                    lcBankFilter = string.Format(" and TBLCDSLCLMAST.cbranchcode = '{0}' ", EscapeSqlText(vBranchcode));
                }

                if ((!string.IsNullOrWhiteSpace(vFamilyFromcode) && !string.IsNullOrWhiteSpace(vFamilyTocode)))
                {
                    lcBankFilter = lcBankFilter + string.Format(" and (TBLCDSLCLMAST.cfamilycode >= '{0}' and TBLCDSLCLMAST.cfamilycode <= '{1}' )  ", EscapeSqlText(vFamilyFromcode), EscapeSqlText(vFamilyTocode));
                }


                if ((!string.IsNullOrWhiteSpace(vClientCodeFrom) && !string.IsNullOrWhiteSpace(vClientCodeTo)) && Iscode == true)
                {
                    lcBankFilter = lcBankFilter + string.Format(" and (TBLCDSLCLMAST.cclientboid >= '{0}' and TBLCDSLCLMAST.cclientboid <= '{1}' )", EscapeSqlText(vClientCodeFrom), EscapeSqlText(vClientCodeTo));
                }

                if ((!string.IsNullOrWhiteSpace(vClientNameFrom) && !string.IsNullOrWhiteSpace(vClientNameTo)) && IsAlpha == true)
                {
                    lcBankFilter = lcBankFilter + string.Format(" and (TBLCDSLCLMAST.cclientname >= '{0}' and TBLCDSLCLMAST.cclientname <= '{1}' )", EscapeSqlText(vClientNameFrom), EscapeSqlText(vClientNameTo));
                }

                if ((!string.IsNullOrWhiteSpace(vClientUds)) & IsNone == true)
                {
                    lcBankFilter = lcBankFilter + string.Format(" And  TBLCDSLCLMAST.Cclientboid in {0} ", BuildSqlInList(vClientUds));
                }

                if (!string.IsNullOrWhiteSpace(vCLIENTSTATUS))
                {
                    lcBankFilter = lcBankFilter + string.Format(" and TBLCDSLCLMAST.cclientstatus='{0}' ", EscapeSqlText(vCLIENTSTATUS));
                }

                if (!string.IsNullOrWhiteSpace(vnsmsoutputtype))
                {
                    lcBankFilter = lcBankFilter + string.Format(" and TBLCDSLEMAILDETAIL.nsmsoutputtype in '{0}' ", EscapeSqlText(vnsmsoutputtype));
                }
                if (vIsBranchlogin == true)
                {
                    lcBankFilter = lcBankFilter + string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlText(vFinancialyear), vFirmnumber, EscapeSqlText(vUsername));
                    lcBankFilter = lcBankFilter + string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vFirmnumber, EscapeSqlText(vUsername));
                }



                loSB.AppendLine("  select TBLCDSLEMAILDETAIL.CCLIENTBOID, ");
                loSB.AppendLine("  TBLCDSLCLMAST.cclientname, ");

                loSB.AppendLine("  TBLCDSLEMAILDETAIL.DSENDONDATE, ");
                loSB.AppendLine("  TBLCDSLEMAILDETAIL.CSMSSENDTONUMBER, ");
                loSB.AppendLine("  TBLCDSLEMAILDETAIL.CINSTRUCTIONREFERENCENO, ");
                loSB.AppendLine("  TBLCDSLEMAILDETAIL.CSENDBYUSER, ");
                loSB.AppendLine("  TBLCDSLEMAILDETAIL.cserialno as CSERIALNO, ");
                loSB.AppendLine("  TBLCDSLEMAILDETAIL.CMESSAGEDESCRIPTION, ");
                loSB.AppendLine("  TBLCDSLEMAILDETAIL.CRETURNMESSAGE, ");
                // A constant 0 fills NSMSPROVIDER so the result columns match the SMS report.
                loSB.AppendLine("  0 as NSMSPROVIDER, ");
                loSB.AppendLine("  TBLCDSLEMAILDETAIL.NRETURNSTATUS ");
                loSB.AppendLine("  from TBLCDSLEMAILDETAIL TBLCDSLEMAILDETAIL, TBLCDSLCLMAST TBLCDSLCLMAST ");
                loSB.AppendLine(string.Format("  where TBLCDSLEMAILDETAIL.nfirmnumber = {0} ", vFirmnumber));
                loSB.AppendLine("   and TBLCDSLEMAILDETAIL.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                loSB.AppendLine("   and TBLCDSLEMAILDETAIL.cclientboid = TBLCDSLCLMAST.cclientboid ");
                // As in the SMS report, the time is stripped from the send date, so both ends of
                // the range are whole days inclusive.
                loSB.AppendLine(string.Format(" and to_date(to_char(TBLCDSLEMAILDETAIL.DSENDONDATE,'dd/mm/yyyy'),'dd/mm/yyyy') >= to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                loSB.AppendLine(string.Format(" and to_date(to_char(TBLCDSLEMAILDETAIL.DSENDONDATE,'dd/mm/yyyy'),'dd/mm/yyyy') <= to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));
                if (!string.IsNullOrWhiteSpace(lcBankFilter))
                {
                    loSB.AppendLine(string.Format("{0}", lcBankFilter));
                }
                loSB.AppendLine(" order by TBLCDSLCLMAST.cclientname ");



                lcErrorMessage = "OK";
                if (lbReturnError == true)
                {
                    lcErrorMessage = "OK" + Environment.NewLine + "Query : " + loSB.ToString();
                }

                return ExecuteDataTable(loSB.ToString());
            }
            catch (Exception ex)
            {
                // The stack trace, and the SQL when lbReturnError is set, reach the caller before
                // the exception is rethrown.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError == true)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + loSB.ToString();
                }
                throw;
            }



        }


    }
}
