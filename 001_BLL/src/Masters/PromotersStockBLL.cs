/*
 * Reads promoter holdings and their securities for a firm and client code and packs both into a
 * compressed list container. It also saves promoter holdings after swapping the uploaded file name
 * for what GenerateCSVFile returns. The data layer runs a callback against a reader with two
 * result sets, promoter rows first and ISIN rows second. The client code passed in decides whether
 * the first set is mapped or skipped.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DAL.DALBase;
using Model.Masters;
using Model;
using Model.Authentication;
using System.Data.Common;

namespace BLL.Masters
{
    public class PromotersStockBLL
    {
        #region Properties

        private UserSC CurrUserObj { get; set; }

        #endregion Properties

        #region Constructor

        public PromotersStockBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #endregion Constructor

        #region Functions

        public ServiceResponse GetPromotersStock(int vFirmnumber, string vClientBOID)
        {
            ServiceResponse _rese = null;
            ListContainer _LisCont = new ListContainer();
            List<PromotersStockSC> mPromotersStockSC = null;
            List<PromotersStockISINSC> mPromotersStockISINSC = null;
            DAL.Masters.PromotersStockDAL _dal = new DAL.Masters.PromotersStockDAL(CurrUserObj);
            
            _dal.GetPromotersStock(vFirmnumber, vClientBOID, reader =>
            {
                // A client code of exactly one space maps both sets. Any other value moves past
                // the promoter rows, leaving that list null, and maps only the securities.
                if (vClientBOID == " ")
                {
                    mPromotersStockSC = FillPromotersStockSC(reader);
                    reader.NextResult();
                    mPromotersStockISINSC = FillISINDetailsSC(reader);
                }
                else
                {
                    reader.NextResult();
                    mPromotersStockISINSC = FillISINDetailsSC(reader);
                }

            });
            // The promoter list goes first and the securities second. Either may be null, when its
            // set was skipped or had no rows.
            _LisCont.AddCollection(new object[] {mPromotersStockSC,mPromotersStockISINSC });
            _rese = BLLCompressor.Serialize<ListContainer>(ref _LisCont);
            return _rese;
        }

        public string SavePromotersStock(PromotersStockParam vPromotersStockParam, string vUact)
        {
            string _result = string.Empty;
            // The file name is replaced with what GenerateCSVFile returns before the parameters
            // reach the data layer, and vUact is passed through unchanged.
            vPromotersStockParam.FileName = UploadFileBLL.GenerateCSVFile(vPromotersStockParam.FileName);
            DAL.Masters.PromotersStockDAL _dal = new DAL.Masters.PromotersStockDAL(CurrUserObj);
            _result = _dal.SavePromotersStock(vPromotersStockParam,vUact);
            return _result;
        }

        #endregion Functions

        #region Private Functions

        private static List<PromotersStockSC> FillPromotersStockSC(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<PromotersStockSC> _ODrStockSC = null;

            // A set with no rows gives null, not an empty list, and that null is still packed by
            // the caller.
            if (!vDbDataReader.HasRows) return null;
            _ODrStockSC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                           select new PromotersStockSC()
                           { 
                               // Firm number is read as a 16-bit value and DP id as a 64-bit value in this mapping.
                               NFIRMNUMBER = ReaderHelper.GetInt16(dr, "NFIRMNUMBER"),
                               CLIENTBOID = ReaderHelper.GetString(dr, "CLIENTBOID"),
                               CLIENTNAME = ReaderHelper.GetString(dr, "CLIENTNAME"),
                               NDPID = ReaderHelper.GetInt64(dr, "NDPID")
                           }).ToList();
            return _ODrStockSC;
        }
        private static List<PromotersStockISINSC> FillISINDetailsSC(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<PromotersStockISINSC> _ODrISINSC = null;

            if (!vDbDataReader.HasRows) return null;
            _ODrISINSC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                           select new PromotersStockISINSC()
                           {
                               // Column and property names differ here: CISINCODE fills CISIN and
                               // CISINSHORTNAME fills CISINNAME.
                               CISIN = ReaderHelper.GetString(dr, "CISINCODE"),
                               CISINNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME")
                           }).ToList();
            return _ODrISINSC;
        }

        #endregion Private Functions
    
    }
}
