/*
 * Builds the row sets for a three-level trial balance over the ledger. The levels are account
 * groups, the subgroups of one group, and the accounts under one group and subgroup; each row has
 * opening debit, opening credit, period debit and period credit columns. The account-level report
 * is handed to TelraVio.MainReport on the inherited Oracle connection. The group, subgroup and
 * zoom reports each build one Oracle SQL string from the fields of TrialBalanceReportParamSC and
 * run it through currentDatabase. Each of those three queries takes one of two shapes: a single
 * ledger scan when DFROMDATE equals DSTARTDATE, or four pre-aggregated subqueries outer-joined
 * when it does not. Rows carry nlevelno 1, 2 or 3 and share one column layout, so callers can tell
 * the levels apart and stack them.
 */
#region using directives
using System;
using System.Data;
using System.Data.Common;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports;
using System.Text;
#endregion

namespace DAL.Reports 
{
    /// <summary>
    /// Report queries for the trial balance. The class declares no fields of its own;
    /// currentDatabase and CurrUserObj are inherited from DALBase, and every method reads its
    /// inputs only from the parameter object and those two members.
    /// </summary>
    public sealed class ReportTrialBalanceDAL : DALBase
	{
        /// <summary>
        /// Hands the current user to DALBase and does nothing else. The first report method later
        /// reads the login name and branch-login flag through CurrUserObj.
        /// </summary>
        public ReportTrialBalanceDAL(UserSC vCurrUserObj): base(vCurrUserObj)
		{}

        /// <summary>
        /// Doubles each single quote so that a value can be placed between the quotes of a SQL
        /// literal built with string.Format; for example A'B becomes A''B. A null input comes back
        /// as null, and string.Format writes a null argument as nothing, so the literal becomes two
        /// adjacent quotes.
        /// </summary>
        private static string SqlText(string vValue)
        {
            return vValue == null ? null : vValue.Replace("'", "''");
        }
        
        /// <summary>
        /// Account-level trial balance. The work is delegated to TelraVio.MainReport on this
        /// object's Oracle connection instead of being built as SQL here. The current login name
        /// and its branch-login flag are passed along with the report parameters.
        /// </summary>
        public DataTable GetataForTrialBalanceReport(TrialBalanceReportParamSC vTrialBalanceReportParamSC)
		{
			DataSet ds = null;
	        DbCommand dbCmd = null;
            StringBuilder vStrBlr = new StringBuilder();
          
	        try
	        {
                // Starts empty and is filled by the callee through the ref argument. The success
                // test below reads only this message.
                string vErrorMsg = "";
                // The report object is created per call and holds no state between calls. Its
                // connection must be set before GetDataForTrialBalanceReport runs.
                TelraVio.MainReport vMainReport = new TelraVio.MainReport();


                // Gives the external report object this DAL's own connection, so its query runs on
                // the same database as the other methods here.
                vMainReport.OraConnection = currentDatabase;
                // Arguments are positional and must keep the callee's order. The user's login name
                // and branch-login flag come from CurrUserObj and sit between CCLIENTSUMMARY and
                // INCLUDEBRANCHENTRY; the trailing false is passed as it stands.
                DataTable vDataTable = vMainReport.GetDataForTrialBalanceReport(vTrialBalanceReportParamSC.NFIRMNUMBER, vTrialBalanceReportParamSC.DFROMDATE, vTrialBalanceReportParamSC.DTODATE, vTrialBalanceReportParamSC.DSTARTDATE,
                                                                            vTrialBalanceReportParamSC.FinancialYear, vTrialBalanceReportParamSC.CBRANCHCODE, vTrialBalanceReportParamSC.EXCLUDENILBALANCE, vTrialBalanceReportParamSC.NSORTORDER,
                                                                            vTrialBalanceReportParamSC.CCLIENTSUMMARY,CurrUserObj.LoginName, CurrUserObj.IsBranchLogin, vTrialBalanceReportParamSC.INCLUDEBRANCHENTRY, ref vErrorMsg, false);

                // Success is judged from the message text, not from the table. Only a message
                // whose first two characters after trimming are OK lets the table through; any
                // other message gives the caller an empty table with no columns.
                if (vErrorMsg.Trim().Substring(0, 2) != "OK")
                {
                    return new DataTable();
                }

                return vDataTable;
	        }
	        catch (Exception ex)
	        {
	            // An exception is reported through DALException.SendException and the caller
	            // receives null. This differs from the empty table returned for a non-OK message,
	            // so callers have to handle both outcomes.
	            DALException.SendException(ex);
                return null;
	        }
	        finally
	        {
	            if(dbCmd != null) dbCmd.Dispose();
	        }

            return ds.Tables[0];
	    }


