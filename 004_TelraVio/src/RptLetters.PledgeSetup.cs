/*
 * Builds Oracle SQL text for pledge and unpledge letter reports and runs it through execution
 * helpers inherited by the partial RptLetters class. Two methods list the clients with pledges or
 * unpledges in a date range. Two more list serial numbers, optionally narrowed to one serial.
 * GetPledgeSetupRptData returns the letter rows plus signatory settings. Every query is pinned to
 * one firm number and a date range, and a branch login narrows it further to the operator's branch
 * codes. String arguments reach the SQL only through EscapeLetterSqlText or BuildLetterSqlInList,
 * and each public method reports "OK" or the caught exception text through its ref string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace TelraVio
{
    public partial class RptLetters : ValidateConnection
    {
        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal, for example
        /// AB'C becomes AB''C. A null passes through as null, which string.Format then writes as
        /// empty text between the quotes.
        /// </summary>
        private static string EscapeLetterSqlText(string lcValue)
        {
            return lcValue == null ? null : lcValue.Replace("'", "''");
        }

        /// <summary>
        /// Turns a comma-separated client list into a parenthesised SQL IN list whose every item is
        /// quoted and escaped. It accepts the list with or without outer parentheses and with or
        /// without quotes around items. Example: "('A1','B''2', C3)" becomes ('A1','B''2','C3').
        /// The argument must not be null; the only caller checks IsNullOrWhiteSpace first.
        /// </summary>
        private static string BuildLetterSqlInList(string lcValues)
        {
            string lcList = lcValues.Trim();
            if (lcList.StartsWith("(") && lcList.EndsWith(")"))
            {
                // Drops only one outer pair of parentheses, so "(A,B)" and "A,B" yield the same
                // items.
                lcList = lcList.Substring(1, lcList.Length - 2);
            }
            List<string> laItems = new List<string>();
            foreach (string lcItem in lcList.Split(','))
            {
                // An empty item, as between the two commas of "A,,B", survives the split and
                // becomes the literal ''.
                string lcText = lcItem.Trim();
                // The length check keeps a lone quote character from reaching Substring with a
                // negative length, since "'" both starts and ends with a quote.
                if (lcText.Length >= 2 && lcText.StartsWith("'") && lcText.EndsWith("'"))
                {
                    // Already-quoted items are unwrapped and their doubled quotes collapsed, so
                    // the escape on the next step does not double them a second time.
                    lcText = lcText.Substring(1, lcText.Length - 2).Replace("''", "'");
                }
                laItems.Add("'" + EscapeLetterSqlText(lcText) + "'");
            }
            return "(" + string.Join(",", laItems) + ")";
        }

        #region GetClientListForPledgeSetupLetter
        /// <summary>
        /// Returns the distinct clients whose pledges fall between the two dates (both days
        /// included) for one firm and have a zero unpledge quantity. Each row carries the client's
        /// branch, family and group codes and a status description. A null return means the query
        /// failed, and lcErrorMessage then holds the exception message followed by its stack trace.
        /// </summary>
        public DataTable GetClientListForPledgeSetupLetter(int lnFirmNumber, DateTime ldDateFrom, DateTime ldDateTo, bool vIsBranchlogin, string vFinancialyear, string vUsername, ref string lcErrorMessage)
        {
            StringBuilder lcSQLCommand = null;
            try
            {
                lcSQLCommand = new StringBuilder();
                lcSQLCommand.AppendLine(" select distinct TBLCDSLPLEDGEDTL.nfirmnumber as nfirmnumber, ");
                lcSQLCommand.AppendLine(" TBLCDSLCLMAST.cclientboid as cClientBoId,TBLCDSLCLMAST.cclientname as cClientName, ");
                lcSQLCommand.AppendLine(" TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.CFAMILYCODE,TBLCDSLCLMAST.cgroupcode,initcap(TBLCDSLDPSTATUS.cdpstatusdescription) as cdpstatusdescription ");
                lcSQLCommand.AppendLine(" from TBLCDSLCLMAST, TBLCDSLPLEDGEDTL,TBLCDSLDPSTATUS  ");
                lcSQLCommand.AppendLine(" where   ");
                lcSQLCommand.AppendLine(" TBLCDSLPLEDGEDTL.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                lcSQLCommand.AppendLine(" and TBLCDSLPLEDGEDTL.CPLEDGORBOID = TBLCDSLCLMAST.cclientboid ");
                // AppendFormat adds no line break, so each formatted condition begins with a space
                // to stay apart from the next one.
                lcSQLCommand.AppendFormat(" and TBLCDSLPLEDGEDTL.nfirmnumber = {0} ", lnFirmNumber);
                lcSQLCommand.AppendLine(" and TBLCDSLPLEDGEDTL.nunpledgequantity = 0 ");
                // The (+) marks an Oracle outer join on the status table, so a client whose status
                // has no match still appears, with a null description.
                lcSQLCommand.AppendLine(" and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus(+) ");
                // Only the day, month and year of each DateTime are written, so any time of day in
                // the arguments is ignored. to_date turns the text back into a midnight date on
                // the database side.
                lcSQLCommand.AppendFormat(" and TBLCDSLPLEDGEDTL.ddateofpledge >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                lcSQLCommand.AppendFormat(" and TBLCDSLPLEDGEDTL.ddateofpledge <= to_date('{0}', 'dd/mm/yyyy') ", ldDateTo.ToString("dd/MM/yyyy"));
                // For a branch login, clients are kept only if their branch code is either listed
                // for the operator and financial year in tblCdslInetuser or is a sub-branch in
                // TBLCDSLIESUBBRANCH flagged Callowdplogin='Y'.
                if (vIsBranchlogin)
                {
                    // This append opens the IN subquery and the next append closes it with its
                    // ')', so the two must stay together and in this order.
                    lcSQLCommand.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeLetterSqlText(vFinancialyear), lnFirmNumber, EscapeLetterSqlText(vUsername));
                    lcSQLCommand.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", lnFirmNumber, EscapeLetterSqlText(vUsername));
                }

                // "OK" is set before the query runs. If ExecuteDataTable throws, the catch
                // overwrites it before anything is returned.
                lcErrorMessage = "OK";
                return ExecuteDataTable(lcSQLCommand.ToString());
            }
            catch (Exception ex)
            {
                lcErrorMessage = ex.Message + Environment.NewLine + ex.StackTrace;
                return null;
            }
        }
        #endregion

        #region GetPledgeSingleSrNo
        /// <summary>
        /// Returns the distinct pledge serial numbers with pledgor id and client name for a firm
        /// and inclusive date range, among pledges with a zero unpledge quantity. A null lnSrNo
        /// returns every serial in range; a value such as 42 adds "nserialno = 42" and narrows the
        /// result to that serial.
        /// </summary>
        public DataTable GetPledgeSingleSrNo(int lnFirmNumber, DateTime ldDateFrom, DateTime ldDateTo, long? lnSrNo, bool vIsBranchlogin, string vFinancialyear, string vUsername, ref string lcErrorMessage)
        {
            StringBuilder lcSQLCommand = null;

            try
            {
                lcSQLCommand = new StringBuilder();
                lcSQLCommand.AppendLine(" select distinct TBLCDSLPLEDGEDTL.nfirmnumber as nfirmnumber, ");
                lcSQLCommand.AppendLine(" TBLCDSLPLEDGEDTL.nserialno as nserialno,TBLCDSLPLEDGEDTL.cpledgorboid , ");
                lcSQLCommand.AppendLine(" TBLCDSLCLMAST.cclientname as cclientname ");
                lcSQLCommand.AppendLine(" from TBLCDSLCLMAST, TBLCDSLPLEDGEDTL ");
                lcSQLCommand.AppendLine(" where TBLCDSLPLEDGEDTL.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                lcSQLCommand.AppendLine(" and TBLCDSLPLEDGEDTL.cpledgorboid = TBLCDSLCLMAST.cclientboid ");
                lcSQLCommand.AppendFormat(" and TBLCDSLPLEDGEDTL.nfirmnumber = {0} ", lnFirmNumber);
                lcSQLCommand.AppendFormat(" and TBLCDSLPLEDGEDTL.nunpledgequantity = 0 ");
                lcSQLCommand.AppendFormat(" and TBLCDSLPLEDGEDTL.ddateofpledge >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                lcSQLCommand.AppendFormat(" and TBLCDSLPLEDGEDTL.ddateofpledge <= to_date('{0}', 'dd/mm/yyyy') ", ldDateTo.ToString("dd/MM/yyyy"));
                // The nullable long is formatted straight into the SQL, so only digits and an
                // optional minus sign can reach the text here.
                if (lnSrNo != null)
                {
                    lcSQLCommand.AppendFormat(" and TBLCDSLPLEDGEDTL.nserialno = {0} ", lnSrNo);
                }
                if (vIsBranchlogin)
                {
                    lcSQLCommand.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeLetterSqlText(vFinancialyear), lnFirmNumber, EscapeLetterSqlText(vUsername));
                    lcSQLCommand.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", lnFirmNumber, EscapeLetterSqlText(vUsername));
                }
                lcErrorMessage = "OK";
                return ExecuteDataTable(lcSQLCommand.ToString());
            }
            catch (Exception ex)
            {
                // On failure, callers receive only the stack trace text in lcErrorMessage, not the
                // exception message, and a null table.
                lcErrorMessage = ex.StackTrace.ToString();
                return null;
            }
        }
        #endregion
        #region GetPledgeSetupRptData
        /// <summary>
        /// Builds and hands over two queries: the pledge letter rows (TblMain) and the signatory
        /// settings (TblAuthSign). It then returns the inherited loDataSet. Optional filters are
        /// collected first in lcCriteriaLike and appended after the fixed joins and date bounds.
        /// When lbReturnError is true, a successful run also returns both SQL texts after "OK".
        /// </summary>
        public DataSet GetPledgeSetupRptData(int lnFirmNumber, Boolean lbCode, String lcClientBoIdFrom, String lcClientBoIdTo, Boolean lbAlpha, String lcClientNameFrom, String lcClientNameTo, Boolean lbNone, String lcUdsClients, String lcSerialNoFrom, String lcSerialNoTo, String lcSortOption, DateTime ldDateFrom, DateTime ldDateTo, bool vIsBranchlogin, string vFinancialyear, string vUsername, string vReportoutput, ref string lcErrorMessage,bool lbReturnError=false)
        {
            String lcCriteriaLike = string.Empty;
            String lcOrderBy = string.Empty;
            StringBuilder lcSQLCommand_Main = null;
            StringBuilder lcSQLCommand_SigAuth = null;
            try
            {

                #region **** building variables ****
                lcSQLCommand_Main = new StringBuilder();
                lcSQLCommand_SigAuth = new StringBuilder();

                // The alpha, code and client-list filters each need their own flag plus non-blank
                // bounds. Nothing stops more than one of them from being set, and in that case all
                // the matching conditions are ANDed together.
                if (!string.IsNullOrWhiteSpace(lcClientNameFrom) & !string.IsNullOrWhiteSpace(lcClientNameTo) & lbAlpha == true) //filter by alpha
                {
                    // Client names are trimmed on the database side before the range compare,
                    // while the bounds are compared exactly as typed apart from quote escaping.
                    lcCriteriaLike += string.Format(" And (trim(TBLCDSLCLMAST.cClientname) >= '{0}' ", EscapeLetterSqlText(lcClientNameFrom));
                    lcCriteriaLike += string.Format(" And trim(TBLCDSLCLMAST.cClientname) <= '{0}' )", EscapeLetterSqlText(lcClientNameTo));
                }
                if (!string.IsNullOrWhiteSpace(lcClientBoIdFrom) & !string.IsNullOrWhiteSpace(lcClientBoIdTo) & lbCode == true) //filter by code
                {
                    lcCriteriaLike += string.Format(" And (TBLCDSLCLMAST.Cclientboid >= '{0}' ", EscapeLetterSqlText(lcClientBoIdFrom));
                    lcCriteriaLike += string.Format(" And TBLCDSLCLMAST.Cclientboid <= '{0}' )", EscapeLetterSqlText(lcClientBoIdTo));

                }
                // Used when neither range flag names the clients. lcUdsClients is a comma list of
                // BO ids, normalised into an IN list by BuildLetterSqlInList.
                if (!string.IsNullOrWhiteSpace(lcUdsClients) & lbNone == true)
                {
                    lcCriteriaLike += string.Format(" And  TBLCDSLCLMAST.Cclientboid in {0} ", BuildLetterSqlInList(lcUdsClients));
                }
                // The serial range applies whenever both bounds are non-blank, with no flag. The
                // quoted bounds are compared against the numeric to_number result.
                if (!string.IsNullOrWhiteSpace(lcSerialNoFrom) && !string.IsNullOrWhiteSpace(lcSerialNoTo))//filter by serial number
                {
                    lcCriteriaLike += string.Format(" And (to_number(Rtrim(ltrim(TBLCDSLPLEDGEDTL.nserialno))) >= '{0}' ", EscapeLetterSqlText(lcSerialNoFrom));
                    lcCriteriaLike += string.Format(" And to_number(Rtrim(ltrim(TBLCDSLPLEDGEDTL.nserialno))) <= '{0}' )", EscapeLetterSqlText(lcSerialNoTo));

                }

                if (vIsBranchlogin)
                {
                    // Same operator branch-code restriction as in the list methods. The subquery
                    // opened here is closed by the ')' at the end of the next line.
                    lcCriteriaLike += string.Format("  and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeLetterSqlText(vFinancialyear), lnFirmNumber, EscapeLetterSqlText(vUsername));
                    lcCriteriaLike += string.Format("  union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", lnFirmNumber, EscapeLetterSqlText(vUsername));
                }
                // The compare is exact and case-sensitive, so only "Digital" keeps clients whose
                // back-office digital status is 'Y'. Any other output value adds no condition.
                if (vReportoutput == "Digital")
                {
                    lcCriteriaLike += string.Format(" And tblcdslclbackoffdetails.cDigitalStatus = 'Y' ");
                }
                // "Alpha" orders first by client name and then by pledgee. Any other value,
                // including null, orders first by pledgee and then by client name. Serial and ISIN
                // always break ties.
                if (lcSortOption == "Alpha")
                {
                    lcOrderBy = string.Format(" order by TBLCDSLCLMAST.cclientname, TBLCDSLPLEDGEDTL.cpledgeeboid, TBLCDSLPLEDGEDTL.nserialno, TBLCDSLPLEDGEDTL.cisincode ");
                }
                else
                {
                    lcOrderBy = string.Format(" order by TBLCDSLPLEDGEDTL.cpledgeeboid,TBLCDSLCLMAST.cclientname,  TBLCDSLPLEDGEDTL.nserialno, TBLCDSLPLEDGEDTL.cisincode ");
                }
                #endregion

                #region **** building query ****

                // cissuername and cpledgeename are single-space constants, so those report fields
                // always exist but carry no data from this query.
                lcSQLCommand_Main.AppendLine("select TBLCDSLPLEDGEDTL.nfirmnumber,TBLCDSLPLEDGEDTL.nserialno, TBLCDSLPLEDGEDTL.cpledgorboid, TBLCDSLPLEDGEDTL.npledgesequenceno, TBLCDSLPLEDGEDTL.cisincode, TBLCDSLISIN.cisinshortname, ' ' as cissuername, ");
                lcSQLCommand_Main.AppendLine("TBLCDSLPLEDGEDTL.csecuritytype, TBLCDSLPLEDGEDTL.nquantity, TBLCDSLPLEDGEDTL.npledgevalue, TBLCDSLCLMAST.cdpinternalreferenceno, ' ' as cpledgeename, TBLCDSLPLEDGEDTL.cpledgeeboid, ");
                lcSQLCommand_Main.AppendLine("TBLCDSLPLEDGEDTL.dpledgeexpdate, TBLCDSLPLEDGEDTL.cagreementno, TBLCDSLPLEDGEDTL.ddateofpledge, TBLCDSLCLMAST.cclientname, ");
                lcSQLCommand_Main.AppendLine(" initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS1,'')) as CCLIENTADDRESS1,initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS2,'')) as CCLIENTADDRESS2 , initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS3,'')) as CCLIENTADDRESS3, ");
                // cclientcityPin joins the initcapped city, a comma and the pin code. For example,
                // city PUNE with pin 411001 gives "Pune, Pin : 411001". When the city is null the
                // decode yields empty text and the result is "Pin : 411001".
                lcSQLCommand_Main.AppendLine("  trim(initcap(TBLCDSLCLDETAILS.CCLIENTCITY)) as CCLIENTCITY, initcap(TBLCDSLCLDETAILS.CCLIENTSTATE) as CCLIENTSTATE,  decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',trim(initcap(nvl(TBLCDSLCLDETAILS.cclientcity,'')))||', ') || 'Pin : ' || nvl(TBLCDSLCLDETAILS.cclientpincode,'')  AS cclientcityPin, ");
                lcSQLCommand_Main.AppendLine(" nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,' ') as CCLIENTTELEPHONENO, ");
                lcSQLCommand_Main.AppendLine(" nvl(TBLCDSLCLDETAILS.cclientfaxno,' ') as cclientfaxno, ");
                lcSQLCommand_Main.AppendLine("  initcap(TBLCDSLCLDETAILS.cclientcountry) as cclientcountry,");
                // Each holder name joins suffix, title, first, middle and last name with single
                // spaces and trims only the ends. Suffix null, title MR, first A, middle null and
                // last B gives "MR A  B", keeping the inner double space.
                lcSQLCommand_Main.AppendLine(" trim(nvl(TBLCDSLCUSTSTHOLDER.cshsuffix, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cshtitle, '') || ' ' || ");
                lcSQLCommand_Main.AppendLine("      nvl(TBLCDSLCUSTSTHOLDER.cshfirstname, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cshmiddlename, '') || ' ' || ");
                lcSQLCommand_Main.AppendLine("       nvl(TBLCDSLCUSTSTHOLDER.cshlastname, '')) as cClientShName, ");
                lcSQLCommand_Main.AppendLine(" trim(nvl(TBLCDSLCUSTSTHOLDER.cthsuffix, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cthtitle, '') || ' ' || ");
                lcSQLCommand_Main.AppendLine("      nvl(TBLCDSLCUSTSTHOLDER.cthfirstname, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cthmiddlename, '') || ' ' || ");
                lcSQLCommand_Main.AppendLine("       nvl(TBLCDSLCUSTSTHOLDER.cthlastname, '')) as cClientThName, ");
                lcSQLCommand_Main.AppendLine("nvl(TBLCDSLDPMAST.cdpname, ' ') as cdpname,TBLCDSLCLMAST.cbranchcode,tblcdslbrmast.cbranchname,TBLCDSLCLDETAILS.Citpannumber,TBLCDSLCLDETAILS.Cemailaddress,tblcdslclbackoffdetails.cemailaddresscc,tblcdslclbackoffdetails.cemailaddressbcc ");
                // Old-style comma joins: the WHERE conditions below are the only join conditions.
                // Tables marked (+) are outer-joined, so missing holder, depository or ISIN rows
                // do not drop a pledge line.
                lcSQLCommand_Main.AppendLine("from TBLCDSLCLDETAILS, TBLCDSLCUSTSTHOLDER, TBLCDSLDPMAST, TBLCDSLPLEDGEDTL, TBLCDSLISIN, TBLCDSLCLMAST,tblcdslbrmast,tblcdslclbackoffdetails ");
                lcSQLCommand_Main.AppendLine("where TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid ");
                lcSQLCommand_Main.AppendLine("and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber ");
                lcSQLCommand_Main.AppendLine(" and  TBLCDSLCLMAST.cclientboid = tblcdslclbackoffdetails.cclientboid ");
                lcSQLCommand_Main.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = tblcdslclbackoffdetails.nfirmnumber ");
                lcSQLCommand_Main.AppendLine("and TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode ");
                lcSQLCommand_Main.AppendLine("and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber ");
                lcSQLCommand_Main.AppendLine("and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTSTHOLDER.cclientboid(+) ");
                lcSQLCommand_Main.AppendLine("and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTSTHOLDER.nfirmnumber(+) ");
                lcSQLCommand_Main.AppendLine("and TBLCDSLPLEDGEDTL.nunpledgequantity = 0 ");
                // The depository name is looked up from the first eight characters of the pledgee
                // BO id; with no match, cdpname falls back to a single space.
                lcSQLCommand_Main.AppendLine("and substr(cpledgeeboid, 1, 8) = TBLCDSLDPMAST.ndpid(+) ");
                lcSQLCommand_Main.AppendLine("and TBLCDSLPLEDGEDTL.cisincode = TBLCDSLISIN.cisincode(+) ");
                lcSQLCommand_Main.AppendFormat("and TBLCDSLPLEDGEDTL.nfirmnumber = {0} ", lnFirmNumber);
                lcSQLCommand_Main.AppendLine("and TBLCDSLPLEDGEDTL.nunpledgequantity = 0 ");
                lcSQLCommand_Main.AppendLine("and TBLCDSLPLEDGEDTL.cpledgorboid = TBLCDSLCLMAST.cclientboid ");
                lcSQLCommand_Main.AppendLine("and TBLCDSLPLEDGEDTL.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                // AppendFormat adds no line break, so each formatted condition keeps a trailing
                // space to separate it from the next append.
                lcSQLCommand_Main.AppendFormat("and TBLCDSLPLEDGEDTL.ddateofpledge >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                lcSQLCommand_Main.AppendFormat("and TBLCDSLPLEDGEDTL.ddateofpledge <= to_date('{0}', 'dd/mm/yyyy') ", ldDateTo.ToString("dd/MM/yyyy"));
                if (!string.IsNullOrWhiteSpace(lcCriteriaLike))
                {
                    // The collected filters go after the date bounds and before the ORDER BY, so
                    // each filter must begin with "And" to chain onto the WHERE clause.
                    lcSQLCommand_Main.AppendLine(lcCriteriaLike);
                }
                lcSQLCommand_Main.AppendLine(lcOrderBy);

                //Signature and Authorization
                lcSQLCommand_SigAuth.AppendFormat(" select  TBLCDSLSIGNATORY.nfirmnumber,TBLCDSLREPORT.cprintsignature,TBLCDSLSIGNATORY.cauthorisedsignatory ");
                // Signatory and report rows are joined only on firm number, and only the report
                // row with code 12 is used.
                lcSQLCommand_SigAuth.AppendFormat(" from TBLCDSLSIGNATORY,TBLCDSLREPORT ");
                lcSQLCommand_SigAuth.AppendFormat(" where TBLCDSLSIGNATORY.nfirmnumber = {0} and TBLCDSLSIGNATORY.nfirmnumber=TBLCDSLREPORT.nfirmnumber ", lnFirmNumber);
                lcSQLCommand_SigAuth.AppendFormat(" and TBLCDSLREPORT.nreportcode=12 ");
                #endregion

                #region **** execute query ****
                // The two queries are paired with the table names "TblMain" and "TblAuthSign" and
                // passed together to ExecuteQueryUsingThread.
                List<lcQueryList> lxQuery = new List<lcQueryList>();
                lcQueryList lsNewList = default(lcQueryList);
                lcQueryList lsNewListAuth = default(lcQueryList);
                lsNewList.lcQuery = lcSQLCommand_Main.ToString();
                lsNewList.lcTableName = "TblMain";
                lsNewListAuth.lcQuery = lcSQLCommand_SigAuth.ToString();
                lsNewListAuth.lcTableName = "TblAuthSign";
                lxQuery.Add(lsNewList);
                lxQuery.Add(lsNewListAuth);

                ExecuteQueryUsingThread(lxQuery);
                #endregion
                lcErrorMessage = "OK";
                // Debug aid: with lbReturnError set, the full main and signatory SQL follows "OK"
                // on new lines, so callers that test for exactly "OK" will see a different string.
                if (lbReturnError) { lcErrorMessage = lcErrorMessage + Environment.NewLine +"Query : "+ lcSQLCommand_Main.ToString()+Environment.NewLine+lcSQLCommand_SigAuth.ToString(); }
                // loDataSet is a member not declared in this file; this method sets no value on it
                // directly and returns it as it stands after ExecuteQueryUsingThread.
                return loDataSet;
            }
            catch (Exception ex)
            {
                lcErrorMessage = ex.StackTrace.ToString();
                return null;
            }
        }
        #endregion
        #region GetClientListForUnpledgeSetupLetter
        /// <summary>
        /// Returns the distinct clients with an unpledge of positive quantity whose transaction
        /// date falls in the inclusive range for one firm, ordered by client name. The columns
        /// match the pledge client list, except that cclientname comes before cclientboid.
        /// </summary>
        public DataTable GetClientListForUnpledgeSetupLetter(int lnFirmNumber, DateTime ldDateFrom, DateTime lDDateTo, bool vIsBranchlogin, string vFinancialyear, string vUsername, ref string lcErrorMessage)
        {
            StringBuilder lcSQLCommand = null;
            try
            {
                lcSQLCommand = new StringBuilder();
                lcSQLCommand.AppendLine(" select distinct TBLCDSLUNPLEDGEDTL.nfirmnumber as nfirmnumber, TBLCDSLCLMAST.cclientname as cclientname, ");
                lcSQLCommand.AppendLine(" TBLCDSLCLMAST.cclientboid as cclientboid, ");
                lcSQLCommand.AppendLine(" TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.CFAMILYCODE,TBLCDSLCLMAST.cgroupcode,initcap(TBLCDSLDPSTATUS.cdpstatusdescription) as cdpstatusdescription ");
                lcSQLCommand.AppendLine(" from TBLCDSLCLMAST, TBLCDSLUNPLEDGEDTL,TBLCDSLDPSTATUS ");
                lcSQLCommand.AppendLine(" where TBLCDSLUNPLEDGEDTL.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                lcSQLCommand.AppendLine(" and TBLCDSLUNPLEDGEDTL.cpledgorboid = TBLCDSLCLMAST.cclientboid ");
                lcSQLCommand.AppendFormat(" and TBLCDSLUNPLEDGEDTL.nfirmnumber = {0} ", lnFirmNumber);
                // The outer join on the status table keeps clients whose status code has no
                // description row.
                lcSQLCommand.AppendLine(" and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus(+) ");
                lcSQLCommand.AppendLine(" and TBLCDSLUNPLEDGEDTL.nquantity > 0 ");
                lcSQLCommand.AppendFormat(" and TBLCDSLUNPLEDGEDTL.dtransactiondate >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                lcSQLCommand.AppendFormat(" and TBLCDSLUNPLEDGEDTL.dtransactiondate <= to_date('{0}', 'dd/mm/yyyy') ", lDDateTo.ToString("dd/MM/yyyy"));
                if (vIsBranchlogin)
                {
                    lcSQLCommand.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeLetterSqlText(vFinancialyear), lnFirmNumber, EscapeLetterSqlText(vUsername));
                    lcSQLCommand.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", lnFirmNumber, EscapeLetterSqlText(vUsername));
                }
                // The ORDER BY comes after the optional branch subquery, which is closed by then,
                // so it applies to the whole result.
                lcSQLCommand.AppendLine(" order by TBLCDSLCLMAST.cclientname  ");
                lcErrorMessage = "OK";
                return ExecuteDataTable(lcSQLCommand.ToString());
            }
            catch (Exception ex)
            {
                lcErrorMessage = ex.StackTrace.ToString();
                return null;
            }
        }
        #endregion
        #region GetUnPledgesingleSrno
        /// <summary>
        /// Returns the distinct unpledge serial numbers with pledgor id and client name for a firm
        /// and inclusive transaction-date range, keeping only rows with a positive quantity. A null
        /// lnSrNo lists every serial in the range; a value such as 42 narrows the result to serial
        /// 42.
        /// </summary>
        public DataTable GetUnPledgesingleSrno(int lnFirmNumber, DateTime ldDateFrom, DateTime ldDateTo, long? lnSrNo, bool vIsBranchlogin, string vFinancialyear, string vUsername, ref string lcErrorMessage)
        {
            StringBuilder lcSQLCommand = null;

            try
            {
                lcSQLCommand = new StringBuilder();
                lcSQLCommand.AppendLine(" select distinct TBLCDSLUNPLEDGEDTL.nfirmnumber as nfirmnumber, ");
                lcSQLCommand.AppendLine(" TBLCDSLUNPLEDGEDTL.nserialno as nserialno, TBLCDSLUNPLEDGEDTL.cpledgorboid , ");
                lcSQLCommand.AppendLine(" TBLCDSLCLMAST.cclientname as cclientname ");
                lcSQLCommand.AppendLine(" from TBLCDSLCLMAST, TBLCDSLUNPLEDGEDTL ");
                lcSQLCommand.AppendLine(" where TBLCDSLUNPLEDGEDTL.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                lcSQLCommand.AppendLine(" and TBLCDSLUNPLEDGEDTL.cpledgorboid = TBLCDSLCLMAST.cclientboid ");
                lcSQLCommand.AppendFormat(" and TBLCDSLUNPLEDGEDTL.nfirmnumber = {0} ", lnFirmNumber);
                lcSQLCommand.AppendFormat(" and TBLCDSLUNPLEDGEDTL.nquantity > 0 ");
                lcSQLCommand.AppendFormat(" and TBLCDSLUNPLEDGEDTL.dtransactiondate >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                lcSQLCommand.AppendFormat(" and TBLCDSLUNPLEDGEDTL.dtransactiondate <= to_date('{0}', 'dd/mm/yyyy') ", ldDateTo.ToString("dd/MM/yyyy"));
                if (vIsBranchlogin)
                {
                    lcSQLCommand.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeLetterSqlText(vFinancialyear), lnFirmNumber, EscapeLetterSqlText(vUsername));
                    lcSQLCommand.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", lnFirmNumber, EscapeLetterSqlText(vUsername));
                }

                // The serial filter comes after the branch condition. This works only because the
                // branch subquery is fully closed by its second append above.
                if (lnSrNo != null)
                {
                    lcSQLCommand.AppendFormat(" and TBLCDSLUNPLEDGEDTL.nserialno = {0} ", lnSrNo);
                }
                lcErrorMessage = "OK";
                return ExecuteDataTable(lcSQLCommand.ToString());
            }
            catch (Exception ex)
            {
                // On failure, only the stack trace text is passed back, together with a null
                // table.
                lcErrorMessage = ex.StackTrace.ToString();
                return null;
            }
        }
        #endregion GetUnPledgesinglesrno
    }

}
