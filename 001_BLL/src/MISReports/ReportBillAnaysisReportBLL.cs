/*
 * Serves a bill analysis summary and its drill-down. Both public methods follow one path: fetch a
 * table through the bill analysis data-access class made from the stored user, map rows to typed
 * records, and put the list in a ListContainer. They then send a no-data message when the mapper
 * returned null and serialize the container. Summary rows hold min and max limits with bill
 * counts, averages and sums; zoom rows list single bills with client, bill number, amount and
 * date.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using DAL = BelmeRa.DAL;
using BelmeRa.BLL;
using Model;
using Model.Authentication;
using Model.MISReports;
using Model.Reports;

namespace BLL.MISReports
{
    public sealed class ReportBillAnaysisReportBLL
    {
        #region "Constructor"
        public ReportBillAnaysisReportBLL(UserSC vCurrUserObject)
        {
            CurrUserObj = vCurrUserObject;
        }
        #endregion

        #region "Private Declarations"
        private UserSC CurrUserObj { get; set; }
        #endregion

        /// <summary>
        /// No data is detected from the mapped list, not the table, because the mapper returns null
        /// for zero rows. Serialize follows the check with no else branch, and the container
        /// already holds that null list.
        /// </summary>
        public ServiceResponse GetDataForBillAnalysisReport(ReportBillAnalysisReportParamSC vReportBillAnalysisReportParamSC)
        {
            DataTable dtBillAnalysisReport = null;
            ListContainer vListContainer = new ListContainer();

            DAL.MISReport.ReportBillAnalysisReportDAL objReportBillAnalysisReportDAL = new DAL.MISReport.ReportBillAnalysisReportDAL(CurrUserObj);
            dtBillAnalysisReport = objReportBillAnalysisReportDAL.GetDataForBillAnalysisReport(vReportBillAnalysisReportParamSC);

            List<ReportBillAnalysisReportSC> lstBillAnalysisReport = FillBillAnalysisSC(dtBillAnalysisReport);

            vListContainer.Add(lstBillAnalysisReport);

            if (lstBillAnalysisReport == null)
            {
                DAL.DALException.SendMessage("No Data found for this criteria.");
            }

            return BLLCompressor.Serialize(ref vListContainer);
        }
        /// <summary>
        /// Follows the same flow as the summary call but uses the zoom query with the same
        /// parameter type. Which bills the drill-down returns depends on the values the caller sets
        /// in that object.
        /// </summary>
        public ServiceResponse GetDataForBillAnalysisReportZoom(ReportBillAnalysisReportParamSC vReportBillAnalysisReportParamSC)
        {
            DataTable dtBillAnalysisReport = null;
            ListContainer vListContainer = new ListContainer();

            DAL.MISReport.ReportBillAnalysisReportDAL objReportBillAnalysisReportDAL = new DAL.MISReport.ReportBillAnalysisReportDAL(CurrUserObj);
            dtBillAnalysisReport = objReportBillAnalysisReportDAL.GetDataForBillAnalysisReportZoom(vReportBillAnalysisReportParamSC);

            List<BillAnalysisZoomSC> lstBillAnalysisReport = FillBillAnalysisZoomSC(dtBillAnalysisReport);

            vListContainer.Add(lstBillAnalysisReport);

            if (lstBillAnalysisReport == null)
            {
                DAL.DALException.SendMessage("No Data found for this criteria.");
            }

            return BLLCompressor.Serialize(ref vListContainer);
        }

        /// <summary>
        /// CMINLIMIT and CMAXLIMIT are kept as strings. The average and sum columns are nullable
        /// doubles, while NBILLCOUNT and NFLAG are plain Int32. Zero rows returns null, which is
        /// what the caller tests.
        /// </summary>
        private List<ReportBillAnalysisReportSC> FillBillAnalysisSC(DataTable vDataTable)
        {
            List<ReportBillAnalysisReportSC> mReportBillAnalysisReportSC = null;
            if (vDataTable.Rows.Count == 0)
            {
                return null;
            }

            mReportBillAnalysisReportSC =
                   (from DataRow dr in vDataTable.Rows
                    select new ReportBillAnalysisReportSC()
                    {
                        CMINLIMIT = BLLConverter.GetString(dr,"CMINLIMIT"),
                        CMAXLIMIT = BLLConverter.GetString(dr,"CMAXLIMIT"),
                        NBILLCOUNT = BLLConverter.GetInt32(dr,"NBILLCOUNT"),
                        NBILLAVG = BLLConverter.GetNullableDouble(dr,"NBILLAVG"),
                        NBILLSUM = BLLConverter.GetNullableDouble(dr,"NBILLSUM"),
                        NBILLSUMAVG = BLLConverter.GetNullableDouble(dr,"NBILLSUMAVG"),
                        NFLAG = BLLConverter.GetInt32(dr,"NFLAG")
                    }).ToList();
            return mReportBillAnalysisReportSC;
        }
        /// <summary>
        /// NBILLAMOUNT and DBILLDATE use the non-nullable readers, unlike the nullable sums in the
        /// summary rows. Zero rows returns null.
        /// </summary>
        private List<BillAnalysisZoomSC> FillBillAnalysisZoomSC(DataTable vDataTable)
        {
            List<BillAnalysisZoomSC> mReportBillAnalysisReportSC = null;
            if (vDataTable.Rows.Count == 0)
            {
                return null;
            }

            mReportBillAnalysisReportSC =
                   (from DataRow dr in vDataTable.Rows
                    select new BillAnalysisZoomSC()
                    {
                        CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                        CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                        CBILLNUMBER = BLLConverter.GetString(dr, "CBILLNUMBER"),
                        NBILLAMOUNT = BLLConverter.GetDouble(dr, "NBILLAMOUNT"),
                        DBILLDATE = BLLConverter.GetDateTime(dr, "DBILLDATE")
                    }).ToList();
            return mReportBillAnalysisReportSC;
        }

    }
}
