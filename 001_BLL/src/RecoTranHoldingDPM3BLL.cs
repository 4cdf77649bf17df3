/*
 * Loads the DPM3 holding reconciliation for a firm and a comparison date and returns it as a
 * serialized ListContainer. The DAL hands an open reader to a callback, and
 * FillRecoTranHoldingDPM3SC maps each row into a RecoTranHoldingDPM3SC. Each row pairs the
 * cback/nback columns with the matching ccdsl/ncdsl columns for client, ISIN, quantity, hold type
 * and file type.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DAL;
using Model.Import;
using Model.Authentication;
using Model;

namespace BLL
{
    public sealed class RecoTranHoldingDPM3BLL
    {
        UserSC CurrUserObj { get; set; }

        public RecoTranHoldingDPM3BLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        public ServiceResponse getRecoTranHoldingDpm3(int vFirmnumber,string vCompareDate)
        {
            RecoTranHoldingDPM3DAL lObjUserDAL;
            ServiceResponse lObjServiceResponse = null;
            ListContainer lObjListContainer = null;
            List<RecoTranHoldingDPM3SC> mRecoTranHoldingDPM3 = null;

            lObjUserDAL = new RecoTranHoldingDPM3DAL(CurrUserObj);
            lObjListContainer = new ListContainer();

            // vCompareDate is passed on as a string unchanged, so its format is whatever the DAL
            // expects.
            lObjUserDAL.GetRecoTranHoldingDpm3(vFirmnumber,vCompareDate, new DAL.DALBase.BorrowReader(r =>
            {
                mRecoTranHoldingDPM3 = FillRecoTranHoldingDPM3SC(r);
            }));

            // AddCollection receives null when there are no rows or the callback never ran; this
            // method makes no empty-result check before serializing.
            lObjListContainer.AddCollection(mRecoTranHoldingDPM3);
            lObjServiceResponse = BLLCompressor.Serialize<ListContainer>(ref lObjListContainer);
            return lObjServiceResponse;
        }

        /// <summary>
        /// Public and static, so it can map any reader with these ten columns, not only the one
        /// from this class's DAL call.
        /// </summary>
        public static List<RecoTranHoldingDPM3SC> FillRecoTranHoldingDPM3SC(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<RecoTranHoldingDPM3SC> lTModal = null;

            if (vDbDataReader.HasRows)
            {
                lTModal = (vDbDataReader.Cast<System.Data.Common.DbDataRecord>().Select(dr => new RecoTranHoldingDPM3SC()
               {                  
                   cbackclientboid = ReaderHelper.GetString(dr, "cbackclientboid"),
                   cbackisincode = ReaderHelper.GetString(dr, "cbackisincode"),
                   nbackholdqty = ReaderHelper.GetInt32(dr, "nbackholdqty"),
                   nbackholdtype = ReaderHelper.GetInt32(dr, "nbackholdtype"),
                   nbackfiletype = ReaderHelper.GetInt32(dr, "nbackfiletype"),
                   ccdslclientboid = ReaderHelper.GetString(dr, "ccdslclientboid"),
                   ccdslisincode = ReaderHelper.GetString(dr, "ccdslisincode"),
                   ncdslholdqty = ReaderHelper.GetInt32(dr, "ncdslholdqty"),
                   ncdslholdtype = ReaderHelper.GetInt32(dr, "ncdslholdtype"),
                   ncdslfiletype = ReaderHelper.GetInt32(dr, "ncdslfiletype")
               }).ToList());
            }

            // Returns null rather than an empty list when the reader has no rows.
            return (lTModal == null ? null : lTModal);

        }

    }
}
