/*
 * Reconciles each client's transaction balance against holdings per ISIN and summarises how many
 * rows match for each depository participant id. The DAL returns two result sets: detail rows with
 * their difference, then the list of participant ids. Statistics are not read from the database:
 * each one is counted in memory from the detail list mapped first. That is why the detail mapping
 * must run before the statistics mapping.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.ServiceModel;
using Model;
using Model.Transactions;
using Model.Settlement;
using Model.Import;
using System.Data.Common;

namespace BLL
{
    public sealed class RecoTranHoldingDP57BLL
    {

        private Model.Authentication.UserSC CurrUserObj { get; set; }
        public RecoTranHoldingDP57BLL(Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        /// <summary>
        /// Returns a container holding the detail rows and then the per-participant statistics for
        /// the firm and compare date.
        /// </summary>
        public Model.ServiceResponse getRecoTranHoldingDp57(int vFirmnumber, string vCompareDate)
        {
            List<Model.Import.RecoTranHoldingStatistics> mRecoTranHoldingStatistics = null;

            List<Model.Import.RecoTranHoldingDP57SC> mRecoTranHoldingDP57 = null;
            DAL.RecoTranHoldingDP57DAL mRecoTranHoldingDP57DAL = null;
            Model.ServiceResponse mServiceResponse = null;
            Model.ListContainer mListContainer = null;

            mRecoTranHoldingDP57DAL = new DAL.RecoTranHoldingDP57DAL(CurrUserObj);
            mRecoTranHoldingStatistics = new List<Model.Import.RecoTranHoldingStatistics>();
            mListContainer = new Model.ListContainer();

            mRecoTranHoldingDP57DAL.GetRecoTranHoldingDp57(vFirmnumber, vCompareDate, vReader =>
            {
                mRecoTranHoldingDP57 = FillRecoTranHoldingDP57SC(vReader);
                // Moves to the participant id result set. FillRecordStatistics also needs the
                // detail list already built from the first set.
                vReader.NextResult();
                mRecoTranHoldingStatistics = FillRecordStatistics(vReader, mRecoTranHoldingDP57 ?? new List<Model.Import.RecoTranHoldingDP57SC>());
            });
            mListContainer.AddCollection(new object[] {
                    mRecoTranHoldingDP57,mRecoTranHoldingStatistics
                });
            mServiceResponse = Utility.BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }
        /// <summary>
        /// Passes firm and date straight to the DAL and returns its string unchanged.
        /// </summary>
        public string GetLastComparedDate(int vFirmnumber, string vLastCompareDate)
        {
            string mLastComparedDate = string.Empty;
            DAL.RecoTranHoldingDP57DAL mRecoTranHoldingDP57DAL = new DAL.RecoTranHoldingDP57DAL(CurrUserObj);
            mLastComparedDate = mRecoTranHoldingDP57DAL.GetLastComparedDate(vFirmnumber, vLastCompareDate);
            return mLastComparedDate;
        }
        /// <summary>
        /// For each participant id row, it counts detail rows with the same ndpid. Rows with
        /// ndifference exactly 0 are successes and all others failures. Both percentages are
        /// rounded to three decimals. Example: 8 rows for an id, 6 of them with zero difference,
        /// gives 75 and 25. An id with no detail rows gives zero counts and NaN percentages,
        /// because double 0/0 does not throw.
        /// </summary>
        public static List<Model.Import.RecoTranHoldingStatistics> FillRecordStatistics(DbDataReader vDbDataReader, List<Model.Import.RecoTranHoldingDP57SC> mRecoTranHoldingDP57)
        {
            List<Model.Import.RecoTranHoldingStatistics> mRecoTranHoldingStatistics = null;
            if (!vDbDataReader.HasRows) return null;
            mRecoTranHoldingStatistics = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                          select new Model.Import.RecoTranHoldingStatistics
                                          {
                                              nDpId = ReaderHelper.GetInt64(dr, "nDpId"),
                                              ntotalrecords = (from x in mRecoTranHoldingDP57 where x.ndpid == ReaderHelper.GetInt64(dr, "nDpId") select x).Count(),
                                              nsuccessfulrecords = (from x in mRecoTranHoldingDP57 where x.ndifference == 0 && x.ndpid == ReaderHelper.GetInt64(dr, "nDpId") select x).Count(),
                                              nunsuccessfulrecords = (from x in mRecoTranHoldingDP57 where x.ndifference != 0 && x.ndpid == ReaderHelper.GetInt64(dr, "nDpId") select x).Count(),
                                              nsuccesspercent = Math.Round(Convert.ToDouble((from x in mRecoTranHoldingDP57 where x.ndifference == 0 && x.ndpid == ReaderHelper.GetInt64(dr, "nDpId") select x).Count()) * 100 / Convert.ToDouble((from x in mRecoTranHoldingDP57 where x.ndpid == ReaderHelper.GetInt64(dr, "nDpId") select x).Count()), 3),
                                              nunsuccesspercent = Math.Round(Convert.ToDouble((from x in mRecoTranHoldingDP57 where x.ndifference != 0 && x.ndpid == ReaderHelper.GetInt64(dr, "nDpId") select x).Count()) * 100 / Convert.ToDouble((from x in mRecoTranHoldingDP57 where x.ndpid == ReaderHelper.GetInt64(dr, "nDpId") select x).Count()), 3)
                                          }).ToList();

            return mRecoTranHoldingStatistics;
        }
        /// <summary>
        /// Maps the reconciliation detail rows. It returns null when the result set is empty.
        /// </summary>
        public static List<Model.Import.RecoTranHoldingDP57SC> FillRecoTranHoldingDP57SC(DbDataReader vDbDataReader)
        {
            List<Model.Import.RecoTranHoldingDP57SC> mRecoTranHoldingDP57 = null;
            if (!vDbDataReader.HasRows) return null;
            // Column names let the transaction balance and holding quantity columns be read as
            // nullable values, while NDIFFERENCE is always read as a plain double.
            string[] mColumn = ReaderHelper.GetColumnNames(vDbDataReader);
            mRecoTranHoldingDP57 = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                    select new Model.Import.RecoTranHoldingDP57SC
                                    {
                                        ndpid = ReaderHelper.GetInt32(dr, "ndpid"),
                                        cclientboid = ReaderHelper.GetString(dr, "cclientboid"),
                                        cclientname = ReaderHelper.GetString(dr, "cclientname"),
                                        cisincode = ReaderHelper.GetString(dr, "cisincode"),
                                        cisinshortname = ReaderHelper.GetString(dr, "cisinshortname"),
                                        ntranbalance = ReaderHelper.TryGetNullableDouble(dr, "NTRANBALANCE", mColumn),
                                        nholdingqty = ReaderHelper.TryGetNullableDouble(dr, "NHOLDINGQTY", mColumn),
                                        ndifference = ReaderHelper.GetDouble(dr, "NDIFFERENCE")

                                    }).ToList();
            return mRecoTranHoldingDP57;
        }
    }
}
