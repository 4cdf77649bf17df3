/*
 * Shows and saves the lock dates a firm uses to close posting for each kind of entry.
 * getLockUnlockDetails hands LockUnlockDetailsDAL a callback that maps the first result set to
 * LockUnlockDetailsSC. It then packs that list, null when empty, into a compressed ListContainer.
 * SaveLockUnlockDetails passes an edited LockUnlockDetailsSC, the UACT and the financial year
 * straight to the DAL and returns the string it reports.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using Model;
using DAL.Utilities;
using BLL.Utilities;
using Model.Utilities;
using Model.Authentication;
using DAL.DALBase;
using DAL;

namespace BLL.Utilities
{
    /// <summary>
    /// BLLClass for Display and Save Lock Unlock Details.
    /// </summary>
    public sealed class LockUnlockDetailsBLL
    {
        #region Properties

        /// <summary>
        /// The user context that each LockUnlockDetailsDAL is built with, fixed by the constructor.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        #endregion

        #region Constructor

        public LockUnlockDetailsBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #endregion

        public ServiceResponse getLockUnlockDetails(int vFirmNumber)
        {
            LockUnlockDetailsDAL objLockUnlockDAL = null;
            ServiceResponse mLockUnlockContainer = null;
            ListContainer mLockUnlockDetailsList = null;

            objLockUnlockDAL = new LockUnlockDetailsDAL(CurrUserObj);
            mLockUnlockDetailsList = new ListContainer();

            // The delegate function which will convert the DataReader.
            List<LockUnlockDetailsSC> mLockUnlockSC = null;
            // The callback fills the list first and then advances the reader, so later result sets
            // are skipped and not mapped.
            objLockUnlockDAL.GetLockUnlockDetails(vFirmNumber, delegate(DbDataReader vReader) { mLockUnlockSC = FillLockUnlockSC(vReader); vReader.NextResult(); });
            // Only one list goes into the container, at index 0.
            mLockUnlockDetailsList.AddCollection(new object[] { mLockUnlockSC });
            mLockUnlockContainer = BLLCompressor.Serialize<ListContainer>(ref mLockUnlockDetailsList);
            return mLockUnlockContainer;
        }

        /// <summary>
        /// Passes the caller's SC object and two strings through unchanged; any validation result
        /// comes back in the returned string.
        /// </summary>
        public string SaveLockUnlockDetails(LockUnlockDetailsSC vLockUnlockDetailsSC, string vICUACT, string vICFINANCIALYEAR)
        {
            string mSaveValidated = string.Empty;            
            mSaveValidated = new LockUnlockDetailsDAL(CurrUserObj).SaveLockUnlockDetails(vLockUnlockDetailsSC, vICUACT, vICFINANCIALYEAR);
            return mSaveValidated;
        }

        /// <summary>
        /// Returns null for a reader with no rows, otherwise one entry per firm and DP row.
        /// </summary>
        static List<LockUnlockDetailsSC> FillLockUnlockSC(DbDataReader vDbDataReader)
        {
            List<LockUnlockDetailsSC> lockUnlockDetailsSC = null;
            if (!vDbDataReader.HasRows)
            {
                return null;
            }
            else
            {
                lockUnlockDetailsSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                       select new LockUnlockDetailsSC
                                       {
                                           NDPID = ReaderHelper.GetInt32(dr, "ndpid"),
                                           NFIRMNUMBER = ReaderHelper.GetInt32(dr, "nfirmnumber"),
                                           TRANSACTIONDATE = ReaderHelper.GetNullableDateTime(dr, "dtrandate"),
                                           HOLDINGDATE = ReaderHelper.GetNullableDateTime(dr, "dholddate"),
                                           BILLDATE = ReaderHelper.GetNullableDateTime(dr, "dbilldate"),
                                           INSTRUCTIONDATE = ReaderHelper.GetNullableDateTime(dr, "dinstdate"),
                                           CASHBANKRECEIPTDATA = ReaderHelper.GetNullableDateTime(dr, "dcbrecdate"),
                                           CASHBANKPAYMENTDATA = ReaderHelper.GetNullableDateTime(dr, "dcbpaydate"),
                                           JOURNALVOUCHERDATE = ReaderHelper.GetNullableDateTime(dr, "djvdate"),
                                       }).ToList();
            }
            return lockUnlockDetailsSC;
        }
    }
}
