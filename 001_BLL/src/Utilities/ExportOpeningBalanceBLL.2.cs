/*
 * Serves the export of opening balances. Two read methods hand the current user to an
 * ExportOpeningBalanceDAL and pass it a callback that walks the returned result sets in a fixed
 * order. Each set becomes a typed list through a private Fill helper, and those lists are packed
 * into a ListContainer that BLLCompressor.Serialize turns into the ServiceResponse. The save
 * method hands a generated file name and the other inputs to the same DAL and returns its string
 * result unchanged. The class keeps only the user object given at construction, and each call
 * builds its own DAL and container.
 */
using DAL.Utilities;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Utilities;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace BLL.Utilities
{
    public sealed class ExportOpeningBalanceBLL
    {
        /// <summary>
        /// Set once by the constructor and handed to every DAL instance this class creates; nothing
        /// here reassigns it.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        public ExportOpeningBalanceBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        public ServiceResponse getExportOpeningBalance(int vFirmNumber, string vIUACT, string vICOLDFINYEAR, string vICDIRECTORY, string vICNEWFINYEAR, string vICBALADJACCT)
        {
            List<ExportOpeningBalanceSC> mExportOpeningBalanceSC = null;
            ExportOpeningBalanceDAL mExportOpeningBalanceDAL = null;
            BelmeRa.Model.ServiceResponse mlstResponse = null;
            ListContainer mListContainer = null;

            mExportOpeningBalanceDAL = new ExportOpeningBalanceDAL(CurrUserObj);
            mListContainer = new ListContainer();

            // The callback reads only the first result set; the NextResult call after it moves
            // past that set, but nothing further is read.
            mExportOpeningBalanceDAL.GetExportOpeningBalance(vFirmNumber, vIUACT, vICOLDFINYEAR, vICDIRECTORY, vICNEWFINYEAR, vICBALADJACCT,
                vReader =>
                {
                    #region ------------ From First Reader : mExportOpeningBalanceSC
                    mExportOpeningBalanceSC = FillExportdetails(vReader);
                    vReader.NextResult();

                    #endregion

                });
            // Whatever FillExportdetails returned, including null for an empty first set, is
            // stored as the single collection in the container.
            mListContainer.AddCollection(new object[] { mExportOpeningBalanceSC });
            mlstResponse = BLLCompressor.Serialize(ref mListContainer);
            return mlstResponse;
        }

        public ServiceResponse getBalAdjAcct(int vFirmNumber)
        {
            List<GetExportBalAdjAcct> mlistExportBalAdjAcct = null;
            ExportOpeningBalanceDAL mExportOpeningBalanceDAL = null;
            List<GetFinancialYear> mfinyear = null;
            BelmeRa.Model.ServiceResponse mlstResponse = null;
            ListContainer mListContainer = null;
            List<string> mVersiondet = new List<string>();
            List<MultiBranchChangeDetailsSC> mListMultiBranchDetails = null;

            mExportOpeningBalanceDAL = new ExportOpeningBalanceDAL(CurrUserObj);
            mListContainer = new ListContainer();

            // The DAL's return value becomes the version list, replacing the empty list created at
            // its declaration.
            mVersiondet = mExportOpeningBalanceDAL.GetBalAdjAcct(vFirmNumber,
                 vReader =>
                 {
                     #region ------------ From First Reader : mlistExportBalAdjAcct
                     mlistExportBalAdjAcct = FillBalAdjAcct(vReader);
                     vReader.NextResult();

                     // Result sets are consumed by position: the first for adjustment accounts,
                     // the second for financial years, then two NextResult calls skip the third
                     // set so the fourth feeds the multi-branch list. A set added or removed on
                     // the DAL side shifts every later read.
                     mfinyear = FillCFinYear(vReader);
                     vReader.NextResult();
                     vReader.NextResult();
                     mListMultiBranchDetails = FillMultiBranch(vReader);
                     #endregion

                 });
            // The order in this array fixes each collection's index in the container: adjustment
            // accounts, financial years, version list, multi-branch details.
            mListContainer.AddCollection(new object[] { mlistExportBalAdjAcct, mfinyear, mVersiondet, mListMultiBranchDetails });
            mlstResponse = BLLCompressor.Serialize(ref mListContainer);
            return mlstResponse;
        }

        public string saveExportOpeningBalance(int vFirmNumber, string vIUACT, string vICFILENAME, string vICDIRECTORY, string vICNEWFINYEAR, string vICBALADJACCT)
        {
            string mErrFlag = string.Empty;
            // The DAL receives the name produced by UploadFileBLL.GenerateCSVFile, not the raw
            // vICFILENAME.
            string FILENAME = UploadFileBLL.GenerateCSVFile(vICFILENAME);
            mErrFlag = new ExportOpeningBalanceDAL(CurrUserObj).SaveExportOpeningBalance(vFirmNumber, vIUACT, FILENAME, vICDIRECTORY, vICNEWFINYEAR, vICBALADJACCT);
            return mErrFlag;
        }

        /// <summary>
        /// Maps each row to one ExportOpeningBalanceSC, so three rows give a list of three. With no
        /// rows it returns null, not an empty list, and the caller stores that null as is.
        /// </summary>
        private static List<ExportOpeningBalanceSC> FillExportdetails(DbDataReader vDbDataReader)
        {
            List<ExportOpeningBalanceSC> mlistqueryresult = null;

            if (!vDbDataReader.HasRows)
                return mlistqueryresult;
            mlistqueryresult = vDbDataReader.Cast<DbDataRecord>().Select(dr =>
                new ExportOpeningBalanceSC
                {
                    CBRANCHCODE = ReaderHelper.GetString(dr, "cbranchcode"),
                    CACCOUNTCODE = ReaderHelper.GetString(dr, "caccountcode"),
                    CACCOUNTNAME = ReaderHelper.GetString(dr, "caccountname"),
                    NDEBITAMOUNT = ReaderHelper.GetDouble(dr, "ndebitamount"),
                    NCREDITAMOUNT = ReaderHelper.GetDouble(dr, "ncreditamount")
                }).ToList();

            return mlistqueryresult;
        }

        /// <summary>
        /// Same null-on-no-rows rule as FillExportdetails; each row yields account name, account
        /// code and financial year.
        /// </summary>
        private static List<GetExportBalAdjAcct> FillBalAdjAcct(DbDataReader vDbDataReader)
        {
            List<GetExportBalAdjAcct> mlistqueryresult = null;

            if (!vDbDataReader.HasRows)
                return mlistqueryresult;
            mlistqueryresult = vDbDataReader.Cast<DbDataRecord>().Select(dr =>
                new GetExportBalAdjAcct
                {
                    CACCOUNTNAME = ReaderHelper.GetString(dr, "caccountname"),
                    CACCOUNTCODE = ReaderHelper.GetString(dr, "caccountcode"),
                    CFINANCIALYEAR = ReaderHelper.GetString(dr, "cfinancialyear")

                }).ToList();
            return mlistqueryresult;
        }

        /// <summary>
        /// Reads only the cfinancialyear column from each row; no rows gives null.
        /// </summary>
        private static List<GetFinancialYear> FillCFinYear(DbDataReader vDbDataReader)
        {
            List<GetFinancialYear> mlistqueryresult = null;

            if (!vDbDataReader.HasRows)
                return mlistqueryresult;
            mlistqueryresult = vDbDataReader.Cast<DbDataRecord>().Select(dr =>
                new GetFinancialYear
                {
                    CFINANCIALYEAR = ReaderHelper.GetString(dr, "cfinancialyear")

                }).ToList();
            return mlistqueryresult;
        }
        /// <summary>
        /// Column names here are upper case. CACCOUNTNAME is filled from the CCLIENTNAME column,
        /// while the amounts come from the ledger debit and credit columns; null on no rows.
        /// </summary>
        private static List<MultiBranchChangeDetailsSC> FillMultiBranch(DbDataReader vDbDataReader)
        {
            List<MultiBranchChangeDetailsSC> mlistqueryresult = null;
            if (!vDbDataReader.HasRows)
                return mlistqueryresult;
            mlistqueryresult = vDbDataReader.Cast<DbDataRecord>().Select(dr =>
                new MultiBranchChangeDetailsSC
                {
                    CBRANCHCODE = ReaderHelper.GetString(dr, "CBRANCHCODE"),
                    CACCOUNTCODE = ReaderHelper.GetString(dr, "CACCOUNTCODE"),
                    CACCOUNTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                    NDEBITAMT = ReaderHelper.GetDouble(dr, "NLEDGERDEBITAMT"),
                    NCREDITAMT = ReaderHelper.GetDouble(dr, "NLEDGERCREDITAMT")

                }).ToList();
            return mlistqueryresult;
        }
    }
}
