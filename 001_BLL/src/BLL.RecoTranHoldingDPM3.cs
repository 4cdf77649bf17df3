/*
 * Builds the DPM3 holding reconciliation response for one firm and compare date. The DAL runs the
 * query and passes its reader to a callback, which maps the single result set into rows. The list
 * is then wrapped in a ListContainer and serialized by BLLCompressor.Serialize.
 */
#region "Using"
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Data.SqlClient;
using BelmeRa.Model;
using BelmeRa.Model.Import;
using DAL;
#endregion

namespace BLL
{
    public sealed class RecoTranHoldingDPM3BLL
    {
        #region Property

        private BelmeRa.Model.Authentication.UserSC CurrUserObj { get; set; }

        #endregion

        #region Constructors

        public RecoTranHoldingDPM3BLL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #endregion

        #region Methods

        public ServiceResponse getRecoTranHoldingDpm3(int vFirmnumber, string vCompareDate)
        {
            List<RecoTranHoldingDPM3SC> mRecoTranHoldingDPM3 = null;

            RecoTranHoldingDPM3DAL mDAL = null;
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = null;

            mDAL = new RecoTranHoldingDPM3DAL(CurrUserObj);
            mListContainer = new ListContainer();

            mDAL.GetRecoTranHoldingDpm3(vFirmnumber, vCompareDate, (vReader) =>
            {
                // An empty result set assigns null here, and AddCollection then receives null. It
                // also stays null if the callback does not run, since the variable starts null.
                mRecoTranHoldingDPM3 = FillRecoTranHoldingDPM3SC(vReader);
            });
            mListContainer.AddCollection(mRecoTranHoldingDPM3);

            // Serialize adds the container's Indexer unless both pass-through flags are "N", and
            // payloads over 1,000,000 bytes come back zipped.
            mServiceResponse = BLLCompressor.Serialize<ListContainer>(ref mListContainer);
            return mServiceResponse;
        }

        public static List<RecoTranHoldingDPM3SC> FillRecoTranHoldingDPM3SC(DbDataReader vDbDataReader)
        {
            List<RecoTranHoldingDPM3SC> mlistRecoTranHoldingDPM3SC = null;
            if (!vDbDataReader.HasRows) return null;

            // Each row carries the back values and the cdsl values side by side. Client BO id and
            // ISIN code are strings, and quantity, hold type and file type are Int32 on both
            // sides.
            mlistRecoTranHoldingDPM3SC = vDbDataReader
                .Cast<DbDataRecord>()
                .Select(dr => new RecoTranHoldingDPM3SC()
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
                })
                .ToList();

            return mlistRecoTranHoldingDPM3SC;
        }

        #endregion
    }
}
