/*
 * Loads and saves clearing-member account rows through CMAccountMasterDAL, and every DAL is built
 * from the user held since construction. GetCMIDDetails lets the DAL push a data reader into a
 * callback, maps its rows with FillCMAccountMasterSC, and wraps the list in a ListContainer before
 * BLLCompressor serializes it. SaveCMIDDetails passes the record and the action code straight to
 * the DAL and returns the DAL's message string.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;
using DAL.Masters;
using DAL;
using BelmeRa.Model;


namespace BLL.Masters
{
    public sealed class CMAccountMasterBLL
    {
        private UserSC CurrUserObj { get; set; }

        #region Constructor
        public CMAccountMasterBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #endregion
        /// <summary>
        /// The list is set only inside the callback, so if the DAL never invokes it, or the reader
        /// has no rows, the container gets a null entry instead of an empty list.
        /// </summary>
        public ServiceResponse GetCMIDDetails()
        {
            ServiceResponse mServiceResponse = null;
            List<CMAccountMasterSC> mList = null;
            CMAccountMasterDAL mDAL = null;
            ListContainer pCollection = new ListContainer();
            mDAL = new CMAccountMasterDAL(CurrUserObj);
            mDAL.GetCMIDDetails((vReader) =>
            {
                mList = FillCMAccountMasterSC(vReader);
            });
            pCollection.Add(mList);
            mServiceResponse = BLLCompressor.Serialize(ref pCollection);
            return mServiceResponse;
        }

        public string SaveCMIDDetails(CMAccountMasterSC vCMAccountMasterSC, string vIUACT)
        {
            string strMsg = string.Empty;
            CMAccountMasterDAL mDAL = null;
            mDAL = new CMAccountMasterDAL(CurrUserObj);
            strMsg = mDAL.SaveCMIDDetails(vCMAccountMasterSC, vIUACT);
            return strMsg;
        }
        /// <summary>
        /// Returns null, not an empty list, when the reader has no rows. Each row's columns are
        /// looked up by name, with the clearing-house id read as an int and every other field read
        /// as a string.
        /// </summary>
        public List<CMAccountMasterSC> FillCMAccountMasterSC(DbDataReader vReader)
        {
            if (!vReader.HasRows) return null;
            List<CMAccountMasterSC> mLst = (from dr in vReader.Cast<DbDataRecord>()
                                            select new CMAccountMasterSC()
                                            {
                                                CEXCHANGEID = ReaderHelper.GetString(dr, "CEXCHANGEID"),
                                                NCLEARINGHOUSEID = ReaderHelper.GetInt32(dr, "NCLEARINGHOUSEID"),
                                                CCMID = ReaderHelper.GetString(dr, "CCMID"),
                                                CCMNAME = ReaderHelper.GetString(dr, "CCMNAME"),
                                                CTRADEID = ReaderHelper.GetString(dr, "CTRADEID"),
                                                CMPRINCIPLEACCOUNT = ReaderHelper.GetString(dr, "CMPRINCIPLEACCOUNT"),
                                                CUNIFIEDSETTACCOUNT = ReaderHelper.GetString(dr, "CUNIFIEDSETTACCOUNT"),
                                                CEARLYPAYINACCOUNT = ReaderHelper.GetString(dr, "CEARLYPAYINACCOUNT"),
                                            }).ToList();
            return mLst;
        }
    }
}
