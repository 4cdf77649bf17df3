/*
 * Backs a bill deletion screen. One call reads three result sets from a single BillDeletionDAL
 * query and returns them, with the DAL's error list, as one serialized ListContainer; another call
 * saves a deletion request. The reader callback must consume the result sets in the order the DAL
 * yields them: bill dates, then firm settings, then lock-check dates. Each Fill helper returns
 * null when its result set has no rows, and that null is added to the container as is. Saving
 * first swaps the request's file name for the one produced by UploadFileBLL.GenerateCSVFile.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using BelmeRa.Model;
using BelmeRa.Model.AddOnUtility;
using BelmeRa.Model.Authentication;
using DAL.AddOnUtility;
using static DAL.DALBase;

namespace BLL.AddOnUtility
{
    public sealed class BillDeletionBLL
    {
        #region Properties

        private UserSC CurrUserObj { get; set; }

        #endregion

        #region Constructor

        public BillDeletionBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #endregion

        public ServiceResponse GetBillDeleteDatecheck(int vInFirmNumber, string vBsda)
        {
            ServiceResponse mResponse = null;
            List<BillDeletionSC> mBillDeletionSC = null;
            BillDeletionParamSC mBillDeletionParamSC = null;
            List<BillLockCheckSC> mBillLockCheckSC = null;

            List<string> mErrors = new List<string>();
            BillDeletionDAL mDAL = new BillDeletionDAL(CurrUserObj);
            ListContainer mlistContainer = new ListContainer();
            // The errors list built above is replaced by whatever the DAL returns, and the
            // callback fills the container while the reader is open.
            mErrors = mDAL.BillDeleteDatecheck(vInFirmNumber, vBsda, vReader =>
            {
                //BillDeletion
                mBillDeletionSC = FillmBillDeletionList(vReader);
                mlistContainer.Add(mBillDeletionSC);
                // NextResult moves the reader to the next result set; skipping or reordering these
                // calls would map rows into the wrong model type.
                vReader.NextResult();
                // BillDeletionparams
                mBillDeletionParamSC = FillmBillDeletionParamSC(vReader);
                mlistContainer.Add(mBillDeletionParamSC);
                vReader.NextResult();
                // BllLockCheck
                mBillLockCheckSC = FillBillLockCheckSC(vReader);
                mlistContainer.Add(mBillLockCheckSC);
                vReader.NextResult();

            });
            // Errors are added last, so the container receives, in order, the bill list, the
            // parameters, the lock-check list and the errors.
            mlistContainer.Add(mErrors);
            mResponse = BLLCompressor.Serialize(ref mlistContainer);
            return mResponse;
        }

        public string SaveBillDelete(BillDeletionParamSC vBillDeletionParamSC)
        {
            string mResult = string.Empty;
            // This overwrites CFILENAME on the caller's object before the object is sent to the
            // DAL.
            vBillDeletionParamSC.CFILENAME = UploadFileBLL.GenerateCSVFile(vBillDeletionParamSC.CFILENAME);
            mResult = new DAL.AddOnUtility.BillDeletionDAL(CurrUserObj).SaveBillDelete(vBillDeletionParamSC);
            return mResult;
        }

        private List<BillDeletionSC> FillmBillDeletionList(DbDataReader vReader)
        {
            List<BillDeletionSC> mlistUserMenuRolestSC = null;

            if (!vReader.HasRows) return null;
            mlistUserMenuRolestSC = vReader.Cast<DbDataRecord>().Select(dr => new BillDeletionSC
            {
                DBILLDATE = ReaderHelper.GetDateTime(dr, "DBILLDATE"),
                DSTARTTRANSACTIONDATE = ReaderHelper.GetDateTime(dr, "DSTARTTRANSACTIONDATE"),
                DENDTRANSACTIONDATE = ReaderHelper.GetDateTime(dr, "DENDTRANSACTIONDATE"),
            }).ToList();
            return mlistUserMenuRolestSC;
        }

        private BillDeletionParamSC FillmBillDeletionParamSC(DbDataReader vReader)
        {
            BillDeletionParamSC mBillDeletionParamSC = null;

            if (!vReader.HasRows) return null;
            // Only the first row is kept; any further rows in this result set are ignored.
            mBillDeletionParamSC = vReader.Cast<DbDataRecord>().Select(dr => new BillDeletionParamSC
            {
                CENABLEBSDABILLING = ReaderHelper.GetString(dr, "CENABLEBSDABILLING"),
                CINCLUDECDSLCHG = ReaderHelper.GetString(dr, "CINCLUDECDSLCHG"),
                CMERGECOURIERCHARGES = ReaderHelper.GetString(dr, "CMERGECOURIERCHARGES"),
            }).FirstOrDefault();
            return mBillDeletionParamSC;
        }

        private List<BillLockCheckSC> FillBillLockCheckSC(DbDataReader vReader)
        {
            List<BillLockCheckSC> mlistUserMenuRolestSC = null;

            if (!vReader.HasRows) return null;
            mlistUserMenuRolestSC = vReader.Cast<DbDataRecord>().Select(dr => new BillLockCheckSC
            {
                DBILLDATE = ReaderHelper.GetDateTime(dr, "DBILLDATE"),
            }).ToList();
            return mlistUserMenuRolestSC;
        }
    }
}
