/*
 * Builds the CAISN details report from a forward-only DbDataReader that the DAL passes to a
 * callback. The callback maps the current result set into CAISNDetailsReportSC objects and then
 * advances the reader. The resulting list is wrapped in a ListContainer and serialized into a
 * ServiceResponse.
 */
using BelmeRa.DAL.Reports;
using BelmeRa.DAL.Reports.Main_Reports;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Common;
using BelmeRa.Model.Reports.Main_Reports;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace BLL.Reports.Main_Reports
{
    public class CAISNDetailsReportBLL
    {
        private UserSC CurrUserObj { get; set; }

        public CAISNDetailsReportBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        public ServiceResponse GetCaisinDetailsReport(CAISNDetailsReportParam vCAISNDetailsReportParam)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = new ListContainer();
            // Starts as an empty list, so an empty collection is serialized if the callback never
            // assigns it. When the callback runs on a reader with no rows, FillCaisinDetails
            // replaces it with null.
            List<CAISNDetailsReportSC> mCAISNDetailsReportSC = new List<CAISNDetailsReportSC>();
            CAISNDetailsReportDAL mCAISNDetailsReportDAL = new CAISNDetailsReportDAL(CurrUserObj);
            mCAISNDetailsReportDAL.GetCaisinDetailsReport(vCAISNDetailsReportParam, vReader =>
            {
                // ToList inside FillCaisinDetails reads every row of the current result set before
                // NextResult moves the reader on, so these two calls must stay in this order.
                mCAISNDetailsReportSC = FillCaisinDetails(vReader);
                vReader.NextResult();

            });

            mListContainer.AddCollection(mCAISNDetailsReportSC);
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }

        public static List<CAISNDetailsReportSC> FillCaisinDetails(DbDataReader vDbDataReader)
        {
            List<CAISNDetailsReportSC> mCAISNDetailsReportSC = new List<CAISNDetailsReportSC>();
            // HasRows is checked before enumeration, and a result set with no rows yields null
            // rather than an empty list.
            if (!vDbDataReader.HasRows)
            {
                return null;
            }
            // Enumerating the reader consumes it: each row is seen once, as a DbDataRecord, and
            // cannot be read again.
            mCAISNDetailsReportSC = (from DbDataRecord dr in vDbDataReader
                                     select new CAISNDetailsReportSC
                                     {
                                         // For DBCENDDATE, a value equal to 01/01/0001, which is
                                         // DateTime.MinValue, becomes an empty string. Any other
                                         // end date is formatted as day/month/four-digit year,
                                         // where the custom format's slash is the current
                                         // culture's date separator.
                                         NCASEQUENCE = ReaderHelper.GetInt32(dr, "NCASEQUENCE"),
                                         CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                                         CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                                         DSETUPDATE = ReaderHelper.GetDateTime(dr, "DSETUPDATE"),
                                         CCATYPE = ReaderHelper.GetString(dr, "CCATYPE"),
                                         CCATYPEDESC = ReaderHelper.GetString(dr, "CCATYPEDESC"),
                                         DBCSTARTDATE = ReaderHelper.GetDateTime(dr, "DBCSTARTDATE"),
                                         DBCENDDATE = (ReaderHelper.GetDateTime(dr, "DBCENDDATE") == Convert.ToDateTime("01/01/0001")) ? string.Empty : (ReaderHelper.GetDateTime(dr, "DBCENDDATE")).ToString("dd/MM/yyyy"),
                                         CISINSECTYPE = ReaderHelper.GetString(dr, "CISINSECTYPE"),
                                         CISINISSUERNAME = ReaderHelper.GetString(dr, "CISINISSUERNAME"),
                                         CRTANAME = ReaderHelper.GetString(dr, "CRTANAME"),
                                         NDIVINTAMT = ReaderHelper.GetInt32(dr, "NDIVINTAMT"),
                                         DBENPOSDATE = ReaderHelper.GetDateTime(dr, "DBENPOSDATE"),
                                         CREMARKS = ReaderHelper.GetString(dr, "CREMARKS")

                                     }).ToList();
            return mCAISNDetailsReportSC;
        }
    }
}
