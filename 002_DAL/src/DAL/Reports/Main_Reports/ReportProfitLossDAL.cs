/*
 * Reads ledger balances for a firm's profit-and-loss accounts over a financial year and a date
 * range, optionally narrowed to one branch. The trial-balance method builds two SQL texts, one for
 * income and one for expenses. It hands both to a stored procedure that returns them as ref
 * cursors, and names the results TblCredit and TblDebit. The profit-and-loss method instead
 * delegates to MainReport on the same database connection. It then checks the status code that
 * MainReport writes back before trusting its DataSet. The shared EscapeSqlLiteral step is applied
 * to every string the caller supplies before it is placed inside a quoted SQL literal.
 */
#region

using System;
using System.Data;
using System.Data.Common;
using TelraVio;
using Model.Authentication;

#endregion

namespace DAL.Reports.Main_Reports
{
    public sealed class ReportProfitLossDAL : DALBase
    {
        public ReportProfitLossDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside '...' in the SQL text; for example
        /// O'Neil becomes O''Neil. A null input gives null back.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Both queries group ledger rows by account code and name and sort by code, so each
        /// account appears once per table. Date bounds are sent as dd/MM/yyyy text with no time
        /// part, so Oracle's to_date gives midnight of each day; for example 5 March 2017 becomes
        /// '05/03/2017'.
        /// </summary>
        public DataSet GetataForTrialBalance(long vFirmnumber, string vFinancialyear, DateTime vFromdate, DateTime vTodate, string vBranchCode)
        {
            DataSet lDataSetObj = null;
            DbCommand lSQLCommandObj = null;
            string profitmaincnt;
            string strqry = string.Empty;
            try
            {
                lDataSetObj = new DataSet();

                // Income rows are taken as credit minus debit, so a positive nbalance means net
                // income. Only accounts whose group is flagged 'P' and whose group code is INCOME
                // are included.
                profitmaincnt = "select tblledger.caccountcode,tblgeneralacct.caccountname,nvl(sum(nledgercreditamt) - sum(nledgerdebitamt), '') as nbalance ";
                profitmaincnt += "  From tblledger, tblgeneralacct, tblaccountgroup ";
                profitmaincnt += string.Format(" where tblledger.nfirmnumber = {0} ", vFirmnumber);
                profitmaincnt += string.Format(" and tblledger.nfirmnumber = tblgeneralacct.nfirmnumber ");
                profitmaincnt += string.Format(" and tblledger.caccountcode = tblgeneralacct.caccountcode ");
                profitmaincnt += string.Format(" and tblgeneralacct.cgroupcode = tblaccountgroup.caccountgroupcode ");
                profitmaincnt += string.Format(" and tblaccountgroup.cprofitloss_or_bsheet = 'P' ");
                profitmaincnt += string.Format(" and tblledger.cfinancialyear = '{0}' ", EscapeSqlLiteral(vFinancialyear));
                profitmaincnt += string.Format(" and tblaccountgroup.caccountgroupcode = 'INCOME' ");
                profitmaincnt += string.Format(" and tblledger.dledgerdate >= to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                profitmaincnt += string.Format(" and tblledger.dledgerdate <= to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                // A blank or whitespace branch code adds no branch condition, so the figures cover
                // every branch of the firm.
                if (!string.IsNullOrWhiteSpace(vBranchCode)) profitmaincnt += string.Format(" and tblledger.cbranchcode = '{0}' ", EscapeSqlLiteral(vBranchCode));
                profitmaincnt += string.Format(" group by tblledger.caccountcode, tblgeneralacct.caccountname ");
                profitmaincnt += string.Format(" order by tblledger.caccountcode ");

                // Expense rows use debit minus credit, the opposite sign from the income query, so
                // a positive nbalance means net expense. They cover the groups ADMEXPENSE, DUTTAX
                // and EXPENSES.
                strqry = "select tblledger.caccountcode as caccountcode,tblgeneralacct.caccountname as caccountname,nvl(sum(nledgerdebitamt) - sum(nledgercreditamt), '') as nbalance ";
                strqry += "From tblledger, tblgeneralacct, tblaccountgroup ";
                strqry += string.Format(" where tblledger.nfirmnumber = {0} ", vFirmnumber);
                strqry += string.Format(" and tblledger.nfirmnumber = tblgeneralacct.nfirmnumber ");
                strqry += string.Format(" and tblledger.caccountcode = tblgeneralacct.caccountcode ");
                strqry += string.Format(" and tblgeneralacct.cgroupcode = tblaccountgroup.caccountgroupcode ");
                strqry += string.Format(" and tblaccountgroup.cprofitloss_or_bsheet = 'P' ");
                strqry += string.Format(" and tblledger.cfinancialyear = '{0}' ", EscapeSqlLiteral(vFinancialyear));
                strqry += string.Format(" and tblaccountgroup.caccountgroupcode in  ('ADMEXPENSE', 'DUTTAX', 'EXPENSES') ");
                strqry += string.Format(" and tblledger.dledgerdate >= to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                strqry += string.Format(" and tblledger.dledgerdate <= to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                if (!string.IsNullOrWhiteSpace(vBranchCode)) strqry += string.Format(" and tblledger.cbranchcode = '{0}' ", EscapeSqlLiteral(vBranchCode));
                strqry += string.Format(" group by tblledger.caccountcode, tblgeneralacct.caccountname ");
                strqry += string.Format(" order by tblledger.caccountcode ");

                // The procedure receives the SQL text itself rather than bind values. The income
                // query goes in the first holding slot and the expense query in the second. The
                // remaining slots get an empty string or a one-row dual query.
                lSQLCommandObj = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_getclientholdingquery");
                currentDatabase.AddInParameter(lSQLCommandObj, "infirmnumber", DbType.Int64, vFirmnumber);
                currentDatabase.AddInParameter(lSQLCommandObj, DBConstants.icHoldingSQL, DbType.String, profitmaincnt);
                currentDatabase.AddInParameter(lSQLCommandObj, DBConstants.icHoldingSQL1, DbType.String, strqry);
                currentDatabase.AddInParameter(lSQLCommandObj, "icholdingsql2", DbType.String, "");
                currentDatabase.AddInParameter(lSQLCommandObj, "icclientledger", DbType.String, "select '1' from dual");
                currentDatabase.AddInParameter(lSQLCommandObj, "icreportnote", DbType.String, "select '1' from dual");
                currentDatabase.AddInParameter(lSQLCommandObj, "icclientaddr", DbType.String, "select '1' from dual");

                // Five output cursors are declared, but only two table names are supplied. The
                // names are applied in result order, so the first result becomes TblCredit and the
                // second TblDebit.
                DALDatabase.AddCursor(currentDatabase, lSQLCommandObj, "cur_out_first_table");
                DALDatabase.AddCursor(currentDatabase, lSQLCommandObj, "cur_out_second_table");
                DALDatabase.AddCursor(currentDatabase, lSQLCommandObj, "cur_out_third_table");
                DALDatabase.AddCursor(currentDatabase, lSQLCommandObj, "cur_out_fourth_table");
                DALDatabase.AddCursor(currentDatabase, lSQLCommandObj, "cur_out_fifth_table");

                string[] tableNames = { "TblCredit", "TblDebit" };
                currentDatabase.LoadDataSet(lSQLCommandObj, lDataSetObj, tableNames);
            }
            catch (Exception Ex)
            {
                DALException.SendException(Ex);
            }
            finally
            {
                // The command is disposed whether the load succeeds or fails.
                if (lSQLCommandObj != null)
                    lSQLCommandObj.Dispose();
            }
            return lDataSetObj;
        }

        /// <summary>
        /// Success is decided by MainReport's status code, not by the DataSet. If the first two
        /// characters of lOutParams are not SLDLLFetchOk, an empty DataSet is returned instead of
        /// MainReport's result. Any exception is passed to SendException, and then null is
        /// returned.
        /// </summary>
        public DataSet GetDataForProfitAndLoss(long vFirmnumber, string vFinancialyear, DateTime vFromdate, DateTime vTodate, string vBranchCode)
        {
            DataSet lDataSetObj = null;
            string lOutParams = "";
            try
            {
                MainReport rep = new MainReport();

                rep.OraConnection = currentDatabase;
                lDataSetObj = rep.GetDataForProfitAndLoss(vFirmnumber, vFinancialyear, vFromdate, vTodate, vBranchCode, ref lOutParams);

                // If lOutParams comes back shorter than two characters, Substring throws. The
                // catch below then returns null rather than an empty DataSet.
                if (lOutParams.Trim().Substring(0, 2) != DBConstants.SLDLLFetchOk)
                {
                    return new DataSet();
                }
                return lDataSetObj;
            }
            catch (Exception Ex)
            {
                DALException.SendException(Ex);
                return null;
            }
        }
    }
}
