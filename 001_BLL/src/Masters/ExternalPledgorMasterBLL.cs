/*
 * Loads and saves external pledgor accounts with address and email details, and resolves a DP name
 * from a DP ID. Each call uses its own ExternalPledgorMasterDAL bound to the stored user. Reading
 * works by callback: the DAL supplies an open reader, and the lambda turns its rows into
 * ExternalPledgorMasterSC objects. That list is then placed in a ListContainer and compressed by
 * BLLCompressor into the ServiceResponse. Save and lookup simply relay the DAL's string.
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
    public class ExternalPledgorMasterBLL
    {
        /// <summary>
        /// Captured once in the constructor and reused for every DAL created by this class.
        /// </summary>
        Model.Authentication.UserSC mCurrUserObj;

        Model.Authentication.UserSC CurrUserObj { get => mCurrUserObj; set => mCurrUserObj = value; }

        public ExternalPledgorMasterBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        public Model.ServiceResponse GetExternalPledgorMaster()
        {
            Model.ServiceResponse serResp = null;
            Model.ListContainer mListContainer;
            List<ExternalPledgorMasterSC> mExternalPledgorMasterSC;

            mListContainer = new ListContainer();

            // Remains null if the callback never runs or the reader is empty, and in that case the
            // container is given a null collection.
            mExternalPledgorMasterSC = null;

            ExternalPledgorMasterDAL NewExtrernalPledgorMasterDAL = new ExternalPledgorMasterDAL(CurrUserObj);
            NewExtrernalPledgorMasterDAL.GetExternalPledgorMaster((vReader) =>
            {
                string[] mColumnNames = ReaderHelper.GetColumnNames(vReader);
              
                    // Maps only the reader's current result set; no call moves it to a following
                    // one.
                    mExternalPledgorMasterSC = FillExternalPledgorMasterSC(vReader);
                
            });

            mListContainer.AddCollection(mExternalPledgorMasterSC);

            serResp = BLLCompressor.Serialize(ref mListContainer);

            return serResp;
        }
        public string SaveExternalPledgorMaster(ExternalPledgorMasterSC vExternalPledgorMasterSC, string vUact)
        {
            string rValue = string.Empty;
            // The record and vUact reach the DAL unchanged, and its returned string is passed back
            // as is.
            rValue = new ExternalPledgorMasterDAL(CurrUserObj).SaveExternalPledgorMaster(vExternalPledgorMasterSC, vUact);
            return rValue;
        }
        public string GetPledgorDPNameList(string vDpID)
        {
            string rValue = string.Empty;
            rValue = new ExternalPledgorMasterDAL(CurrUserObj).GetPledgorDPNameList(vDpID);
            return rValue;
        }
        #region "FillData"
        /// <summary>
        /// Cast walks the reader row by row and ToList materialises all rows at once, so the reader
        /// is fully consumed by this call. No rows gives null instead of an empty list.
        /// </summary>
        private static List<ExternalPledgorMasterSC> FillExternalPledgorMasterSC(DbDataReader vDbDataReader)
        {
            List<ExternalPledgorMasterSC> mList = null;
            if (!vDbDataReader.HasRows)
                return null;


            mList = (
                            from dr in vDbDataReader.Cast<System.Data.Common.DbDataRecord>()
                            select new ExternalPledgorMasterSC()
                            {
                                CPLEDGORBOID = ReaderHelper.GetString(dr, "CPLEDGORBOID"),
                                CPLEDGORNAME = ReaderHelper.GetString(dr, "CPLEDGORNAME"),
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
