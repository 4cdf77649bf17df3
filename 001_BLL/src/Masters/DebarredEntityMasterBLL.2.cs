/*
 * Reads, saves and imports debarred entity records for the current user. GetDebarredEntityMaster
 * and ImportDebarred each build a DebarredEntityMasterDAL from the stored user and let it call
 * back with an open reader. They map the rows through FillDebarredEntityMasterSC and return a
 * ListContainer serialized by BLLCompressor. SaveDebarredEntityMaster returns the DAL's message
 * string as is.
 */
#region INCLUDE
using System.Data;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;
using System.Data.Common;
using System.Linq;
using static DAL.DALBase;
#endregion
namespace BLL.Masters
{
    public class DebarredEntityMasterBLL
    {
    #region --Properties--       
        /// <summary>
        /// Public and settable, so the value it holds at call time, not the one given to the
        /// constructor, is what each new DAL receives.
        /// </summary>
        public UserSC CurrUserObj { get; set; }
        #endregion

        #region --Constructor--
        public DebarredEntityMasterBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }
        #endregion

        #region --Methods--
        public ServiceResponse GetDebarredEntityMaster(int vFirmNumber)
        {
            ServiceResponse vServiceResponse = null;
            ListContainer vContainer = new ListContainer();
            List<BelmeRa.Model.Masters.DebarredEntityMasterSC> mDebarredEntityMasterSC = null;
            DAL.Masters.DebarredEntityMasterDAL vClientMasterDAL = new DAL.Masters.DebarredEntityMasterDAL(CurrUserObj);
            vClientMasterDAL.GetDebarredEntityMaster(vFirmNumber, delegate(DbDataReader vReader)
            {
                string[] mColumnNames = ReaderHelper.GetColumnNames(vReader);
                mDebarredEntityMasterSC = FillDebarredEntityMasterSC(vReader);
            });
            // The list is added with no null check, so an empty result set puts a null entry in
            // the container.
            vContainer.AddCollection(mDebarredEntityMasterSC);
            vServiceResponse = BLLCompressor.Serialize<ListContainer>(ref vContainer);
            return vServiceResponse;
        }
        public string SaveDebarredEntityMaster(BelmeRa.Model.Masters.DebarredEntityMasterSC vDebarredEntityMasterSC, string vUact)
        {
            string vMessage = string.Empty;
            // vUact goes straight to the DAL; this method does not read it.
            vMessage = new DAL.Masters.DebarredEntityMasterDAL(CurrUserObj).SaveDebarredEntityMaster(vDebarredEntityMasterSC, vUact);
            return vMessage;
        }
        public ServiceResponse ImportDebarred(BelmeRa.Model.Masters.DebarredEntityMasterSC vDebarredEntityMasterSC)
        {
            ServiceResponse vServiceResponse = null;
            string vMessage = string.Empty;
            ListContainer vContainer = new ListContainer();
            List<BelmeRa.Model.Masters.DebarredEntityMasterSC> mDebarredEntityMasterSC = null;
            DAL.Masters.DebarredEntityMasterDAL vClientMasterDAL = new DAL.Masters.DebarredEntityMasterDAL(CurrUserObj);
            // vMessage is passed by ref so the DAL can set it. It is read only after the call
            // returns, and by then the callback has filled the list.
            vClientMasterDAL.ImportDebarred(vDebarredEntityMasterSC, ref vMessage, delegate(DbDataReader vReader)
            {
                string[] mColumnNames = ReaderHelper.GetColumnNames(vReader);
                mDebarredEntityMasterSC = FillDebarredEntityMasterSC(vReader);
            });
            // The container holds the list first and the message string second, and a reader of
            // the response must take them in that order.
            vContainer.AddCollection(mDebarredEntityMasterSC);
            vContainer.Add(vMessage);
            vServiceResponse = BLLCompressor.Serialize<ListContainer>(ref vContainer);
            return vServiceResponse;
        }


        /// <summary>
        /// Public and static, so the mapping needs no instance. It returns null, not an empty list,
        /// when the current result set has no rows.
        /// </summary>
        public static List<DebarredEntityMasterSC> FillDebarredEntityMasterSC(DbDataReader vDbDataReader)
        {
            List<DebarredEntityMasterSC> vClientList = null;
            if (!vDbDataReader.HasRows) { return null; }
            vClientList = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                           select new DebarredEntityMasterSC
                           {
                               CACCOUNTNAME = ReaderHelper.GetString(dr, "CACCOUNTNAME"),
                               CADDRESS1 = ReaderHelper.GetString(dr, "CADDRESS1"),
                               CADDRESS2 = ReaderHelper.GetString(dr, "CADDRESS2"),
                               CADDRESS3 = ReaderHelper.GetString(dr, "CADDRESS3"),
                               CPANNUMBER = ReaderHelper.GetString(dr, "CPANNUMBER"),
                               CCITY = ReaderHelper.GetString(dr, "CCITY"),
                               CPINCODE = ReaderHelper.GetInt32(dr, "NPINCODE").ToString(),
                               CTELEPHONE1 = ReaderHelper.GetString(dr, "CTELEPHONE1"),
                               CTELEPHONE2= ReaderHelper.GetString(dr, "CTELEPHONE2"),
                               DSTARTDATE = ReaderHelper.GetDateTime(dr, "DSTARTDATE"),
                               DENDDATE = ReaderHelper.GetDateTime(dr, "DENDDATE"),
                               NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                               NDPID = ReaderHelper.GetInt64(dr, "NDPID")
                           }).ToList();
            return vClientList;
        }
}
        #endregion

}
