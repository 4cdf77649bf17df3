/*
 * Reads and saves lock/unlock dates for a firm through LockUnlockDetailsDAL. Reading maps each row
 * of the reader's first result set into a LockUnlockDetailsSC and returns the list serialized in a
 * ServiceResponse. Saving passes an SC object, a UACT value and a financial year straight to the
 * DAL and returns its string reply. Each DAL instance receives the user stored by the constructor.
 */
using static DAL.DALBase;
using DAL.Utilities;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Utilities;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace BLL.Utilities
{
    public sealed class LockUnlockDetailsBLL
    {
        UserSC CurrUserObj { get; set; }
        public LockUnlockDetailsBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        public ServiceResponse getLockUnlockDetails(int vFirmNumber)
        {
            List<LockUnlockDetailsSC> mLockUnlockSC = null;
            LockUnlockDetailsDAL LockUnlockdal = new LockUnlockDetailsDAL(CurrUserObj);
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = new ListContainer();
            // The list is filled only if the DAL calls this delegate before returning, because the
            // container reads it right afterwards. After the first result set is mapped, the
            // reader moves to the next one.
            LockUnlockdal.GetLockUnlockDetails(vFirmNumber, delegate (DbDataReader vReader)
             {
                 mLockUnlockSC = FillLockUnlockSC(vReader);
                 vReader.NextResult();
             });
            mListContainer.AddCollection(mLockUnlockSC);
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }

        public string SaveLockUnlockDetails(LockUnlockDetailsSC vLockUnlockDetailsSC,string vICUACT,string vICFINANCIALYEAR)
        {
            string result = string.Empty;
            LockUnlockDetailsDAL LockUnlocdal = new LockUnlockDetailsDAL(CurrUserObj);
            // Nothing is checked here; the DAL receives the object and both strings as given.
            result=LockUnlocdal.SaveLockUnlockDetails(vLockUnlockDetailsSC,vICUACT,vICFINANCIALYEAR);
            return result;
        }

        private static List<LockUnlockDetailsSC> FillLockUnlockSC(DbDataReader vDbDataReader)
        {
            List<LockUnlockDetailsSC> mLockUnlockSC = null;
            // No rows gives null, which goes into the container as it is.
            if (!vDbDataReader.HasRows)
                return null;
            mLockUnlockSC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                             select new LockUnlockDetailsSC
                             {
                                 // The two IDs use plain Int64 and Int32 getters, while all seven
                                 // date columns, dtrandate through djvdate, use
                                 // GetNullableDateTime. CASHBANKRECEIPTDATA reads dcbrecdate and
                                 // CASHBANKPAYMENTDATA reads dcbpaydate.
                                 NDPID = ReaderHelper.GetInt64(dr, "ndpid"),
                                 NFIRMNUMBER = ReaderHelper.GetInt32(dr, "nfirmnumber"),
                                 TRANSACTIONDATE = ReaderHelper.GetNullableDateTime(dr, "dtrandate"),
                                 HOLDINGDATE = ReaderHelper.GetNullableDateTime(dr, "dholddate"),
                                 BILLDATE = ReaderHelper.GetNullableDateTime(dr, "dbilldate"),
                                 INSTRUCTIONDATE = ReaderHelper.GetNullableDateTime(dr, "dinstdate"),
                                 CASHBANKRECEIPTDATA = ReaderHelper.GetNullableDateTime(dr, "dcbrecdate"),
                                 CASHBANKPAYMENTDATA = ReaderHelper.GetNullableDateTime(dr, "dcbpaydate"),
                                 JOURNALVOUCHERDATE = ReaderHelper.GetNullableDateTime(dr, "djvdate"),


                             }).ToList();
            return mLockUnlockSC;
        }
    }
}
