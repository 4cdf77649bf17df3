/*
 * Reads and saves clearing member account details through CMAccountMasterDAL, using the user given
 * to the constructor for every DAL object it creates. Reads map each row with
 * FillCMAccountMasterSC and return the list as a compressed response. Saves pass the model and
 * action code straight to the DAL and return its string result unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Model.Authentication;
using DAL.Masters;
using Model.Masters;
using Model;
using DAL.Common;
using Model.Global;
using DAL;
using DAL.DALBase;
using System.Data.Common;


namespace BLL.Masters
{
    public sealed class CMAccountMasterBLL
    {
        #region Properties

        private UserSC CurrUserObj { get; set; }

        #endregion

        #region Constructor

        public CMAccountMasterBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        #endregion

        public ServiceResponse GetCMIDDetails()
        {
            ServiceResponse vServiceResponse = null;
            List<CMAccountMasterSC> mList = null;
            ListContainer vListContainer = new ListContainer();

            CMAccountMasterDAL mCMAccountMasterDAL = new CMAccountMasterDAL(CurrUserObj);


            // The callback overwrites mList, so if it is never called or the reader has no rows,
            // the container receives null.
            mCMAccountMasterDAL.GetCMIDDetails( vReader => mList = FillCMAccountMasterSC(vReader));

             vListContainer.Add(mList);


             vServiceResponse = BLLCompressor.Serialize(ref vListContainer);

            return vServiceResponse;
        }

        /// <summary>
        /// No checks are made here; the model and vIUACT reach the DAL exactly as received.
        /// </summary>
        public string SaveCMIDDetails(CMAccountMasterSC vCMAccountMasterSC, string vIUACT)
        {
            string vServiceResponse = string.Empty;

            CMAccountMasterDAL mCMAccountMasterDAL = new CMAccountMasterDAL(CurrUserObj);

            vServiceResponse = mCMAccountMasterDAL.SaveCMIDDetails(vCMAccountMasterSC, vIUACT);

            return vServiceResponse;
        }


       /// <summary>
       /// Returns null rather than an empty list when the reader has no rows. Otherwise the reader
       /// is read to its end, and each record becomes one CMAccountMasterSC with exchange, clearing
       /// house, trading and account columns.
       /// </summary>
       public List<CMAccountMasterSC> FillCMAccountMasterSC(DbDataReader vReader)
        {
            if (vReader.HasRows == false) return null;

                List<CMAccountMasterSC> mList = (from dr in vReader.Cast<DbDataRecord>()
                                 select new CMAccountMasterSC 
                                 { 
                                     NEXCHANGEID=ReaderHelper.GetInt32(dr,"NEXCHANGEID"),
                                     NCLEARINGHOUSEID = ReaderHelper.GetInt32(dr, "NCLEARINGHOUSEID"),
                                     CCMID = ReaderHelper.GetString(dr, "CCMID"),
                                     CCMNAME = ReaderHelper.GetString(dr, "CCMNAME"),
                                     CTRADEID = ReaderHelper.GetString(dr, "CTRADEID"),
                                     CMPRINCIPLEACCOUNT = ReaderHelper.GetString(dr, "CMPRINCIPLEACCOUNT"),
                                     CUNIFIEDSETTACCOUNT = ReaderHelper.GetString(dr, "CUNIFIEDSETTACCOUNT"),
                                     CEARLYPAYINACCOUNT = ReaderHelper.GetString(dr, "CEARLYPAYINACCOUNT")
                                 }).ToList();

            return mList;

        }
    }
}
