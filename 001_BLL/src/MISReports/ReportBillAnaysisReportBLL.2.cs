/*
 * Produces the bill analysis report and its drill-down, called the zoom, for the current user.
 * Each public method passes the caller's parameters to ReportBillAnalysisReportDAL, maps the
 * returned DataTable with a matching private method, adds the list to a ListContainer, and
 * serializes it through BLLCompressor. The summary rows describe bill bands with limits, counts,
 * sums and averages, and the zoom rows list individual bills with client, number, amount and date.
 * The no-data test is made on the mapped list rather than on the table, and it relies on the
 * mappers returning null when the table has no rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

using DAL.MISReport;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports;
using BelmeRa.Model.MISReports;

namespace BLL.MISReports
{
    /// <summary>
    /// Both public methods follow the same fetch, map, check and serialize order, and share only
    /// the stored user.
    /// </summary>
    public sealed class ReportBillAnaysisReportBLL
    {
        #region Constructor
        /// <summary>
        /// Construvtor
        /// </summary>
        /// <param name="vCurrUserObject">UserSC Param</param>
        public ReportBillAnaysisReportBLL(UserSC vCurrUserObject)
        {
            // The user is passed on to each DAL object; no request fields are stamped from it
            // here.
            CurrUserObj = vCurrUserObject;
        }
        #endregion

        #region Private Property

        /// <summary>
        /// Property to keep CurrUserObj Object
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        #endregion

        #region Public function to get Data for MISReport
        /// <summary>
        /// This function builds Data for BillAnysisReport
        /// </summary>
        /// <param name="vReportBillAnalysisReportParamSC">Parameter Object</param>
        /// <returns>ServiceResponse</returns>
        public ServiceResponse GetDataForBillAnalysisReport(ReportBillAnalysisReportParamSC vReportBillAnalysisReportParamSC)
        {
            // The parameter object reaches the DAL unchanged.
            DataTable mBillAnalysisTable = null;
            ListContainer mListContainer = new ListContainer();

            ReportBillAnalysisReportDAL mBillAnalysisDAL = new ReportBillAnalysisReportDAL(CurrUserObj);
            mBillAnalysisTable = mBillAnalysisDAL.GetDataForBillAnalysisReport(vReportBillAnalysisReportParamSC);

            // A null list here means the table had zero rows, because FillBillAnalysisSC returns
            // null only in that case.
            List<ReportBillAnalysisReportSC> mReportBillAnalysisReportSC = FillBillAnalysisSC(mBillAnalysisTable);
            mListContainer.Add(mReportBillAnalysisReportSC);

            // The empty check follows the mapping, so the list is already in the container when
            // the no-data message is sent.
            if (mReportBillAnalysisReportSC == null) DAL.DALException.SendMessage("No Data found for this criteria.");
            
            // The serialized container is returned as the service response.
            ServiceResponse mServiceResponse = BLLCompressor.Serialize<ListContainer>(ref mListContainer);

            return mServiceResponse;
        }

        /// <summary>
        /// This function builds Data for BillAnysisReportZoom
        /// </summary>
        /// <param name="vReportBillAnalysisReportParamSC">Parameter Object</param>
        /// <returns>ServiceResponse</returns>
        public ServiceResponse GetDataForBillAnalysisReportZoom(ReportBillAnalysisReportParamSC vReportBillAnalysisReportParamSC)
        {
            // The zoom path repeats the summary's order with its own DAL query and mapper.
            DataTable mBillAnalysisReportTable = null;
            ListContainer mListContainer = new ListContainer();

            ReportBillAnalysisReportDAL mBillAnalysisReportDAL = new ReportBillAnalysisReportDAL(CurrUserObj);
            mBillAnalysisReportTable = mBillAnalysisReportDAL.GetDataForBillAnalysisReportZoom(vReportBillAnalysisReportParamSC);

            List<BillAnalysisZoomSC> mBillAnalysisReportZoomSC = FillBillAnalysisZoomSC(mBillAnalysisReportTable);
            mListContainer.Add(mBillAnalysisReportZoomSC);

            // As in the summary method, a null list is the signal for no rows.
            if (mBillAnalysisReportZoomSC == null) DAL.DALException.SendMessage("No Data found for this criteria.");

            ServiceResponse mServiceResponse = BLLCompressor.Serialize<ListContainer>(ref mListContainer);

            return mServiceResponse;
        }
        #endregion

        #region Private function to generate List
        /// <summary>
        /// This function fills the values for BillAnalysisReportSC
        /// </summary>
        /// <param name="vDataTable">DataTable</param>
        /// <returns>BillAnalysisReportSC</returns>
        private List<ReportBillAnalysisReportSC> FillBillAnalysisSC(DataTable vDataTable)
        {
            // Zero rows give null, which the caller treats as no data; a null table throws
            // NullReferenceException here.
            if (vDataTable.Rows.Count == 0) return null;
            List<ReportBillAnalysisReportSC> mBillAnalysisReportSC = (from dr in vDataTable.Rows.Cast<DataRow>()
                                                                      select new ReportBillAnalysisReportSC
                                                                      {
                                                                          // The band limits are read as strings, the bill
                                                                          // count and flag as Int32, and the average, sum and
                                                                          // sum-average as nullable doubles.
                                                                          CMINLIMIT = BLLConverter.GetString(dr, "CMINLIMIT"),
                                                                          CMAXLIMIT = BLLConverter.GetString(dr, "CMAXLIMIT"),
                                                                          NBILLCOUNT = BLLConverter.GetInt32(dr, "NBILLCOUNT"),
                                                                          NBILLAVG = BLLConverter.GetNullableDouble(dr, "NBILLAVG"),
                                                                          NBILLSUM = BLLConverter.GetNullableDouble(dr, "NBILLSUM"),
                                                                          NBILLSUMAVG = BLLConverter.GetNullableDouble(dr, "NBILLSUMAVG"),
                                                                          NFLAG = BLLConverter.GetInt32(dr, "NFLAG")
                                                                      }
                              ).ToList<ReportBillAnalysisReportSC>();
            return mBillAnalysisReportSC;
        }

        /// <summary>
        /// This function fills the values for BillAnalysisZoomSC
        /// </summary>
        /// <param name="vDataTable">DataTable</param>
        /// <returns>BillAnalysisZoomSC</returns>
        private List<BillAnalysisZoomSC> FillBillAnalysisZoomSC(DataTable vDataTable)
        {
            // Same rule as FillBillAnalysisSC: zero rows give null, and a null table throws at the
            // Rows access.
            if (vDataTable.Rows.Count == 0) return null;
            List<BillAnalysisZoomSC> mReportBillAnalysisReportZoomSC = (from dr in vDataTable.Rows.Cast<DataRow>()
                                                                        select new BillAnalysisZoomSC
                                                                        {
                                                                            // One BillAnalysisZoomSC per bill row in table
                                                                            // order, with the amount read as a non-nullable
                                                                            // double and the bill date with the non-nullable
                                                                            // date getter.
                                                                            CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                                                            CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                                                            CBILLNUMBER = BLLConverter.GetString(dr, "CBILLNUMBER"),
                                                                            NBILLAMOUNT = BLLConverter.GetDouble(dr, "NBILLAMOUNT"),
                                                                            DBILLDATE = BLLConverter.GetDateTime(dr, "DBILLDATE")
                                                                        }
                              ).ToList<BillAnalysisZoomSC>();
            return mReportBillAnalysisReportZoomSC;
        }
        #endregion
    }
}
