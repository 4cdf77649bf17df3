/*
 * Loads and saves branch and family reassignments for client accounts by passing a reader callback
 * to BranchChangeDAL and packing what the callback fills into a ListContainer for
 * BLLCompressor.Serialize. On first load the reader's first two result sets give the branch list
 * and branch/family pairs; otherwise the first two are skipped and the third gives client rows.
 * Saving first rewrites the file name through UploadFileBLL and then maps the DAL's per-client
 * result rows. A separate multi-branch section reads ledger amounts per account and passes save
 * requests straight to the DAL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using System.ServiceModel;
using DAL.Utilities;
using static DAL.DALBase;
using BelmeRa.Model;
using BelmeRa.Model.Masters;
using BelmeRa.Model.Utilities;
using BelmeRa.Model.Authentication;

namespace BLL.Utilities
{
    public sealed class BranchChangeBLL
    {
        private UserSC CurrUserObj { get; set; }
        /// <summary>
        /// Keeps the caller's user so that each BranchChangeDAL created below is built with the
        /// same user.
        /// </summary>
        public BranchChangeBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// The result depends on vOnload: true fills only the two lookup lists, and false fills
        /// only the client list, so the unused entries go into the container as null.
        /// </summary>
        public ServiceResponse GetInitBatchDetails(int vInFirmnumber, bool vOnload, DateTime vFromDate, DateTime vTodate, string vSingleBOID)
        {
            ServiceResponse mSerRes = null;
            ListContainer mListCont = null;
            BranchChangeDAL mActionBL = null;
            ComboBoxSource mBranchCodeSC = null;
            List<FamilyMasterSC> mFamilyCodeSC = null;
            List<BranchChangeSC> mBranchChangeSC = null;
            mListCont = new ListContainer();
            mListCont.AllowIndexing = true;
            List<string> mStrOutput = new List<string>();
            mActionBL = new BranchChangeDAL(CurrUserObj);
            // The callback's local variables capture the result sets, so the container is filled
            // only after GetChangeBranchDetails returns; if the callback never runs, every list
            // stays null.
            mStrOutput = mActionBL.GetChangeBranchDetails(vInFirmnumber, vOnload, vFromDate, vTodate, vSingleBOID, delegate (DbDataReader vReader)
            {
                // On load the branch combo takes CBRANCHCODE as both arguments, and NextResult
                // moves to the second set for the family pairs.
                if(vOnload)
                {
                    mBranchCodeSC =BLLHelper.FillComboBoxSourceWithOutTrim(vReader, "CBRANCHCODE", "CBRANCHCODE", false);
                    vReader.NextResult();
                    mFamilyCodeSC = FillFamily(vReader);
                }
                else
                {
                    // The two NextResult calls step past the branch and family sets the reader
                    // still carries, so the client rows must be the third result set.
                    vReader.NextResult();
                    vReader.NextResult();
                    mBranchChangeSC = FillBranchChangeSC(vReader);
                    // With no BOID the empty result means the filters matched nothing; with a BOID
                    // it is reported as a bad BOID or opening date. Null and an empty list are
                    // treated the same because FillBranchChangeSC returns null when there are no
                    // rows.
                    if (string.IsNullOrWhiteSpace(vSingleBOID))
                    {
                        if (mBranchChangeSC == null || mBranchChangeSC.Count == 0)
                            DAL.DALException.SendMessage("No Data Found");
                    }
                    else
                    {
                        if (mBranchChangeSC == null || mBranchChangeSC.Count == 0)
                            DAL.DALException.SendMessage("Invalid BOID/Check Account Opening Date");
                    }
                }
            });

            // The DAL output list is added both before and after the named entries, so readers of
            // this container must allow for that order.
            mListCont.Add(mStrOutput);
            mListCont.Add("BranchCodeSC", mBranchCodeSC);
            mListCont.Add("FamilyCodeSC", mFamilyCodeSC);
            mListCont.Add("BranchSC", mBranchChangeSC);
            mListCont.Add(mStrOutput);
            mSerRes = BLLCompressor.Serialize(ref mListCont);
            return mSerRes;
        }

        /// <summary>
        /// Returns the DAL status list and the per-client import rows, in that order, as one
        /// serialized container.
        /// </summary>
        public ServiceResponse SaveBranchChange(BranchParamSC vBranchChangeParam)
        {
            ServiceResponse mSerRes = null;
            List<string> mStatusOut = new List<string>();
            List<ImportEntryDetailsSC> mImportEntryDetailsSC = null;
            ListContainer mListCont = new ListContainer();
            #region Generate CSV
            // Filename is replaced on the same parameter object before the save, so the DAL
            // receives the generated name, not the one the caller sent.
            vBranchChangeParam = GenerateCSVFile(vBranchChangeParam);
            #endregion Generate CSV
            mStatusOut = new BranchChangeDAL(CurrUserObj).SaveBranchChangeDetails(vBranchChangeParam, delegate (DbDataReader vReader)
            {
                mImportEntryDetailsSC = FillImportEntryDetails(vReader);
            });
            // AddCollection keeps position, so the status list is item 0 and the import rows item
            // 1; the import rows are null when the save returns no rows.
            mListCont.AddCollection(new object[] { mStatusOut, mImportEntryDetailsSC });
            mSerRes = BLLCompressor.Serialize(ref mListCont);
            return mSerRes;
        }

        /// <summary>
        /// Changes the caller's object in place and returns that same instance.
        /// </summary>
        private BranchParamSC GenerateCSVFile(BranchParamSC vBranchChangeParam)
        {
            vBranchChangeParam.Filename = UploadFileBLL.GenerateCSVFile(vBranchChangeParam.Filename);
            return vBranchChangeParam;
        }

        #region "SC Fill DbDataReader"
        /// <summary>
        /// Returns null instead of an empty list when the set has no rows, which callers pass on
        /// unchanged.
        /// </summary>
        private static List<FamilyMasterSC> FillFamily(DbDataReader vDbDataReader)
        {
            List<FamilyMasterSC> mListSC = null;
            if (!vDbDataReader.HasRows)
                return null;
            else
            {
                mListSC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                           select new FamilyMasterSC()
                           {
                               CBRANCHCODE = ReaderHelper.GetString(dr, "CBRANCHCODE"),                               
                               CFAMILYCODE = ReaderHelper.GetString(dr, "CFAMILYCODE"),
                           }).ToList<FamilyMasterSC>();
                return mListSC;
            }
        }

        private static List<BranchChangeSC> FillBranchChangeSC(DbDataReader vDbDataReader)
        {
            List<BranchChangeSC> mListSC = null;
            if (!vDbDataReader.HasRows)
                return null;
            else
            {
                // The new branch and family codes start as copies of the current ones from the
                // same columns, so an untouched row saves with no change.
                mListSC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                           select new BranchChangeSC()
                           {
                               CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                               CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                               CBRANCHCODEOLD = ReaderHelper.GetString(dr, "CBRANCHCODE"),
                               CFAMILYCODEOLD = ReaderHelper.GetString(dr, "CFAMILYCODE"),
                               CBRANCHCODENEW = ReaderHelper.GetString(dr, "CBRANCHCODE"),
                               CFAMILYCODENEW = ReaderHelper.GetString(dr, "CFAMILYCODE"),
                           }).ToList<BranchChangeSC>();
                return mListSC;
            }
        }

        /// <summary>
        /// Maps the save result columns: CNEWBRANCH and CNEWFAMILY become the new codes and CRESULT
        /// the per-client status.
        /// </summary>
        private static List<ImportEntryDetailsSC> FillImportEntryDetails(DbDataReader vDbDataReader)
        {
            List<ImportEntryDetailsSC> mListSC = null;
            if (!vDbDataReader.HasRows)
                return null;
            else
            {
                mListSC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                           select new ImportEntryDetailsSC()
                           {
                               CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                               CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                               CBRANCHCODENEW = ReaderHelper.GetString(dr, "CNEWBRANCH"),
                               CFAMILYCODENEW = ReaderHelper.GetString(dr, "CNEWFAMILY"),
                               CSTATUS = ReaderHelper.GetString(dr, "CRESULT"),
                           }).ToList<ImportEntryDetailsSC>();
                return mListSC;
            }
        }
        #endregion
        #region Multi Branch Change
        /// <summary>
        /// Returns the DAL output and the ledger rows as items 0 and 1 of one serialized container.
        /// </summary>
        public ServiceResponse CheckInitialData(int vFirmNumber, string vFinancialYear)
        {
            ServiceResponse mResponse = null;
            ListContainer mListCont = new ListContainer();
            List<string> mStrOutput = new List<string>();
            BranchChangeDAL mDalBL = new BranchChangeDAL(CurrUserObj);
            // The empty list is kept only if the callback never runs; once it runs, the fill
            // result replaces it, and that result can be null.
            List<MultiBranchChangeDetailsSC> mListMultiBranchChangeDetails = new List<MultiBranchChangeDetailsSC>();
            mStrOutput = mDalBL.CheckInitialData(vFirmNumber, vFinancialYear, delegate (DbDataReader vReader)
            {
                mListMultiBranchChangeDetails = FillMultiBranchDetails(vReader);
            });
            mListCont.AddCollection(new object[] { mStrOutput, mListMultiBranchChangeDetails });
            mResponse = BLLCompressor.Serialize(ref mListCont);
            return mResponse;
        }
        /// <summary>
        /// Unlike the other methods this returns the DAL's string as it is, with no container or
        /// serialization.
        /// </summary>
        public string SaveMultiBranchChange(int vFirmNumber, string vICUAct, string vCFinancialYear, string vFileDirectory, string vCInfoString)
        {
            string mOutput = null;
            BranchChangeDAL mDalBL = new BranchChangeDAL(CurrUserObj);
            mOutput = mDalBL.SaveMultiBranchChange(vFirmNumber, vICUAct, vCFinancialYear, vFileDirectory, vCInfoString);
            return mOutput;
        }

        #region "SC Fill DbDataReader"
        /// <summary>
        /// CCLIENTNAME is read into CACCOUNTNAME, and the ledger debit and credit columns are read
        /// as doubles into NDEBITAMT and NCREDITAMT.
        /// </summary>
        private static List<MultiBranchChangeDetailsSC> FillMultiBranchDetails(DbDataReader vReader)
        {
            List<MultiBranchChangeDetailsSC> mListSC = null;
            if (!vReader.HasRows)
                return null;
            else
            {
                mListSC = (from DbDataRecord dr in vReader.Cast<DbDataRecord>()
                           select new MultiBranchChangeDetailsSC()
                           {
                               CBRANCHCODE = ReaderHelper.GetString(dr, "CBRANCHCODE"),
                               CACCOUNTCODE = ReaderHelper.GetString(dr, "CACCOUNTCODE"),
                               CACCOUNTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                               NDEBITAMT = ReaderHelper.GetDouble(dr, "NLEDGERDEBITAMT"),
                               NCREDITAMT = ReaderHelper.GetDouble(dr, "NLEDGERCREDITAMT"),
                           }).ToList<MultiBranchChangeDetailsSC>();
                return mListSC;
            }
        }
        #endregion

        #endregion
    }
}
