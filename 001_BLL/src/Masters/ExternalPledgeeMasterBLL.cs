/*
 * Loads and saves external pledgee accounts with their address and email details, and looks up a
 * DP name for a DP ID. All of this goes through an ExternalPledgeeMasterDAL created per call with
 * the stored user. On the read path the DAL calls back with an open reader, whose rows are mapped
 * into ExternalPledgeeMasterSC objects. That list is added to a ListContainer, which BLLCompressor
 * serializes into the ServiceResponse. Save and lookup return the DAL's string without inspecting
 * it.
 */
using System.Linq;
using System.Collections.Generic;
using Model.Masters;
using System.Data.Common;
using Model;
using DAL.Masters;
using DAL;

namespace BLL.Masters
{
    public class ExternalPledgeeMasterBLL
    {
        Model.Authentication.UserSC mCurrUserObj;

        Model.Authentication.UserSC CurrUserObj { get => mCurrUserObj; set => mCurrUserObj = value; }

        public ExternalPledgeeMasterBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        public Model.ServiceResponse GetExternalPledgeeMaster()
        {
            Model.ServiceResponse serResp = null;
            Model.ListContainer mListContainer;
            List<ExternalPledgeeMasterSC> mExternalPledgeeMasterSC;

            mListContainer = new ListContainer();

            // Left null when the callback does not run or the reader has no rows, and that null is
            // what gets added to the container.
            mExternalPledgeeMasterSC = null;

            ExternalPledgeeMasterDAL NewExternalPledgeeMasterDAL = new ExternalPledgeeMasterDAL(CurrUserObj);
            NewExternalPledgeeMasterDAL.GetExternalPledgeeMaster((vReader) =>
            {
                string[] mColumnNames = ReaderHelper.GetColumnNames(vReader);
               
                    // Only the first result set is mapped, because nothing here advances the
                    // reader to another one.
                    mExternalPledgeeMasterSC = FillExternalPledgeeMasterSC(vReader);
                
            });

            mListContainer.AddCollection(mExternalPledgeeMasterSC);

            serResp = BLLCompressor.Serialize(ref mListContainer);

            return serResp;
        }
        public string SaveExternalPledgeeMaster(ExternalPledgeeMasterSC vExternalPledgeeMasterSC, string vUact)
        {
            string rValue = string.Empty;
            rValue = new ExternalPledgeeMasterDAL(CurrUserObj).SaveExternalPledgeeMaster(vExternalPledgeeMasterSC, vUact);
            return rValue;
        }
        /// <summary>
        /// The DP ID is forwarded as given, with no check on it here, and the DAL's string is
        /// returned unchanged.
        /// </summary>
        public string GetDPNameList(string vDpID)
        {
            string rValue = string.Empty;
            rValue = new ExternalPledgeeMasterDAL(CurrUserObj).GetDPNameList(vDpID);
            return rValue;
        }
        #region "FillData"
        /// <summary>
        /// Each value is read by column name through ReaderHelper, so the result set's column names
        /// must match these strings. A reader without rows returns null rather than an empty list.
        /// </summary>
        private static List<ExternalPledgeeMasterSC> FillExternalPledgeeMasterSC(DbDataReader vDbDataReader)
        {
            List<ExternalPledgeeMasterSC> mList = null;
            if (!vDbDataReader.HasRows)
                return null;
            
            mList = (
                            from dr in vDbDataReader.Cast<System.Data.Common.DbDataRecord>()
                            select new ExternalPledgeeMasterSC()
                            {

                                CPLEDGEEBOID = ReaderHelper.GetString(dr, "CPLEDGEEBOID"),
                                CPLEDGEENAME = ReaderHelper.GetString(dr, "CPLEDGEENAME"),
                                CADDRESSLINE1 = ReaderHelper.GetString(dr, "CADDRESSLINE1"),
                                CADDRESSLINE2 = ReaderHelper.GetString(dr, "CADDRESSLINE2"),
                                CADDRESSLINE3 = ReaderHelper.GetString(dr, "CADDRESSLINE3"),
                                CCITY = ReaderHelper.GetString(dr, "CCITY"),
                                CSTATE = ReaderHelper.GetString(dr, "CSTATE"),
                                CCOUNTRY = ReaderHelper.GetString(dr, "CCOUNTRY"),
                                CPINCODE = ReaderHelper.GetString(dr, "CPINCODE"),
                                CEMAILADDRESS = ReaderHelper.GetString(dr, "CEMAILADDRESS"),
                            }).ToList();

            return mList;
        }
        #endregion

    }
}
