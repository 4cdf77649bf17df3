/*
 * Checks power-of-attorney status of client accounts against linked trading codes, and updates
 * those codes from an uploaded file. Both public methods build a PoaAccountVerifyDAL for the
 * current user held by the instance. The query runs one DAL call whose reader callback does all
 * the mapping. The single-space status value switches between returning the status list from the
 * first result set and returning the account rows from the second. Results are wrapped in a
 * ListContainer and serialized into a ServiceResponse.
 */
namespace BLL.Utilities
{
	#region Using Directives

	using System;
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

	public sealed class PoaAccountVerifyBLL
	{
		#region Private Properties

        private UserSC CurrUserObj { get; set; }
		#endregion

		public PoaAccountVerifyBLL(UserSC vCurrUserObj)
		{
            CurrUserObj = vCurrUserObj;
        }
        
        /// <summary>
        /// Static mapper shared by every instance that turns one record into a PoaAccountVerifySC
        /// by column name, with every field read as a string. FillPoaAccountVerifyValues applies it
        /// once per row.
        /// </summary>
        static Func<DbDataRecord, PoaAccountVerifySC> mFPoaAccountVerify = rec => new PoaAccountVerifySC
        {
            cclientboid = ReaderHelper.GetString(rec, "cclientboid"),
            cclientname = ReaderHelper.GetString(rec, "cclientname"),
            cpoastatus = ReaderHelper.GetString(rec, "cpoastatus"),
            cpoastatusdesc = ReaderHelper.GetString(rec, "cpoastatusdesc"),
            cldFirmNumber = ReaderHelper.GetString(rec, "cldfirmnumber"),
            ccdslldclientcode = ReaderHelper.GetString(rec, "ccdslldclientcode"),
            cldclientcode = ReaderHelper.GetString(rec, "cldclientcode"),
            cldclientname = ReaderHelper.GetString(rec, "cldclientname"),
            cpowerofattorney = ReaderHelper.GetString(rec, "cpowerofattorney"),
            cldstatus = ReaderHelper.GetString(rec, "cldstatus")
            
        };

        public ServiceResponse PoaAccountVerify(int vFirmNumber, string vLdFirmNumber, string vcDpId, string vcCurFinYear, DateTime vFromDate, DateTime vToDate, string vcClientStatus)
        {
            ListContainer mListContainerObj = null;
            ServiceResponse mServiceResponse = null;
            PoaAccountVerifyDAL mPoaAccountVerifyDAL = null;
            mListContainerObj = new ListContainer();
            mPoaAccountVerifyDAL = new PoaAccountVerifyDAL(CurrUserObj);

            // Only a status of exactly one space takes this branch. An empty string or any other
            // value goes to the account-row branch.
            if (vcClientStatus == " ")
            {
                ComboBoxSource mComboboxSource = new ComboBoxSource();
                mPoaAccountVerifyDAL.GetPoaAccountVerify(vFirmNumber, vLdFirmNumber, vcDpId, vcCurFinYear, vFromDate, vToDate, vcClientStatus, reader =>
                 {
                     mComboboxSource = BLLHelper.FillComboBoxSource(reader, "CDPSTATUSDESCRIPTION", "CDPSTATUS", false);
                     // Replaces a null or empty fill with a new empty ComboBoxSource, so
                     // AddCollection always receives an object.
                     if (mComboboxSource == null || mComboboxSource.Count == 0) mComboboxSource = new ComboBoxSource();
                 });
                mListContainerObj.AddCollection(mComboboxSource);
             }
            else
            {
                List<PoaAccountVerifySC> mPoaAccountVerify = null;
                mPoaAccountVerifyDAL.GetPoaAccountVerify(vFirmNumber, vLdFirmNumber, vcDpId, vcCurFinYear, vFromDate, vToDate, vcClientStatus, reader =>
                {
                    // Skips the first result set, so the account rows are read from the second set
                    // the DAL returns.
                    reader.NextResult();
                    mPoaAccountVerify = FillPoaAccountVerifyValues(reader);
                });
                // FillPoaAccountVerifyValues returns null rather than an empty list when there are
                // no rows, and this check relies on that.
                if (mPoaAccountVerify == null) DAL.DALException.SendMessage("No Data Found To Update Ld Database");
                mListContainerObj.AddCollection(mPoaAccountVerify);
            }
           
            mServiceResponse = BLLCompressor.Serialize(ref mListContainerObj);
            return mServiceResponse;
        }

        public string UpdateLdPoaCode(int vFirmNumber, string vUact, string vFileDirectory, string vFileName, string vLdFirmNumner, string vcCurFinYear)
        {
            string mReturnValue = string.Empty;

            // The name returned by GenerateCSVFile replaces the caller's file name, and only that
            // returned name reaches the DAL update.
            vFileName = UploadFileBLL.GenerateCSVFile(vFileName);

            mReturnValue = new PoaAccountVerifyDAL(CurrUserObj).UpdateLdPoaCode(vFirmNumber, vUact, vFileDirectory, vFileName, vLdFirmNumner, vcCurFinYear);

            return mReturnValue;
        }

        private static List<PoaAccountVerifySC> FillPoaAccountVerifyValues(DbDataReader vDbDataReader)
        {
            // Returns null instead of an empty list for a result set with no rows.
            // PoaAccountVerify tests for that null.
            if (!vDbDataReader.HasRows) return null;

            List<PoaAccountVerifySC> mActionTypeFieldListSC = null;
            mActionTypeFieldListSC = vDbDataReader.Cast<DbDataRecord>().Select(mFPoaAccountVerify).ToList();
            return mActionTypeFieldListSC;
        }
    }
}
