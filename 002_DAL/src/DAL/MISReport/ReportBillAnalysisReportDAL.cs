/*
 * Fetches the bill analysis report and its drill-down rows for one firm and date range through the
 * shared report library. Each method creates a new library object, gives it the current database
 * connection, and passes the branch flag, financial year and login name taken from CurrUserObj.
 * The library reports success through the strResult text, and a table is returned only when that
 * text trims to exactly OK. Any other status, or any exception (which is first passed to
 * DALException), makes the method return null, so callers must handle null.
 */
using System;
using System.Data;
using Model;
using Model.Authentication;
using Model.MISReports;
namespace DAL.MISReport
{
    public sealed class ReportBillAnalysisReportDAL : DALBase
    {
        public ReportBillAnalysisReportDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #region PublicMethods

        /// <summary>
        /// Main bill analysis query for the firm between DFROMDATE and DTODATE; the result depends
        /// on both the returned table and the status string filled in by reference.
        /// </summary>
        public DataTable GetDataForBillAnalysisReport(ReportBillAnalysisReportParamSC vReportBillAnalysisParamSC)
        {
            string strResult = "";

            try
            {
                TelraVio.MISReports objMISReport = new TelraVio.MISReports();
                objMISReport.OraConnection = currentDatabase;

                DataTable dt;

                // Only the exact text "Y" counts as a branch login, so "y", "N" or an empty value
                // are all treated as false.
                dt = objMISReport.GetDataForBillanalysis(vReportBillAnalysisParamSC.NFIRMNUMBER,
                     vReportBillAnalysisParamSC.DFROMDATE,
                     vReportBillAnalysisParamSC.DTODATE,
                     (CurrUserObj.IsBranchLogin == "Y" ? true : false),
                     CurrUserObj.CFINANCIALYEAR,
                     CurrUserObj.LoginName,
                     ref strResult, false);

                // The status must trim to exactly OK, so " OK " passes but any longer text fails.
                // On failure the table the library built is discarded and null is returned.
                if (strResult.Trim() != "OK")
                {
                    return null;
                }

                return dt;

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }
        /// <summary>
        /// Drill-down variant that follows the same flow, but also passes cminlimit and cmaxlimit
        /// ahead of the date range and uses the same exact OK check.
        /// </summary>
        public DataTable GetDataForBillAnalysisReportZoom(ReportBillAnalysisReportParamSC vReportBillAnalysisParamSC)
        {
            string strResult = "";

            try
            {
                TelraVio.MISReports objMISReport = new TelraVio.MISReports();
                objMISReport.OraConnection = currentDatabase;

                DataTable dt;

                dt = objMISReport.GetDataForBillanalysiszoom(vReportBillAnalysisParamSC.NFIRMNUMBER,
                             vReportBillAnalysisParamSC.cminlimit,
                             vReportBillAnalysisParamSC.cmaxlimit,
                             vReportBillAnalysisParamSC.DFROMDATE,
                             vReportBillAnalysisParamSC.DTODATE,
                             (CurrUserObj.IsBranchLogin == "Y" ? true : false),
                             CurrUserObj.CFINANCIALYEAR,
                             CurrUserObj.LoginName,
                             ref strResult, false);

                if (strResult.Trim() != "OK")
                {
                    return null;
                }

                return dt;

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }


        #endregion
    }
}
