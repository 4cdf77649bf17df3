/*
 * Fetches and saves CAS or sign-off file-deletion data for the current user through
 * CASFileDeletionDAL. GetCASFileDelete hands the DAL a reader callback and uses an option code to
 * pick one of two row mappings. It packs the mapped rows with the DAL's returned string list into
 * a ListContainer, which BLLCompressor turns into a ServiceResponse. SaveCASFileDelete rewrites
 * the file name on the incoming parameters through UploadFileBLL before passing them to the DAL,
 * and returns the DAL's message unchanged.
 */
using System.Linq;
using System.Collections.Generic;
using System.Text;
using static DAL.DALBase;
using DAL.AddOnUtility;
using BelmeRa.Model.AddOnUtility;
using BelmeRa.Model.TransactionSetup;
using BelmeRa.Model.CommonSetup;
using System.Data.Common;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using System.Data;

namespace BLL.AddOnUtility
{
    public sealed class CASFileDeletionBLL
    {
        #region Definitions

        /// <summary>
        /// User context given at construction and passed to each CASFileDeletionDAL this class
        /// creates.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        #endregion

        #region Constructors

        public CASFileDeletionBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #endregion

        #region Functions

        public ServiceResponse GetCASFileDelete(int vInFirmNumber, string vOption)
        {
            ServiceResponse mServiceResponse = null;
            List<CASFileDeletionSC> mCASFileDeletionSC = null;
            List<SIGNOFFFileDeletionSC> mSIGNOFFFileDeletionSC = null;
            List<string> mPeriodRefSetup = new List<string>();

            CASFileDeletionDAL mCASFileDeletionDAL = new CASFileDeletionDAL(CurrUserObj);
            ListContainer mlistContainer = new ListContainer();

            // The DAL both returns the string list kept here and calls the callback with a reader,
            // so rows and period references come from one DAL call.
            mPeriodRefSetup = mCASFileDeletionDAL.GetCASFileDeletionDtls(vInFirmNumber, vOption, vReader =>
                {
                    // The comparison is exact and case-sensitive: "CASC" yields CAS rows with
                    // transaction date and month-year, while any other value, including "casc" or
                    // null, yields sign-off rows with date, file name and period.
                    if (vOption == "CASC")
                   {
                       mCASFileDeletionSC = FillCASFileDeletion(vReader);
                       // The row list is added inside the callback, so it comes before the period
                       // list in the container only when the DAL runs the callback before
                       // returning. A null list from an empty result set is still added.
                       mlistContainer.Add(mCASFileDeletionSC);
                   }
                    else
                   {
                       mSIGNOFFFileDeletionSC = FillSIGNOFFFileDeletionSC(vReader);
                       mlistContainer.Add(mSIGNOFFFileDeletionSC);
                   }
                });

            // Appended after any row list, so a client reading the container by position expects
            // rows first and period references second.
            mlistContainer.Add(mPeriodRefSetup);
            mServiceResponse = BLLCompressor.Serialize(ref mlistContainer);

            return mServiceResponse;
        }

        public string SaveCASFileDelete(CASFileDeletionParamSC vCASFileDeletionParamSC)            
        {
            string mRetMsg = string.Empty;

            // Overwrites CFILENAME on the caller's own parameter object with the value
            // GenerateCSVFile returns. The DAL saves that value, and the caller sees the changed
            // name after the call.
            vCASFileDeletionParamSC.CFILENAME=UploadFileBLL.GenerateCSVFile(vCASFileDeletionParamSC.CFILENAME);
            mRetMsg = new CASFileDeletionDAL(CurrUserObj).SaveCASFileDeletionDtls(vCASFileDeletionParamSC);
            
            return mRetMsg;
        }
        #endregion

        #region Fill Methods        

        private List<CASFileDeletionSC> FillCASFileDeletion(DbDataReader vReader)
        {
            List<CASFileDeletionSC> mCASFileDeletionSC = null;

            // An empty result set gives null rather than an empty list, and that null reaches the
            // container.
            if (!vReader.HasRows)
                return null;

            // Enumerating the reader walks the current result set forward once, producing one
            // object per record.
            mCASFileDeletionSC = (from DbDataRecord dr in vReader
                             select new CASFileDeletionSC()
                             {
                                 DTRANSACTIONDATE = dr.GetDateTime("DTRANSACTIONDATE"),
                                 CMONTHYEAR = dr.GetString("CMONTHYEAR")
                             }).ToList();
            return mCASFileDeletionSC;
        }

        private List<SIGNOFFFileDeletionSC> FillSIGNOFFFileDeletionSC(DbDataReader vReader)
        {
            List<SIGNOFFFileDeletionSC> mSIGNOFFFileDeletionSC = null;

            // As with the CAS mapping, no rows means null, not an empty list.
            if (!vReader.HasRows)
                return null;

            mSIGNOFFFileDeletionSC = (from DbDataRecord dr in vReader
                                  select new SIGNOFFFileDeletionSC()
                                  {
                                      DTRANSACTIONDATE = dr.GetDateTime("DTRANSACTIONDATE"),
                                      CFILENAME = dr.GetString("CFILENAME"),
                                      CPERIOD = dr.GetString("CPERIOD")
                                  }).ToList();
            return mSIGNOFFFileDeletionSC;
        }

        private BillDeletionParamSC FillmBillDeletionParamSC(DbDataReader vReader)
        {
            BillDeletionParamSC mBillDeletionParamSC = null;

            if (!vReader.HasRows)
                return null;

            mBillDeletionParamSC = (from DbDataRecord dr in vReader
                                   select new BillDeletionParamSC()
                                   {
                                       CENABLEBSDABILLING = dr.GetString("CENABLEBSDABILLING"),
                                       CINCLUDECDSLCHG = dr.GetString("CINCLUDECDSLCHG"),
                                       CMERGECOURIERCHARGES = dr.GetString("CMERGECOURIERCHARGES")
                                   }).FirstOrDefault();
            return mBillDeletionParamSC;
        }

        #endregion
    }
}
