/*
 * Lists, saves and imports barred entity records for a firm through DebarredEntityMasterDAL.
 * Listing and import both give the DAL a callback that maps the returned rows with
 * FillDebarredEntityMasterSC; the mapped list is then wrapped in a ListContainer and compressed.
 * The save returns the DAL's string reply. The user set in the constructor is a public property
 * here, and each method builds its DAL from it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DAL.Masters;
using Model.Masters;
using Model.Authentication;
using Model;
using System.Data.Common;
using DAL.DALBase;
using DAL;

namespace BLL.Masters
{
    public class DebarredEntityMasterBLL
    {
        #region Properties

        public UserSC CurrUserObj { get; set; }
        #endregion

        #region Constructor

        public DebarredEntityMasterBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #endregion

        #region Method

        /// <summary>
        /// Only the firm number is sent; the result stays null when the callback is not run or
        /// nothing matches.
        /// </summary>
        public ServiceResponse GetDebarredEntityMaster(int vFirmNumber)
        {
            ServiceResponse vServiceResponse = null;
            ListContainer vListContainer = new ListContainer();
            List<DebarredEntityMasterSC> mDebarredEntityMasterSC = null;

            DebarredEntityMasterDAL vDebarredEntityMasterDAL = new DebarredEntityMasterDAL(CurrUserObj);

            vDebarredEntityMasterDAL.GetDebarredEntityMaster(vFirmNumber, vReader => { string[] list = ReaderHelper.GetColumnNames(vReader); mDebarredEntityMasterSC = FillDebarredEntityMasterSC(vReader); });

            vListContainer.AddCollection(mDebarredEntityMasterSC);

            vServiceResponse = BLLCompressor.Serialize(ref vListContainer);
            return vServiceResponse;
        }

        /// <summary>
        /// The model and vUact go to the DAL unchecked, and its reply string is returned without
        /// change.
        /// </summary>
        public string SaveDebarredEntityMaster(DebarredEntityMasterSC vDebarredEntityMasterSC, string vUact)
        {
            string vServiceResponse = string.Empty;

            vServiceResponse = new DebarredEntityMasterDAL(CurrUserObj).SaveDebarredEntityMaster(vDebarredEntityMasterSC, vUact);

            return vServiceResponse;
        }

        /// <summary>
        /// The DAL fills vResponseResult through ref and the rows through the callback, so both
        /// come from one call. The container then holds the row list first and the message string
        /// second. With no rows the list passed in is null, and the message is added either way.
        /// </summary>
        public ServiceResponse ImportDebarred(DebarredEntityMasterSC vDebarredEntityMasterSC)
        {
            ServiceResponse vServiceResponse = null;
            string vResponseResult = string.Empty;
            ListContainer vListContainer = new ListContainer();
            List<DebarredEntityMasterSC> mDebarredEntityMasterSC = null;

            DebarredEntityMasterDAL vDebarredEntityMasterDAL = new DebarredEntityMasterDAL(CurrUserObj);

            vDebarredEntityMasterDAL.ImportDebarred(vDebarredEntityMasterSC, ref vResponseResult, vReader => { string[] list = ReaderHelper.GetColumnNames(vReader); mDebarredEntityMasterSC = FillDebarredEntityMasterSC(vReader); });

            vListContainer.AddCollection(mDebarredEntityMasterSC);

            vListContainer.Add(vResponseResult);

            vServiceResponse = BLLCompressor.Serialize(ref vListContainer);

            return vServiceResponse;
        }

        /// <summary>
        /// Public and static, so it needs no instance or user. Returns null for an empty reader.
        /// The pin code is read from the integer column NPINCODE and turned into text, so 400001
        /// becomes "400001"; all other fields keep their column types.
        /// </summary>
        public static List<DebarredEntityMasterSC> FillDebarredEntityMasterSC(DbDataReader vDbDataReader)
        {
            List<DebarredEntityMasterSC> lDebarredEntityMasterSC = null;
            if (vDbDataReader.HasRows == false) return null;

            lDebarredEntityMasterSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                            select new DebarredEntityMasterSC
                                            {
                                                CACCOUNTNAME = ReaderHelper.GetString(dr, "CACCOUNTNAME"),
                                                CADDRESS1 = ReaderHelper.GetString(dr, "CADDRESS1"),
                                                CADDRESS2 = ReaderHelper.GetString(dr, "CADDRESS2"),
                                                CADDRESS3 = ReaderHelper.GetString(dr, "CADDRESS3"),
                                                CPANNUMBER = ReaderHelper.GetString(dr, "CPANNUMBER"),
                                                CCITY = ReaderHelper.GetString(dr, "CCITY"),
                                                CPINCODE = (ReaderHelper.GetInt32(dr, "NPINCODE")).ToString(),
                                                CTELEPHONE1 = ReaderHelper.GetString(dr, "CTELEPHONE1"),
                                                CTELEPHONE2 = ReaderHelper.GetString(dr, "CTELEPHONE2"),
                                                DSTARTDATE =  ReaderHelper.GetDateTime(dr, "DSTARTDATE"),
                                                DENDDATE = ReaderHelper.GetDateTime(dr, "DENDDATE"),
                                                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                                                NDPID = ReaderHelper.GetInt32(dr, "NDPID")
                                            }).ToList();
            return lDebarredEntityMasterSC;
        }
        #endregion
    }
}
