/*
 * Reads and saves pledge preferences for one firm through PledgePreferenceMasterDAL, which is
 * created on each call with the user given to the constructor. The read passes a callback that
 * maps the reader rows into PledgePreferenceMasterSC objects, then wraps the list in a
 * ListContainer and compresses it with BLLCompressor into a ServiceResponse. The save hands the
 * object and the action string straight to the DAL and returns its string result unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Model;
using System.Data;
using System.Data.Common;
using DAL.DALBase;
using DAL.Masters;
using Model.Masters;
using Model.Authentication;



namespace BLL.Masters
{
    public class PledgePreferenceMasterBLL
    {
        private UserSC CurrUserObj { get; set; }

        #region Constructor
        public PledgePreferenceMasterBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }
        #endregion

        public ServiceResponse GetPledgePreferenceMaster(int vFirmnumber)
        {
            ServiceResponse mResponse = null;
            ListContainer mListContainer = new ListContainer();
            List<PledgePreferenceMasterSC> mPledgePreferenceMasterSC = null;
            PledgePreferenceMasterDAL mPledgePreferenceMasterDAL = new PledgePreferenceMasterDAL(CurrUserObj);
            // Only rows for vFirmnumber are requested; the list stays null if the result has no
            // rows.
            mPledgePreferenceMasterDAL.GetPledgePreferenceMaster(vFirmnumber, delegate (DbDataReader vReader)
            {
                mPledgePreferenceMasterSC = FillPledgePreferenceMasterSC(vReader);
            });
            mListContainer.AddCollection(new object[] { mPledgePreferenceMasterSC });
            mResponse = BLLCompressor.Serialize(ref mListContainer);
            return mResponse;
        }

        /// <summary>
        /// vUact is passed through as is, so what each value does is decided in the DAL.
        /// </summary>
        public String SavePledgePreferenceMaster(PledgePreferenceMasterSC vPledgePreferenceMasterSC, String vUact)
        {
            String mResult = string.Empty;
            PledgePreferenceMasterDAL mPledgePreferenceMasterDAL = new PledgePreferenceMasterDAL(CurrUserObj);
            mResult = mPledgePreferenceMasterDAL.SavePledgePreferenceMaster(vPledgePreferenceMasterSC, vUact);
            return mResult;
        }

        private static List<Model.Masters.PledgePreferenceMasterSC
            > FillPledgePreferenceMasterSC(DbDataReader vDbDataReader)
        {
            List<Model.Masters.PledgePreferenceMasterSC> a = null;
            // An empty result gives null, the same as the other Fill methods in this layer, so
            // callers must expect null rather than an empty list.
            if (!vDbDataReader.HasRows) { return null; }
            a = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                 select new PledgePreferenceMasterSC
                 {
                     NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                     CPLEDGEEBOID = ReaderHelper.GetString(dr, "CPLEDGEEBOID"),
                     CPLEDGEEBONAME = ReaderHelper.GetString(dr, "CPLEDGEEBONAME"),
                     NPREFERENCE = ReaderHelper.GetInt32(dr, "NPREFERENCE"),
                     NDPID = ReaderHelper.GetInt32(dr, "NDPID"),

                 }).ToList();
            return a;
        }
    }
}
