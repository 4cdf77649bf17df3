/*
 * Fetches the quarter list and per-quarter firm figures through STPIQuarterlyReportDAL, maps the
 * returned rows into report objects, and returns them as a serialized ServiceResponse. Each public
 * method creates a DAL with the stored user and passes it a callback that runs one of the static
 * fill methods on the open reader. The mapped list is then added to a ListContainer, which
 * BLLCompressor serializes. The fill methods return null when there are no rows, so a null
 * collection can reach the container.
 */
using System.Collections.Generic;

using System.Data.Common;

using System.Linq;

using DAL.DALBase;

using Model;

using Model.Authentication;

using Model.InspectionReports;

using BelmeRa.DAL.InspectionReports;

namespace BLL.InspectionReports
{
    public class STPIQuarterlyReportBLL
    {
        /// <summary>
        /// Set once in the constructor and handed to every DAL instance this class creates.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        public STPIQuarterlyReportBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        public ServiceResponse GetQuarterList(STPIQuarterlyReportSC vSTPIQuarterlyReportSC)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mlistContainer = new ListContainer();
            List<STPIQuarterListSC> mSTPIQuarterlyListSC = null;
            ComboBoxSource mComboBoxSource = new ComboBoxSource();
            STPIQuarterlyReportDAL mSTPIQuarterlyReportDAL = new STPIQuarterlyReportDAL(CurrUserObj);
            // The list is only assigned inside the callback, so it stays null if the DAL never
            // invokes it.
            mSTPIQuarterlyReportDAL.GetQuarterList(vSTPIQuarterlyReportSC, (vReader) =>
            {
                mSTPIQuarterlyListSC = FillQuarterList(vReader);
            });
            mlistContainer.AddCollection(mSTPIQuarterlyListSC);
            mServiceResponse = BLLCompressor.Serialize(ref mlistContainer);
            return mServiceResponse;
        }

        public ServiceResponse GetQuarterlyData(STPIQuarterlyReportSC vSTPIQuarterlyReportSC)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mlistContainer = new ListContainer();
            // The empty list is replaced by the callback's result, which is null when the query
            // returns no rows.
            List<STPIQuarterlyReportSC> mSTPIQuarterlyReportSC = new List<STPIQuarterlyReportSC>();
            STPIQuarterlyReportDAL mSTPIQuarterlyReportDAL = new STPIQuarterlyReportDAL(CurrUserObj);
            mSTPIQuarterlyReportDAL.GetQuarterlyData(vSTPIQuarterlyReportSC, (vReader) =>
            {
                mSTPIQuarterlyReportSC = FillGetQuarterlyData(vReader);
                // Only the first result set is mapped, and this call moves the reader past it once
                // that mapping has finished.
                vReader.NextResult();
            });
            mlistContainer.AddCollection(mSTPIQuarterlyReportSC);
            mServiceResponse = BLLCompressor.Serialize(ref mlistContainer);
            return mServiceResponse;
        }

        #region Private Fill Method

        /// <summary>
        /// Reads NQTR and CQTRDESC from each row into one STPIQuarterListSC per row.
        /// </summary>
        public static List<STPIQuarterListSC> FillQuarterList(DbDataReader vDbDataReader)
        {
            List<STPIQuarterListSC> mSTPIQuarterlyListSC = null;
            // An empty result gives null rather than an empty list.
            if (!vDbDataReader.HasRows)
                return null;
            else
            {
                // ToList forces every row to be read immediately, while the reader is still open
                // inside the DAL callback. A deferred query would only be enumerated after the
                // reader was gone.
                mSTPIQuarterlyListSC = (from DbDataRecord dr in vDbDataReader
                                        select new STPIQuarterListSC
                                        {
                                            NQTR = ReaderHelper.GetString(dr, "NQTR"),
                                            CQTRDESC = ReaderHelper.GetString(dr, "CQTRDESC")
                                        }).ToList<STPIQuarterListSC>();
                return mSTPIQuarterlyListSC;
            }
        }

        /// <summary>
        /// Builds one STPIQuarterlyReportSC per row, using the same null-on-empty rule as
        /// FillQuarterList.
        /// </summary>
        public static List<STPIQuarterlyReportSC> FillGetQuarterlyData(DbDataReader vDbDataReader)
        {
            List<STPIQuarterlyReportSC> mSTPIQuarterlyReportSC = null;
            if (!vDbDataReader.HasRows)
                return null;
            else
            {
                mSTPIQuarterlyReportSC = (from DbDataRecord dr in vDbDataReader
                                        select new STPIQuarterlyReportSC
                                        {
                                            // Several properties read columns with different
                                            // names, for example CCQTRDESC reads CQTRDESC and
                                            // NAMCCHARGES reads AMCCHARGES. A change to any column
                                            // name must be matched in its string here.
                                            NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                                            NQTR = ReaderHelper.GetString(dr, "NQTR"),
                                            CCQTRDESC = ReaderHelper.GetString(dr, "CQTRDESC"),
                                            DQTRSTARTDATE = ReaderHelper.GetDateTime(dr, "DQTRSTARTDATE"),
                                            DQTRENDDATE = ReaderHelper.GetDateTime(dr, "DQTRENDDATE"),
                                            NAMCCHARGES = ReaderHelper.GetDouble(dr, "AMCCHARGES"),
                                            CBOACCOUNTS = ReaderHelper.GetString(dr, "BOACCOUNTS"),
                                            NONMKTOFFMKTVALUE = ReaderHelper.GetDouble(dr, "ONMKTOFFMKTVALUE"),
                                            NTOTALTRANS = ReaderHelper.GetInt32(dr, "TOTALTRANS"),
                                            NTRANSVALUE = ReaderHelper.GetDouble(dr, "TRANSVALUE")
                                        }).ToList<STPIQuarterlyReportSC>();
                return mSTPIQuarterlyReportSC;
            }
        }

        #endregion
    }
}
