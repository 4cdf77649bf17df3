/*
 * Builds the DP57 holding reconciliation response for one firm and compare date. The DAL passes a
 * reader to a callback. Its first result set becomes detail rows, and its second becomes per-DP-id
 * statistics counted from those rows. Both lists go into a ListContainer sent through
 * BLLCompressor.Serialize. GetLastComparedDate hands its arguments straight to the DAL.
 */
#region "Using"
using System;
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
    public sealed class RecoTranHoldingDP57BLL
    {
        #region Property

        private BelmeRa.Model.Authentication.UserSC CurrUserObj { get; set; }

        #endregion

        #region Constructors

        public RecoTranHoldingDP57BLL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #endregion

        #region Methods

        public ServiceResponse getRecoTranHoldingDp57(int vFirmnumber, string vCompareDate)
        {
            List<RecoTranHoldingDP57SC> mRecoTranHoldingDP57 = null;
            List<RecoTranHoldingStatistics> mRecoTranHoldingStatistics = null;
            RecoTranHoldingDP57DAL mDAL = null;
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = null;

            mDAL = new RecoTranHoldingDP57DAL(CurrUserObj);
            // The container keeps this empty list only if the callback does not run. The callback
            // replaces it, with null when the second set has no rows.
            mRecoTranHoldingStatistics = new List<RecoTranHoldingStatistics>();
            mListContainer = new ListContainer();

            // The first result set is fully read by ToList before NextResult moves on. An empty
            // first set returns null, so the statistics are counted against an empty list instead.
            mDAL.GetRecoTranHoldingDp57(vFirmnumber, vCompareDate, (vReader) =>
            {
                mRecoTranHoldingDP57 = FillRecoTranHoldingDP57SC(vReader);
                vReader.NextResult();
                mRecoTranHoldingStatistics = FillRecordStatistics(vReader, mRecoTranHoldingDP57 ?? new List<RecoTranHoldingDP57SC>());
            });
            mListContainer.AddCollection(mRecoTranHoldingDP57, mRecoTranHoldingStatistics);

            mServiceResponse = BLLCompressor.Serialize<ListContainer>(ref mListContainer);
            return mServiceResponse;
        }

        public string GetLastComparedDate(int vFirmnumber, string vLastCompareDate)
        {
            var mDAL = new DAL.RecoTranHoldingDP57DAL(CurrUserObj);
            var mCompareDate = string.Empty;
            mCompareDate = mDAL.GetLastComparedDate(vFirmnumber, vLastCompareDate);
            return mCompareDate;
        }

        public static List<RecoTranHoldingStatistics> FillRecordStatistics(DbDataReader vDbDataReader, List<RecoTranHoldingDP57SC> mRecoTranHoldingDP57)
        {
            List<RecoTranHoldingStatistics> mlistRecoTranHoldingStatistics = null;
            if (!vDbDataReader.HasRows) return null;

            // The second result set supplies only DP ids, and every figure is counted from the
            // detail list, where a zero ndifference means successful. Example: 8 detail rows for a
            // DP id, 6 of them with zero difference, give 8, 6, 2, 75 and 25. A DP id with no
            // detail rows divides 0 by 0 in double arithmetic, giving NaN percentages.
            mlistRecoTranHoldingStatistics = vDbDataReader
                .Cast<DbDataRecord>()
                .Select(dr => new RecoTranHoldingStatistics()
                {
                    nDpId = ReaderHelper.GetInt64(dr, "nDpId"),
                    ntotalrecords = mRecoTranHoldingDP57.Count(x => x.ndpid == ReaderHelper.GetInt64(dr, "nDpId")),
                    nsuccessfulrecords = mRecoTranHoldingDP57.Count(x => x.ndifference == 0 && x.ndpid == ReaderHelper.GetInt64(dr, "nDpId")),
                    nunsuccessfulrecords = mRecoTranHoldingDP57.Count(x => x.ndifference != 0 && x.ndpid == ReaderHelper.GetInt64(dr, "nDpId")),
                    nsuccesspercent = Math.Round((Convert.ToDouble(mRecoTranHoldingDP57.Count(x => x.ndifference == 0 && x.ndpid == ReaderHelper.GetInt64(dr, "nDpId"))) * 100) / Convert.ToDouble(mRecoTranHoldingDP57.Count(x => x.ndpid == ReaderHelper.GetInt64(dr, "nDpId"))), 3),
                    nunsuccesspercent = Math.Round((Convert.ToDouble(mRecoTranHoldingDP57.Count(x => x.ndifference != 0 && x.ndpid == ReaderHelper.GetInt64(dr, "nDpId"))) * 100) / Convert.ToDouble(mRecoTranHoldingDP57.Count(x => x.ndpid == ReaderHelper.GetInt64(dr, "nDpId"))), 3),
                })
                .ToList();

            return mlistRecoTranHoldingStatistics;
        }
        public static List<RecoTranHoldingDP57SC> FillRecoTranHoldingDP57SC(DbDataReader vDbDataReader)
        {
            string[] mColumn;
            List<RecoTranHoldingDP57SC> mlistRecoTranHoldingDP57SC = null;
            if (!vDbDataReader.HasRows) return null;
            mColumn = ReaderHelper.GetColumnNames(vDbDataReader);
            // Most fields are read by name. The two balance fields go through TryGetNullableDouble
            // with the column list fetched once above, while ndifference, which drives the success
            // split, is read with GetDouble.
            mlistRecoTranHoldingDP57SC = vDbDataReader
                .Cast<DbDataRecord>()
                .Select(dr => new RecoTranHoldingDP57SC()
                {
                    ndpid = ReaderHelper.GetInt64(dr, "ndpid"),
                    cclientboid = ReaderHelper.GetString(dr, "cclientboid"),
                    cclientname = ReaderHelper.GetString(dr, "cclientname"),
                    cisincode = ReaderHelper.GetString(dr, "cisincode"),
                    cisinshortname = ReaderHelper.GetString(dr, "cisinshortname"),
                    ntranbalance = ReaderHelper.TryGetNullableDouble(dr, "NTRANBALANCE", mColumn),
                    nholdingqty = ReaderHelper.TryGetNullableDouble(dr, "NHOLDINGQTY", mColumn),
                    ndifference = ReaderHelper.GetDouble(dr, "NDIFFERENCE")
                })
                .ToList();
            return mlistRecoTranHoldingDP57SC;
        }

        #endregion
    }
}
