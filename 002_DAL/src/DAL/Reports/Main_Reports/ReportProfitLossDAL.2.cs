/*
 * Supplies the data for the profit and loss reports. The trial balance method writes two SQL
 * queries over the ledger, general account and account group tables. Both are limited to
 * profit-and-loss groups for one firm, financial year and date range, and optionally one branch.
 * One sums income accounts as credit minus debit; the other sums expense groups as debit minus
 * credit. Both go as text to a stored procedure and are loaded into tables named TblCredit and
 * TblDebit. The profit and loss method instead calls MainReport and maps a non-OK error text to an
 * empty DataSet.
 */
using System;
using System.Linq;
using BelmeRa.Model;
using BelmeRa.Model.Reports.Main_Reports;
using System.Data;
using System.Data.Common;
using TelraVio;

namespace DAL.Reports.Main_Reports
{    
    public sealed class ReportProfitLossDAL : DALBase
    {
        #region CONSTRUCTOR
        public ReportProfitLossDAL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #endregion

        #region   Trial Balance

        /// <summary>
        /// The financial year and branch code are inserted as quoted literals with single quotes
        /// doubled, so AB'C is written 'AB''C'. The firm number is numeric and goes in as is.
        /// </summary>
        public DataSet GetataForTrialBalance(Int64 vFirmnumber, String vFinancialyear, DateTime vFromdate, DateTime vTodate, String vBranchCode)
        {
            DataSet dsTrialBalanceDAL = null;
            DbCommand dbCmdTrialBalanceDAL = null;
            String sbSqlQueryTrialBalanceDAL = String.Empty;
            String sbOtherQueryTrialBalanceDAL = String.Empty;


            try
            {
                // Created before the queries so that LoadDataSet fills an existing DataSet, which
                // is the object returned.
                dsTrialBalanceDAL = new DataSet();

                //Credit Query

                sbSqlQueryTrialBalanceDAL = "select TBLCDSLLEDGER.caccountcode,TBLCDSLGENERALACCT.caccountname,nvl(sum(nledgercreditamt) - sum(nledgerdebitamt), '') as nbalance ";
                // The three tables are joined in the WHERE clause: ledger to account by firm and
                // account code, and account to group by group code.
                sbSqlQueryTrialBalanceDAL += "  From TBLCDSLLEDGER, TBLCDSLGENERALACCT, TBLCDSLACCOUNTGROUP ";

                sbSqlQueryTrialBalanceDAL += string.Format(" where TBLCDSLLEDGER.nfirmnumber = {0} ", vFirmnumber);
                sbSqlQueryTrialBalanceDAL += string.Format(" and TBLCDSLLEDGER.nfirmnumber = TBLCDSLGENERALACCT.nfirmnumber ");
                sbSqlQueryTrialBalanceDAL += string.Format(" and TBLCDSLLEDGER.caccountcode = TBLCDSLGENERALACCT.caccountcode ");
                sbSqlQueryTrialBalanceDAL += string.Format(" and TBLCDSLGENERALACCT.cgroupcode = TBLCDSLACCOUNTGROUP.caccountgroupcode ");
                // Only groups flagged P are read, and of those only INCOME in this query. The
                // balance is credits minus debits per account, so credits of 500 and debits of 120
                // give 380.
                sbSqlQueryTrialBalanceDAL += string.Format(" and TBLCDSLACCOUNTGROUP.cprofitloss_or_bsheet = 'P' ");
                sbSqlQueryTrialBalanceDAL += string.Format(" and TBLCDSLLEDGER.cfinancialyear = '{0}' ", (vFinancialyear ?? String.Empty).Replace("'", "''"));
                sbSqlQueryTrialBalanceDAL += string.Format(" and TBLCDSLACCOUNTGROUP.caccountgroupcode = 'INCOME' ");

                sbSqlQueryTrialBalanceDAL += string.Format(" and TBLCDSLLEDGER.dledgerdate >= to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                sbSqlQueryTrialBalanceDAL += string.Format(" and TBLCDSLLEDGER.dledgerdate <= to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));

                // Without a branch code, the totals cover every branch of the firm.
                if (!String.IsNullOrWhiteSpace(vBranchCode)) sbSqlQueryTrialBalanceDAL += string.Format(" and TBLCDSLLEDGER.cbranchcode = '{0}' ", vBranchCode.Replace("'", "''"));

                // Grouping by code and name gives one row per account, sorted by account code.
                sbSqlQueryTrialBalanceDAL += string.Format(" group by TBLCDSLLEDGER.caccountcode, TBLCDSLGENERALACCT.caccountname ");
                sbSqlQueryTrialBalanceDAL += string.Format(" order by TBLCDSLLEDGER.caccountcode ");

                // Debit Query

                sbOtherQueryTrialBalanceDAL = "select TBLCDSLLEDGER.caccountcode as caccountcode,TBLCDSLGENERALACCT.caccountname as caccountname,nvl(sum(nledgerdebitamt) - sum(nledgercreditamt), '') as nbalance ";
                sbOtherQueryTrialBalanceDAL += "From TBLCDSLLEDGER, TBLCDSLGENERALACCT, TBLCDSLACCOUNTGROUP ";

                sbOtherQueryTrialBalanceDAL += string.Format(" where TBLCDSLLEDGER.nfirmnumber = {0} ", vFirmnumber);
                sbOtherQueryTrialBalanceDAL += string.Format(" and TBLCDSLLEDGER.nfirmnumber = TBLCDSLGENERALACCT.nfirmnumber ");
                sbOtherQueryTrialBalanceDAL += string.Format(" and TBLCDSLLEDGER.caccountcode = TBLCDSLGENERALACCT.caccountcode ");
                sbOtherQueryTrialBalanceDAL += string.Format(" and TBLCDSLGENERALACCT.cgroupcode = TBLCDSLACCOUNTGROUP.caccountgroupcode ");
                sbOtherQueryTrialBalanceDAL += string.Format(" and TBLCDSLACCOUNTGROUP.cprofitloss_or_bsheet = 'P' ");
                sbOtherQueryTrialBalanceDAL += string.Format(" and TBLCDSLLEDGER.cfinancialyear = '{0}' ", (vFinancialyear ?? String.Empty).Replace("'", "''"));
                // The expense side takes three group codes and reverses the sign, so debits of 300
                // and credits of 50 give 250.
                sbOtherQueryTrialBalanceDAL += string.Format(" and TBLCDSLACCOUNTGROUP.caccountgroupcode in " + " ('ADMEXPENSE', 'DUTTAX', 'EXPENSES') ");

                sbOtherQueryTrialBalanceDAL += string.Format(" and TBLCDSLLEDGER.dledgerdate >= to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                sbOtherQueryTrialBalanceDAL += string.Format(" and TBLCDSLLEDGER.dledgerdate <= to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));

