/*
 * Builds Oracle SQL text for remat rejection letters and for the client and request-number pick
 * lists used by remat setup letters, then runs it through the class's query helpers.
 * GetDataForClientRematRejectionLetterData gathers optional filters into a where fragment, appends
 * it after fixed joins, and queues two named queries for ExecuteQueryUsingThread before returning
 * the shared loDataSet field. The other two methods each build one statement and return what
 * ExecuteDataTable gives back. All three report through the ref lcErrorMessage: "OK" on success,
 * or the caught exception's stack trace together with a null return.
 */
using System;
using System.Data;

namespace TelraVio
{ 
    public partial class RptLetters : ValidateConnection
    {

        /// <summary>
        /// Parameters that are blank, or whose flag is off, add no filter. On any exception,
        /// including a non-numeric RRN bound, the method returns null and puts the stack trace in
        /// lcErrorMessage. With lbReturnError set, the "OK" message also carries both SQL texts,
        /// separated by new lines.
        /// </summary>
        public DataSet GetDataForClientRematRejectionLetterData(int lnFirmNumber, bool lbCode, string lcClientBoIdFrom, string lcClientBoIdTo, bool lbAlpha, string lcClientNameFrom, string lcClientNameTo, bool lbNone, string lcUdsClients, string lcRNNNoFrom, string lcRNNNoTo, int lnSortOption, DateTime ldDateFrom, DateTime ldDateTo, string vDrfNo,bool vIsrejectiondate, bool vIsBranchlogin, string vFinancialyear,string vUsername,string vReportoutput,ref string lcErrorMessage,bool lbReturnError = false)
        {
            // Collects the optional filter clauses. Each clause starts with And, so the whole
            // string can be appended after the fixed where conditions without further joining.
            string lcWhere = string.Empty;
            string lcOdrBy = string.Empty;
            System.Text.StringBuilder loSql = null;
            System.Text.StringBuilder loSql1 = null;

            try
            {
                loSql = new System.Text.StringBuilder();
                loSql1 = new System.Text.StringBuilder();

                // The non-short-circuit & still evaluates every operand. A name range applies only
                // when both ends are non-blank and lbAlpha is set, so a single blank end drops the
                // range altogether. The comparison is on the trimmed cClientname, uses string
                // order, and includes both bounds.
                if (!string.IsNullOrWhiteSpace(lcClientNameFrom) & !string.IsNullOrWhiteSpace(lcClientNameTo) & lbAlpha)//Alphabetic 
                {
                    lcWhere += string.Format(" And (trim(TBLCDSLCLMAST.cClientname) >= '{0}' ", EscapeSqlText(lcClientNameFrom));
                    lcWhere += string.Format(" And trim(TBLCDSLCLMAST.cClientname) <= '{0}' )", EscapeSqlText(lcClientNameTo));
                }

                // A BO id range needs lbCode and both ends. The bounds are compared as text, so
                // they must share the stored id format to select the intended span.
                if (!string.IsNullOrWhiteSpace(lcClientBoIdFrom) & !string.IsNullOrWhiteSpace(lcClientBoIdTo) & lbCode)//Bo Id 
                {
                    lcWhere += string.Format(" And (TBLCDSLCLMAST.Cclientboid >= '{0}' ", EscapeSqlText(lcClientBoIdFrom));
                    lcWhere += string.Format(" And TBLCDSLCLMAST.Cclientboid <= '{0}' )", EscapeSqlText(lcClientBoIdTo));
                }
                // The user-defined client list is honoured only when lbNone is set.
                // BuildSqlTextList supplies whatever follows the in keyword.
                if (!string.IsNullOrWhiteSpace(lcUdsClients) & lbNone) //udsclients
                {
                    lcWhere += string.Format(" And  TBLCDSLCLMAST.Cclientboid in {0} ", BuildSqlTextList(lcUdsClients));
                }
                // A non-blank vDrfNo filters by crrfnumber. Further down it also suppresses the
                // date range entirely, so the named documents are found whatever their dates.
                if (!string.IsNullOrWhiteSpace(vDrfNo))
                {
                    lcWhere += string.Format(" And TBLCDSLREMAT.crrfnumber in {0}  ", BuildSqlTextList(vDrfNo));
                }
                if (!string.IsNullOrWhiteSpace(lcRNNNoFrom) & !string.IsNullOrWhiteSpace(lcRNNNoTo) && Convert.ToDouble(lcRNNNoFrom) > 0 && Convert.ToDouble(lcRNNNoTo) > 0)//Range From UpTo
                {
                    lcWhere += string.Format(" And ( TBLCDSLREMAT.nrrnnumber >= {0} ", Convert.ToDouble(lcRNNNoFrom));
                    lcWhere += string.Format(" And  TBLCDSLREMAT.nrrnnumber <= {0} )", Convert.ToDouble(lcRNNNoTo));
                }
                // For a branch login, clients are limited to the branch codes held for vUsername
                // and vFinancialyear in tblCdslInetuser, plus that operator's sub-branches where
                // Callowdplogin is 'Y'. The "in (" opened by the first line is closed only by the
                // union line, so both lines must be appended together and in this order.
                if (vIsBranchlogin == true)
                {
                    lcWhere += string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlText(vFinancialyear), lnFirmNumber, EscapeSqlText(vUsername));
                    lcWhere += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", lnFirmNumber, EscapeSqlText(vUsername));
                }
                // Only the exact text "Digital" adds the cDigitalStatus test. Any other value,
                // null included, leaves the test out.
                if (vReportoutput == "Digital")
                {
                    lcWhere += string.Format(" And tblcdslclbackoffdetails.cDigitalStatus = 'Y' ");
                }



                // Sort option 0 orders by client name first. Every other value orders by BO id
                // first, then name, close date and ISIN.
                if (lnSortOption == 0)//Clientname
                {
                    lcOdrBy = " order by TBLCDSLCLMAST.cclientname, TBLCDSLCLMAST.cclientboid, TBLCDSLREMAT.dclosedate, TBLCDSLREMAT.cisincode ";
                }
                else
                {//ObId
                    lcOdrBy = " order by  TBLCDSLCLMAST.cclientboid,TBLCDSLCLMAST.cclientname, TBLCDSLREMAT.dclosedate, TBLCDSLREMAT.cisincode ";
                }

                // The main query yields the rejected remat entries together with client address,
                // contact, branch and holder-name columns for the letter.
                loSql.AppendLine("   select TBLCDSLCLMAST.nfirmnumber,TBLCDSLREMAT.crrfnumber, TBLCDSLREMAT.cisincode, TBLCDSLREMAT.ndematrejectedqty, TBLCDSLREMAT.dclosedate, TBLCDSLREMAT.crrnstatus,  ");
                loSql.AppendLine("   TBLCDSLREMAT.cclientboid, TBLCDSLREMAT.crejremark,TBLCDSLREMAT.cremarks,   ");
                loSql.AppendLine("   TBLCDSLCLMAST.cclientname,TBLCDSLISIN.cisinshortname,  TBLCDSLREMAT.nrrnnumber,  ");
                loSql.AppendLine(" initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS1,'')) as CCLIENTADDRESS1,initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS2,'')) as CCLIENTADDRESS2 , initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS3,'')) as CCLIENTADDRESS3, ");
                // initcap turns 'NEW DELHI' into 'New Delhi'. decode compares a null city equal to
                // the null that '' is in Oracle, so a missing city yields just 'Pin : ' plus the
                // pin code, while a city yields 'New Delhi, Pin : ' plus the pin code.
                loSql.AppendLine(" initcap(TBLCDSLCLDETAILS.CCLIENTCITY) as CCLIENTCITY,initcap(TBLCDSLCLDETAILS.CCLIENTSTATE) as CCLIENTSTATE,  decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',trim(initcap(nvl(TBLCDSLCLDETAILS.cclientcity,'')))||', ') || 'Pin : ' || nvl(TBLCDSLCLDETAILS.cclientpincode,'')  AS cclientcityPin, ");
                loSql.AppendLine(" nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,' ') as CCLIENTTELEPHONENO, ");
                loSql.AppendLine(" nvl(TBLCDSLCLDETAILS.cclientfaxno,' ') as cclientfaxno, TBLCDSLCLDETAILS.cemailaddress,  ");
                loSql.AppendLine(" initcap(TBLCDSLCLDETAILS.cclientcountry) as cclientcountry ,");
                loSql.AppendLine(" tblcdslbrmast.cbranchcode,tblcdslbrmast.cbranchname,TBLCDSLCLDETAILS.cemailaddress, ");
                // AppendFormat with no arguments appends the text unchanged as long as it holds no
                // braces. Each name part is trimmed and joined with single spaces, and only the
                // outer ends are trimmed after that. With only a first name 'RAM' and a last name
                // 'DAS', the result is 'RAM  DAS', with the empty middle part leaving two spaces.
                loSql.AppendFormat("   trim(trim(nvl(TBLCDSLCUSTSTHOLDER.cshsuffix,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cshtitle,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cshfirstname,''))||' '|| trim(nvl(TBLCDSLCUSTSTHOLDER.cshmiddlename,'')) ||' '|| trim(nvl(TBLCDSLCUSTSTHOLDER.cshlastname,'')))  as cClientShName,  ");
                loSql.AppendFormat(" trim(trim(nvl(TBLCDSLCUSTSTHOLDER.cthsuffix,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthtitle,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthfirstname,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthmiddlename,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthlastname,''))) as cClientThName,    ");
                loSql.AppendFormat(" tblcdslclbackoffdetails.cemailaddresscc,tblcdslclbackoffdetails.cemailaddressbcc,tblcdslcldetails.citpannumber ");
                // Tables are joined in comma style. (+) marks the optional side of an Oracle outer
                // join, so a missing customer-status or second-holder row leaves those columns
                // null instead of dropping the entry.
                loSql.AppendLine("   from TBLCDSLCLMAST, TBLCDSLCLDETAILS, TBLCDSLISIN, TBLCDSLREMAT, TBLCDSLCUSTSTATUS, TBLCDSLRTAMAST  ,tblcdslbrmast,TBLCDSLCUSTSTHOLDER,tblcdslclbackoffdetails                                ");
                loSql.AppendLine("   where TBLCDSLREMAT.cclientboid = TBLCDSLCLMAST.cclientboid                                                                                    ");
                loSql.AppendLine("   and TBLCDSLREMAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber                                                                                      ");
                loSql.AppendLine("   and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid                                                                                  ");
                loSql.AppendLine("   and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber                                                                                  ");
                loSql.AppendLine("   and TBLCDSLREMAT.cclientboid = tblcdslclbackoffdetails.cclientboid  ");
                loSql.AppendLine("   and TBLCDSLREMAT.nfirmnumber = tblcdslclbackoffdetails.nfirmnumber    ");
                loSql.AppendLine("   and TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode                                                                                  ");
                loSql.AppendLine("   and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber                                                                                  ");
                loSql.AppendLine("   and TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSTATUS.ncustomerstatuscode(+)                                                           ");
                loSql.AppendLine("   and TBLCDSLREMAT.cisincode = TBLCDSLISIN.cisincode(+)                                                                                         ");
                loSql.AppendLine("   and TBLCDSLISIN.nrtaid = TBLCDSLRTAMAST.nrtaid(+)                                                                                             ");
                loSql.AppendLine("   and TBLCDSLREMAT.cisincode = TBLCDSLISIN.cisincode(+)                                                                                         ");
                // This plain join and the crtastatus test override the outer ISIN join. An entry
                // survives only if its ISIN row exists and maps to an RTA whose crtastatus is 'A'.
                loSql.AppendLine("   and TBLCDSLISIN.nrtaid = TBLCDSLRTAMAST.nrtaid                                                                                                ");
                loSql.AppendLine("   and TBLCDSLRTAMAST.crtastatus = 'A'                                                                                                       ");
                loSql.AppendFormat(" and TBLCDSLREMAT.nfirmnumber = {0} ", lnFirmNumber);
                // Only entries with a positive rejected quantity and a status other than 'S' are
                // kept. A null crrnstatus also fails the <> test in SQL, so those rows drop out as
                // well.
                loSql.AppendLine("   and TBLCDSLREMAT.ndematrejectedqty > 0                                                                                                    ");
                loSql.AppendLine("   and (TBLCDSLREMAT.crrnstatus <> 'S' )    ");
                loSql.AppendLine("   and TBLCDSLREMAT.cclientboid = TBLCDSLCLMAST.cclientboid                                                                                      ");
                loSql.AppendLine("   and TBLCDSLREMAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber                                                                                      ");
                loSql.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTSTHOLDER.nfirmnumber(+) ");
                loSql.AppendFormat(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTSTHOLDER.cclientboid(+) ");
                // Date bounds apply only when no DRF number is given. vIsrejectiondate selects
                // DREJREMARKDATE, otherwise dclosedate is used. Dates are written as
                // day/month/year text to match the to_date mask, so day 5 of month 3 becomes 05/03
                // followed by the four-digit year. Both ends are inclusive.
                if (string.IsNullOrWhiteSpace(vDrfNo)) { 
                if (vIsrejectiondate == true)
                {
                        loSql.AppendFormat(" and TBLCDSLREMAT.DREJREMARKDATE >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                        loSql.AppendFormat(" and TBLCDSLREMAT.DREJREMARKDATE <= to_date('{0}', 'dd/mm/yyyy') ", ldDateTo.ToString("dd/MM/yyyy"));
                    }
                    else {
                        loSql.AppendFormat(" and TBLCDSLREMAT.dclosedate >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                        loSql.AppendFormat(" and TBLCDSLREMAT.dclosedate <= to_date('{0}', 'dd/mm/yyyy') ", ldDateTo.ToString("dd/MM/yyyy"));
                    }
                }
                // Filters go after every fixed condition and before the order by, which must be
                // the last clause.
                if (!string.IsNullOrWhiteSpace(lcWhere))
                {
                    loSql.AppendLine(lcWhere);
                }
                loSql.AppendLine(lcOdrBy);

                //Sel Auth Ename&Design
                loSql1.AppendFormat(" select  TBLCDSLSIGNATORY.nfirmnumber,TBLCDSLREPORT.cprintsignature,TBLCDSLSIGNATORY.cauthorisedsignatory ");
                loSql1.AppendFormat(" from TBLCDSLSIGNATORY,TBLCDSLREPORT ");
                // Pairs the firm's authorised signatory with the print-signature setting held in
                // TBLCDSLREPORT under nreportcode 6.
                loSql1.AppendFormat(" where TBLCDSLSIGNATORY.nfirmnumber = {0} and TBLCDSLSIGNATORY.nfirmnumber=TBLCDSLREPORT.nfirmnumber ", lnFirmNumber);
                loSql1.AppendFormat(" and TBLCDSLREPORT.nreportcode=6 ");

                // Each list entry pairs SQL text with a table name: TblMain for the detail rows
                // and TblAuthSign for the signatory rows. Both go to ExecuteQueryUsingThread in
                // one call.
                System.Collections.Generic.List<lcQueryList> loLcQuery = new System.Collections.Generic.List<lcQueryList>();
                lcQueryList loQuery = new lcQueryList();
                lcQueryList loQuery1 = new lcQueryList();
                loQuery.lcQuery = loSql.ToString();
                loQuery.lcTableName = "TblMain";
                loQuery1.lcQuery = loSql1.ToString();
                loQuery1.lcTableName = "TblAuthSign";

                loLcQuery.Add(loQuery);
                loLcQuery.Add(loQuery1);
                // The call's outcome is not read here. The method returns the loDataSet field
                // instead, so the caller receives whatever that field holds once the call
                // completes.
                ExecuteQueryUsingThread(loLcQuery);
                // "OK" is set only after the queries run. An exception above skips this line, and
                // the catch fills in the message instead.
                lcErrorMessage = "OK";
                if (lbReturnError == true)
                {
                    lcErrorMessage = lcErrorMessage + System.Environment.NewLine + "Query : " + loSql.ToString() + System.Environment.NewLine + loSql1.ToString();
                }
                return loDataSet;
            }
            catch (Exception ex)
            {
                // Only the stack trace is kept, not the exception message. Callers can tell
                // failure apart by the null return.
                lcErrorMessage = ex.StackTrace.ToString();
                return null;
            }
        }
        /// <summary>
        /// Lists each distinct client with remat entries whose status is 'S' or blank and whose
        /// entry date falls in the inclusive range, sorted by client name. The ISIN join is inner,
        /// so entries without an ISIN row are left out. The DP status join is outer, so clients
        /// without a status still appear, with a null description.
        /// </summary>
        public DataTable GetBoSingleClientRematSetupLetter(long lnFirmNumber, DateTime ldDateFrom, DateTime ldToDate, bool vIsBranchlogin, string vFinancialyear,string vUsername,ref string lcErrorMessage)
        {
            System.Text.StringBuilder loSql = null;

            try
            {
                loSql = new System.Text.StringBuilder();
                loSql.AppendLine(" select distinct TBLCDSLREMAT.nfirmnumber as nfirmnumber, TBLCDSLCLMAST.cclientname as cClientName, ");
                loSql.AppendLine(" TBLCDSLCLMAST.cclientboid as cClientBoId, ");
                loSql.AppendLine(" TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.CFAMILYCODE,TBLCDSLCLMAST.cgroupcode,initcap(TBLCDSLDPSTATUS.cdpstatusdescription) as cdpstatusdescription ");
                loSql.AppendLine(" from TBLCDSLCLMAST, TBLCDSLREMAT, TBLCDSLISIN,TBLCDSLDPSTATUS ");
                loSql.AppendLine(" where TBLCDSLREMAT.cisincode = TBLCDSLISIN.cisincode ");
                loSql.AppendLine(" and TBLCDSLREMAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                loSql.AppendLine(" and TBLCDSLREMAT.cclientboid = TBLCDSLCLMAST.cclientboid ");
                loSql.AppendLine(" and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus(+) ");
                loSql.AppendFormat(" and TBLCDSLREMAT.nfirmnumber ={0} ", lnFirmNumber);
                // nvl maps a null status to a space, so both a null status and a single-space
                // status count as blank.
                loSql.AppendLine(" and (TBLCDSLREMAT.crrnstatus = 'S' or nvl(TBLCDSLREMAT.crrnstatus, ' ') = ' ') ");
                loSql.AppendFormat(" and TBLCDSLREMAT.dentrydate >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                loSql.AppendFormat(" and TBLCDSLREMAT.dentrydate <= to_date('{0}', 'dd/mm/yyyy') ", ldToDate.ToString("dd/MM/yyyy"));
                // Same branch restriction as the rejection query. The opening and closing halves
                // of the subquery must stay together.
                if (vIsBranchlogin == true)
                {
                    loSql.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlText(vFinancialyear), lnFirmNumber, EscapeSqlText(vUsername));
                    loSql.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", lnFirmNumber, EscapeSqlText(vUsername));
                }
                loSql.AppendLine(" order by TBLCDSLCLMAST.cclientname ");
                // "OK" is set before the query runs. If ExecuteDataTable throws, the catch
                // overwrites it with the stack trace.
                lcErrorMessage = "OK";
                return ExecuteDataTable(loSql.ToString());
            }
            catch (Exception ex)
            {
                lcErrorMessage = ex.StackTrace.ToString();
                return null;
            }
        }
        /// <summary>
        /// Lists distinct request numbers with their client for entries in status 'S' or blank that
        /// were entered within the inclusive date range. No order by is added, so the rows come
        /// back in whatever order the database returns them.
        /// </summary>
        public System.Data.DataTable GetRRNForClientRematSetupLetter(long lnFirmNumber, DateTime ldDateFrom, DateTime ldToDate, long? lnRNNNo, bool vIsBranchlogin, string vFinancialyear, string vUsername, ref string lcErrorMessage)
        {
            string lcSql = string.Empty;

            try
            {
                lcSql = "   select distinct TBLCDSLREMAT.nfirmnumber as nfirmnumber, TBLCDSLREMAT.nrrnnumber as nrrnnumber, ";
                lcSql = lcSql + "  TBLCDSLCLMAST.Cclientboid,TBLCDSLCLMAST.cclientname as cclientname ";
                lcSql = lcSql + " from TBLCDSLCLMAST, TBLCDSLREMAT ";
                lcSql = lcSql + " where TBLCDSLREMAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ";
                lcSql = lcSql + "  and TBLCDSLREMAT.cclientboid = TBLCDSLCLMAST.cclientboid ";
                lcSql = lcSql + string.Format(" and TBLCDSLREMAT.nfirmnumber =  {0} ", lnFirmNumber);
                lcSql = lcSql + "  and (TBLCDSLREMAT.crrnstatus = 'S' or nvl(TBLCDSLREMAT.crrnstatus, ' ') = ' ') ";
                lcSql = lcSql + string.Format(" and TBLCDSLREMAT.dentrydate >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                lcSql = lcSql + string.Format(" and TBLCDSLREMAT.dentrydate <= to_date('{0}', 'dd/mm/yyyy') ", ldToDate.ToString("dd/MM/yyyy"));

                // A null or zero lnRNNNo means all request numbers. Any other value limits the
                // list to that single number, for example 1024 adds "nrrnnumber = 1024".
                if (lnRNNNo != null)
                {
                    if (lnRNNNo != 0)
                    {
                        lcSql = lcSql + string.Format(" and  TBLCDSLREMAT.nrrnnumber = {0} ", lnRNNNo);
                    }
                }
                // The branch restriction matches the other queries. Both halves of the subquery
                // are needed for the parentheses to balance.
                if (vIsBranchlogin == true)
                {
                    lcSql = lcSql + string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlText(vFinancialyear), lnFirmNumber, EscapeSqlText(vUsername));
                    lcSql = lcSql + string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", lnFirmNumber, EscapeSqlText(vUsername));
                }
                lcErrorMessage = "OK";
                // Calling ToString on a string returns that same string, so the text reaches
                // ExecuteDataTable unchanged.
                return ExecuteDataTable(lcSql.ToString());                
            }
            catch (Exception ex)
            {
                lcErrorMessage = ex.StackTrace.ToString();
                return null;
            }
        }


    }
}