        /// <summary>
        /// Group-level trial balance: one row per account group per firm, with the group code in
        /// caccountcode and the group type text in caccountname. The SQL is assembled clause by
        /// clause from the parameter object and run on currentDatabase. The first table of the
        /// result is returned. Rows are marked nlevelno 1, and the client columns are filled with
        /// blanks so the layout matches the zoom report.
        /// </summary>
        public DataTable GetataForGroupTrialBalanceReport(TrialBalanceReportParamSC vTrialBalanceReportParamSC)
        {
                        
            DataSet ds = null;
            DbCommand dbCmd = null;
            StringBuilder vStrBlr = new StringBuilder();

            try
            {
                // When the reporting period starts on the start date, one pass over the ledger
                // between DFROMDATE and DTODATE is enough. Opening amounts then come from entry
                // code 1 rows inside that range. Otherwise the else branch sums everything dated
                // before DFROMDATE as opening and everything in the range as movement.
                if (vTrialBalanceReportParamSC.DSTARTDATE == vTrialBalanceReportParamSC.DFROMDATE)
                {
                    // Column list shared by both branches and both sibling methods: firm
                    // identifiers, code, name, branch, four amounts, then three placeholder text
                    // columns and the level number. The branch column is null here, while the else
                    // branch writes an empty string.
                    vStrBlr.AppendLine("select TBLCDSLCOMPANY.ndpid,TBLCDSLCOMPANY.nfirmnumber,TBLCDSLGENERALACCT.CGROUPCODE as caccountcode,TBLCDSLACCOUNTGROUP.caccountgrouptype as caccountname,null as cbranchcode, ");
                    // decode routes each ledger row by nEntrycode. A code 1 row with debit 500
                    // adds 500 to nopdebit and 0 to ndramt. A row with any other code and debit
                    // 300 adds 0 to nopdebit and 300 to ndramt. Credits are split the same way.
                    vStrBlr.AppendLine(" sum(decode(TBLCDSLLEDGER.nEntrycode, 1, TBLCDSLLEDGER.nledgerdebitamt, 0)) as nopdebit, Sum(decode(TBLCDSLLEDGER.nEntrycode, 1, nvl(nledgercreditamt, 0), 0)) as nopcredit, ");
                    vStrBlr.AppendLine(" sum(decode(TBLCDSLLEDGER.nEntrycode, 1, 0, TBLCDSLLEDGER.nledgerdebitamt)) as ndramt,sum(decode(TBLCDSLLEDGER.nEntrycode, 1, 0, TBLCDSLLEDGER.nledgercreditamt)) as ncramt,' ' as cdpstatus,' ' as cldclientcode,' ' as cfamilycode ,1 as nlevelno");
                    vStrBlr.AppendLine(" FROM TBLCDSLLEDGER, TBLCDSLGENERALACCT, TBLCDSLACCOUNTGROUP, TBLCDSLCOMPANY ");
                    // Both ends of the date range are inclusive. The dates are written as
                    // day/month/year text and read back with the matching to_date mask.
                    vStrBlr.AppendLine(string.Format(" WHERE dledgerdate >= to_date('{0}', 'dd/mm/yyyy') ", vTrialBalanceReportParamSC.DFROMDATE.ToString("dd/MM/yyyy")));
                    vStrBlr.AppendLine(string.Format(" AND dledgerdate <= to_date('{0}', 'dd/mm/yyyy') ", vTrialBalanceReportParamSC.DTODATE.ToString("dd/MM/yyyy")));
                    // Ledger rows with entry code 99 are left out unless INCLUDEBRANCHENTRY is
                    // set. The same switch appears in every query and subquery in this file.
                    if (!vTrialBalanceReportParamSC.INCLUDEBRANCHENTRY)
                    {
                        vStrBlr.AppendLine(" and TBLCDSLLEDGER.nentrycode<>99 ");
                    }
                    // A firm number of zero or less adds no firm filter, so all firms are reported
                    // and each gets its own rows through the grouping on nfirmnumber.
                    if (vTrialBalanceReportParamSC.NFIRMNUMBER>0) vStrBlr.AppendLine(string.Format(" and TBLCDSLLEDGER.nfirmnumber = {0} ", vTrialBalanceReportParamSC.NFIRMNUMBER));
                    // The financial year filter is always applied, even when the dates alone would
                    // select the rows.
                    vStrBlr.AppendLine(string.Format(" and TBLCDSLLEDGER.cfinancialyear = '{0}' ", SqlText(vTrialBalanceReportParamSC.FinancialYear)));
                    // These are plain inner joins. A ledger row whose account has no
                    // general-account row, or whose group code has no account-group row, or whose
                    // firm has no company row, is dropped from the totals.
                    vStrBlr.AppendLine(" and TBLCDSLLEDGER.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber ");
                    vStrBlr.AppendLine(" AND TBLCDSLLEDGER.nfirmnumber = TBLCDSLGENERALACCT.nfirmnumber ");
                    vStrBlr.AppendLine(" AND TBLCDSLLEDGER.caccountcode = TBLCDSLGENERALACCT.caccountcode ");
                    vStrBlr.AppendLine(" and TBLCDSLGENERALACCT.CGROUPCODE = TBLCDSLACCOUNTGROUP.caccountgroupcode ");
                    // A null, empty or whitespace branch code means no branch filter; any other
                    // value restricts the ledger rows to that branch.
                    if (!string.IsNullOrWhiteSpace(vTrialBalanceReportParamSC.CBRANCHCODE)) vStrBlr.AppendLine(string.Format(" and TBLCDSLLEDGER.Cbranchcode = '{0}' ", SqlText(vTrialBalanceReportParamSC.CBRANCHCODE)));
                    // Grouping by group code, group type and the two company columns yields one
                    // row per group per firm.
                    vStrBlr.AppendLine(string.Format(" group by TBLCDSLGENERALACCT.CGROUPCODE,TBLCDSLACCOUNTGROUP.caccountgrouptype,TBLCDSLCOMPANY.ndpid,TBLCDSLCOMPANY.nfirmnumber "));
                    // Drops groups whose net balance is zero. With opening debit 500, period debit
                    // 300, opening credit 200 and period credit 600, the test gives (500 + 300) -
                    // (200 + 600) = 0, so that group is left out.
                    if (vTrialBalanceReportParamSC.EXCLUDENILBALANCE) vStrBlr.AppendLine(string.Format(" Having((Sum(Decode(TBLCDSLLEDGER.nEntrycode, 1, TBLCDSLLEDGER.nledgerdebitamt, 0)) + Sum(Decode(TBLCDSLLEDGER.nEntrycode, 1, 0, TBLCDSLLEDGER.nledgerdebitamt))) - (Sum(Decode(TBLCDSLLEDGER.nEntrycode, 1, nvl(nledgercreditamt, 0), 0)) + Sum(Decode(TBLCDSLLEDGER.nEntrycode, 1, 0, TBLCDSLLEDGER.nledgercreditamt)))) <> 0 "));
                    // Sort order 0 lists rows by name and then code within each ndpid; any other
                    // value sorts by code and then name. The same rule is used in the subgroup
                    // report.
                    if (vTrialBalanceReportParamSC.NSORTORDER == 0) vStrBlr.AppendLine(" Order by ndpid, CACCOUNTNAME, cACCOUNTCODE "); else vStrBlr.AppendLine(" Order by ndpid,  cACCOUNTCODE,CACCOUNTNAME ");
                }
                else
                {
                    // Later-start branch. The four subqueries opdr1, opcr1, dr1 and cr1 each hold
                    // one total per group code and firm, and nvl turns a missing total into 0 in
                    // the output.
                    vStrBlr.AppendLine("select TBLCDSLCOMPANY.ndpid,TBLCDSLCOMPANY.nfirmnumber,TBLCDSLGENERALACCT.CGROUPCODE as caccountcode,TBLCDSLACCOUNTGROUP.caccountgrouptype as caccountname,'' as cbranchcode,  ");
                    vStrBlr.AppendLine(" nvl(opdr1.totamt, 0) as nopdebit,nvl(opcr1.totamt, 0) as nopcredit,nvl(dr1.totamt, 0) as ndramt,nvl(cr1.totamt, 0) As ncramt,' ' as cdpstatus,' ' as cldclientcode,' ' as cfamilycode ,1 as nlevelno ");
                    // The general account table drives the outer query, so a group appears
                    // whenever it has accounts, even if none of them has ledger rows. Such a group
                    // shows all four amounts as 0 unless the nil-balance filter removes it.
                    vStrBlr.AppendLine(" FROM TBLCDSLGENERALACCT, ");
                    // opdr1: debit total per group and firm for ledger rows dated strictly before
                    // DFROMDATE, within the same financial year and with the same firm, entry-code
                    // and branch filters as the period subqueries.
                    vStrBlr.AppendLine(" (select TBLCDSLGENERALACCT.CGROUPCODE,sum(nvl(nledgerdebitamt, 0)) as totamt,TBLCDSLLEDGER.nfirmnumber ");
                    vStrBlr.AppendLine(" from TBLCDSLLEDGER, TBLCDSLGENERALACCT  ");
                    vStrBlr.AppendLine(string.Format(" where TBLCDSLLEDGER.cfinancialyear = '{0}' ", SqlText(vTrialBalanceReportParamSC.FinancialYear)));
                    if (vTrialBalanceReportParamSC.NFIRMNUMBER > 0) vStrBlr.AppendLine(string.Format(" and TBLCDSLLEDGER.nfirmnumber = {0} ", vTrialBalanceReportParamSC.NFIRMNUMBER));
                    vStrBlr.AppendLine(string.Format(" and dledgerdate < to_date('{0}', 'dd/mm/yyyy') ", vTrialBalanceReportParamSC.DFROMDATE.ToString("dd/MM/yyyy")));
                    vStrBlr.AppendLine(" and TBLCDSLLEDGER.NFIRMNUMBER = TBLCDSLGENERALACCT.NFIRMNUMBER ");
                    vStrBlr.AppendLine(" and TBLCDSLLEDGER.CACCOUNTCODE = TBLCDSLGENERALACCT.CACCOUNTCODE ");
                    if (!vTrialBalanceReportParamSC.INCLUDEBRANCHENTRY)
                    {
                        vStrBlr.AppendLine(" and TBLCDSLLEDGER.nentrycode<>99 ");
                    }
                    if (!string.IsNullOrWhiteSpace(vTrialBalanceReportParamSC.CBRANCHCODE)) vStrBlr.AppendLine(string.Format(" and TBLCDSLLEDGER.Cbranchcode = '{0}' ", SqlText(vTrialBalanceReportParamSC.CBRANCHCODE)));
                    vStrBlr.AppendLine(" group by TBLCDSLGENERALACCT.CGROUPCODE, TBLCDSLLEDGER.nfirmnumber) opdr1, ");
                    // opcr1: the credit counterpart of opdr1, with identical filters, so opening
                    // debit and opening credit always cover the same set of rows.
                    vStrBlr.AppendLine(" (select TBLCDSLGENERALACCT.CGROUPCODE,sum(nvl(nledgercreditamt, 0)) as totamt,TBLCDSLLEDGER.nfirmnumber ");
                    vStrBlr.AppendLine(" from TBLCDSLLEDGER, TBLCDSLGENERALACCT  ");
                    vStrBlr.AppendLine(string.Format(" where TBLCDSLLEDGER.cfinancialyear = '{0}' ", SqlText(vTrialBalanceReportParamSC.FinancialYear)));
                    if (vTrialBalanceReportParamSC.NFIRMNUMBER > 0) vStrBlr.AppendLine(string.Format(" and TBLCDSLLEDGER.nfirmnumber = {0} ", vTrialBalanceReportParamSC.NFIRMNUMBER));
                    vStrBlr.AppendLine(string.Format(" and dledgerdate < to_date('{0}', 'dd/mm/yyyy') ", vTrialBalanceReportParamSC.DFROMDATE.ToString("dd/MM/yyyy")));
                    vStrBlr.AppendLine("  and TBLCDSLLEDGER.NFIRMNUMBER = TBLCDSLGENERALACCT.NFIRMNUMBER ");
                    vStrBlr.AppendLine("  and TBLCDSLLEDGER.CACCOUNTCODE = TBLCDSLGENERALACCT.CACCOUNTCODE ");
                    if (!vTrialBalanceReportParamSC.INCLUDEBRANCHENTRY)
                    {
                        vStrBlr.AppendLine(" and TBLCDSLLEDGER.nentrycode<>99 ");
                    }
                    if (!string.IsNullOrWhiteSpace(vTrialBalanceReportParamSC.CBRANCHCODE)) vStrBlr.AppendLine(string.Format(" and TBLCDSLLEDGER.Cbranchcode = '{0}' ", SqlText(vTrialBalanceReportParamSC.CBRANCHCODE)));
                    vStrBlr.AppendLine("  group by TBLCDSLGENERALACCT.CGROUPCODE, TBLCDSLLEDGER.nfirmnumber) opcr1, ");
                    // dr1: debit total per group and firm for ledger rows from DFROMDATE to
                    // DTODATE, both ends included.
                    vStrBlr.AppendLine("  (select TBLCDSLGENERALACCT.CGROUPCODE,sum(nvl(nledgerdebitamt, 0)) as totamt,TBLCDSLLEDGER.nfirmnumber ");
                    vStrBlr.AppendLine("  from TBLCDSLLEDGER, TBLCDSLGENERALACCT  ");
                    vStrBlr.AppendLine(string.Format(" where TBLCDSLLEDGER.cfinancialyear = '{0}' ", SqlText(vTrialBalanceReportParamSC.FinancialYear)));
                    if (vTrialBalanceReportParamSC.NFIRMNUMBER > 0) vStrBlr.AppendLine(string.Format(" and TBLCDSLLEDGER.nfirmnumber = {0} ", vTrialBalanceReportParamSC.NFIRMNUMBER));
                    vStrBlr.AppendLine(string.Format(" and (dledgerdate >= to_date('{0}', 'dd/mm/yyyy') and  dledgerdate <= to_date('{1}', 'dd/mm/yyyy')) ", vTrialBalanceReportParamSC.DFROMDATE.ToString("dd/MM/yyyy"), vTrialBalanceReportParamSC.DTODATE.ToString("dd/MM/yyyy")));
                    vStrBlr.AppendLine(" and TBLCDSLLEDGER.NFIRMNUMBER = TBLCDSLGENERALACCT.NFIRMNUMBER ");
                    vStrBlr.AppendLine(" and TBLCDSLLEDGER.CACCOUNTCODE = TBLCDSLGENERALACCT.CACCOUNTCODE ");
                    if (!vTrialBalanceReportParamSC.INCLUDEBRANCHENTRY)
                    {
                        vStrBlr.AppendLine(" and TBLCDSLLEDGER.nentrycode<>99 ");
                    }
                    if (!string.IsNullOrWhiteSpace(vTrialBalanceReportParamSC.CBRANCHCODE)) vStrBlr.AppendLine(string.Format(" and TBLCDSLLEDGER.Cbranchcode = '{0}' ", SqlText(vTrialBalanceReportParamSC.CBRANCHCODE)));
                    vStrBlr.AppendLine(" group by TBLCDSLGENERALACCT.CGROUPCODE, TBLCDSLLEDGER.nfirmnumber) dr1, ");
                    // cr1: credit total for the same date range and filters as dr1.
                    vStrBlr.AppendLine("  (select TBLCDSLGENERALACCT.CGROUPCODE,sum(nvl(nledgercreditamt, 0)) as totamt,TBLCDSLLEDGER.nfirmnumber ");
                    vStrBlr.AppendLine(" from TBLCDSLLEDGER, TBLCDSLGENERALACCT ");
                    vStrBlr.AppendLine(string.Format(" where TBLCDSLLEDGER.cfinancialyear = '{0}' ", SqlText(vTrialBalanceReportParamSC.FinancialYear)));
                    if (vTrialBalanceReportParamSC.NFIRMNUMBER > 0) vStrBlr.AppendLine(string.Format(" and TBLCDSLLEDGER.nfirmnumber = {0} ", vTrialBalanceReportParamSC.NFIRMNUMBER));
                    vStrBlr.AppendLine(string.Format(" and (dledgerdate >= to_date('{0}', 'dd/mm/yyyy') and    dledgerdate <= to_date('{1}', 'dd/mm/yyyy')) ", vTrialBalanceReportParamSC.DFROMDATE.ToString("dd/MM/yyyy"), vTrialBalanceReportParamSC.DTODATE.ToString("dd/MM/yyyy")));
                    vStrBlr.AppendLine(" and TBLCDSLLEDGER.NFIRMNUMBER = TBLCDSLGENERALACCT.NFIRMNUMBER ");
                    vStrBlr.AppendLine(" and TBLCDSLLEDGER.CACCOUNTCODE = TBLCDSLGENERALACCT.CACCOUNTCODE ");
                    if (!vTrialBalanceReportParamSC.INCLUDEBRANCHENTRY)
                    {
                        vStrBlr.AppendLine(" and TBLCDSLLEDGER.nentrycode<>99 ");
                    }
                    if (!string.IsNullOrWhiteSpace(vTrialBalanceReportParamSC.CBRANCHCODE)) vStrBlr.AppendLine(string.Format(" and TBLCDSLLEDGER.Cbranchcode = '{0}' ", SqlText(vTrialBalanceReportParamSC.CBRANCHCODE)));
                    vStrBlr.AppendLine(" group by TBLCDSLGENERALACCT.CGROUPCODE, TBLCDSLLEDGER.nfirmnumber) cr1, ");
                    vStrBlr.AppendLine("  TBLCDSLACCOUNTGROUP,TBLCDSLCOMPANY ");
                    // The WHERE keyword stands alone so that the optional firm clause can follow.
                    // That clause ends in "and", which is why the next condition is appended
                    // without its own leading "and".
                    vStrBlr.AppendLine(string.Format(" wHERE "));

                    if (vTrialBalanceReportParamSC.NFIRMNUMBER > 0) vStrBlr.AppendLine(string.Format(" TBLCDSLGENERALACCT.nfirmnumber = {0} and ", vTrialBalanceReportParamSC.NFIRMNUMBER));
                    vStrBlr.AppendLine(" TBLCDSLGENERALACCT.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber ");
                    // Each (+) makes the subquery side optional in Oracle's outer join syntax. A
                    // group with no rows in a given subquery still appears, and that total comes
                    // back null before nvl turns it into 0. Both the group code and the firm
                    // number must match.
                    vStrBlr.AppendLine(" and TBLCDSLGENERALACCT.CGROUPCODE = opdr1.CGROUPCODE(+) ");
                    vStrBlr.AppendLine(" and TBLCDSLGENERALACCT.nfirmnumber = opdr1.nfirmnumber(+) ");
                    vStrBlr.AppendLine(" and TBLCDSLGENERALACCT.CGROUPCODE = opcr1.CGROUPCODE(+) ");
                    vStrBlr.AppendLine(" and TBLCDSLGENERALACCT.nfirmnumber = opcr1.nfirmnumber(+) ");
                    vStrBlr.AppendLine(" and TBLCDSLGENERALACCT.CGROUPCODE = dr1.CGROUPCODE(+) ");
                    vStrBlr.AppendLine(" and TBLCDSLGENERALACCT.nfirmnumber = dr1.nfirmnumber(+) ");
                    vStrBlr.AppendLine(" and TBLCDSLGENERALACCT.CGROUPCODE = cr1.CGROUPCODE(+) ");
                    vStrBlr.AppendLine(" and TBLCDSLGENERALACCT.nfirmnumber = cr1.nfirmnumber(+) ");
                    // Inner join to the account group master supplies the group type text used as
                    // caccountname; a group code without a master row is not reported.
                    vStrBlr.AppendLine(" and TBLCDSLGENERALACCT.CGROUPCODE = TBLCDSLACCOUNTGROUP.caccountgroupcode ");
                    // In this branch the branch code filters the general account rows in the outer
                    // query, while inside the subqueries it filters the ledger rows.
                    if (!string.IsNullOrWhiteSpace(vTrialBalanceReportParamSC.CBRANCHCODE)) vStrBlr.AppendLine(string.Format(" and TBLCDSLGENERALACCT.cbranchcode = '{0}' ", SqlText(vTrialBalanceReportParamSC.CBRANCHCODE)));
                    // Several accounts share one group, so the outer query first yields one row
                    // per account with identical group totals. Grouping on the group columns and
                    // the four totals collapses them into one row per group.
                    vStrBlr.AppendLine(" group by TBLCDSLGENERALACCT.CGROUPCODE,TBLCDSLACCOUNTGROUP.caccountgrouptype,TBLCDSLCOMPANY.ndpid,TBLCDSLCOMPANY.nfirmnumber, ");
                    vStrBlr.AppendLine("  opdr1.totamt,opcr1.totamt,dr1.totamt,cr1.totamt ");
                    // Nil-balance filter for this branch. With opdr1 100, dr1 50, opcr1 0 and cr1
                    // 150 the expression is (100 + 50) - (0 + 150) = 0, and the group is dropped.
                    if (vTrialBalanceReportParamSC.EXCLUDENILBALANCE) vStrBlr.AppendLine(" having(sum(nvl(opdr1.totamt, 0) + nvl(dr1.totamt, 0)) - (nvl(opcr1.totamt, 0) + nvl(cr1.totamt, 0))) <> 0 ");
                    if (vTrialBalanceReportParamSC.NSORTORDER == 0) vStrBlr.AppendLine(" Order by ndpid, CACCOUNTNAME, cACCOUNTCODE "); else vStrBlr.AppendLine(" Order by ndpid,  cACCOUNTCODE,CACCOUNTNAME ");
                }
                
                // The finished text is sent as one plain SQL command; no bind parameters are used,
                // so every value is already inside the string.
                dbCmd = currentDatabase.GetSqlStringCommand(vStrBlr.ToString());
                ds = currentDatabase.ExecuteDataSet(dbCmd);
            }
            catch (Exception ex)
            {
                // An error is reported through DALException.SendException, and execution continues
                // to the return below.
                DALException.SendException(ex);
            }
            finally
            {
                // The command is disposed whether or not the query succeeded; dbCmd stays null if
                // building the SQL failed, hence the check.
                if (dbCmd != null) dbCmd.Dispose();
            }

            // The caller gets the first table of the data set, which holds the single result set
            // of the query.
            return ds.Tables[0];
        }




