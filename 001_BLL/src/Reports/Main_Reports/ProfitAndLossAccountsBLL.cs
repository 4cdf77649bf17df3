/*
 * Builds profit and loss figures for one firm, financial year, date range and branch. It asks
 * ReportProfitLossDAL for a DataSet holding a credit table and a debit table. Each table is mapped
 * to ProfitAndLossAccountsSC rows carrying account code, name and balance. Both lists then go into
 * one ListContainer, credit first, which is packed by BLLCompressor.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Model;
using Model.Authentication;
using Model.Reports.Main_Reports;
using DAL.Reports.Main_Reports;

namespace BLL.Reports.Main_Reports
{
    public sealed class ProfitAndLossAccountsBLL
    {
        #region Private Properties

        /// <summary>
        /// User handed to ReportProfitLossDAL on each request. It is set once by the constructor.
        /// </summary>
        private UserSC CurrUserObject { get; set; }


        #endregion
        #region Constructor

        /// <summary>
        /// Constructor .
        /// </summary>
        /// <param name="vCurrUserObject">UserSC</param>
        public ProfitAndLossAccountsBLL(UserSC vCurrUserObject)
        {
            this.CurrUserObject = vCurrUserObject;
        }

        #endregion

        #region GetProfitAndLossData


        /// <summary>
        /// GetProfitAndLossData  .
        /// </summary>
        /// <param name="vProfitAndLossAccountsParam">ProfitAndLossAccountsParam</param>
        /// <returns>ServiceResponse</returns>
        public ServiceResponse GetProfitAndLossData(ProfitAndLossAccountsParam vProfitAndLossAccountsParam)
        {
            ServiceResponse mReturn = null;
            DataSet mResultTable = null;
            DataTable mCreditTable = null;
            DataTable mDebitTable = null;

            List<ProfitAndLossAccountsSC> mCreditList = null;
            List<ProfitAndLossAccountsSC> mDebitList = null;

            ListContainer mListContainer = new ListContainer();


            ReportProfitLossDAL mreportProfitLossDAL = new ReportProfitLossDAL(CurrUserObject);
            // Only five fields of the parameter object are read: firm number, financial year, from
            // date, to date and branch code. Nothing else it carries affects the query.
            mResultTable = mreportProfitLossDAL.GetDataForProfitAndLoss(vProfitAndLossAccountsParam.NFIRMNUMBER, vProfitAndLossAccountsParam.CFINANCIALYEAR, vProfitAndLossAccountsParam.DFROMDATE, vProfitAndLossAccountsParam.DTODATE, vProfitAndLossAccountsParam.CBRANCHCODE);

            // The tables are looked up by the names TblCredit and TblDebit, so these names must
            // match what the DAL returns.
            mCreditTable = mResultTable.Tables["TblCredit"];
            mDebitTable = mResultTable.Tables["TblDebit"];

            mCreditList = FillCreditList(mCreditTable);
            mDebitList = FillmDebitList(mDebitTable);

            // The credit list is added before the debit list. A side with no rows is added as null
            // rather than as an empty list.
            mListContainer.AddCollection(mCreditList, mDebitList);

            mReturn = BLLCompressor.Serialize<ListContainer>(ref mListContainer);

            return mReturn;



        }


        /// <summary>
        /// FillCreditList  .
        /// </summary>
        /// <param name="vCreditTable">DataTable</param>
        /// <returns>List<ProfitAndLossAccountsSC></returns>
        private List<ProfitAndLossAccountsSC> FillCreditList(DataTable vCreditTable)
        {
            List<ProfitAndLossAccountsSC> mReturn = null;

            // An empty table returns null instead of an empty list.
            if (vCreditTable.Rows.Count == 0)
                return null;

            // Credit and debit rows use the same three-field shape, so they differ only by which
            // list they end up in.
            mReturn = vCreditTable.Rows.Cast<DataRow>().Select(
                        dr => new ProfitAndLossAccountsSC
                        {
                            CACCOUNTCODE = BLLConverter.GetString(dr, "CACCOUNTCODE"),
                            CACCOUNTNAME = BLLConverter.GetString(dr, "CACCOUNTNAME"),
                            NBALANCE = BLLConverter.GetDouble(dr, "NBALANCE")
                            
                        }).ToList();

            return mReturn;
        }

        /// <summary>
        /// FillmDebitList  .
        /// </summary>
        /// <param name="vDebitTable">DataTable</param>
        /// <returns>List<ProfitAndLossAccountsSC></returns>
        private List<ProfitAndLossAccountsSC> FillmDebitList(DataTable vDebitTable)
        {
            List<ProfitAndLossAccountsSC> mReturn = null;

            if (vDebitTable.Rows.Count == 0)
                return null;

            mReturn = vDebitTable.Rows.Cast<DataRow>().Select(
                        dr => new ProfitAndLossAccountsSC
                        {
                            CACCOUNTCODE = BLLConverter.GetString(dr, "CACCOUNTCODE"),
                            CACCOUNTNAME = BLLConverter.GetString(dr, "CACCOUNTNAME"),
                            NBALANCE = BLLConverter.GetDouble(dr, "NBALANCE")
                        }).ToList();

            return mReturn;
        }


        #endregion
    }
}
