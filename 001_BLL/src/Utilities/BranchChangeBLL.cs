/*
 * Supports moving client accounts to new branch and family codes, one account at a time or in
 * bulk. GetInitBatchDetails reads branch and family code lists on load, or the accounts to change
 * otherwise, from one multi-result reader supplied by BranchChangeDAL. SaveBranchChange sends a
 * parameter object whose file name has first gone through UploadFileBLL.GenerateCSVFile, then
 * reads back the per-account import results. CheckInitialData and SaveMultiBranchChange serve the
 * bulk path: the first returns starting values with ledger amounts per account, the second passes
 * its arguments straight to the DAL and returns its string.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using DAL;
using DAL.DALBase;
using DAL.Utilities;
using Model;
using Model.Utilities;
using Model.Masters;
using Model.Authentication;
namespace BLL.Utilities
{
    /// <summary>
    /// used for Branch Change Entry
    /// </summary>
    public sealed class BranchChangeBLL
    {
        #region Variable Declaration

        /// <summary>
        /// User handed to every BranchChangeDAL this class creates; it is assigned only in the
        /// constructor.
        /// </summary>
        UserSC CurrUserObj
        { get; set; }

        #endregion
        #region Constructor
        /// <summary>
        /// Multi Branch Change
        /// </summary>
        /// <param name="vCurrUserObj">The v curr user object.</param>
        public BranchChangeBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #endregion

        #region Functions
        /// <summary>
        /// To Get Branch Details
        /// </summary>
        /// <param name="vInFirmnumber">The firm number.</param>
        /// <param name="vOnload">if set to <c>true</c> [v onload].</param>
        /// <param name="vFromDate">The from date.</param>
        /// <param name="vTodate">The to date.</param>
        /// <param name="vSingleBOID">The single BOID.</param>
        /// <returns></returns>
        public ServiceResponse GetInitBatchDetails(int vInFirmnumber, Boolean vOnload, DateTime vFromDate, DateTime vTodate, string vSingleBOID)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = null;
            BranchChangeDAL mBranchChangeDAL = null;
            ComboBoxSource mBranchCodeSC = null;
            List<FamilyMasterSC> mFamilyCodeSC = null;
            List<BranchChangeSC> mBranchChangeSC = null;
            List<string> mBranchParam = new List<string>();

            mListContainer = new ListContainer();
            // Indexing is switched on because the lists below are added under names such as
            // BranchCodeSC rather than only by position.
            mListContainer.AllowIndexing = true;
            mBranchParam = new List<string>();
            mBranchChangeDAL = new BranchChangeDAL(CurrUserObj);
            // The DAL returns a list of strings and also calls back with a reader. On load, the
            // first two result sets are read; otherwise the third is read after two NextResult
            // calls.
            mBranchParam = mBranchChangeDAL.GetChangeBranchDetails(vInFirmnumber, vOnload, vFromDate, vTodate, vSingleBOID, delegate(DbDataReader vReader)
            {
                if (vOnload)
                {
                    // Branch codes come from the first result set, with CBRANCHCODE as both value
                    // and display text. FillComboBoxSourceWithOutTrim is called with false as its
                    // last argument.
                    mBranchCodeSC = BLLHelper.FillComboBoxSourceWithOutTrim(vReader, "CBRANCHCODE", "CBRANCHCODE", false);   // To Get BranchCode from DB
                    vReader.NextResult();
                    mFamilyCodeSC = FillFamily(vReader);                                            // To Get FamilyCode from DB
                }
                else
                {
                    // When not loading, the branch and family code sets are skipped, so
                    // mBranchCodeSC and mFamilyCodeSC stay null in the container.
                    vReader.NextResult();
                    vReader.NextResult();
                    mBranchChangeSC = FillBranchChangeSC(vReader);                                  // To Get Branch Details from DB
                    // An empty or null account list picks its message by whether a single BOID was
                    // given. With a null or whitespace BOID the range search found nothing, giving
                    // "No Data Found"; with a BOID, the message points at the BOID or its account
                    // opening date.
                    if (string.IsNullOrWhiteSpace(vSingleBOID))
                    {
                        if (mBranchChangeSC == null ||mBranchChangeSC.Count == 0) DALException.SendMessage("No Data Found");
                    }
                    else
                    {
                        if (mBranchChangeSC == null ||mBranchChangeSC.Count == 0) DALException.SendMessage("Invalid BOID/Check Account Opening Date");
                    }
                }
            });
            // mBranchParam holds the strings returned by GetChangeBranchDetails; it is added to
            // the container by position alongside the named lists.
            mListContainer.Add(mBranchParam);
            mListContainer.Add("BranchCodeSC", mBranchCodeSC);
            mListContainer.Add("FamilyCodeSC", mFamilyCodeSC);
            mListContainer.Add("BranchSC", mBranchChangeSC);
            mListContainer.Add(mBranchParam);
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }

        /// <summary>
        /// For saving Branch Change
        /// </summary>
        /// <param name="vBranchChangeParam">The branch change parameters.</param>
        /// <returns></returns>
        public ServiceResponse SaveBranchChange(BranchParamSC vBranchChangeParam)
        {
            ServiceResponse mServiceResponse = null;
            List<string> mBranchParam = new List<string>();
            List<ImportEntryDetailsSC> mImportEntryDetailsSC = null;
            ListContainer vListContainer = new ListContainer();

            // The parameter object's file name is replaced before the DAL call, so
            // SaveBranchChangeDetails receives the value returned by UploadFileBLL.GenerateCSVFile
            // rather than the one the caller supplied.
            vBranchChangeParam = GenerateCSVFile(vBranchChangeParam);
            mBranchParam = new BranchChangeDAL(CurrUserObj).SaveBranchChangeDetails(vBranchChangeParam, delegate(DbDataReader vReader)
                {
                    // Only the reader's current result set is read here, giving one row per
                    // account with its new codes and a result status.
                    mImportEntryDetailsSC = FillImportEntryDetails(vReader);                   // To Get Import entry details from DB
                });
            // Position 0 holds the DAL's returned strings and position 1 the import details, which
            // are null when the reader had no rows.
            vListContainer.AddCollection(new object[] { mBranchParam, mImportEntryDetailsSC });
            mServiceResponse = BLLCompressor.Serialize(ref vListContainer);
            return mServiceResponse;
        }

        /// <summary>
        /// generate csv file
        /// </summary>
        /// <param name="vBranchChangeParam"></param>
        /// <returns></returns>
        BranchParamSC GenerateCSVFile(BranchParamSC vBranchChangeParam)
        {
            // The Filename property is overwritten with the returned value, and the same parameter
            // object is returned so SaveBranchChange can keep using it.
            vBranchChangeParam.Filename = UploadFileBLL.GenerateCSVFile(vBranchChangeParam.Filename);
            return vBranchChangeParam;
        }

        #endregion
        #region LocalFunctions

        /// <summary>
        /// Fills the branch code.
        /// </summary>
        /// <param name="vDbDataReader">The v database data reader.</param>
        /// <returns></returns>
        static List<FamilyMasterSC> FillFamily(DbDataReader vDbDataReader)
        {
            List<FamilyMasterSC> mFamily = null;
            if (!vDbDataReader.HasRows) return null;
            // Each family row keeps the branch code it belongs to, so the family list can be
            // matched against the branch chosen.
            mFamily = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                       select new FamilyMasterSC
                       {
                           CBRANCHCODE = ReaderHelper.GetString(dr, "CBRANCHCODE"),
                           CFAMILYCODE = ReaderHelper.GetString(dr, "CFAMILYCODE")
                       }).ToList();
            return mFamily;
        }

        /// <summary>
        /// Fills the branch change sc.
        /// </summary>
        /// <param name="vDbDataReader">The v database data reader.</param>
        /// <returns></returns>
        static List<BranchChangeSC> FillBranchChangeSC(DbDataReader vDbDataReader)
        {
            List<BranchChangeSC> mBranchChangeSC = null;
            if (!vDbDataReader.HasRows) return null;
            // Old and new codes are read from the same CBRANCHCODE and CFAMILYCODE columns, so
            // every row starts with its new codes equal to its current ones until they are edited.
            mBranchChangeSC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                               select new BranchChangeSC
                               {
                                   CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                   CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                                   CBRANCHCODEOLD = ReaderHelper.GetString(dr, "CBRANCHCODE"),
                                   CFAMILYCODEOLD = ReaderHelper.GetString(dr, "CFAMILYCODE"),
                                   CBRANCHCODENEW = ReaderHelper.GetString(dr, "CBRANCHCODE"),
                                   CFAMILYCODENEW = ReaderHelper.GetString(dr, "CFAMILYCODE")
                               }).ToList();
            return mBranchChangeSC;
        }

        /// <summary>
        /// Fills the import entry details.
        /// </summary>
        /// <param name="vDbDataReader">The v database data reader.</param>
        /// <returns></returns>
        static List<ImportEntryDetailsSC> FillImportEntryDetails(DbDataReader vDbDataReader)
        {
            List<ImportEntryDetailsSC> mImportDetails = null;
            if (!vDbDataReader.HasRows) return null;
            // Columns are mapped to differently named properties: CNEWBRANCH and CNEWFAMILY to the
            // new codes, and CRESULT to CSTATUS.
            mImportDetails = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                              select new ImportEntryDetailsSC
                              {
                                  CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                  CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                                  CBRANCHCODENEW = ReaderHelper.GetString(dr, "CNEWBRANCH"),
                                  CFAMILYCODENEW = ReaderHelper.GetString(dr, "CNEWFAMILY"),
                                  CSTATUS = ReaderHelper.GetString(dr, "CRESULT")
                              }).ToList();
            return mImportDetails;
        }

        /// <summary>
        ///To check and get initial data for Multi branch changes
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <param name="vFinancialYear"></param>
        public ServiceResponse CheckInitialData(int vFirmNumber, string vFinancialYear)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = new ListContainer();
            List<string> mInitialValues = new List<string>();
            BranchChangeDAL mBranchChange = new BranchChangeDAL(CurrUserObj);
            // This starts as an empty list. It stays empty if the DAL never invokes the callback,
            // but becomes null if the callback runs on a result set with no rows.
            List<MultiBranchChangeDetailsSC> mListMultiBranchChangeDetails = new List<MultiBranchChangeDetailsSC>();

            // The DAL returns the starting values as strings and calls back with a reader whose
            // current result set holds the per-account ledger rows.
            mInitialValues = mBranchChange.CheckInitialData(vFirmNumber, vFinancialYear, delegate(DbDataReader vReader)
            {
                mListMultiBranchChangeDetails = FillMultiBranchDetails(vReader);
            });
            mListContainer.AddCollection(new Object[] { mInitialValues, mListMultiBranchChangeDetails});
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }

        /// <summary>
        ///To Save MultiBranch changes
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <param name="vICUAct"></param>
        /// <param name="vCFinancialYear"></param>
        /// <param name="vFileDirectory"></param>
        /// <param name="vCInfoString"></param>
        public string SaveMultiBranchChange(int vFirmNumber, string vICUAct, string vCFinancialYear, string vFileDirectory, string vCInfoString)
        {
            string mResult = null;
            BranchChangeDAL mBranchChange = new BranchChangeDAL(CurrUserObj);
            // No processing happens here: the DAL's string result is returned unchanged to the
            // caller.
            mResult = mBranchChange.SaveMultiBranchChange(vFirmNumber, vICUAct, vCFinancialYear, vFileDirectory, vCInfoString);
            return mResult;
        }

        /// <summary>
        /// Fills the multi branch details.
        /// </summary>
        /// <param name="vReader">The v reader.</param>
        /// <returns></returns>
        private static List<MultiBranchChangeDetailsSC> FillMultiBranchDetails(DbDataReader vReader)
        {
            List<MultiBranchChangeDetailsSC> mListMultiBranchChangeDetails = null;
            if (!vReader.HasRows) return null;
            mListMultiBranchChangeDetails = (from DbDataRecord dr in vReader.Cast<DbDataRecord>()
                                             select new MultiBranchChangeDetailsSC
                                             {
                                                 CBRANCHCODE = ReaderHelper.GetString(dr, "CBRANCHCODE"),
                                                 CACCOUNTCODE = ReaderHelper.GetString(dr, "CACCOUNTCODE"),
                                                 CACCOUNTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                                                 NDEBITAMT = ReaderHelper.GetDouble(dr, "NLEDGERDEBITAMT"),
                                                 NCREDITAMT = ReaderHelper.GetDouble(dr, "NLEDGERCREDITAMT")
                                             }).ToList();
            return mListMultiBranchChangeDetails;
        }
        #endregion
    }
}
