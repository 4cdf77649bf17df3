/*
 * Serves the STPI quarterly report in two calls: GetQuarterList returns the available quarters,
 * and GetQuarterlyData returns the report rows for the given criteria. Both hand a callback to
 * STPIQuarterlyReportDAL and map the DbDataReader it receives through the public static Fill
 * methods. Each then serializes its list inside a ListContainer with BLLCompressor. Neither method
 * checks for an empty result, so zero rows pass a null list to AddCollection.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using BelmeRa.Model;
using BelmeRa.Model.InspectionReports;
using BelmeRa.Model.Authentication;
using BelmeRa.DAL;
using BelmeRa.DAL.InspectionReports;
using DAL;

namespace BLL.InspectionReports
{
    public class STPIQuarterlyReportBLL
    {
        private UserSC CurrUserObj { get; set; }

        public STPIQuarterlyReportBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        public ServiceResponse GetQuarterList(STPIQuarterlyReportSC vSTPIQuarterlyReportSC)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer hListContainer = new ListContainer();
            List<STPIQuarterListSC> mSTPIQuarterlyListSC = null;
            ComboBoxSource mcomboBoxSource = new ComboBoxSource();

            STPIQuarterlyReportDAL hSTPIQuarterlyReportDAL = new STPIQuarterlyReportDAL(CurrUserObj);
            // The callback assigns the captured local. If the reader has no rows, FillQuarterList
            // returns null, and that null is what gets added to the container.
            hSTPIQuarterlyReportDAL.GetQuarterList(vSTPIQuarterlyReportSC, delegate(DbDataReader vReader)
            {
                mSTPIQuarterlyListSC = FillQuarterList(vReader);
            });

            hListContainer.AddCollection(mSTPIQuarterlyListSC);
            mServiceResponse = BLLCompressor.Serialize<ListContainer>(ref hListContainer);
            return mServiceResponse;
        }

        public ServiceResponse GetQuarterlyData(STPIQuarterlyReportSC vSTPIQuarterlyReportSC)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer hListContainer = new ListContainer();
            List<STPIQuarterlyReportSC> mSTPIQuarterlyReportSC = new List<STPIQuarterlyReportSC>();

            STPIQuarterlyReportDAL hSTPIQuarterlyReportDAL = new STPIQuarterlyReportDAL(CurrUserObj);
            hSTPIQuarterlyReportDAL.GetQuarterlyData(vSTPIQuarterlyReportSC, delegate(DbDataReader vReader)
            {
                // This overwrites the empty list created above, so with no rows the variable
                // becomes null rather than staying empty.
                mSTPIQuarterlyReportSC = FillGetQuarterlyData(vReader);
                // After mapping, the reader is advanced to its next result set before control
                // returns to the DAL.
                vReader.NextResult();

            });
            hListContainer.AddCollection(mSTPIQuarterlyReportSC);

            mServiceResponse = BLLCompressor.Serialize<ListContainer>(ref hListContainer);
            return mServiceResponse;

        }

        public static List<STPIQuarterListSC> FillQuarterList(DbDataReader vDbDataReader)
        {
            List<STPIQuarterListSC> mSTPIQuarterListSC = null;
            if (!vDbDataReader.HasRows)
                return null;

            mSTPIQuarterListSC = (from DbDataRecord dr in vDbDataReader
                                  select new STPIQuarterListSC
                                  {
                                      // NQTR is read as a string here and in FillGetQuarterlyData,
                                      // so the quarter key travels as text in both lists.
                                      NQTR = ReaderHelper.GetString(dr, "NQTR"),
                                      CQTRDESC = ReaderHelper.GetString(dr, "CQTRDESC")

                                  }).ToList();

            return mSTPIQuarterListSC;
        }

        public static List<STPIQuarterlyReportSC> FillGetQuarterlyData(DbDataReader vDbDataReader)
        {
            List<STPIQuarterlyReportSC> vSTPIQuarterlyReportSC = null;
            if (!vDbDataReader.HasRows)
                return null;

            vSTPIQuarterlyReportSC = (from DbDataRecord dr in vDbDataReader
                                      select new STPIQuarterlyReportSC
                                      {
                                          // Several columns lack the leading type letter that the
                                          // properties carry: for example, NAMCCHARGES reads
                                          // AMCCHARGES and CCQTRDESC reads CQTRDESC. A rename on
                                          // either side must keep these pairs in step.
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
                                      }).ToList();

            return vSTPIQuarterlyReportSC;
        }


    }
}
