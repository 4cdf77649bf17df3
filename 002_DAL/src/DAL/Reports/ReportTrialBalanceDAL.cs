/*
 * Builds the DataTables behind the trial balance report at several levels of detail: group,
 * sub-group and single account. One method passes the whole request to MainReport and checks the
 * status message it returns. The other three build Oracle SQL text in a StringBuilder, register
 * values as numbered bind variables through AddSqlParameter, bind them with AddSqlParameters and
 * run the command on currentDatabase. Each SQL method picks one of two query shapes: when
 * DSTARTDATE equals DFROMDATE, a single pass over the date range splits amounts by nEntrycode.
 * Otherwise separate subqueries total debits and credits before DFROMDATE and inside the range,
 * and outer joins attach those totals to each row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;
using DAL;
using TelraVio;
using Model;
using Model.Reports;

namespace DAL.Reports
{
    /// <summary>
    /// Sealed report data class. currentDatabase and CurrUserObj are used here without being
    /// declared in this class, so they come from DALBase. Every query method builds its own SQL and
    /// parameter list, so calls share no state beyond those two members.
    /// </summary>
    public sealed class ReportTrialBalanceDAL : DALBase
    {
        /// <summary>
        /// Only forwards the user object to DALBase. GetataForTrialBalanceReport later reads
        /// LoginName and IsBranchLogin from CurrUserObj, so the report runs in the context of
        /// whatever user the caller passes here.
        /// </summary>
        public ReportTrialBalanceDAL(Model.Authentication.UserSC vCurrUserObj) : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// Registers a value as a bind variable and returns its placeholder
        /// </summary>
        private static string AddSqlParameter(List<object> sqlParams, object value)
        {
            // The list index is the placeholder number, so values must be registered in the same
            // order as their placeholders appear in the SQL. The first call on an empty list
            // stores the value at index 0 and returns ":p0", and the second returns ":p1".
            sqlParams.Add(value);
            // Count is read after the Add, so the new value's index is Count minus one. With two
            // values already stored, the third call gives 3 - 1 = 2 and returns ":p2".
            return ":p" + (sqlParams.Count - 1);
        }

        /// <summary>
        /// Adds the registered bind variables to the command in order
        /// </summary>
        private void AddSqlParameters(DbCommand dbCmd, List<object> sqlParams)
        {
            // Walks the same list that AddSqlParameter filled, so parameter "p0" gets sqlParams[0]
            // and so on. The names must line up with the ":pN" placeholders already written into
            // the command text.
            for (int i = 0; i < sqlParams.Count; i++)
            {
                // Every value is bound as DbType.String whatever its .NET type, so FinancialYear,
                // CBRANCHCODE and the group codes all travel as strings. The name is given without
                // the colon, which appears only in the SQL placeholder.
                currentDatabase.AddInParameter(dbCmd, "p" + i, DbType.String, sqlParams[i]);
            }
        }

        /// <summary>
        /// Get Data for TrialBalanceReport
        /// </summary>
        /// <param name="vTrialBalanceReportParamSC"></param>
        /// <returns></returns>
        public DataTable GetataForTrialBalanceReport(TrialBalanceReportParamSC vTrialBalanceReportParamSC)
        {
            DataSet _Data = null;
            DbCommand dbCmdGetData = null;
            StringBuilder SQLString = new StringBuilder();

            try
            {
                // MainReport fills oraMsg through the ref argument. It starts empty and is
                // inspected only after the call returns.
                string oraMsg = "";
                try
                {
                    // MainReport is given the same database object that the SQL methods in this
                    // class use, so this report runs against the same connection settings as the
                    // others.
                    MainReport _MainReport = new MainReport();
                    _MainReport.OraConnection = currentDatabase;
                    // All filter values go through unchanged, together with the caller's login
                    // name and branch-login flag. The last argument is always false from this
                    // method.
                    DataTable oraRetMaster = _MainReport.GetDataForTrialBalanceReport(vTrialBalanceReportParamSC.NFIRMNUMBER, vTrialBalanceReportParamSC.DFROMDATE, vTrialBalanceReportParamSC.DTODATE, vTrialBalanceReportParamSC.DSTARTDATE, vTrialBalanceReportParamSC.FinancialYear,
                        vTrialBalanceReportParamSC.CBRANCHCODE, vTrialBalanceReportParamSC.EXCLUDENILBALANCE, vTrialBalanceReportParamSC.NSORTORDER, CurrUserObj.LoginName, CurrUserObj.IsBranchLogin, ref oraMsg, false);

                    // Only a message whose first two characters, after trimming, are "OK" lets the
                    // data through. Any other status, for example an error text, gives an empty
                    // table. A message shorter than two characters makes Substring throw, and the
                    // inner catch turns that into a null result.
                    if (oraMsg.Trim().Substring(0, 2) != "OK")
                    {
                        // A failing status is reported to the caller as a table with no columns
                        // and no rows, not as null. This lets the caller tell a refused report
                        // from an exception.
                        return new DataTable();
                    }
                    // On an OK status the table built by MainReport is returned as it is, with no
                    // further filtering or sorting here.
                    return oraRetMaster;
                }
                catch (Exception ex)
                {
                    // Exceptions from MainReport or from the status check are passed to
                    // DALException.SendException, and the caller then receives null instead of a
                    // table.
                    DALException.SendException(ex);
                    return null;
                }
            }
            catch (Exception exp)
            {
                DALException.SendException(exp);
            }
            finally
            {
                if (dbCmdGetData != null)
                {
                    dbCmdGetData.Dispose();
                }
            }
            return _Data.Tables[0];
        }

        /// <summary>
        /// Get data for GroupTrialBalanceReport
        /// </summary>
        /// <param name="vTrialBalanceReportParamSC"></param>
        /// <returns></returns>
        public DataTable GetataForGroupTrialBalanceReport(TrialBalanceReportParamSC vTrialBalanceReportParamSC)
        {
            DataSet _Data = null;
            DbCommand dbCmdGetData = null;
            StringBuilder SQLString = new StringBuilder();
            // The parameter list is created on each call, so placeholder numbering always restarts
            // at ":p0" for every query this method builds.
            List<object> sqlParams = new List<object>();

            try
            {
                // Chooses the query shape. When the requested range starts on DSTARTDATE, opening
                // amounts come from ledger rows inside the range whose nEntrycode is 1. Otherwise
                // opening amounts are everything dated before DFROMDATE, and the range holds only
                // period movement.
                if (vTrialBalanceReportParamSC.DSTARTDATE == vTrialBalanceReportParamSC.DFROMDATE)
                {
                    // Level 1 rows: one row per group code within each firm. The account group
                    // type takes the caccountname column, so group rows have the same column names
                    // as the sub-group rows. cbranchcode is returned as null.
                    SQLString.AppendLine("select tblcompany.ndpid,tblcompany.nfirmnumber,TBLGENERALACCT.CGROUPCODE as caccountcode,tblaccountgroup.caccountgrouptype as caccountname,null as cbranchcode, ");
                    // Rows with nEntrycode 1 feed the opening columns. Example: range rows with
                    // (entry code 1, debit 500), (entry code 2, debit 200) and (entry code 3,
                    // credit 300) give nopdebit 500, ndramt 200 and ncramt 300. Null credits count
                    // as 0 in nopcredit through nvl.
                    SQLString.AppendLine(" sum(decode(tblledger.nEntrycode, 1, tblledger.nledgerdebitamt, 0)) as nopdebit, Sum(decode(tblledger.nEntrycode, 1, nvl(nledgercreditamt, 0), 0)) as nopcredit, ");
                    // The three single-space text columns and the constant level number 1 give
                    // these rows the same shape as the account-level zoom rows, which fill
                    // cdpstatus, cldclientcode and cfamilycode from client data.
                    SQLString.AppendLine(" sum(decode(tblledger.nEntrycode, 1, 0, tblledger.nledgerdebitamt)) as ndramt,sum(decode(tblledger.nEntrycode, 1, 0, tblledger.nledgercreditamt)) as ncramt,' ' as cdpstatus,' ' as cldclientcode,' ' as cfamilycode ,1 as nlevelno");
                    SQLString.AppendLine(" FROM tblledger, tblgeneralacct, tblaccountgroup, tblcompany ");
                    // The date goes into the SQL as text. The .NET format and the to_date mask
                    // must describe the same day, month and year layout, or the comparison shifts
                    // or fails.
                    SQLString.AppendLine(string.Format(" WHERE dledgerdate >= to_date('{0}', 'dd/mm/yyyy') ", vTrialBalanceReportParamSC.DFROMDATE.ToString("dd/MM/yyyy")));
                    SQLString.AppendLine(string.Format(" AND dledgerdate <= to_date('{0}', 'dd/mm/yyyy') ", vTrialBalanceReportParamSC.DTODATE.ToString("dd/MM/yyyy")));
                    // When NFIRMNUMBER is 0 or negative, no firm filter is added and every firm's
                    // ledger is summed. Rows still stay apart per firm through the join on
                    // tblcompany and the nfirmnumber grouping.
                    if (vTrialBalanceReportParamSC.NFIRMNUMBER > 0)
                        SQLString.AppendLine(string.Format(" and tblledger.nfirmnumber = {0} ", vTrialBalanceReportParamSC.NFIRMNUMBER));
                    // The financial year is always a bind variable. In this branch it is the first
                    // value registered, so it becomes ":p0".
                    SQLString.AppendLine(string.Format(" and tblledger.cfinancialyear = {0} ", AddSqlParameter(sqlParams, vTrialBalanceReportParamSC.FinancialYear)));
                    // Inner joins: ledger rows whose account is missing in tblgeneralacct, or
                    // whose group is missing in tblaccountgroup, drop out of the totals.
                    SQLString.AppendLine(" and tblledger.nfirmnumber = tblcompany.nfirmnumber ");
                    SQLString.AppendLine(" AND tblledger.nfirmnumber = tblgeneralacct.nfirmnumber ");
                    SQLString.AppendLine(" AND tblledger.caccountcode = tblgeneralacct.caccountcode ");
                    SQLString.AppendLine(" and tblgeneralacct.CGROUPCODE = tblaccountgroup.caccountgroupcode ");
                    // Blank or whitespace-only branch codes mean all branches. When a branch is
                    // given it becomes ":p1", because the financial year already took ":p0".
                    if (!string.IsNullOrWhiteSpace(vTrialBalanceReportParamSC.CBRANCHCODE))
                        SQLString.AppendLine(string.Format(" and tblledger.Cbranchcode = {0} ", AddSqlParameter(sqlParams, vTrialBalanceReportParamSC.CBRANCHCODE)));
                    // Grouping includes ndpid and nfirmnumber so that they can be selected, and
                    // one group code gives a separate row for each firm.
                    SQLString.AppendLine(string.Format(" group by TBLGENERALACCT.CGROUPCODE,tblaccountgroup.caccountgrouptype,tblcompany.ndpid,tblcompany.nfirmnumber "));
                    // With EXCLUDENILBALANCE, a group stays only if (opening debit + period debit)
                    // minus (opening credit + period credit) is not zero. Example: 100 + 50 debit
                    // against 30 + 120 credit gives 150 - 150 = 0, so that group is dropped.
                    if (vTrialBalanceReportParamSC.EXCLUDENILBALANCE)
                        SQLString.AppendLine(string.Format(" Having((Sum(Decode(tblledger.nEntrycode, 1, tblledger.nledgerdebitamt, 0)) + Sum(Decode(tblledger.nEntrycode, 1, 0, tblledger.nledgerdebitamt))) - (Sum(Decode(tblledger.nEntrycode, 1, nvl(nledgercreditamt, 0), 0)) + Sum(Decode(tblledger.nEntrycode, 1, 0, tblledger.nledgercreditamt)))) <> 0 "));
                    // NSORTORDER 0 sorts by name, and any other value sorts by code. Both start
                    // with ndpid, so rows for the same ndpid stay together.
                    if (vTrialBalanceReportParamSC.NSORTORDER == 0)
                        SQLString.AppendLine(" Order by ndpid, CACCOUNTNAME, cACCOUNTCODE ");
                    else
                        SQLString.AppendLine(" Order by ndpid,  cACCOUNTCODE,CACCOUNTNAME ");
                }
                else
                {
                    // Same output columns and level 1 as the single-pass branch. Rows here start
                    // from every account in tblGENERALACCT, so a group with no ledger activity can
                    // still appear with zero amounts. In Oracle the empty string literal is null,
                    // so cbranchcode is null here too.
                    SQLString.AppendLine("select tblcompany.ndpid,tblcompany.nfirmnumber,TBLGENERALACCT.CGROUPCODE as caccountcode,tblaccountgroup.caccountgrouptype as caccountname,'' as cbranchcode,  ");
                    // nvl turns a missing outer-joined total into 0. For example, a group with no
                    // entries before DFROMDATE shows 0 in nopdebit and nopcredit instead of null.
                    SQLString.AppendLine(" nvl(opdr1.totamt, 0) as nopdebit,nvl(opcr1.totamt, 0) as nopcredit,nvl(dr1.totamt, 0) as ndramt,nvl(cr1.totamt, 0) As ncramt,' ' as cdpstatus,' ' as cldclientcode,' ' as cfamilycode ,1 as nlevelno ");
                    // The FROM list continues through the four inline subqueries below and ends
                    // with tblaccountgroup and tblcompany.
                    SQLString.AppendLine(" FROM tblGENERALACCT, ");
                    //Opening Debit balance
                    SQLString.AppendLine(" (select tblGENERALACCT.CGROUPCODE,sum(nvl(nledgerdebitamt, 0)) as totamt,tblledger.nfirmnumber ");
                    // Opening debit: sums debits per group code and firm for the financial year,
                    // for dates strictly before DFROMDATE. The same day as DFROMDATE belongs to
                    // the period subqueries.
                    SQLString.AppendLine(" from tblledger, TBLGENERALACCT  ");
                    // Each subquery registers the financial year again, so with a branch filter
                    // the placeholders run in the order :p0 year, :p1 branch, :p2 year, :p3
                    // branch, and so on. Without a branch they run :p0 to :p3.
                    SQLString.AppendLine(string.Format(" where tblledger.cfinancialyear = {0} ", AddSqlParameter(sqlParams, vTrialBalanceReportParamSC.FinancialYear)));
                    if (vTrialBalanceReportParamSC.NFIRMNUMBER > 0)
                        SQLString.AppendLine(string.Format(" and tblledger.nfirmnumber = {0} ", vTrialBalanceReportParamSC.NFIRMNUMBER));
                    // The strict "<" here and the ">=" in the period subqueries split the ledger
                    // at DFROMDATE without overlap, so an entry is never counted as both opening
                    // and period.
                    SQLString.AppendLine(string.Format(" and dledgerdate < to_date('{0}', 'dd/mm/yyyy') ", vTrialBalanceReportParamSC.DFROMDATE.ToString("dd/MM/yyyy")));
                    SQLString.AppendLine(" and TBLLEDGER.NFIRMNUMBER = TBLGENERALACCT.NFIRMNUMBER ");
                    SQLString.AppendLine(" and TBLLEDGER.CACCOUNTCODE = TBLGENERALACCT.CACCOUNTCODE ");
                    if (!string.IsNullOrWhiteSpace(vTrialBalanceReportParamSC.CBRANCHCODE))
                        SQLString.AppendLine(string.Format(" and tblledger.Cbranchcode = {0} ", AddSqlParameter(sqlParams, vTrialBalanceReportParamSC.CBRANCHCODE)));
                    // Grouping by group code and firm gives at most one total per pair. This is
                    // what lets the outer join attach a single value to each account row.
                    SQLString.AppendLine(" group by tblGENERALACCT.CGROUPCODE, tblledger.nfirmnumber) opdr1, ");
                    //Opening Credit balance
                    SQLString.AppendLine(" (select tblGENERALACCT.CGROUPCODE,sum(nvl(nledgercreditamt, 0)) as totamt,tblledger.nfirmnumber ");
                    SQLString.AppendLine(" from tblledger, TBLGENERALACCT  ");
                    // Opening credit repeats the opening debit filters exactly, including its own
                    // copies of the year and branch bind variables, but sums nledgercreditamt.
                    SQLString.AppendLine(string.Format(" where tblledger.cfinancialyear = {0} ", AddSqlParameter(sqlParams, vTrialBalanceReportParamSC.FinancialYear)));
                    if (vTrialBalanceReportParamSC.NFIRMNUMBER > 0)
                        SQLString.AppendLine(string.Format(" and tblledger.nfirmnumber = {0} ", vTrialBalanceReportParamSC.NFIRMNUMBER));
                    SQLString.AppendLine(string.Format(" and dledgerdate < to_date('{0}', 'dd/mm/yyyy') ", vTrialBalanceReportParamSC.DFROMDATE.ToString("dd/MM/yyyy")));
                    SQLString.AppendLine("  and TBLLEDGER.NFIRMNUMBER = TBLGENERALACCT.NFIRMNUMBER ");
                    SQLString.AppendLine("  and TBLLEDGER.CACCOUNTCODE = TBLGENERALACCT.CACCOUNTCODE ");
                    if (!string.IsNullOrWhiteSpace(vTrialBalanceReportParamSC.CBRANCHCODE))
                        SQLString.AppendLine(string.Format(" and tblledger.Cbranchcode = {0} ", AddSqlParameter(sqlParams, vTrialBalanceReportParamSC.CBRANCHCODE)));
                    // The alias opcr1 is the name the outer WHERE uses for this subquery's outer
                    // join.
                    SQLString.AppendLine("  group by tblGENERALACCT.CGROUPCODE, tblledger.nfirmnumber) opcr1, ");
                    //Debit balance
                    SQLString.AppendLine("  (select tblGENERALACCT.CGROUPCODE,sum(nvl(nledgerdebitamt, 0)) as totamt,tblledger.nfirmnumber ");
                    SQLString.AppendLine("  from tblledger, TBLGENERALACCT  ");
                    SQLString.AppendLine(string.Format(" where tblledger.cfinancialyear = {0} ", AddSqlParameter(sqlParams, vTrialBalanceReportParamSC.FinancialYear)));
                    if (vTrialBalanceReportParamSC.NFIRMNUMBER > 0)
                        SQLString.AppendLine(string.Format(" and tblledger.nfirmnumber = {0} ", vTrialBalanceReportParamSC.NFIRMNUMBER));
                    // Period debits: both range ends are inclusive, so entries dated DFROMDATE and
                    // entries dated DTODATE are both counted.
                    SQLString.AppendLine(string.Format(" and (dledgerdate >= to_date('{0}', 'dd/mm/yyyy') and  dledgerdate <= to_date('{1}', 'dd/mm/yyyy')) ", vTrialBalanceReportParamSC.DFROMDATE.ToString("dd/MM/yyyy"), vTrialBalanceReportParamSC.DTODATE.ToString("dd/MM/yyyy")));
                    SQLString.AppendLine(" and TBLLEDGER.NFIRMNUMBER = TBLGENERALACCT.NFIRMNUMBER ");
                    SQLString.AppendLine(" and TBLLEDGER.CACCOUNTCODE = TBLGENERALACCT.CACCOUNTCODE ");
                    if (!string.IsNullOrWhiteSpace(vTrialBalanceReportParamSC.CBRANCHCODE))
                        SQLString.AppendLine(string.Format(" and tblledger.Cbranchcode = {0} ", AddSqlParameter(sqlParams, vTrialBalanceReportParamSC.CBRANCHCODE)));
                    // The alias dr1 supplies ndramt, and cr1 below supplies ncramt.
                    SQLString.AppendLine(" group by tblGENERALACCT.CGROUPCODE, tblledger.nfirmnumber) dr1, ");
                    //Credit balance
                    SQLString.AppendLine("  (select tblGENERALACCT.CGROUPCODE,sum(nvl(nledgercreditamt, 0)) as totamt,tblledger.nfirmnumber ");
                    SQLString.AppendLine(" from tblledger, TBLGENERALACCT ");
                    SQLString.AppendLine(string.Format(" where tblledger.cfinancialyear = {0} ", AddSqlParameter(sqlParams, vTrialBalanceReportParamSC.FinancialYear)));
                    if (vTrialBalanceReportParamSC.NFIRMNUMBER > 0)
                        SQLString.AppendLine(string.Format(" and tblledger.nfirmnumber = {0} ", vTrialBalanceReportParamSC.NFIRMNUMBER));
                    SQLString.AppendLine(string.Format(" and (dledgerdate >= to_date('{0}', 'dd/mm/yyyy') and    dledgerdate <= to_date('{1}', 'dd/mm/yyyy')) ", vTrialBalanceReportParamSC.DFROMDATE.ToString("dd/MM/yyyy"), vTrialBalanceReportParamSC.DTODATE.ToString("dd/MM/yyyy")));
                    SQLString.AppendLine(" and TBLLEDGER.NFIRMNUMBER = TBLGENERALACCT.NFIRMNUMBER ");
                    SQLString.AppendLine(" and TBLLEDGER.CACCOUNTCODE = TBLGENERALACCT.CACCOUNTCODE ");
                    if (!string.IsNullOrWhiteSpace(vTrialBalanceReportParamSC.CBRANCHCODE))
                        SQLString.AppendLine(string.Format(" and tblledger.Cbranchcode = {0} ", AddSqlParameter(sqlParams, vTrialBalanceReportParamSC.CBRANCHCODE)));
                    // The trailing comma continues the FROM list with the group and company tables
                    // on the next line.
                    SQLString.AppendLine(" group by tblGENERALACCT.CGROUPCODE, tblledger.nfirmnumber) cr1, ");
                    SQLString.AppendLine("  tblaccountgroup,tblcompany ");
                    // The WHERE keyword is written on its own line, so the optional firm condition
                    // that follows must end in "and". The next fixed condition then has no leading
                    // "and".
                    SQLString.AppendLine(string.Format(" wHERE "));
                    // With a firm number above 0 the outer rows are limited to that firm. The
                    // trailing "and" joins this condition to the fixed condition on the next line.
                    if (vTrialBalanceReportParamSC.NFIRMNUMBER > 0)
                        SQLString.AppendLine(string.Format(" tblGENERALACCT.nfirmnumber = {0} and ", vTrialBalanceReportParamSC.NFIRMNUMBER));
                    // The fixed first condition keeps the clause valid whether or not the firm
                    // filter was added above it.
                    SQLString.AppendLine(" tblGENERALACCT.nfirmnumber = tblcompany.nfirmnumber ");
                    // The (+) marks make each subquery optional: an account whose group and firm
                    // have no totals still produces a row, with the nvl defaults of 0.
                    SQLString.AppendLine(" and tblGENERALACCT.CGROUPCODE = opdr1.CGROUPCODE(+) ");
                    SQLString.AppendLine(" and tblGENERALACCT.nfirmnumber = opdr1.nfirmnumber(+) ");
                    SQLString.AppendLine(" and tblGENERALACCT.CGROUPCODE = opcr1.CGROUPCODE(+) ");
                    SQLString.AppendLine(" and tblGENERALACCT.nfirmnumber = opcr1.nfirmnumber(+) ");
                    SQLString.AppendLine(" and tblGENERALACCT.CGROUPCODE = dr1.CGROUPCODE(+) ");
                    SQLString.AppendLine(" and tblGENERALACCT.nfirmnumber = dr1.nfirmnumber(+) ");
                    SQLString.AppendLine(" and tblGENERALACCT.CGROUPCODE = cr1.CGROUPCODE(+) ");
                    SQLString.AppendLine(" and tblGENERALACCT.nfirmnumber = cr1.nfirmnumber(+) ");
                    SQLString.AppendLine(" and tblgeneralacct.CGROUPCODE = tblaccountgroup.caccountgroupcode ");
                    // This branch filter applies to tblgeneralacct.cbranchcode, not to the ledger,
                    // and it takes the last placeholder number because it is registered after all
                    // four subqueries.
                    if (!string.IsNullOrWhiteSpace(vTrialBalanceReportParamSC.CBRANCHCODE))
                        SQLString.AppendLine(string.Format(" and tblgeneralacct.cbranchcode = {0} ", AddSqlParameter(sqlParams, vTrialBalanceReportParamSC.CBRANCHCODE)));

                    // The subquery totals are selected unaggregated, so they must appear in GROUP
                    // BY. Because they are per group, every account of a group carries the same
                    // values, and grouping collapses those accounts into one row instead of adding
                    // the totals up.
                    SQLString.AppendLine(" group by TBLGENERALACCT.CGROUPCODE,tblaccountgroup.caccountgrouptype,tblcompany.ndpid,tblcompany.nfirmnumber, ");
                    SQLString.AppendLine("  opdr1.totamt,opcr1.totamt,dr1.totamt,cr1.totamt ");
                    // Added only when EXCLUDENILBALANCE is set. The expression subtracts the
                    // group's opening and period credit totals from the aggregated opening and
                    // period debit totals and keeps rows where the result is not zero.
                    if (vTrialBalanceReportParamSC.EXCLUDENILBALANCE)
                        SQLString.AppendLine(" having(sum(nvl(opdr1.totamt, 0) + nvl(dr1.totamt, 0)) - (nvl(opcr1.totamt, 0) + nvl(cr1.totamt, 0))) <> 0 ");

                    // Sorting follows the same NSORTORDER rule as the single-pass branch, so
                    // callers see the same ordering whichever date branch ran.
                    if (vTrialBalanceReportParamSC.NSORTORDER == 0)
                        SQLString.AppendLine(" Order by ndpid, CACCOUNTNAME, cACCOUNTCODE ");
                    else
                        SQLString.AppendLine(" Order by ndpid,  cACCOUNTCODE,CACCOUNTNAME ");
                }
                // The command text is fixed only here, after every conditional piece and
                // placeholder has been appended.
                dbCmdGetData = currentDatabase.GetSqlStringCommand(SQLString.ToString());
                // Values are bound after the text is complete, so the number of bind variables
                // matches the number of placeholders written.
                AddSqlParameters(dbCmdGetData, sqlParams);
                // ExecuteDataSet runs the statement and returns its result set in a DataSet. Only
                // the first table is read below.
                _Data = currentDatabase.ExecuteDataSet(dbCmdGetData);
            }
            catch (Exception exp)
            {
                DALException.SendException(exp);
            }
            finally
            {
                // The finally block runs on success and on failure. dbCmdGetData is still null
                // only when the failure happened before GetSqlStringCommand returned.
                if (dbCmdGetData != null)
                {
                    dbCmdGetData.Dispose();
                }
            }
            return _Data.Tables[0];
        }

        /// <summary>
        /// Get data for SubGroupTrialBalanceReport
        /// </summary>
        /// <param name="vTrialBalanceReportParamSC"></param>
        /// <returns></returns>
        public DataTable GetataForSubGroupTrialBalanceReport(TrialBalanceReportParamSC vTrialBalanceReportParamSC)
        {
            DataSet _Data = null;
            DbCommand dbCmdGetData = null;
            StringBuilder SQLString = new StringBuilder();
            List<object> sqlParams = new List<object>();

            try
            {
                // Same choice between query shapes as in the group report, based on whether
                // DFROMDATE equals DSTARTDATE.
                if (vTrialBalanceReportParamSC.DSTARTDATE == vTrialBalanceReportParamSC.DFROMDATE)
                {
                    // Level 2 rows: one row per sub-group code inside a single group. A null
                    // sub-group becomes a single space, so all accounts without a sub-group are
                    // gathered into one row.
                    SQLString.AppendLine("select tblcompany.ndpid,tblcompany.nfirmnumber,nvl(TBLGENERALACCT.CsubGROUPCODE,' ') as caccountcode,tblaccountsubgroup.caccountgrouptype as caccountname,null as cbranchcode, ");
                    SQLString.AppendLine(" sum(decode(tblledger.nEntrycode, 1, tblledger.nledgerdebitamt, 0)) as nopdebit, Sum(decode(tblledger.nEntrycode, 1, nvl(nledgercreditamt, 0), 0)) as nopcredit, ");
                    SQLString.AppendLine(" sum(decode(tblledger.nEntrycode, 1, 0, tblledger.nledgerdebitamt)) as ndramt,sum(decode(tblledger.nEntrycode, 1, 0, tblledger.nledgercreditamt)) as ncramt,' ' as cdpstatus,' ' as cldclientcode,' ' as cfamilycode,2 as nlevelno ");
                    // tblaccountsubgroup supplies the caccountname column. Its join below is an
                    // outer join, so the name is null when no sub-group row matches.
                    SQLString.AppendLine(" FROM tblledger, tblgeneralacct, tblaccountsubgroup, tblcompany ");
                    SQLString.AppendLine(string.Format(" WHERE dledgerdate >= to_date('{0}', 'dd/mm/yyyy') ", vTrialBalanceReportParamSC.DFROMDATE.ToString("dd/MM/yyyy")));
                    SQLString.AppendLine(string.Format(" AND dledgerdate <= to_date('{0}', 'dd/mm/yyyy') ", vTrialBalanceReportParamSC.DTODATE.ToString("dd/MM/yyyy")));
                    if (vTrialBalanceReportParamSC.NFIRMNUMBER > 0)
                        SQLString.AppendLine(string.Format(" and tblledger.nfirmnumber = {0} ", vTrialBalanceReportParamSC.NFIRMNUMBER));
                    SQLString.AppendLine(string.Format(" and tblledger.cfinancialyear = {0} ", AddSqlParameter(sqlParams, vTrialBalanceReportParamSC.FinancialYear)));
                    SQLString.AppendLine(" and tblledger.nfirmnumber = tblcompany.nfirmnumber ");
                    SQLString.AppendLine(" AND tblledger.nfirmnumber = tblgeneralacct.nfirmnumber ");
                    SQLString.AppendLine(" AND tblledger.caccountcode = tblgeneralacct.caccountcode ");
                    // The nvl on the account side lets the blank sub-group take part in the outer
                    // join. Without it a null code would never compare equal to anything.
                    SQLString.AppendLine(" and nvl(tblgeneralacct.CsubGROUPCODE,' ') = tblaccountsubgroup.caccountgroupcode(+) ");
                    if (!string.IsNullOrWhiteSpace(vTrialBalanceReportParamSC.CBRANCHCODE))
                        SQLString.AppendLine(string.Format(" and tblledger.Cbranchcode = {0} ", AddSqlParameter(sqlParams, vTrialBalanceReportParamSC.CBRANCHCODE)));
                    // The CACCOUNTCODE parameter is compared with tblgeneralacct.CGROUPCODE, so
                    // the caller passes the group code of the group row being broken down into
                    // sub-groups.
                    SQLString.AppendLine(string.Format(" and tblgeneralacct.CGROUPCODE = {0} ", AddSqlParameter(sqlParams, vTrialBalanceReportParamSC.CACCOUNTCODE)));
                    // Groups by the raw sub-group column. The nvl in the SELECT is applied to each
                    // grouped value, so a null sub-group is shown as a space.
                    SQLString.AppendLine(string.Format(" group by TBLGENERALACCT.CsubGROUPCODE,tblaccountsubgroup.caccountgrouptype,tblcompany.ndpid,tblcompany.nfirmnumber "));
                    if (vTrialBalanceReportParamSC.EXCLUDENILBALANCE)
                        SQLString.AppendLine(string.Format(" Having((Sum(Decode(tblledger.nEntrycode, 1, tblledger.nledgerdebitamt, 0)) + Sum(Decode(tblledger.nEntrycode, 1, 0, tblledger.nledgerdebitamt))) - (Sum(Decode(tblledger.nEntrycode, 1, nvl(nledgercreditamt, 0), 0)) + Sum(Decode(tblledger.nEntrycode, 1, 0, tblledger.nledgercreditamt)))) <> 0 "));
                    if (vTrialBalanceReportParamSC.NSORTORDER == 0)
                        SQLString.AppendLine(" Order by ndpid, CACCOUNTNAME, cACCOUNTCODE ");
                    else
                        SQLString.AppendLine(" Order by ndpid,  cACCOUNTCODE,CACCOUNTNAME ");
                }
                else
                {
                    // Same output columns as the single-pass branch, with level 2. Rows start from
                    // tblGENERALACCT, so sub-groups with no ledger activity can still appear with
                    // zero amounts.
                    SQLString.AppendLine("select tblcompany.ndpid,tblcompany.nfirmnumber,nvl(TBLGENERALACCT.CsubGROUPCODE,' ') as caccountcode,tblaccountsubgroup.caccountgrouptype as caccountname,'' as cbranchcode,  ");
                    SQLString.AppendLine(" nvl(opdr1.totamt, 0) as nopdebit,nvl(opcr1.totamt, 0) as nopcredit,nvl(dr1.totamt, 0) as ndramt,nvl(cr1.totamt, 0) As ncramt,' ' as cdpstatus,' ' as cldclientcode,' ' as cfamilycode,2 as nlevelno ");
                    SQLString.AppendLine(" FROM tblGENERALACCT, ");
                    //Opening Debit balance
                    SQLString.AppendLine(" (select nvl(tblGENERALACCT.Csubgroupcode,' ') as Csubgroupcode ,sum(nvl(nledgerdebitamt, 0)) as totamt,tblledger.nfirmnumber ");
                    // Each sub-group subquery is also limited to the selected group through its
                    // own CACCOUNTCODE bind variable. With a branch filter, each subquery
                    // therefore uses three placeholders: year, branch and group code.
                    SQLString.AppendLine(" from tblledger, TBLGENERALACCT  ");
                    SQLString.AppendLine(string.Format(" where tblledger.cfinancialyear = {0} ", AddSqlParameter(sqlParams, vTrialBalanceReportParamSC.FinancialYear)));
                    if (vTrialBalanceReportParamSC.NFIRMNUMBER > 0)
                        SQLString.AppendLine(string.Format(" and tblledger.nfirmnumber = {0} ", vTrialBalanceReportParamSC.NFIRMNUMBER));
                    SQLString.AppendLine(string.Format(" and dledgerdate < to_date('{0}', 'dd/mm/yyyy') ", vTrialBalanceReportParamSC.DFROMDATE.ToString("dd/MM/yyyy")));
                    SQLString.AppendLine(" and TBLLEDGER.NFIRMNUMBER = TBLGENERALACCT.NFIRMNUMBER ");
                    SQLString.AppendLine(" and TBLLEDGER.CACCOUNTCODE = TBLGENERALACCT.CACCOUNTCODE ");
                    if (!string.IsNullOrWhiteSpace(vTrialBalanceReportParamSC.CBRANCHCODE))
                        SQLString.AppendLine(string.Format(" and tblledger.Cbranchcode = {0} ", AddSqlParameter(sqlParams, vTrialBalanceReportParamSC.CBRANCHCODE)));
                    // Limiting the subquery totals to the selected group keeps sub-group codes of
                    // other groups from adding to the totals.
                    SQLString.AppendLine(string.Format(" and tblgeneralacct.CGROUPCODE = {0} ", AddSqlParameter(sqlParams, vTrialBalanceReportParamSC.CACCOUNTCODE)));
                    // The subquery shows its code through nvl as Csubgroupcode, so the outer join
                    // below compares the space-filled code on both sides.
                    SQLString.AppendLine(" group by tblGENERALACCT.CsubGROUPCODE, tblledger.nfirmnumber) opdr1, ");
                    //Opening Credit balance
                    SQLString.AppendLine(" (select nvl(tblGENERALACCT.Csubgroupcode,' ') as Csubgroupcode,sum(nvl(nledgercreditamt, 0)) as totamt,tblledger.nfirmnumber ");
                    SQLString.AppendLine(" from tblledger, TBLGENERALACCT  ");
                    SQLString.AppendLine(string.Format(" where tblledger.cfinancialyear = {0} ", AddSqlParameter(sqlParams, vTrialBalanceReportParamSC.FinancialYear)));
                    if (vTrialBalanceReportParamSC.NFIRMNUMBER > 0)
                        SQLString.AppendLine(string.Format(" and tblledger.nfirmnumber = {0} ", vTrialBalanceReportParamSC.NFIRMNUMBER));
                    SQLString.AppendLine(string.Format(" and dledgerdate < to_date('{0}', 'dd/mm/yyyy') ", vTrialBalanceReportParamSC.DFROMDATE.ToString("dd/MM/yyyy")));
                    SQLString.AppendLine("  and TBLLEDGER.NFIRMNUMBER = TBLGENERALACCT.NFIRMNUMBER ");
                    SQLString.AppendLine("  and TBLLEDGER.CACCOUNTCODE = TBLGENERALACCT.CACCOUNTCODE ");
                    if (!string.IsNullOrWhiteSpace(vTrialBalanceReportParamSC.CBRANCHCODE))
                        SQLString.AppendLine(string.Format(" and tblledger.Cbranchcode = {0} ", AddSqlParameter(sqlParams, vTrialBalanceReportParamSC.CBRANCHCODE)));
                    SQLString.AppendLine(string.Format(" and tblgeneralacct.CGROUPCODE = {0} ", AddSqlParameter(sqlParams, vTrialBalanceReportParamSC.CACCOUNTCODE)));
                    SQLString.AppendLine("  group by tblGENERALACCT.CsubGROUPCODE, tblledger.nfirmnumber) opcr1, ");
                    //Debit balance
                    SQLString.AppendLine("  (select nvl(tblGENERALACCT.Csubgroupcode,' ') as Csubgroupcode,sum(nvl(nledgerdebitamt, 0)) as totamt,tblledger.nfirmnumber ");
                    SQLString.AppendLine("  from tblledger, TBLGENERALACCT  ");
                    SQLString.AppendLine(string.Format(" where tblledger.cfinancialyear = {0} ", AddSqlParameter(sqlParams, vTrialBalanceReportParamSC.FinancialYear)));
                    if (vTrialBalanceReportParamSC.NFIRMNUMBER > 0)
                        SQLString.AppendLine(string.Format(" and tblledger.nfirmnumber = {0} ", vTrialBalanceReportParamSC.NFIRMNUMBER));
                    SQLString.AppendLine(string.Format(" and (dledgerdate >= to_date('{0}', 'dd/mm/yyyy') and  dledgerdate <= to_date('{1}', 'dd/mm/yyyy')) ", vTrialBalanceReportParamSC.DFROMDATE.ToString("dd/MM/yyyy"), vTrialBalanceReportParamSC.DTODATE.ToString("dd/MM/yyyy")));
                    SQLString.AppendLine(" and TBLLEDGER.NFIRMNUMBER = TBLGENERALACCT.NFIRMNUMBER ");
                    SQLString.AppendLine(" and TBLLEDGER.CACCOUNTCODE = TBLGENERALACCT.CACCOUNTCODE ");
                    if (!string.IsNullOrWhiteSpace(vTrialBalanceReportParamSC.CBRANCHCODE))
                        SQLString.AppendLine(string.Format(" and tblledger.Cbranchcode = {0} ", AddSqlParameter(sqlParams, vTrialBalanceReportParamSC.CBRANCHCODE)));
                    SQLString.AppendLine(string.Format(" and tblgeneralacct.CGROUPCODE = {0} ", AddSqlParameter(sqlParams, vTrialBalanceReportParamSC.CACCOUNTCODE)));
                    SQLString.AppendLine(" group by tblGENERALACCT.CsubGROUPCODE, tblledger.nfirmnumber) dr1, ");
                    //Credit balance
                    SQLString.AppendLine("  (select nvl(tblGENERALACCT.Csubgroupcode,' ') as Csubgroupcode,sum(nvl(nledgercreditamt, 0)) as totamt,tblledger.nfirmnumber ");
                    SQLString.AppendLine(" from tblledger, TBLGENERALACCT ");
                    SQLString.AppendLine(string.Format(" where tblledger.cfinancialyear = {0} ", AddSqlParameter(sqlParams, vTrialBalanceReportParamSC.FinancialYear)));
                    if (vTrialBalanceReportParamSC.NFIRMNUMBER > 0)
                        SQLString.AppendLine(string.Format(" and tblledger.nfirmnumber = {0} ", vTrialBalanceReportParamSC.NFIRMNUMBER));
                    SQLString.AppendLine(string.Format(" and (dledgerdate >= to_date('{0}', 'dd/mm/yyyy') and    dledgerdate <= to_date('{1}', 'dd/mm/yyyy')) ", vTrialBalanceReportParamSC.DFROMDATE.ToString("dd/MM/yyyy"), vTrialBalanceReportParamSC.DTODATE.ToString("dd/MM/yyyy")));
                    SQLString.AppendLine(" and TBLLEDGER.NFIRMNUMBER = TBLGENERALACCT.NFIRMNUMBER ");
                    SQLString.AppendLine(" and TBLLEDGER.CACCOUNTCODE = TBLGENERALACCT.CACCOUNTCODE ");
                    if (!string.IsNullOrWhiteSpace(vTrialBalanceReportParamSC.CBRANCHCODE))
                        SQLString.AppendLine(string.Format(" and tblledger.Cbranchcode = {0} ", AddSqlParameter(sqlParams, vTrialBalanceReportParamSC.CBRANCHCODE)));
                    SQLString.AppendLine(string.Format(" and tblgeneralacct.CGROUPCODE = {0} ", AddSqlParameter(sqlParams, vTrialBalanceReportParamSC.CACCOUNTCODE)));
                    SQLString.AppendLine(" group by tblGENERALACCT.CsubGROUPCODE, tblledger.nfirmnumber) cr1, ");
                    // tblaccountsubgroup appears in the FROM list only for the display name, and
                    // its join is an outer one.
                    SQLString.AppendLine("  tblaccountsubgroup,tblcompany ");
                    SQLString.AppendLine(string.Format(" wHERE "));
                    if (vTrialBalanceReportParamSC.NFIRMNUMBER > 0)
                        SQLString.AppendLine(string.Format(" tblGENERALACCT.nfirmnumber = {0} and ", vTrialBalanceReportParamSC.NFIRMNUMBER));
                    SQLString.AppendLine(" tblGENERALACCT.nfirmnumber = tblcompany.nfirmnumber ");
                    // The nvl on the outer side matches the nvl inside the subquery, so accounts
                    // with a null sub-group find the totals computed for the single-space code.
                    SQLString.AppendLine(" and nvl(tblGENERALACCT.Csubgroupcode,' ') = opdr1.Csubgroupcode(+) ");
                    SQLString.AppendLine(" and tblGENERALACCT.nfirmnumber = opdr1.nfirmnumber(+) ");
                    SQLString.AppendLine(" and nvl(tblGENERALACCT.Csubgroupcode,' ') = opcr1.Csubgroupcode(+) ");
                    SQLString.AppendLine(" and tblGENERALACCT.nfirmnumber = opcr1.nfirmnumber(+) ");
                    SQLString.AppendLine(" and nvl(tblGENERALACCT.Csubgroupcode,' ') = dr1.Csubgroupcode(+) ");
                    SQLString.AppendLine(" and tblGENERALACCT.nfirmnumber = dr1.nfirmnumber(+) ");
                    SQLString.AppendLine(" and nvl(tblGENERALACCT.Csubgroupcode,' ') = cr1.Csubgroupcode(+) ");
                    SQLString.AppendLine(" and tblGENERALACCT.nfirmnumber = cr1.nfirmnumber(+) ");
                    // Outer join to the sub-group names. A code without a name row still gives a
                    // data row, with caccountname null.
                    SQLString.AppendLine(" and nvl(tblGENERALACCT.Csubgroupcode,' ') = tblaccountsubgroup.caccountgroupcode(+) ");
                    if (!string.IsNullOrWhiteSpace(vTrialBalanceReportParamSC.CBRANCHCODE))
                        SQLString.AppendLine(string.Format(" and tblgeneralacct.cbranchcode = {0} ", AddSqlParameter(sqlParams, vTrialBalanceReportParamSC.CBRANCHCODE)));
                    // The outer rows are limited to the selected group as well, so the output
                    // lists only that group's sub-groups.
                    SQLString.AppendLine(string.Format(" and tblgeneralacct.CGROUPCODE = {0} ", AddSqlParameter(sqlParams, vTrialBalanceReportParamSC.CACCOUNTCODE)));

                    // As in the group report, the per-sub-group totals are grouping columns, so
                    // the accounts of one sub-group collapse into a single row.
                    SQLString.AppendLine(" group by TBLGENERALACCT.CsubGROUPCODE,tblaccountsubgroup.caccountgrouptype,tblcompany.ndpid,tblcompany.nfirmnumber, ");
                    SQLString.AppendLine("  opdr1.totamt,opcr1.totamt,dr1.totamt,cr1.totamt ");
                    // Added only when EXCLUDENILBALANCE is set. It uses the same expression as the
                    // group-level query, applied to the sub-group's totals.
                    if (vTrialBalanceReportParamSC.EXCLUDENILBALANCE)
                        SQLString.AppendLine(" having(sum(nvl(opdr1.totamt, 0) + nvl(dr1.totamt, 0)) - (nvl(opcr1.totamt, 0) + nvl(cr1.totamt, 0))) <> 0 ");

                    if (vTrialBalanceReportParamSC.NSORTORDER == 0)
                        SQLString.AppendLine(" Order by ndpid, CACCOUNTNAME, cACCOUNTCODE ");
                    else
                        SQLString.AppendLine(" Order by ndpid,  cACCOUNTCODE,CACCOUNTNAME ");
                }
                // Placeholders in this text were numbered in the order the conditions were
                // appended, and the list is bound next in that same order.
                dbCmdGetData = currentDatabase.GetSqlStringCommand(SQLString.ToString());
                AddSqlParameters(dbCmdGetData, sqlParams);
                _Data = currentDatabase.ExecuteDataSet(dbCmdGetData);
            }
            catch (Exception exp)
            {
                DALException.SendException(exp);
            }
            finally
            {
                // Disposes the command on every path once it exists. The DataSet filled earlier is
                // not tied to the command's lifetime.
                if (dbCmdGetData != null)
                {
                    dbCmdGetData.Dispose();
                }
            }
            return _Data.Tables[0];
        }

        /// <summary>
        /// Get data for GroupTrialBalanceReportZoom
        /// </summary>
        /// <param name="vTrialBalanceReportParamSC"></param>
        /// <returns></returns>
        public DataTable GetataForGroupTrialBalanceReportZoom(TrialBalanceReportParamSC vTrialBalanceReportParamSC)
        {
            DataSet _Data = null;
            DbCommand dbCmdGetData = null;
            StringBuilder SQLString = new StringBuilder();
            List<object> sqlParams = new List<object>();

            try
            {
                // Level 3 zoom: single accounts inside one group, and one sub-group or the blank
                // sub-group. The same DSTARTDATE and DFROMDATE test picks the query shape.
                if (vTrialBalanceReportParamSC.DSTARTDATE == vTrialBalanceReportParamSC.DFROMDATE)
                {
                    // Account code and name come straight from tblgeneralacct, so each row is one
                    // account, not a grouping.
                    SQLString.AppendLine("select tblcompany.ndpid,tblcompany.nfirmnumber,TBLGENERALACCT.caccountcode as caccountcode,tblgeneralacct.caccountname as caccountname, ");
                    SQLString.AppendLine(" sum(decode(tblledger.nEntrycode, 1, tblledger.nledgerdebitamt, 0)) as nopdebit, Sum(decode(tblledger.nEntrycode, 1, nvl(nledgercreditamt, 0), 0)) as nopcredit, ");
                    // Client code, family code and the status description come from outer-joined
                    // client tables. Accounts with no client record get nulls in those columns.
                    // This row shape has no cbranchcode column.
                    SQLString.AppendLine(" sum(decode(tblledger.nEntrycode, 1, 0, tblledger.nledgerdebitamt)) as ndramt,sum(decode(tblledger.nEntrycode, 1, 0, tblledger.nledgercreditamt)) as ncramt,tbldpstatus.cdpstatusdescription as cdpstatus,tblclmast.cldclientcode,tblclmast.cfamilycode,3 as nlevelno   ");
                    // tblclmast and tbldpstatus are joined only through (+) conditions, so they
                    // add columns but never drop ledger rows.
                    SQLString.AppendLine(" FROM tblledger, tblgeneralacct, tblaccountgroup, tblcompany,tblclmast,tbldpstatus  ");
                    // Unlike the group and sub-group queries, the zoom always filters on firm with
                    // no check for a value above 0. A value of 0 therefore matches only ledger
                    // rows whose firm number is 0.
                    SQLString.AppendLine(string.Format(" WHERE tblledger.nfirmnumber = {0} ", vTrialBalanceReportParamSC.NFIRMNUMBER));
                    SQLString.AppendLine(string.Format(" and dledgerdate >= to_date('{0}', 'dd/mm/yyyy') ", vTrialBalanceReportParamSC.DFROMDATE.ToString("dd/MM/yyyy")));
                    SQLString.AppendLine(string.Format(" AND dledgerdate <= to_date('{0}', 'dd/mm/yyyy') ", vTrialBalanceReportParamSC.DTODATE.ToString("dd/MM/yyyy")));
                    SQLString.AppendLine(string.Format(" and tblledger.cfinancialyear = {0} ", AddSqlParameter(sqlParams, vTrialBalanceReportParamSC.FinancialYear)));
                    SQLString.AppendLine(string.Format(" AND tblledger.nfirmnumber = tblgeneralacct.nfirmnumber "));
                    SQLString.AppendLine(string.Format(" and tblledger.nfirmnumber = tblcompany.nfirmnumber "));
                    SQLString.AppendLine(string.Format(" and tblgeneralacct.CGROUPCODE = tblaccountgroup.caccountgroupcode "));
                    SQLString.AppendLine(string.Format(" AND tblledger.caccountcode = tblgeneralacct.caccountcode "));
                    // Accounts are matched to clients on cclientboid, the client master's code
                    // column, within the same firm.
                    SQLString.AppendLine(string.Format(" and tblgeneralacct.nfirmnumber = tblclmast.nfirmnumber(+) "));
                    SQLString.AppendLine(string.Format(" and tblgeneralacct.caccountcode = tblclmast.cclientboid(+)  "));
                    // The status description is looked up from the client status. The (+) keeps
                    // accounts whose status code has no description, and accounts with no client
                    // at all.
                    SQLString.AppendLine(string.Format(" and tblclmast.cclientstatus = tbldpstatus.cdpstatus(+) "));
                    if (!string.IsNullOrWhiteSpace(vTrialBalanceReportParamSC.CBRANCHCODE))
                        SQLString.AppendLine(string.Format(" and tblledger.Cbranchcode = {0} ", AddSqlParameter(sqlParams, vTrialBalanceReportParamSC.CBRANCHCODE)));
                    // CACCOUNTCODE is compared with the group code, so the zoom lists the accounts
                    // of the group chosen at level 1.
                    SQLString.AppendLine(string.Format(" and tblgeneralacct.CGROUPCODE = {0} ", AddSqlParameter(sqlParams, vTrialBalanceReportParamSC.CACCOUNTCODE)));
                    // A non-blank CSUBACCOUNTCODE picks that sub-group. When it is blank, only
                    // accounts with no sub-group are listed, so the zoom of the blank sub-group
                    // row returns exactly its accounts.
                    if (!string.IsNullOrWhiteSpace(vTrialBalanceReportParamSC.CSUBACCOUNTCODE))
                        SQLString.AppendLine(string.Format(" and tblgeneralacct.CSUBGROUPCODE = {0} ", AddSqlParameter(sqlParams, vTrialBalanceReportParamSC.CSUBACCOUNTCODE)));
                    else
                        SQLString.AppendLine(string.Format(" and nvl(trim(tblgeneralacct.CSUBGROUPCODE),' ') = '{0}' ", " "));
                    // Client and status columns are part of the grouping because they are selected
                    // unaggregated. Each account has at most one firm-matched client row, so this
                    // does not split an account.
                    SQLString.AppendLine(string.Format("group by TBLGENERALACCT.caccountcode,tblcompany.nfirmnumber,tblgeneralacct.caccountname,tblcompany.ndpid, tbldpstatus.cdpstatusdescription,tblclmast.cldclientcode ,tblclmast.cfamilycode  "));
                    // The zoom always sorts by ndpid, name and code. NSORTORDER and
                    // EXCLUDENILBALANCE are not consulted in either zoom branch.
                    SQLString.AppendLine(string.Format("Order by ndpid, CACCOUNTNAME, cACCOUNTCODE "));
                }
                else
                {

                    // Same columns as the single-pass zoom. Outer rows are driven by ledger rows,
                    // so an account appears only if it has ledger entries for the firm and
                    // financial year.
                    SQLString.AppendLine(" select tblcompany.ndpid,tblgeneralacct.nfirmnumber,TBLGENERALACCT.caccountcode as caccountcode,tblgeneralacct.caccountname as caccountname, ");
                    SQLString.AppendLine(" nvl(opdr1.totamt, 0) as nopdebit,nvl(opcr1.totamt, 0) as nopcredit,  nvl(dr1.totamt, 0) as ndramt,nvl(cr1.totamt, 0) As ncramt,tbldpstatus.cdpstatusdescription as cdpstatus,tblclmast.cldclientcode,tblclmast.cfamilycode,3 as nlevelno   ");
                    // The FROM list starts with the ledger and client tables, continues through
                    // the four subqueries, and ends with tblgeneralacct, tblaccountgroup and
                    // tblcompany.
                    SQLString.AppendLine(" FROM tblledger, tblclmast,tbldpstatus , ");

                    //Opening Debit balance
                    SQLString.AppendLine(" (select tblledger.caccountcode,sum(nvl(nledgerdebitamt, 0)) as totamt,tblledger.nfirmnumber ");
                    // The opening subqueries also join tblclmast with (+), so client rows add no
                    // conditions here. Grouping is per ledger account code and firm.
                    SQLString.AppendLine(" from tblledger, tblclmast, tblgeneralacct ");
                    SQLString.AppendLine(string.Format(" where tblledger.cfinancialyear = {0} ", AddSqlParameter(sqlParams, vTrialBalanceReportParamSC.FinancialYear)));
                    SQLString.AppendLine(string.Format("  and tblledger.nfirmnumber = {0} ", vTrialBalanceReportParamSC.NFIRMNUMBER));
                    SQLString.AppendLine(string.Format("  and dledgerdate < to_date('{0}', 'dd/mm/yyyy') ", vTrialBalanceReportParamSC.DFROMDATE.ToString("dd/MM/yyyy")));
                    // Outer joins on firm and client code. Ledger accounts without a client still
                    // contribute their totals.
                    SQLString.AppendLine("  and tblledger.nfirmnumber = tblclmast.nfirmnumber(+) ");
                    SQLString.AppendLine("  and tblledger.caccountcode = tblclmast.cclientboid(+) ");
                    SQLString.AppendLine("  and tblledger.nfirmnumber = tblclmast.nfirmnumber(+) ");
                    SQLString.AppendLine("  and tblledger.nfirmnumber = tblgeneralacct.nfirmnumber ");
                    SQLString.AppendLine(" and tblledger.caccountcode = tblgeneralacct.caccountcode ");
                    if (!string.IsNullOrWhiteSpace(vTrialBalanceReportParamSC.CBRANCHCODE))
                        SQLString.AppendLine(string.Format(" and tblledger.Cbranchcode = {0} ", AddSqlParameter(sqlParams, vTrialBalanceReportParamSC.CBRANCHCODE)));
                    // Totals are limited to the selected group here as well, so accounts from
                    // other groups never gain opening amounts in this result.
                    SQLString.AppendLine(string.Format(" and tblgeneralacct.CGROUPCODE = {0} ", AddSqlParameter(sqlParams, vTrialBalanceReportParamSC.CACCOUNTCODE)));
                    // The sub-group filter is added only when a sub-group code is given. In that
                    // case the opening totals are limited to that sub-group too.
                    if (!string.IsNullOrWhiteSpace(vTrialBalanceReportParamSC.CSUBACCOUNTCODE))
                        SQLString.AppendLine(string.Format(" and tblgeneralacct.CSUBGROUPCODE = {0} ", AddSqlParameter(sqlParams, vTrialBalanceReportParamSC.CSUBACCOUNTCODE)));
                    SQLString.AppendLine(" group by tblledger.caccountcode, tblledger.nfirmnumber) opdr1, ");



                    //Opening Credit balance
                    SQLString.AppendLine("(select tblledger.caccountcode,sum(nvl(nledgercreditamt, 0)) as totamt,tblledger.nfirmnumber ");
                    SQLString.AppendLine(" from tblledger,tblclmast,tblgeneralacct  ");
                    // Year, firm and the before-DFROMDATE cut-off are written on one line here.
                    // They are the same conditions as in the opening-debit subquery above, with
                    // the year again bound as its own placeholder.
                    SQLString.AppendLine(string.Format(" where tblledger.cfinancialyear = {0} and tblledger.nfirmnumber = {1} and dledgerdate < to_date('{2}','dd/mm/yyyy') ", AddSqlParameter(sqlParams, vTrialBalanceReportParamSC.FinancialYear), vTrialBalanceReportParamSC.NFIRMNUMBER, vTrialBalanceReportParamSC.DFROMDATE.ToString("dd/MM/yyyy")));
                    SQLString.AppendLine(string.Format(" and tblledger.nfirmnumber = tblclmast.nfirmnumber(+) and tblledger.caccountcode = tblclmast.cclientboid(+) and tblledger.nfirmnumber = tblclmast.nfirmnumber(+) and tblledger.nfirmnumber = tblgeneralacct.nfirmnumber and tblledger.caccountcode = tblgeneralacct.caccountcode and tblgeneralacct.CGROUPCODE = {0} ", AddSqlParameter(sqlParams, vTrialBalanceReportParamSC.CGROUPCODE)));
                    if (!string.IsNullOrWhiteSpace(vTrialBalanceReportParamSC.CBRANCHCODE))
                        SQLString.AppendLine(string.Format(" and tblledger.Cbranchcode = {0} ", AddSqlParameter(sqlParams, vTrialBalanceReportParamSC.CBRANCHCODE)));
                    SQLString.AppendLine(string.Format(" and tblgeneralacct.CGROUPCODE = {0} ", AddSqlParameter(sqlParams, vTrialBalanceReportParamSC.CACCOUNTCODE)));
                    if (!string.IsNullOrWhiteSpace(vTrialBalanceReportParamSC.CSUBACCOUNTCODE))
                        SQLString.AppendLine(string.Format(" and tblgeneralacct.CSUBGROUPCODE = {0} ", AddSqlParameter(sqlParams, vTrialBalanceReportParamSC.CSUBACCOUNTCODE)));

                    // The alias opcr1 is matched to the outer ledger rows by account code and firm
                    // further down.
                    SQLString.AppendLine(" group by tblledger.caccountcode, tblledger.nfirmnumber) opcr1, ");



                    //Debit balance
                    SQLString.AppendLine("  (select tblledger.caccountcode,sum(nvl(nledgerdebitamt, 0)) as totamt,tblledger.nfirmnumber ");
                    SQLString.AppendLine("  from tblledger, tblclmast, tblgeneralacct ");
                    // The period debit subquery binds its own copy of the financial year. Each
                    // subquery has independent placeholders, even for identical values.
                    SQLString.AppendLine(string.Format("  where tblledger.cfinancialyear = {0} ", AddSqlParameter(sqlParams, vTrialBalanceReportParamSC.FinancialYear)));
                    SQLString.AppendLine(string.Format("  and tblledger.nfirmnumber = {0} ", vTrialBalanceReportParamSC.NFIRMNUMBER));
                    SQLString.AppendLine(string.Format("  and (dledgerdate >= to_date('{0}', 'dd/mm/yyyy') and  dledgerdate <= to_date('{1}', 'dd/mm/yyyy')) ", vTrialBalanceReportParamSC.DFROMDATE.ToString("dd/MM/yyyy"), vTrialBalanceReportParamSC.DTODATE.ToString("dd/MM/yyyy")));
                    SQLString.AppendLine("  and tblledger.caccountcode = tblclmast.cclientboid(+) ");
                    SQLString.AppendLine("  and tblledger.nfirmnumber = tblclmast.nfirmnumber(+) ");
                    SQLString.AppendLine("  and tblledger.nfirmnumber = tblgeneralacct.nfirmnumber ");
                    SQLString.AppendLine(" and tblledger.caccountcode = tblgeneralacct.caccountcode ");
                    // In the period subqueries the group condition comes before the branch filter,
                    // so the branch placeholder is numbered after the group and sub-group
                    // placeholders of the same subquery.
                    SQLString.AppendLine(string.Format(" and tblgeneralacct.CGROUPCODE = {0}", AddSqlParameter(sqlParams, vTrialBalanceReportParamSC.CACCOUNTCODE)));
                    // With no sub-group given, the period debits are limited to accounts whose
                    // trimmed sub-group is null or blank. Oracle's trim turns an all-space value
                    // into null, and nvl then maps it to a single space.
                    if (!string.IsNullOrWhiteSpace(vTrialBalanceReportParamSC.CSUBACCOUNTCODE))
                        SQLString.AppendLine(string.Format(" and tblgeneralacct.CSUBGROUPCODE = {0} ", AddSqlParameter(sqlParams, vTrialBalanceReportParamSC.CSUBACCOUNTCODE)));
                    else
                        SQLString.AppendLine(string.Format(" and nvl(trim(tblgeneralacct.CSUBGROUPCODE),' ') = '{0}' ", " "));
                    // The branch condition limits ledger rows, as in the other subqueries. It is
                    // registered after the group codes, which changes the numbering but not the
                    // binding, since both follow list order.
                    if (!string.IsNullOrWhiteSpace(vTrialBalanceReportParamSC.CBRANCHCODE))
                        SQLString.AppendLine(string.Format(" and tblledger.Cbranchcode = {0} ", AddSqlParameter(sqlParams, vTrialBalanceReportParamSC.CBRANCHCODE)));
                    SQLString.AppendLine(" group by tblledger.caccountcode, tblledger.nfirmnumber) dr1, ");



                    //Credit balance
                    SQLString.AppendLine(" (select tblledger.caccountcode,sum(nvl(nledgercreditamt, 0)) as totamt,tblledger.nfirmnumber ");
                    SQLString.AppendLine(" from tblledger, tblclmast, tblgeneralacct ");
                    SQLString.AppendLine(string.Format(" where tblledger.cfinancialyear = {0} ", AddSqlParameter(sqlParams, vTrialBalanceReportParamSC.FinancialYear)));
                    SQLString.AppendLine(string.Format(" and tblledger.nfirmnumber = {0} ", vTrialBalanceReportParamSC.NFIRMNUMBER));
                    // Inclusive range on both ends, as in the debit subquery, so DFROMDATE and
                    // DTODATE entries count as period credits.
                    SQLString.AppendLine(string.Format(" and (dledgerdate >= to_date('{0}', 'dd/mm/yyyy') and  dledgerdate <= to_date('{1}', 'dd/mm/yyyy')) ", vTrialBalanceReportParamSC.DFROMDATE.ToString("dd/MM/yyyy"), vTrialBalanceReportParamSC.DTODATE.ToString("dd/MM/yyyy")));
                    SQLString.AppendLine(" and tblledger.caccountcode = tblclmast.cclientboid(+) ");
                    SQLString.AppendLine(" and tblledger.nfirmnumber = tblclmast.nfirmnumber(+) ");
                    SQLString.AppendLine(" and tblledger.nfirmnumber = tblgeneralacct.nfirmnumber ");
                    SQLString.AppendLine(" and tblledger.caccountcode = tblgeneralacct.caccountcode ");
                    SQLString.AppendLine(string.Format(" and tblgeneralacct.CGROUPCODE = {0} ", AddSqlParameter(sqlParams, vTrialBalanceReportParamSC.CACCOUNTCODE)));
                    if (!string.IsNullOrWhiteSpace(vTrialBalanceReportParamSC.CSUBACCOUNTCODE))
                        SQLString.AppendLine(string.Format(" and tblgeneralacct.CSUBGROUPCODE = {0} ", AddSqlParameter(sqlParams, vTrialBalanceReportParamSC.CSUBACCOUNTCODE)));
                    if (!string.IsNullOrWhiteSpace(vTrialBalanceReportParamSC.CBRANCHCODE))
                        SQLString.AppendLine(string.Format(" and tblledger.Cbranchcode = {0} ", AddSqlParameter(sqlParams, vTrialBalanceReportParamSC.CBRANCHCODE)));
                    // The alias cr1 supplies ncramt. The trailing comma continues the FROM list
                    // with the account, group and company tables.
                    SQLString.AppendLine(string.Format(" group by tblledger.caccountcode, tblledger.nfirmnumber) cr1, "));
                    // tblaccountgroup and tblcompany join only on the outer ledger rows, to check
                    // the group and to supply ndpid.
                    SQLString.AppendLine(" tblgeneralacct,tblaccountgroup,tblcompany ");
                    // The outer ledger rows are limited by firm and financial year but not by
                    // date. An account with entries only outside the range still appears, showing
                    // its opening totals and zero period amounts.
                    SQLString.AppendLine(string.Format(" WHERE tblledger.nfirmnumber = {0} ", vTrialBalanceReportParamSC.NFIRMNUMBER));
                    // The financial year is bound one more time for the outer ledger rows. It is
                    // one of the later placeholders because it is registered after all four
                    // subqueries.
                    SQLString.AppendLine(string.Format(" and tblledger.cfinancialyear = {0} ", AddSqlParameter(sqlParams, vTrialBalanceReportParamSC.FinancialYear)));
                    SQLString.AppendLine(" AND tblledger.nfirmnumber = tblgeneralacct.nfirmnumber ");
                    SQLString.AppendLine(" and tblledger.nfirmnumber = tblcompany.nfirmnumber ");
                    // Each subquery is outer joined on ledger account code and firm. Since every
                    // outer ledger row of an account gets the same totals, grouping later
                    // collapses them into one row per account.
                    SQLString.AppendLine(" and tblledger.caccountcode = opdr1.caccountcode(+) ");
                    SQLString.AppendLine(" and tblledger.nfirmnumber = opdr1.nfirmnumber(+) ");
                    SQLString.AppendLine(" and tblledger.caccountcode = opcr1.caccountcode(+)");
                    SQLString.AppendLine(" and tblledger.nfirmnumber = opcr1.nfirmnumber(+) ");
                    SQLString.AppendLine(" and tblledger.caccountcode = dr1.caccountcode(+) ");
                    SQLString.AppendLine(" and tblledger.nfirmnumber = dr1.nfirmnumber(+) ");
                    SQLString.AppendLine(" and tblledger.caccountcode = cr1.caccountcode(+) ");
                    SQLString.AppendLine(" and tblledger.nfirmnumber = cr1.nfirmnumber(+) ");
                    SQLString.AppendLine(" and tblgeneralacct.CGROUPCODE = tblaccountgroup.caccountgroupcode ");
                    SQLString.AppendLine(" AND tblledger.caccountcode = tblgeneralacct.caccountcode ");
                    // The client and status outer joins repeat those of the single-pass branch,
                    // giving the same extra columns.
                    SQLString.AppendLine(string.Format(" and tblgeneralacct.nfirmnumber = tblclmast.nfirmnumber(+) "));
                    SQLString.AppendLine(string.Format(" and tblgeneralacct.caccountcode = tblclmast.cclientboid(+)  "));
                    SQLString.AppendLine(string.Format(" and tblclmast.cclientstatus = tbldpstatus.cdpstatus(+) "));
                    // The outer rows are limited to the selected group. Only that group's accounts
                    // reach the result, even where a subquery had no totals for them.
                    SQLString.AppendLine(string.Format(" and tblgeneralacct.CGROUPCODE = {0} ", AddSqlParameter(sqlParams, vTrialBalanceReportParamSC.CACCOUNTCODE)));
                    // The same blank-sub-group rule as in the single-pass zoom applies to the
                    // outer rows. Accounts with any sub-group code are excluded when
                    // CSUBACCOUNTCODE is blank.
                    if (!string.IsNullOrWhiteSpace(vTrialBalanceReportParamSC.CSUBACCOUNTCODE))
                        SQLString.AppendLine(string.Format(" and tblgeneralacct.CSUBGROUPCODE = {0} ", AddSqlParameter(sqlParams, vTrialBalanceReportParamSC.CSUBACCOUNTCODE)));
                    else
                        SQLString.AppendLine(string.Format(" and nvl(trim(tblgeneralacct.CSUBGROUPCODE),' ') = '{0}' ", " "));
                    // The subquery totals and client columns are grouping keys because they are
                    // selected unaggregated. The many ledger rows of one account then reduce to a
                    // single output row.
                    SQLString.AppendLine(" group by TBLGENERALACCT.caccountcode,tblgeneralacct.nfirmnumber, tblgeneralacct.caccountname, tblcompany.ndpid, ");
                    SQLString.AppendLine(" opdr1.totamt,opcr1.totamt,dr1.totamt,cr1.totamt  , tbldpstatus.cdpstatusdescription,tblclmast.cldclientcode,tblclmast.cfamilycode ");
                    // The order is fixed, the same as the single-pass zoom: ndpid, then account
                    // name, then code.
                    SQLString.AppendLine(" Order by ndpid, CACCOUNTNAME, cACCOUNTCODE ");

                }
                // The final text holds the placeholders in the order they were registered across
                // the outer query and all subqueries.
                dbCmdGetData = currentDatabase.GetSqlStringCommand(SQLString.ToString());
                AddSqlParameters(dbCmdGetData, sqlParams);
                _Data = currentDatabase.ExecuteDataSet(dbCmdGetData);
            }
            catch (Exception exp)
            {
                DALException.SendException(exp);
            }
            finally
            {
                if (dbCmdGetData != null)
                {
                    dbCmdGetData.Dispose();
                }
            }
            // Only the first table of the returned DataSet is used. That table has the zoom's
            // column shape, without cbranchcode.
            return _Data.Tables[0];
        }
    }
}
