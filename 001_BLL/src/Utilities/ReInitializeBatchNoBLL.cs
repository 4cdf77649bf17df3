/*
 * Lists instruction batch numbers and the instructions behind a chosen batch, and saves a batch
 * reinitialization. Both methods create a ReinitializeBatchNoDAL for the user passed to the
 * constructor. GetInitBatchDetails lets the form status decide how the single reader handed to its
 * callback is read. New gives a batch-number combo list, and View gives either common instruction
 * rows or BO-upload rows depending on ICOPTION. The filled ListContainer is then serialized into a
 * ServiceResponse.
 */
namespace BLL.Utilities
{
	#region Using Directives

	using System.Collections.Generic;
	using System.Linq;
	using System.Data.Common;
	using Model.Utilities;
	using Model.Security.MenuSetting;
	using Model.Authentication;
	using Model;
	using DbUtility;
	using DAL.DALBase;
	using DAL.Risk;
	using DAL.Security.MenuSetting;
	using DAL.Utilities;
	#endregion

	public sealed class ReInitializeBatchNoBLL
	{
		#region Private Properties

        private UserSC CurrUserObj { get; set; }
		#endregion

		public ReInitializeBatchNoBLL(UserSC vCurrUserObj)
		{
			CurrUserObj = vCurrUserObj;
		}

        public ServiceResponse GetInitBatchDetails(InitializeBatchNoSC vInitBatchNoParam, FormStatus vStatus)
        {
            ServiceResponse mserviceResponse = null;
            ReinitializeBatchNoDAL mReinitializeBatchNoDAL = null;
            ListContainer mListContainerObj = null;
            List<BoUploadSC> mBoUploadSC = null;
            List<ReInitializeCommonSC> mReInitializeCommonSC = null;
            mListContainerObj = new ListContainer();
            mReinitializeBatchNoDAL = new ReinitializeBatchNoDAL(CurrUserObj);
            // All reading happens inside this callback. Form statuses other than New and View add
            // nothing, so an empty container is serialized.
            mReinitializeBatchNoDAL.GetInitBatchDetails(vInitBatchNoParam, reader =>
            {
                if (vStatus == FormStatus.New)
                {
                    ComboBoxSource mComboBoxSource = null;
                    if (reader.HasRows)
                    {
                        // NBATCHNO is used as both the display text and the value, so each combo
                        // item shows the batch number it selects.
                        mComboBoxSource = BLLHelper.FillComboBoxSource(reader, "NBATCHNO", "NBATCHNO", false);
                    }
                    // mComboBoxSource stays null when the reader has no rows, because the fill is
                    // skipped. That case and an empty fill both lead to SendMessage.
                    if (mComboBoxSource == null || mComboBoxSource.Count == 0) DAL.DALException.SendMessage("No Batch Number Found");
                    mListContainerObj.AddCollection(mComboBoxSource);
                }
                else if (vStatus == FormStatus.View)
                {
                    // The comparison is exact and case-sensitive. Only "COMMON" picks the common
                    // instruction layout, and every other value, null included, falls to the
                    // BO-upload layout.
                    if (vInitBatchNoParam.ICOPTION == "COMMON")
                    {
                        mReInitializeCommonSC = FillReInitializeCommonSC(reader);
                        // The View branch uses Add while the New branch uses AddCollection.
                        mListContainerObj.Add(mReInitializeCommonSC);
                    }
                    else
                    {
                        mBoUploadSC = FillBoUpload(reader);
                        mListContainerObj.Add(mBoUploadSC);
                    }
                }

            });
            return mserviceResponse = BLLCompressor.Serialize(ref mListContainerObj);
        }

        /// <summary>
        /// Passes the parameters and vUact straight to the DAL and returns its string result
        /// unchanged.
        /// </summary>
        public string SaveInitBatchNo(InitializeBatchNoSC vInitBatchParam, string vUact)
        {
            return new ReinitializeBatchNoDAL(CurrUserObj).SaveInitBatchNo(vInitBatchParam, vUact);
        }

        private static List<BoUploadSC> FillBoUpload(DbDataReader vDbDataReader)
        {
            List<BoUploadSC> mBoUploadLst = null;
            if (!vDbDataReader.HasRows) return null;

            // Column names are read once before the loop. They are handed only to TryGetString for
            // CCLIENTBOID, while the other three fields use the plain getters.
            var columns = ReaderHelper.GetColumnNames(vDbDataReader);
            mBoUploadLst = vDbDataReader.Cast<DbDataRecord>().Select(dr => new BoUploadSC
            {
                CDPINTERNALREFERENCENO = ReaderHelper.GetString(dr, "CDPINTERNALREFERENCENO"),
                CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                CCLIENTBOID = ReaderHelper.TryGetString(dr, "CCLIENTBOID", columns),
                DACCOUNTOPENINGDATE = ReaderHelper.GetDateTime(dr, "DACCOUNTOPENINGDATE")
            }).ToList();
            return mBoUploadLst;
        }

        private List<ReInitializeCommonSC> FillReInitializeCommonSC(DbDataReader vDbDataReader)
        {
            List<ReInitializeCommonSC> mReInitializeCommonSc = null;
            if (!vDbDataReader.HasRows) return null;
            // Each getter is typed per column: NSERIALNO is read as Int64, three counts as Int32,
            // and DEXECUTIONDATE as DateTime. Changing a column's type on the DAL side means
            // changing the matching getter here.
            mReInitializeCommonSc = vDbDataReader.Cast<DbDataRecord>().Select(dr => new ReInitializeCommonSC
            {
                CINSTRUCTIONTYPE = ReaderHelper.GetString(dr, "CINSTRUCTIONTYPE"),
                NSERIALNO = ReaderHelper.GetInt64(dr, "NSERIALNO"),
                DEXECUTIONDATE = ReaderHelper.GetDateTime(dr, "DEXECUTIONDATE"),
                CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                CFILLER1 = ReaderHelper.GetString(dr, "CFILLER1"),
                CMARKETTYPEDESC = ReaderHelper.GetString(dr, "CMARKETTYPEDESC"),
                CSETTLEMENTTYPE = ReaderHelper.GetString(dr, "CSETTLEMENTTYPE"),
                CCOUNTERBOID = ReaderHelper.GetString(dr, "CCOUNTERBOID"),
                CCOUNTERDPID = ReaderHelper.GetString(dr, "CCOUNTERDPID"),
                NQUANTITY = ReaderHelper.GetInt32(dr, "NQUANTITY"),
                NTRANSACTION = ReaderHelper.GetInt32(dr, "NTRANSACTION"),
                NSUBTRANSACTION = ReaderHelper.GetInt32(dr, "NSUBTRANSACTION"),
                CMAKER = ReaderHelper.GetString(dr, "CMAKER")
            }).ToList();
            return mReInitializeCommonSc;
        }
    }
}