        /// <summary>
        /// Subgroup-level trial balance inside one group: the group to drill into comes in
        /// CACCOUNTCODE, and each row is one subgroup per firm, with the subgroup code in
        /// caccountcode and its type text in caccountname. The query follows the same two shapes,
        /// filters and sort rule as the group report. Rows are marked nlevelno 2.
        /// </summary>
        public DataTable GetataForSubGroupTrialBalanceReport(TrialBalanceReportParamSC vTrialBalanceReportParamSC)
        {

            DataSet ds = null;
            DbCommand dbCmd = null;
            StringBuilder vStrBlr = new StringBuilder();

            try
            {
                // Same branch choice as the group report: a single ledger scan when the period
                // starts on the start date, otherwise separate opening and period subqueries.
                if (vTrialBalanceReportParamSC.DSTARTDATE == vTrialBalanceReportParamSC.DFROMDATE)
                {
                    // Accounts with no subgroup code are reported under a single blank code,
                    // because nvl turns null into a space.
                    vStrBlr.AppendLine("select TBLCDSLCOMPANY.ndpid,TBLCDSLCOMPANY.nfirmnumber,nvl(TBLCDSLGENERALACCT.CsubGROUPCODE,' ') as caccountcode,TBLCDSLACCOUNTSUBGROUP.caccountgrouptype as caccountname,null as cbranchcode, ");
                    vStrBlr.AppendLine(" sum(decode(TBLCDSLLEDGER.nEntrycode, 1, TBLCDSLLEDGER.nledgerdebitamt, 0)) as nopdebit, Sum(decode(TBLCDSLLEDGER.nEntrycode, 1, nvl(nledgercreditamt, 0), 0)) as nopcredit, ");
                    vStrBlr.AppendLine(" sum(decode(TBLCDSLLEDGER.nEntrycode, 1, 0, TBLCDSLLEDGER.nledgerdebitamt)) as ndramt,sum(decode(TBLCDSLLEDGER.nEntrycode, 1, 0, TBLCDSLLEDGER.nledgercreditamt)) as ncramt,' ' as cdpstatus,' ' as cldclientcode,' ' as cfamilycode,2 as nlevelno ");
                    // Uses the subgroup master table in place of the group master; it is joined
                    // further down as optional.
                    vStrBlr.AppendLine(" FROM TBLCDSLLEDGER, TBLCDSLGENERALACCT, TBLCDSLACCOUNTSUBGROUP, TBLCDSLCOMPANY ");
                    vStrBlr.AppendLine(string.Format(" WHERE dledgerdate >= to_date('{0}', 'dd/mm/yyyy') ", vTrialBalanceReportParamSC.DFROMDATE.ToString("dd/MM/yyyy")));
                    vStrBlr.AppendLine(string.Format(" AND dledgerdate <= to_date('{0}', 'dd/mm/yyyy') ", vTrialBalanceReportParamSC.DTODATE.ToString("dd/MM/yyyy")));
                    if (vTrialBalanceReportParamSC.NFIRMNUMBER > 0) vStrBlr.AppendLine(string.Format(" and TBLCDSLLEDGER.nfirmnumber = {0} ", vTrialBalanceReportParamSC.NFIRMNUMBER));
                    vStrBlr.AppendLine(string.Format(" and TBLCDSLLEDGER.cfinancialyear = '{0}' ", SqlText(vTrialBalanceReportParamSC.FinancialYear)));
                    vStrBlr.AppendLine(" and TBLCDSLLEDGER.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber ");
                    vStrBlr.AppendLine(" AND TBLCDSLLEDGER.nfirmnumber = TBLCDSLGENERALACCT.nfirmnumber ");
                    vStrBlr.AppendLine(" AND TBLCDSLLEDGER.caccountcode = TBLCDSLGENERALACCT.caccountcode ");
                    if (!vTrialBalanceReportParamSC.INCLUDEBRANCHENTRY)
                    {
                        vStrBlr.AppendLine(" and TBLCDSLLEDGER.nentrycode<>99 ");
                    }
                    // The join key applies the same nvl as the select, and (+) keeps accounts
                    // whose subgroup code has no master row. Such rows still get their amounts,
                    // with a null caccountname.
                    vStrBlr.AppendLine(" and nvl(TBLCDSLGENERALACCT.CsubGROUPCODE,' ') = TBLCDSLACCOUNTSUBGROUP.caccountgroupcode(+) ");
                    if (!string.IsNullOrWhiteSpace(vTrialBalanceReportParamSC.CBRANCHCODE)) vStrBlr.AppendLine(string.Format(" and TBLCDSLLEDGER.Cbranchcode = '{0}' ", SqlText(vTrialBalanceReportParamSC.CBRANCHCODE)));
                    // Only accounts of the requested group are counted. CACCOUNTCODE here carries
                    // the group code that the caller drilled into.
                    vStrBlr.AppendLine(string.Format(" and TBLCDSLGENERALACCT.CGROUPCODE = '{0}' ", SqlText(vTrialBalanceReportParamSC.CACCOUNTCODE)));
                    // Grouping is on the raw subgroup code. Oracle groups all nulls together, so
                    // null subgroups form one row that the select then shows with a blank code.
                    vStrBlr.AppendLine(string.Format(" group by TBLCDSLGENERALACCT.CsubGROUPCODE,TBLCDSLACCOUNTSUBGROUP.caccountgrouptype,TBLCDSLCOMPANY.ndpid,TBLCDSLCOMPANY.nfirmnumber "));
                    // Same nil-balance test as the group report, applied per subgroup.
                    if (vTrialBalanceReportParamSC.EXCLUDENILBALANCE) vStrBlr.AppendLine(string.Format(" Having((Sum(Decode(TBLCDSLLEDGER.nEntrycode, 1, TBLCDSLLEDGER.nledgerdebitamt, 0)) + Sum(Decode(TBLCDSLLEDGER.nEntrycode, 1, 0, TBLCDSLLEDGER.nledgerdebitamt))) - (Sum(Decode(TBLCDSLLEDGER.nEntrycode, 1, nvl(nledgercreditamt, 0), 0)) + Sum(Decode(TBLCDSLLEDGER.nEntrycode, 1, 0, TBLCDSLLEDGER.nledgercreditamt)))) <> 0 "));
                    if (vTrialBalanceReportParamSC.NSORTORDER == 0) vStrBlr.AppendLine(" Order by ndpid, CACCOUNTNAME, cACCOUNTCODE "); else vStrBlr.AppendLine(" Order by ndpid,  cACCOUNTCODE,CACCOUNTNAME ");
                }
                else
                {
                    // Later-start branch for subgroups. It is built like the group version, with
                    // the subgroup code as the key of every subquery and join.
                    vStrBlr.AppendLine("select TBLCDSLCOMPANY.ndpid,TBLCDSLCOMPANY.nfirmnumber,nvl(TBLCDSLGENERALACCT.CsubGROUPCODE,' ') as caccountcode,TBLCDSLACCOUNTSUBGROUP.caccountgrouptype as caccountname,'' as cbranchcode,  ");
                    vStrBlr.AppendLine(" nvl(opdr1.totamt, 0) as nopdebit,nvl(opcr1.totamt, 0) as nopcredit,nvl(dr1.totamt, 0) as ndramt,nvl(cr1.totamt, 0) As ncramt,' ' as cdpstatus,' ' as cldclientcode,' ' as cfamilycode,2 as nlevelno ");
                    vStrBlr.AppendLine(" FROM TBLCDSLGENERALACCT, ");
                    // Each subquery exposes its key as nvl(Csubgroupcode, ' '). Accounts without a
                    // subgroup then match the outer join on the blank key instead of failing a
                    // null comparison.
                    vStrBlr.AppendLine(" (select nvl(TBLCDSLGENERALACCT.Csubgroupcode,' ') as Csubgroupcode ,sum(nvl(nledgerdebitamt, 0)) as totamt,TBLCDSLLEDGER.nfirmnumber ");
                    vStrBlr.AppendLine(" from TBLCDSLLEDGER, TBLCDSLGENERALACCT  ");
                    vStrBlr.AppendLine(string.Format(" where TBLCDSLLEDGER.cfinancialyear = '{0}' ", SqlText(vTrialBalanceReportParamSC.FinancialYear)));
                    if (vTrialBalanceReportParamSC.NFIRMNUMBER > 0) vStrBlr.AppendLine(string.Format(" and TBLCDSLLEDGER.nfirmnumber = {0} ", vTrialBalanceReportParamSC.NFIRMNUMBER));
                    vStrBlr.AppendLine(string.Format(" and dledgerdate < to_date('{0}', 'dd/mm/yyyy') ", vTrialBalanceReportParamSC.DFROMDATE.ToString("dd/MM/yyyy")));
                    vStrBlr.AppendLine(" and TBLCDSLLEDGER.NFIRMNUMBER = TBLCDSLGENERALACCT.NFIRMNUMBER ");
                    vStrBlr.AppendLine(" and TBLCDSLLEDGER.CACCOUNTCODE = TBLCDSLGENERALACCT.CACCOUNTCODE ");
                    if (!vTrialBalanceReportParamSC.INCLUDEBRANCHENTRY)
                    {
                        vStrBlr.AppendLine(" and TBLCDSLLEDGER.nentrycode<>99 ");
                    }
                    if (!string.IsNullOrWhiteSpace(vTrialBalanceReportParamSC.CBRANCHCODE)) vStrBlr.AppendLine(string.Format(" and TBLCDSLLEDGER.Cbranchcode = '{0}' ", SqlText(vTrialBalanceReportParamSC.CBRANCHCODE)));
                    // The group restriction is repeated inside each subquery so the totals cover
                    // only accounts of the requested group.
                    vStrBlr.AppendLine(string.Format(" and TBLCDSLGENERALACCT.CGROUPCODE = '{0}' ", SqlText(vTrialBalanceReportParamSC.CACCOUNTCODE)));
                    vStrBlr.AppendLine(" group by TBLCDSLGENERALACCT.CsubGROUPCODE, TBLCDSLLEDGER.nfirmnumber) opdr1, ");
                    vStrBlr.AppendLine(" (select nvl(TBLCDSLGENERALACCT.Csubgroupcode,' ') as Csubgroupcode,sum(nvl(nledgercreditamt, 0)) as totamt,TBLCDSLLEDGER.nfirmnumber ");
                    vStrBlr.AppendLine(" from TBLCDSLLEDGER, TBLCDSLGENERALACCT  ");
                    vStrBlr.AppendLine(string.Format(" where TBLCDSLLEDGER.cfinancialyear = '{0}' ", SqlText(vTrialBalanceReportParamSC.FinancialYear)));
                    if (vTrialBalanceReportParamSC.NFIRMNUMBER > 0) vStrBlr.AppendLine(string.Format(" and TBLCDSLLEDGER.nfirmnumber = {0} ", vTrialBalanceReportParamSC.NFIRMNUMBER));
                    vStrBlr.AppendLine(string.Format(" and dledgerdate < to_date('{0}', 'dd/mm/yyyy') ", vTrialBalanceReportParamSC.DFROMDATE.ToString("dd/MM/yyyy")));
                    vStrBlr.AppendLine("  and TBLCDSLLEDGER.NFIRMNUMBER = TBLCDSLGENERALACCT.NFIRMNUMBER ");
                    vStrBlr.AppendLine("  and TBLCDSLLEDGER.CACCOUNTCODE = TBLCDSLGENERALACCT.CACCOUNTCODE ");
                    if (!vTrialBalanceReportParamSC.INCLUDEBRANCHENTRY)
                    {
                        vStrBlr.AppendLine(" and TBLCDSLLEDGER.nentrycode<>99 ");
                    }
                    if (!string.IsNullOrWhiteSpace(vTrialBalanceReportParamSC.CBRANCHCODE)) vStrBlr.AppendLine(string.Format(" and TBLCDSLLEDGER.Cbranchcode = '{0}' ", SqlText(vTrialBalanceReportParamSC.CBRANCHCODE)));
                    vStrBlr.AppendLine(string.Format(" and TBLCDSLGENERALACCT.CGROUPCODE = '{0}' ", SqlText(vTrialBalanceReportParamSC.CACCOUNTCODE)));
                    vStrBlr.AppendLine("  group by TBLCDSLGENERALACCT.CsubGROUPCODE, TBLCDSLLEDGER.nfirmnumber) opcr1, ");
                    // dr1 and cr1 cover DFROMDATE to DTODATE inclusive. opdr1 and opcr1 above
                    // cover the dates before DFROMDATE, all within the same financial year.
                    vStrBlr.AppendLine("  (select nvl(TBLCDSLGENERALACCT.Csubgroupcode,' ') as Csubgroupcode,sum(nvl(nledgerdebitamt, 0)) as totamt,TBLCDSLLEDGER.nfirmnumber ");
                    vStrBlr.AppendLine("  from TBLCDSLLEDGER, TBLCDSLGENERALACCT  ");
                    vStrBlr.AppendLine(string.Format(" where TBLCDSLLEDGER.cfinancialyear = '{0}' ", SqlText(vTrialBalanceReportParamSC.FinancialYear)));
                    if (vTrialBalanceReportParamSC.NFIRMNUMBER > 0) vStrBlr.AppendLine(string.Format(" and TBLCDSLLEDGER.nfirmnumber = {0} ", vTrialBalanceReportParamSC.NFIRMNUMBER));
                    vStrBlr.AppendLine(string.Format(" and (dledgerdate >= to_date('{0}', 'dd/mm/yyyy') and  dledgerdate <= to_date('{1}', 'dd/mm/yyyy')) ", vTrialBalanceReportParamSC.DFROMDATE.ToString("dd/MM/yyyy"), vTrialBalanceReportParamSC.DTODATE.ToString("dd/MM/yyyy")));
                    vStrBlr.AppendLine(" and TBLCDSLLEDGER.NFIRMNUMBER = TBLCDSLGENERALACCT.NFIRMNUMBER ");
                    vStrBlr.AppendLine(" and TBLCDSLLEDGER.CACCOUNTCODE = TBLCDSLGENERALACCT.CACCOUNTCODE ");
                    if (!vTrialBalanceReportParamSC.INCLUDEBRANCHENTRY)
                    {
                        vStrBlr.AppendLine(" and TBLCDSLLEDGER.nentrycode<>99 ");
                    }
                    if (!string.IsNullOrWhiteSpace(vTrialBalanceReportParamSC.CBRANCHCODE)) vStrBlr.AppendLine(string.Format(" and TBLCDSLLEDGER.Cbranchcode = '{0}' ", SqlText(vTrialBalanceReportParamSC.CBRANCHCODE)));
                    vStrBlr.AppendLine(string.Format(" and TBLCDSLGENERALACCT.CGROUPCODE = '{0}' ", SqlText(vTrialBalanceReportParamSC.CACCOUNTCODE)));
                    vStrBlr.AppendLine(" group by TBLCDSLGENERALACCT.CsubGROUPCODE, TBLCDSLLEDGER.nfirmnumber) dr1, ");
                    vStrBlr.AppendLine("  (select nvl(TBLCDSLGENERALACCT.Csubgroupcode,' ') as Csubgroupcode,sum(nvl(nledgercreditamt, 0)) as totamt,TBLCDSLLEDGER.nfirmnumber ");
                    vStrBlr.AppendLine(" from TBLCDSLLEDGER, TBLCDSLGENERALACCT ");
                    vStrBlr.AppendLine(string.Format(" where TBLCDSLLEDGER.cfinancialyear = '{0}' ", SqlText(vTrialBalanceReportParamSC.FinancialYear)));
                    if (vTrialBalanceReportParamSC.NFIRMNUMBER > 0) vStrBlr.AppendLine(string.Format(" and TBLCDSLLEDGER.nfirmnumber = {0} ", vTrialBalanceReportParamSC.NFIRMNUMBER));
                    vStrBlr.AppendLine(string.Format(" and (dledgerdate >= to_date('{0}', 'dd/mm/yyyy') and    dledgerdate <= to_date('{1}', 'dd/mm/yyyy')) ", vTrialBalanceReportParamSC.DFROMDATE.ToString("dd/MM/yyyy"), vTrialBalanceReportParamSC.DTODATE.ToString("dd/MM/yyyy")));
                    vStrBlr.AppendLine(" and TBLCDSLLEDGER.NFIRMNUMBER = TBLCDSLGENERALACCT.NFIRMNUMBER ");
                    vStrBlr.AppendLine(" and TBLCDSLLEDGER.CACCOUNTCODE = TBLCDSLGENERALACCT.CACCOUNTCODE ");
                    if (!vTrialBalanceReportParamSC.INCLUDEBRANCHENTRY)
                    {
                        vStrBlr.AppendLine(" and TBLCDSLLEDGER.nentrycode<>99 ");
                    }
                    if (!string.IsNullOrWhiteSpace(vTrialBalanceReportParamSC.CBRANCHCODE)) vStrBlr.AppendLine(string.Format(" and TBLCDSLLEDGER.Cbranchcode = '{0}' ", SqlText(vTrialBalanceReportParamSC.CBRANCHCODE)));
                    vStrBlr.AppendLine(string.Format(" and TBLCDSLGENERALACCT.CGROUPCODE = '{0}' ", SqlText(vTrialBalanceReportParamSC.CACCOUNTCODE)));
                    vStrBlr.AppendLine(" group by TBLCDSLGENERALACCT.CsubGROUPCODE, TBLCDSLLEDGER.nfirmnumber) cr1, ");
                    vStrBlr.AppendLine("  TBLCDSLACCOUNTSUBGROUP,TBLCDSLCOMPANY ");
                    // Same pattern as the group report: when the firm clause is added it ends in
                    // "and", so the following condition has none of its own.
                    vStrBlr.AppendLine(string.Format(" wHERE "));

                    if (vTrialBalanceReportParamSC.NFIRMNUMBER > 0) vStrBlr.AppendLine(string.Format(" TBLCDSLGENERALACCT.nfirmnumber = {0} and ", vTrialBalanceReportParamSC.NFIRMNUMBER));
                    vStrBlr.AppendLine(" TBLCDSLGENERALACCT.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber ");
                    // Outer joins on the blank-filled subgroup code and the firm number. Missing
                    // totals become 0 through nvl in the select list.
                    vStrBlr.AppendLine(" and nvl(TBLCDSLGENERALACCT.Csubgroupcode,' ') = opdr1.Csubgroupcode(+) ");
                    vStrBlr.AppendLine(" and TBLCDSLGENERALACCT.nfirmnumber = opdr1.nfirmnumber(+) ");
                    vStrBlr.AppendLine(" and nvl(TBLCDSLGENERALACCT.Csubgroupcode,' ') = opcr1.Csubgroupcode(+) ");
                    vStrBlr.AppendLine(" and TBLCDSLGENERALACCT.nfirmnumber = opcr1.nfirmnumber(+) ");
                    vStrBlr.AppendLine(" and nvl(TBLCDSLGENERALACCT.Csubgroupcode,' ') = dr1.Csubgroupcode(+) ");
                    vStrBlr.AppendLine(" and TBLCDSLGENERALACCT.nfirmnumber = dr1.nfirmnumber(+) ");
                    vStrBlr.AppendLine(" and nvl(TBLCDSLGENERALACCT.Csubgroupcode,' ') = cr1.Csubgroupcode(+) ");
                    vStrBlr.AppendLine(" and TBLCDSLGENERALACCT.nfirmnumber = cr1.nfirmnumber(+) ");
                    // The subgroup master is optional here too, so a subgroup without a master row
                    // still appears, with a null name.
                    vStrBlr.AppendLine(" and nvl(TBLCDSLGENERALACCT.Csubgroupcode,' ') = TBLCDSLACCOUNTSUBGROUP.caccountgroupcode(+) ");
                    if (!string.IsNullOrWhiteSpace(vTrialBalanceReportParamSC.CBRANCHCODE)) vStrBlr.AppendLine(string.Format(" and TBLCDSLGENERALACCT.cbranchcode = '{0}' ", SqlText(vTrialBalanceReportParamSC.CBRANCHCODE)));
                    // The outer query is restricted to the same group as the subqueries, so
                    // subgroups of other groups never appear, even with zero amounts.
                    vStrBlr.AppendLine(string.Format(" and TBLCDSLGENERALACCT.CGROUPCODE = '{0}' ", SqlText(vTrialBalanceReportParamSC.CACCOUNTCODE)));
                    // Including the four totals in the grouping collapses the per-account rows of
                    // one subgroup, which all carry the same totals, into a single row.
                    vStrBlr.AppendLine(" group by TBLCDSLGENERALACCT.CsubGROUPCODE,TBLCDSLACCOUNTSUBGROUP.caccountgrouptype,TBLCDSLCOMPANY.ndpid,TBLCDSLCOMPANY.nfirmnumber, ");
                    vStrBlr.AppendLine("  opdr1.totamt,opcr1.totamt,dr1.totamt,cr1.totamt ");
                    // Nil-balance filter per subgroup, same formula as the group report's
                    // later-start branch.
                    if (vTrialBalanceReportParamSC.EXCLUDENILBALANCE) vStrBlr.AppendLine(" having(sum(nvl(opdr1.totamt, 0) + nvl(dr1.totamt, 0)) - (nvl(opcr1.totamt, 0) + nvl(cr1.totamt, 0))) <> 0 ");
                    if (vTrialBalanceReportParamSC.NSORTORDER == 0) vStrBlr.AppendLine(" Order by ndpid, CACCOUNTNAME, cACCOUNTCODE "); else vStrBlr.AppendLine(" Order by ndpid,  cACCOUNTCODE,CACCOUNTNAME ");
                }

                // Executes the assembled text as one plain SQL command on the inherited
                // connection.
                dbCmd = currentDatabase.GetSqlStringCommand(vStrBlr.ToString());
                ds = currentDatabase.ExecuteDataSet(dbCmd);
            }
            catch (Exception ex)
            {
                // A failure is reported through DALException.SendException before control moves on
                // to the return.
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCmd != null) dbCmd.Dispose();
            }

