/*
 * Loads a firm's promoter stock data and saves promoter stock uploads. The DAL reader's result
 * sets are turned into typed lists. GetPromotersStock hands a callback to PromotersStockDAL, which
 * reads client rows from the first result set and ISIN rows from the second. Both lists are packed
 * into one ListContainer and serialized by BLLCompressor. SavePromotersStock replaces the uploaded
 * file name with the one UploadFileBLL returns before the DAL save. Each fill helper returns null,
 * not an empty list, when its result set has no rows.
 */
using DAL;
using static DAL.DALBase;
using DAL.Masters;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace BLL.Masters
{
    public class PromotersStockBLL  
    {
        /// <summary>
        /// User context passed to both PromotersStockDAL objects this class creates, in the load
        /// and in the save.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        public PromotersStockBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        public ServiceResponse GetPromotersStock(int vFirmnumber, string vClientBOID)
        {
            ServiceResponse ReturnData = null;
            ListContainer mList = new ListContainer();
            List<PromotersStockSC> mPromotersStockSC = null;
            List<PromotersStockISINSC> mPromotersStockISINSC = null;     

            PromotersStockDAL Obj = new PromotersStockDAL(CurrUserObj);
            Obj.GetPromotersStock(vFirmnumber, vClientBOID, (vReader) =>
                            {
                                // A client BOID of exactly one space selects the full load: client
                                // rows from the first result set, then ISIN rows from the second.
                                // Any other value skips the first set with NextResult, so
                                // mPromotersStockSC stays null and only ISIN rows come back.
                                if (vClientBOID == " ")
                                {
                                    mPromotersStockSC = FillPromotersStockSC(vReader);
                                    vReader.NextResult();
                                    mPromotersStockISINSC = FillISINDetailsSC(vReader);
                                }
                                else
                                {
                                    vReader.NextResult();
                                    mPromotersStockISINSC = FillISINDetailsSC(vReader);
                                }
                            });           
            mList.AddCollection(mPromotersStockSC,mPromotersStockISINSC);
            ReturnData = BLLCompressor.Serialize(ref mList);
            return ReturnData;
        }

        public string SavePromotersStock(PromotersStockParam vPromotersStockParam, string vUact)
        {
            string mReturnValue = string.Empty;
            // GenerateCSVFile's return value replaces FileName on the parameter object, so the DAL
            // save receives the generated name, not the uploaded one.
            vPromotersStockParam.FileName = UploadFileBLL.GenerateCSVFile(vPromotersStockParam.FileName);
            mReturnValue = new PromotersStockDAL(CurrUserObj).SavePromotersStock(vPromotersStockParam, vUact);
            return mReturnValue;
        }

        private static List<PromotersStockSC> FillPromotersStockSC(DbDataReader vDbDataReader)
        {
            List<PromotersStockSC> mPromotersStockSC = null;
            // An empty result set gives null rather than an empty list, and that null goes into
            // the container unchanged.
            if (!vDbDataReader.HasRows) return null;

            {
                mPromotersStockSC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                               select new PromotersStockSC
                               {
                                   NFIRMNUMBER = ReaderHelper.GetInt16(dr, "NFIRMNUMBER"),
                                   CLIENTBOID = ReaderHelper.GetString(dr, "CLIENTBOID"),
                                   CLIENTNAME = ReaderHelper.GetString(dr, "CLIENTNAME"),
                                   NDPID = ReaderHelper.GetInt64(dr, "NDPID"),                                   
                               }).ToList();
                return mPromotersStockSC;
            }
        }

        private static List<PromotersStockISINSC> FillISINDetailsSC(DbDataReader vDbDataReader)
        {
            List<PromotersStockISINSC> mPromotersStockISINSC = null;
            if (!vDbDataReader.HasRows) return null;

            {
                mPromotersStockISINSC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                               select new PromotersStockISINSC
                               {
                                   // Only two columns are mapped here: CISINCODE into CISIN and
                                   // CISINSHORTNAME into CISINNAME.
                                   CISIN = ReaderHelper.GetString(dr, "CISINCODE"),
                                   CISINNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME")                                  
                               }).ToList();
                return mPromotersStockISINSC;
            }
        }
    }
}
