/*
 * Produces the profit and loss report as two account lists. The DAL returns a DataSet for one
 * firm, financial year, date range and branch. Its "TblCredit" and "TblDebit" tables are each
 * mapped to code, name and balance entries. The credit list and then the debit list go into one
 * ListContainer, which is serialized for the caller.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports.Main_Reports;
using DAL.Reports.Main_Reports;
using System.Data;
using DAL;

namespace BLL.Reports.Main_Reports
{
    public sealed class ProfitAndLossAccountsBLL
    {
        /// <summary>
        /// The user passed to the ReportProfitLossDAL on each call. It is set only by the
        /// constructor.
        /// </summary>
        private UserSC CurrUserObject { get; set; }

        public ProfitAndLossAccountsBLL(UserSC vCurrUserObject)
        {
            this.CurrUserObject = vCurrUserObject;
        }

        public ServiceResponse GetProfitAndLossData(ProfitAndLossAccountsParam vProfitAndLossAccountsParam)
        {
            ServiceResponse mServiceResponse = null;
            DataSet mDataset = null;
            DataTable mDataTableTblCredit = null;
            DataTable mDataTableTblDebit = null;
            List<ProfitAndLossAccountsSC> mCreditList = null;
            List<ProfitAndLossAccountsSC> mDebitList = null;
            ReportProfitLossDAL mReportProfitLossDAL = null;
            mReportProfitLossDAL = new ReportProfitLossDAL(CurrUserObject);
            ListContainer mListContainer = new ListContainer();

            mDataset = mReportProfitLossDAL.GetDataForProfitAndLoss(vProfitAndLossAccountsParam.NFIRMNUMBER, vProfitAndLossAccountsParam.CFINANCIALYEAR, vProfitAndLossAccountsParam.DFROMDATE, vProfitAndLossAccountsParam.DTODATE, vProfitAndLossAccountsParam.CBRANCHCODE);

            // The tables are found by name. Both names must match what the DAL puts in the
            // DataSet, or the Fill methods receive no table.
            mDataTableTblCredit = mDataset.Tables["TblCredit"];
            mDataTableTblDebit = mDataset.Tables["TblDebit"];

            mCreditList = FillCreditList(mDataTableTblCredit);
            mDebitList = FillmDebitList(mDataTableTblDebit);

            // The credit list is always the first collection and the debit list the second. Either
            // one may be null when its table had no rows.
            mListContainer.AddCollection(mCreditList, mDebitList);

            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);

            return mServiceResponse;
        }

        /// <summary>
        /// Maps each credit row to account code, account name and NBALANCE. It returns null instead
        /// of an empty list when the table has no rows.
        /// </summary>
        private List<ProfitAndLossAccountsSC> FillCreditList(DataTable vCreditTable)
        {
            List<ProfitAndLossAccountsSC> mPandLList = null;

            if (vCreditTable.Rows.Count == 0) return null;

            mPandLList = (from dr in vCreditTable.Rows.Cast<System.Data.DataRow>()
                          select new ProfitAndLossAccountsSC
                          {
                              CACCOUNTCODE = BLLConverter.GetString(dr, "CACCOUNTCODE"),
                              CACCOUNTNAME = BLLConverter.GetString(dr, "CACCOUNTNAME"),
                              NBALANCE = BLLConverter.GetDouble(dr, "NBALANCE")
                          }).ToList();

            return mPandLList;
        }

        /// <summary>
        /// Same mapping as FillCreditList, applied to the debit table. The two are kept as separate
        /// methods, so a change to one does not carry over to the other.
        /// </summary>
        private List<ProfitAndLossAccountsSC> FillmDebitList(DataTable vDebitTable)
        {
            List<ProfitAndLossAccountsSC> mPandLList = null;

            if (vDebitTable.Rows.Count == 0) return null;

            mPandLList = (from dr in vDebitTable.Rows.Cast<System.Data.DataRow>()
                          select new ProfitAndLossAccountsSC
                          {
                              CACCOUNTCODE = BLLConverter.GetString(dr, "CACCOUNTCODE"),
                              CACCOUNTNAME = BLLConverter.GetString(dr, "CACCOUNTNAME"),
                              NBALANCE = BLLConverter.GetDouble(dr, "NBALANCE")
                          }).ToList();

            return mPandLList;
        }
    }
}