            // Returns the first table of the data set, which holds the query's only result set.
            return ds.Tables[0];
        }





        /// <summary>
        /// Account-level rows under one group and one subgroup, used to drill down from a subgroup
        /// line. The group comes in CACCOUNTCODE and the subgroup in CSUBACCOUNTCODE. Each row also
        /// carries the client code, family code and a status description looked up from the client
        /// master, and is marked nlevelno 3. The firm filter is always applied here, there is no
        /// nil-balance filter, and the order is always by name and then code.
        /// </summary>
        public DataTable GetataForGroupTrialBalanceReportZoom(TrialBalanceReportParamSC vTrialBalanceReportParamSC)
        {
            DataSet ds = null;
            DbCommand dbCmd = null;
            StringBuilder vStrBlr = new StringBuilder();

            try
            {
                // Same branch choice as the other reports: one ledger scan from DFROMDATE to
                // DTODATE, or opening and period subqueries when the period starts after
                // DSTARTDATE.
                if (vTrialBalanceReportParamSC.DSTARTDATE == vTrialBalanceReportParamSC.DFROMDATE)
                {
                    // The code and name come from the general account table, so each row is one
                    // account.
                    vStrBlr.AppendLine("select TBLCDSLCOMPANY.ndpid,TBLCDSLCOMPANY.nfirmnumber,TBLCDSLGENERALACCT.caccountcode as caccountcode,TBLCDSLGENERALACCT.caccountname as caccountname, ");
                    vStrBlr.AppendLine(" sum(decode(TBLCDSLLEDGER.nEntrycode, 1, TBLCDSLLEDGER.nledgerdebitamt, 0)) as nopdebit, Sum(decode(TBLCDSLLEDGER.nEntrycode, 1, nvl(nledgercreditamt, 0), 0)) as nopcredit, ");
                    // Unlike the group and subgroup reports, the three text columns are real
                    // values: the status description and the client and family codes. Each is null
                    // when the account has no matching client master or status row.
                    vStrBlr.AppendLine(" sum(decode(TBLCDSLLEDGER.nEntrycode, 1, 0, TBLCDSLLEDGER.nledgerdebitamt)) as ndramt,sum(decode(TBLCDSLLEDGER.nEntrycode, 1, 0, TBLCDSLLEDGER.nledgercreditamt)) as ncramt,TBLCDSLDPSTATUS.cdpstatusdescription as cdpstatus,TBLCDSLCLMAST.cldclientcode,TBLCDSLCLMAST.cfamilycode,3 as nlevelno   ");
                    vStrBlr.AppendLine(" FROM TBLCDSLLEDGER, TBLCDSLGENERALACCT, TBLCDSLACCOUNTGROUP, TBLCDSLCOMPANY,TBLCDSLCLMAST,TBLCDSLDPSTATUS  ");
                    // The firm number is always compared, with no check for zero or less, so a
                    // firm number that matches no ledger rows gives an empty table.
                    vStrBlr.AppendLine(string.Format(" WHERE TBLCDSLLEDGER.nfirmnumber = {0} ", vTrialBalanceReportParamSC.NFIRMNUMBER));
                    vStrBlr.AppendLine(string.Format(" and dledgerdate >= to_date('{0}', 'dd/mm/yyyy') ", vTrialBalanceReportParamSC.DFROMDATE.ToString("dd/MM/yyyy")));
                    vStrBlr.AppendLine(string.Format(" AND dledgerdate <= to_date('{0}', 'dd/mm/yyyy') ", vTrialBalanceReportParamSC.DTODATE.ToString("dd/MM/yyyy")));
                    vStrBlr.AppendLine(string.Format(" and TBLCDSLLEDGER.cfinancialyear = '{0}' ", SqlText(vTrialBalanceReportParamSC.FinancialYear)));
                    vStrBlr.AppendLine(string.Format(" AND TBLCDSLLEDGER.nfirmnumber = TBLCDSLGENERALACCT.nfirmnumber " ));
                    vStrBlr.AppendLine(string.Format(" and TBLCDSLLEDGER.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber " ));
                    vStrBlr.AppendLine(string.Format(" and TBLCDSLGENERALACCT.CGROUPCODE = TBLCDSLACCOUNTGROUP.caccountgroupcode " ));
                    vStrBlr.AppendLine(string.Format(" AND TBLCDSLLEDGER.caccountcode = TBLCDSLGENERALACCT.caccountcode " ));
                    // The client master is joined on account code equal to cclientboid, and the
                    // status table on the client's status. Both joins are optional, so accounts
                    // without a client record are still reported.
                    vStrBlr.AppendLine(string.Format(" and TBLCDSLGENERALACCT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber(+) " ));
                    vStrBlr.AppendLine(string.Format(" and TBLCDSLGENERALACCT.caccountcode = TBLCDSLCLMAST.cclientboid(+)  " ));
                    vStrBlr.AppendLine(string.Format(" and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus(+) " ));
                    if (!vTrialBalanceReportParamSC.INCLUDEBRANCHENTRY)
                    {
                        vStrBlr.AppendLine(" and TBLCDSLLEDGER.nentrycode<>99 ");
                    }
                    if (!string.IsNullOrWhiteSpace(vTrialBalanceReportParamSC.CBRANCHCODE)) vStrBlr.AppendLine(string.Format(" and TBLCDSLLEDGER.Cbranchcode = '{0}' ", SqlText(vTrialBalanceReportParamSC.CBRANCHCODE)));
                    // Only accounts in the requested group are included.
                    vStrBlr.AppendLine(string.Format(" and TBLCDSLGENERALACCT.CGROUPCODE = '{0}' ", SqlText(vTrialBalanceReportParamSC.CACCOUNTCODE)));
                    // A non-blank CSUBACCOUNTCODE selects that subgroup. A blank one selects
                    // accounts whose subgroup code is null or only spaces, because trim and nvl
                    // turn both into a single space before the comparison.
                    if (!string.IsNullOrWhiteSpace(vTrialBalanceReportParamSC.CSUBACCOUNTCODE))  vStrBlr.AppendLine(string.Format(" and TBLCDSLGENERALACCT.CSUBGROUPCODE = '{0}' ", SqlText(vTrialBalanceReportParamSC.CSUBACCOUNTCODE)));
                    else  vStrBlr.AppendLine(string.Format(" and nvl(trim(TBLCDSLGENERALACCT.CSUBGROUPCODE),' ') = '{0}' ", " "));
                    // Grouping by the account columns and the client lookup columns gives one row
                    // per account per firm.
                    vStrBlr.AppendLine(string.Format("group by TBLCDSLGENERALACCT.caccountcode,TBLCDSLCOMPANY.nfirmnumber,TBLCDSLGENERALACCT.caccountname,TBLCDSLCOMPANY.ndpid, TBLCDSLDPSTATUS.cdpstatusdescription,TBLCDSLCLMAST.cldclientcode ,TBLCDSLCLMAST.cfamilycode  "));
                    // In this report the sort is fixed to name and then code; NSORTORDER is not
                    // read.
                    vStrBlr.AppendLine(string.Format("Order by ndpid, CACCOUNTNAME, cACCOUNTCODE "));
                }
                else
                {
                    // Later-start branch at account level. The four subqueries are keyed by
                    // account code and firm, and the outer query is driven by the ledger table
                    // itself.
                    vStrBlr.AppendLine(" select TBLCDSLCOMPANY.ndpid,TBLCDSLGENERALACCT.nfirmnumber,TBLCDSLGENERALACCT.caccountcode as caccountcode,TBLCDSLGENERALACCT.caccountname as caccountname, ");
                    vStrBlr.AppendLine(" nvl(opdr1.totamt, 0) as nopdebit,nvl(opcr1.totamt, 0) as nopcredit,  nvl(dr1.totamt, 0) as ndramt,nvl(cr1.totamt, 0) As ncramt,TBLCDSLDPSTATUS.cdpstatusdescription as cdpstatus,TBLCDSLCLMAST.cldclientcode,TBLCDSLCLMAST.cfamilycode,3 as nlevelno   ");
                    // The ledger, client master and status table head the FROM list; the rest of
                    // the tables follow after the four subqueries.
                    vStrBlr.AppendLine(" FROM TBLCDSLLEDGER, TBLCDSLCLMAST,TBLCDSLDPSTATUS , ");
                    // opdr1: debit total per account for ledger rows of this firm and financial
                    // year dated before DFROMDATE, limited to the requested group.
                    vStrBlr.AppendLine(" (select TBLCDSLLEDGER.caccountcode,sum(nvl(nledgerdebitamt, 0)) as totamt,TBLCDSLLEDGER.nfirmnumber ");
                    vStrBlr.AppendLine(" from TBLCDSLLEDGER, TBLCDSLCLMAST, TBLCDSLGENERALACCT ");
                    vStrBlr.AppendLine(string.Format(" where TBLCDSLLEDGER.cfinancialyear = '{0}' ", SqlText(vTrialBalanceReportParamSC.FinancialYear)));
                    vStrBlr.AppendLine(string.Format("  and TBLCDSLLEDGER.nfirmnumber = {0} ", vTrialBalanceReportParamSC.NFIRMNUMBER));
                    vStrBlr.AppendLine(string.Format("  and dledgerdate < to_date('{0}', 'dd/mm/yyyy') ", vTrialBalanceReportParamSC.DFROMDATE.ToString("dd/MM/yyyy")));
                    // The client master is joined as optional, so it does not remove ledger rows
                    // from the sum.
                    vStrBlr.AppendLine("  and TBLCDSLLEDGER.nfirmnumber = TBLCDSLCLMAST.nfirmnumber(+) ");
                    vStrBlr.AppendLine("  and TBLCDSLLEDGER.caccountcode = TBLCDSLCLMAST.cclientboid(+) ");
                    vStrBlr.AppendLine("  and TBLCDSLLEDGER.nfirmnumber = TBLCDSLCLMAST.nfirmnumber(+) ");
                    vStrBlr.AppendLine("  and TBLCDSLLEDGER.nfirmnumber = TBLCDSLGENERALACCT.nfirmnumber ");
                    vStrBlr.AppendLine(" and TBLCDSLLEDGER.caccountcode = TBLCDSLGENERALACCT.caccountcode ");
                    if (!vTrialBalanceReportParamSC.INCLUDEBRANCHENTRY)
                    {
                        vStrBlr.AppendLine(" and TBLCDSLLEDGER.nentrycode<>99 ");
                    }
                    if (!string.IsNullOrWhiteSpace(vTrialBalanceReportParamSC.CBRANCHCODE)) vStrBlr.AppendLine(string.Format(" and TBLCDSLLEDGER.Cbranchcode = '{0}' ", SqlText(vTrialBalanceReportParamSC.CBRANCHCODE)));
                    vStrBlr.AppendLine(string.Format(" and TBLCDSLGENERALACCT.CGROUPCODE = '{0}' ", SqlText(vTrialBalanceReportParamSC.CACCOUNTCODE)));
                    // In opdr1 and opcr1 the subgroup condition is added only when a subgroup code
                    // is supplied.
                    if (!string.IsNullOrWhiteSpace(vTrialBalanceReportParamSC.CSUBACCOUNTCODE)) vStrBlr.AppendLine(string.Format(" and TBLCDSLGENERALACCT.CSUBGROUPCODE = '{0}' ", SqlText(vTrialBalanceReportParamSC.CSUBACCOUNTCODE)));
                   
                    vStrBlr.AppendLine(" group by TBLCDSLLEDGER.caccountcode, TBLCDSLLEDGER.nfirmnumber) opdr1, ");
                    // opcr1: the credit counterpart of opdr1, with the same date limit and joins.
                    vStrBlr.AppendLine("(select TBLCDSLLEDGER.caccountcode,sum(nvl(nledgercreditamt, 0)) as totamt,TBLCDSLLEDGER.nfirmnumber ");
                    vStrBlr.AppendLine(" from TBLCDSLLEDGER,TBLCDSLCLMAST,TBLCDSLGENERALACCT  ");
                    vStrBlr.AppendLine(string.Format(" where TBLCDSLLEDGER.cfinancialyear = '{0}' and TBLCDSLLEDGER.nfirmnumber = {1} and dledgerdate < to_date('{2}','dd/mm/yyyy') ", SqlText(vTrialBalanceReportParamSC.FinancialYear), vTrialBalanceReportParamSC.NFIRMNUMBER, vTrialBalanceReportParamSC.DFROMDATE.ToString("dd/MM/yyyy")));
                    vStrBlr.AppendLine(string.Format(" and TBLCDSLLEDGER.nfirmnumber = TBLCDSLCLMAST.nfirmnumber(+) and TBLCDSLLEDGER.caccountcode = TBLCDSLCLMAST.cclientboid(+) and TBLCDSLLEDGER.nfirmnumber = TBLCDSLCLMAST.nfirmnumber(+) "));
                    vStrBlr.AppendLine("  and TBLCDSLLEDGER.nfirmnumber = TBLCDSLGENERALACCT.nfirmnumber ");
                    vStrBlr.AppendLine(" and TBLCDSLLEDGER.caccountcode = TBLCDSLGENERALACCT.caccountcode ");
                    if (!vTrialBalanceReportParamSC.INCLUDEBRANCHENTRY)
                    {
                        vStrBlr.AppendLine(" and TBLCDSLLEDGER.nentrycode<>99 ");
                    }
                    if (!string.IsNullOrWhiteSpace(vTrialBalanceReportParamSC.CBRANCHCODE)) vStrBlr.AppendLine(string.Format(" and TBLCDSLLEDGER.Cbranchcode = '{0}' ", SqlText(vTrialBalanceReportParamSC.CBRANCHCODE)));
                    vStrBlr.AppendLine(string.Format(" and TBLCDSLGENERALACCT.CGROUPCODE = '{0}' ", SqlText(vTrialBalanceReportParamSC.CACCOUNTCODE)));
                    if (!string.IsNullOrWhiteSpace(vTrialBalanceReportParamSC.CSUBACCOUNTCODE)) vStrBlr.AppendLine(string.Format(" and TBLCDSLGENERALACCT.CSUBGROUPCODE = '{0}' ", SqlText(vTrialBalanceReportParamSC.CSUBACCOUNTCODE)));
              
                    vStrBlr.AppendLine(" group by TBLCDSLLEDGER.caccountcode, TBLCDSLLEDGER.nfirmnumber) opcr1, ");

                    // dr1: debit total per account from DFROMDATE to DTODATE inclusive.
                    vStrBlr.AppendLine("  (select TBLCDSLLEDGER.caccountcode,sum(nvl(nledgerdebitamt, 0)) as totamt,TBLCDSLLEDGER.nfirmnumber ");
                    vStrBlr.AppendLine("  from TBLCDSLLEDGER, TBLCDSLCLMAST, TBLCDSLGENERALACCT ");
                    vStrBlr.AppendLine(string.Format("  where TBLCDSLLEDGER.cfinancialyear = '{0}' ", SqlText(vTrialBalanceReportParamSC.FinancialYear)));
                    vStrBlr.AppendLine(string.Format("  and TBLCDSLLEDGER.nfirmnumber = {0} ", vTrialBalanceReportParamSC.NFIRMNUMBER));
                    vStrBlr.AppendLine(string.Format("  and (dledgerdate >= to_date('{0}', 'dd/mm/yyyy') and  dledgerdate <= to_date('{1}', 'dd/mm/yyyy')) ", vTrialBalanceReportParamSC.DFROMDATE.ToString("dd/MM/yyyy"), vTrialBalanceReportParamSC.DTODATE.ToString("dd/MM/yyyy")));
                    vStrBlr.AppendLine("  and TBLCDSLLEDGER.caccountcode = TBLCDSLCLMAST.cclientboid(+) ");
                    vStrBlr.AppendLine("  and TBLCDSLLEDGER.nfirmnumber = TBLCDSLCLMAST.nfirmnumber(+) ");
                    vStrBlr.AppendLine("  and TBLCDSLLEDGER.nfirmnumber = TBLCDSLGENERALACCT.nfirmnumber ");
                    vStrBlr.AppendLine(" and TBLCDSLLEDGER.caccountcode = TBLCDSLGENERALACCT.caccountcode ");
                    vStrBlr.AppendLine(string.Format(" and TBLCDSLGENERALACCT.CGROUPCODE = '{0}'", SqlText(vTrialBalanceReportParamSC.CACCOUNTCODE)));
                    // In dr1, cr1 and the outer query, a blank subgroup selects accounts with a
                    // null or space-only subgroup code, as in the single-scan branch.
                    if (!string.IsNullOrWhiteSpace(vTrialBalanceReportParamSC.CSUBACCOUNTCODE)) vStrBlr.AppendLine(string.Format(" and TBLCDSLGENERALACCT.CSUBGROUPCODE = '{0}' ", SqlText(vTrialBalanceReportParamSC.CSUBACCOUNTCODE)));
                    else vStrBlr.AppendLine(string.Format(" and nvl(trim(TBLCDSLGENERALACCT.CSUBGROUPCODE),' ') = '{0}' ", " "));
                    if (!vTrialBalanceReportParamSC.INCLUDEBRANCHENTRY)
                    {
                        vStrBlr.AppendLine(" and TBLCDSLLEDGER.nentrycode<>99 ");
                    }
                    if (!string.IsNullOrWhiteSpace(vTrialBalanceReportParamSC.CBRANCHCODE)) vStrBlr.AppendLine(string.Format(" and TBLCDSLLEDGER.Cbranchcode = '{0}' ", SqlText(vTrialBalanceReportParamSC.CBRANCHCODE)));
                    vStrBlr.AppendLine(" group by TBLCDSLLEDGER.caccountcode, TBLCDSLLEDGER.nfirmnumber) dr1, ");

                    // cr1: credit total per account over the same dates and filters as dr1.
                    vStrBlr.AppendLine(" (select TBLCDSLLEDGER.caccountcode,sum(nvl(nledgercreditamt, 0)) as totamt,TBLCDSLLEDGER.nfirmnumber ");
                    vStrBlr.AppendLine(" from TBLCDSLLEDGER, TBLCDSLCLMAST, TBLCDSLGENERALACCT ");
                    vStrBlr.AppendLine(string.Format(" where TBLCDSLLEDGER.cfinancialyear = '{0}' ", SqlText(vTrialBalanceReportParamSC.FinancialYear)));
                    vStrBlr.AppendLine(string.Format(" and TBLCDSLLEDGER.nfirmnumber = {0} ", vTrialBalanceReportParamSC.NFIRMNUMBER));
                    vStrBlr.AppendLine(string.Format(" and (dledgerdate >= to_date('{0}', 'dd/mm/yyyy') and  dledgerdate <= to_date('{1}', 'dd/mm/yyyy')) ", vTrialBalanceReportParamSC.DFROMDATE.ToString("dd/MM/yyyy"), vTrialBalanceReportParamSC.DTODATE.ToString("dd/MM/yyyy")));
                    vStrBlr.AppendLine(" and TBLCDSLLEDGER.caccountcode = TBLCDSLCLMAST.cclientboid(+) ");
                    vStrBlr.AppendLine(" and TBLCDSLLEDGER.nfirmnumber = TBLCDSLCLMAST.nfirmnumber(+) ");
                    vStrBlr.AppendLine(" and TBLCDSLLEDGER.nfirmnumber = TBLCDSLGENERALACCT.nfirmnumber ");
                    vStrBlr.AppendLine(" and TBLCDSLLEDGER.caccountcode = TBLCDSLGENERALACCT.caccountcode ");
                    vStrBlr.AppendLine(string.Format(" and TBLCDSLGENERALACCT.CGROUPCODE = '{0}' ", SqlText(vTrialBalanceReportParamSC.CACCOUNTCODE)));
                    if (!string.IsNullOrWhiteSpace(vTrialBalanceReportParamSC.CSUBACCOUNTCODE)) vStrBlr.AppendLine(string.Format(" and TBLCDSLGENERALACCT.CSUBGROUPCODE = '{0}' ", SqlText(vTrialBalanceReportParamSC.CSUBACCOUNTCODE)));

                    if (!string.IsNullOrWhiteSpace(vTrialBalanceReportParamSC.CBRANCHCODE)) vStrBlr.AppendLine(string.Format(" and TBLCDSLLEDGER.Cbranchcode = '{0}' ", SqlText(vTrialBalanceReportParamSC.CBRANCHCODE)));
                    if (!vTrialBalanceReportParamSC.INCLUDEBRANCHENTRY)
                    {
                        vStrBlr.AppendLine(" and TBLCDSLLEDGER.nentrycode<>99 ");
                    }
                    vStrBlr.AppendLine(string.Format(" group by TBLCDSLLEDGER.caccountcode, TBLCDSLLEDGER.nfirmnumber) cr1, "));
                    vStrBlr.AppendLine(" TBLCDSLGENERALACCT,TBLCDSLACCOUNTGROUP,TBLCDSLCOMPANY ");
                    // The outer query reads ledger rows of this firm and financial year, so only
                    // accounts with at least one such ledger row are listed.
                    vStrBlr.AppendLine(string.Format(" WHERE TBLCDSLLEDGER.nfirmnumber = {0} ", vTrialBalanceReportParamSC.NFIRMNUMBER));
                    vStrBlr.AppendLine(string.Format(" and TBLCDSLLEDGER.cfinancialyear = '{0}' ", SqlText(vTrialBalanceReportParamSC.FinancialYear)));
                    vStrBlr.AppendLine(" AND TBLCDSLLEDGER.nfirmnumber = TBLCDSLGENERALACCT.nfirmnumber ");
                    vStrBlr.AppendLine(" and TBLCDSLLEDGER.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber ");
                    // Each subquery is outer-joined on account code and firm, so an account with
                    // no rows in that subquery gets a null total, which nvl turns into 0.
                    vStrBlr.AppendLine(" and TBLCDSLLEDGER.caccountcode = opdr1.caccountcode(+) ");
                    vStrBlr.AppendLine(" and TBLCDSLLEDGER.nfirmnumber = opdr1.nfirmnumber(+) ");
                    vStrBlr.AppendLine(" and TBLCDSLLEDGER.caccountcode = opcr1.caccountcode(+)");
                    vStrBlr.AppendLine(" and TBLCDSLLEDGER.nfirmnumber = opcr1.nfirmnumber(+) ");
                    vStrBlr.AppendLine(" and TBLCDSLLEDGER.caccountcode = dr1.caccountcode(+) ");
                    vStrBlr.AppendLine(" and TBLCDSLLEDGER.nfirmnumber = dr1.nfirmnumber(+) ");
                    vStrBlr.AppendLine(" and TBLCDSLLEDGER.caccountcode = cr1.caccountcode(+) ");
                    vStrBlr.AppendLine(" and TBLCDSLLEDGER.nfirmnumber = cr1.nfirmnumber(+) ");
                    // Inner joins to the general account and group tables keep only ledger rows
                    // whose account and group both exist.
                    vStrBlr.AppendLine(" and TBLCDSLGENERALACCT.CGROUPCODE = TBLCDSLACCOUNTGROUP.caccountgroupcode ");
                    vStrBlr.AppendLine(" AND TBLCDSLLEDGER.caccountcode = TBLCDSLGENERALACCT.caccountcode "); 
                    // The client and status lookups are optional, the same as in the single-scan
                    // branch.
                    vStrBlr.AppendLine(string.Format(" and TBLCDSLGENERALACCT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber(+) " ));
                    vStrBlr.AppendLine(string.Format(" and TBLCDSLGENERALACCT.caccountcode = TBLCDSLCLMAST.cclientboid(+)  " ));
                    vStrBlr.AppendLine(string.Format(" and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus(+) " ));
                    // The outer query applies the group restriction again, and the subgroup
                    // restriction or blank-subgroup rule, so the listed accounts match the scope
                    // of the totals.
                    vStrBlr.AppendLine(string.Format(" and TBLCDSLGENERALACCT.CGROUPCODE = '{0}' ", SqlText(vTrialBalanceReportParamSC.CACCOUNTCODE)));
                    if (!string.IsNullOrWhiteSpace(vTrialBalanceReportParamSC.CSUBACCOUNTCODE)) vStrBlr.AppendLine(string.Format(" and TBLCDSLGENERALACCT.CSUBGROUPCODE = '{0}' ", SqlText(vTrialBalanceReportParamSC.CSUBACCOUNTCODE)));
                    else vStrBlr.AppendLine(string.Format(" and nvl(trim(TBLCDSLGENERALACCT.CSUBGROUPCODE),' ') = '{0}' ", " "));
                    // The ledger drives the outer query, so each account first appears once per
                    // ledger row. Grouping by the account, company, totals and client columns
                    // collapses those rows into one row per account.
                    vStrBlr.AppendLine(" group by TBLCDSLGENERALACCT.caccountcode,TBLCDSLGENERALACCT.nfirmnumber, TBLCDSLGENERALACCT.caccountname, TBLCDSLCOMPANY.ndpid, ");
                    vStrBlr.AppendLine(" opdr1.totamt,opcr1.totamt,dr1.totamt,cr1.totamt  , TBLCDSLDPSTATUS.cdpstatusdescription,TBLCDSLCLMAST.cldclientcode,TBLCDSLCLMAST.cfamilycode ");
                    // The order is fixed to name and then code, the same as in the single-scan
                    // branch.
                    vStrBlr.AppendLine(" Order by ndpid, CACCOUNTNAME, cACCOUNTCODE ");
                }

                // Runs the finished SQL text as a single command on the inherited connection.
                dbCmd = currentDatabase.GetSqlStringCommand(vStrBlr.ToString());
                ds = currentDatabase.ExecuteDataSet(dbCmd);
            }
            catch (Exception ex)
            {
                // Errors are reported through DALException.SendException, and execution continues
                // to the return below.
                DALException.SendException(ex);
            }
            finally
            {
                // Disposes the command if it was created, on both the success and the error path.
                if (dbCmd != null) dbCmd.Dispose();
            }

            // Returns the first table of the result, which holds the account rows in the order
            // chosen above.
            return ds.Tables[0];
        }


    }
}
