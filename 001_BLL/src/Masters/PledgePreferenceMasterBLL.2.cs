/*
 * Reads and saves pledge preference records for a firm through PledgePreferenceMasterDAL. Reads
 * map each row to a PledgePreferenceMasterSC and return them as a serialized ListContainer. Saves
 * pass the model and action code straight to the DAL and return its string.
 */
namespace BLL.Masters
{
    using static DAL.DALBase;
    using DAL.Masters;
    using BelmeRa.Model;
    using BelmeRa.Model.Authentication;
    using BelmeRa.Model.Masters;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Linq;
    public class PledgePreferenceMasterBLL
    {
        /// <summary>
        /// The user from the constructor, used to build each DAL object.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        public PledgePreferenceMasterBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        public ServiceResponse GetPledgePreferenceMaster(int vFirmnumber)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = new ListContainer();
            List<PledgePreferenceMasterSC> mPledgePreferenceMasterSC = null;
            PledgePreferenceMasterDAL mPledgePreferenceMasterDAL = new PledgePreferenceMasterDAL(CurrUserObj);
            // Only one result set is read; if the reader has no rows the helper returns null, and
            // that null is what goes into the container.
            mPledgePreferenceMasterDAL.GetPledgePreferenceMaster(vFirmnumber, (vReader) =>
            {
                mPledgePreferenceMasterSC = FillPledgePreferenceMasterSC(vReader);
            });
            mListContainer.AddCollection(mPledgePreferenceMasterSC);
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }
        /// <summary>
        /// No checks or file handling happen here: vUact is forwarded untouched, so the DAL alone
        /// decides what it means.
        /// </summary>
        public string SavePledgePreferenceMaster(PledgePreferenceMasterSC vPledgePreferenceMasterSC, string vUact)
        {
            string mResult = string.Empty;
            PledgePreferenceMasterDAL mPledgePreferenceMasterDAL = new PledgePreferenceMasterDAL(CurrUserObj);
            mResult = mPledgePreferenceMasterDAL.SavePledgePreferenceMaster(vPledgePreferenceMasterSC, vUact);
            return mResult;
        }
        private static List<PledgePreferenceMasterSC> FillPledgePreferenceMasterSC(DbDataReader vDbDataReader)
        {
            List<PledgePreferenceMasterSC> mPledgePreferenceMasterSC = null;
            if (!vDbDataReader.HasRows) return null;
            // NDPID is read as a 64-bit integer, while NFIRMNUMBER and NPREFERENCE are read as
            // 32-bit integers.
            mPledgePreferenceMasterSC = (vDbDataReader.Cast<DbDataRecord>().Select(dr => new PledgePreferenceMasterSC()
            {
                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                CPLEDGEEBOID = ReaderHelper.GetString(dr, "CPLEDGEEBOID"),
                CPLEDGEEBONAME = ReaderHelper.GetString(dr, "CPLEDGEEBONAME"),
                NPREFERENCE = ReaderHelper.GetInt32(dr, "NPREFERENCE"),
                NDPID = ReaderHelper.GetInt64(dr, "NDPID"),
            })).ToList();
            return mPledgePreferenceMasterSC;
        }
    }
}