                if (!String.IsNullOrWhiteSpace(vBranchCode)) sbOtherQueryTrialBalanceDAL += string.Format(" and TBLCDSLLEDGER.cbranchcode = '{0}' ", vBranchCode.Replace("'", "''"));

                sbOtherQueryTrialBalanceDAL += string.Format(" group by TBLCDSLLEDGER.caccountcode, TBLCDSLGENERALACCT.caccountname ");
                sbOtherQueryTrialBalanceDAL += string.Format(" order by TBLCDSLLEDGER.caccountcode ");

                // Both queries travel as text inputs; the remaining inputs get a blank or a
                // one-row query, and five cursor outputs are attached before loading.
                dbCmdTrialBalanceDAL = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_getclientholdingquery");
                currentDatabase.AddInParameter(dbCmdTrialBalanceDAL, "infirmnumber", DbType.Int64, vFirmnumber);
                currentDatabase.AddInParameter(dbCmdTrialBalanceDAL, "", DbType.String, sbSqlQueryTrialBalanceDAL);
                currentDatabase.AddInParameter(dbCmdTrialBalanceDAL, "", DbType.String, sbOtherQueryTrialBalanceDAL);
                currentDatabase.AddInParameter(dbCmdTrialBalanceDAL, "icholdingsql2", DbType.String, "");
                
                currentDatabase.AddInParameter(dbCmdTrialBalanceDAL, "icclientledger", DbType.String, "select '1' from dual");
                currentDatabase.AddInParameter(dbCmdTrialBalanceDAL, "icreportnote", DbType.String, "select '1' from dual");
                currentDatabase.AddInParameter(dbCmdTrialBalanceDAL, "icclientaddr", DbType.String, "select '1' from dual");
                DALDatabase.AddCursor(currentDatabase, dbCmdTrialBalanceDAL, "cur_out_first_table");
                DALDatabase.AddCursor(currentDatabase, dbCmdTrialBalanceDAL, "cur_out_second_table");
                DALDatabase.AddCursor(currentDatabase, dbCmdTrialBalanceDAL, "cur_out_third_table");
                DALDatabase.AddCursor(currentDatabase, dbCmdTrialBalanceDAL, "cur_out_fourth_table");
                DALDatabase.AddCursor(currentDatabase, dbCmdTrialBalanceDAL, "cur_out_fifth_table");
             
                // LoadDataSet names the result sets in order, so the procedure's first two cursors
                // become TblCredit and TblDebit.
                string[] tablename ={ "TblCredit", "TblDebit" };
                currentDatabase.LoadDataSet(dbCmdTrialBalanceDAL, dsTrialBalanceDAL, tablename);
            }
            catch (Exception exceptionObjTrialReport)
            {
                DALException.SendException(exceptionObjTrialReport);

            }
            finally
            {
                if (dbCmdTrialBalanceDAL != null) dbCmdTrialBalanceDAL.Dispose();
            }
            return dsTrialBalanceDAL;
        }

        #endregion

        #region "Profit and Loss"

        /// <summary>
        /// Unlike the pledge wrappers, a non-OK error text here gives an empty DataSet rather than
        /// null. Null comes only from the catch, after the exception has been passed to
        /// DALException.SendException.
        /// </summary>
        public DataSet GetDataForProfitAndLoss(Int64 vFirmnumber, String vFinancialyear, DateTime vFromdate, DateTime vTodate, String vBranchCode)
        {
            DataSet dsReportData;
            String pcErr = "";

            try
            {
                MainReport objReport = new MainReport();
                objReport.OraConnection = this.currentDatabase;

                dsReportData = objReport.GetDataForProfitAndLoss(vFirmnumber, vFinancialyear, vFromdate, vTodate, vBranchCode, ref pcErr, false);

                if (pcErr.Trim().Substring(0, 2) != "OK")
                {
                    return new DataSet();
                }

                return dsReportData;
            }
            catch (Exception exceptionObj)
            {
                DALException.SendException(exceptionObj);
                return null;
            }
        }
        #endregion

    }
}
