/*
 * Supplies three levels of the maker-checker report: a summary over a date range, a zoom by file
 * type, market date and exchange, and a sub-zoom for one client and ISIN. Each method builds a new
 * MISReports on currentDatabase and checks the ref message for exactly OK after trimming. On a
 * failed check or an exception the method returns null.
 */
using System;
using System.Data;
using System.Data.Common;
using TelraVio;
using BelmeRa.Model;
using BelmeRa.Model.Reports;
using BelmeRa.Model.MISReports;


namespace DAL.MISReport
{
    public sealed class ReportMakerCheckerDAL : DALBase
    {
        public ReportMakerCheckerDAL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// To Get Details For Maker Checker MIS report
        /// </summary>
        /// <param> Utilities.MISReports.ReportMakerCheckerParamSC vReportMakerCheckerParamSC </param>
        /// <returns> DataTable </returns>
        public DataTable GetDataForSummaryMakerchecker(ReportMakerCheckerParamSC vReportMakerCheckerParamSC)
        {
            string CErrMsg = string.Empty;
            try
            {
                TelraVio.MISReports MISReport = new TelraVio.MISReports();
                MISReport.OraConnection = currentDatabase;
                DataTable DtblMakerChecker = MISReport.GetDataForSummaryMakerchecker(vReportMakerCheckerParamSC.NFIRMNUMBER, vReportMakerCheckerParamSC.DFROMDATE, vReportMakerCheckerParamSC.DTODATE, ref CErrMsg, false);
                // Exact match: a status with any text after OK is treated as failure.
                if (CErrMsg.Trim() != "OK")
                {
                    return null;
                }
                return DtblMakerChecker;
            }
            catch (Exception err)
            {
                DALException.SendException(err);
                return null;
            }
        }

        /// <summary>
        /// To Get Details For Maker Checker MIS report
        /// </summary>
        /// <param> Utilities.MISReports.ReportMakerCheckerParamSC vReportMakerCheckerParamSC </param>
        /// <returns> DataTable </returns>
        public DataTable GetDataForSummaryMakercheckerZoom(ReportMakerCheckerParamSC vReportMakerCheckerParamSC)
        {
            string CErrMsg = string.Empty;
            try
            {
                TelraVio.MISReports MISReport = new TelraVio.MISReports();
                MISReport.OraConnection = currentDatabase;
                // The zoom adds file type, market date and exchange selection to the summary's
                // firm and date range, and passes true as the last argument where the summary
                // passes false.
                DataTable DtblMakerChecker = MISReport.GetDataForSummaryMakercheckerZoom(vReportMakerCheckerParamSC.NFIRMNUMBER, vReportMakerCheckerParamSC.DFROMDATE, vReportMakerCheckerParamSC.DTODATE, vReportMakerCheckerParamSC.NFiletype, vReportMakerCheckerParamSC.DMARKETDATE, vReportMakerCheckerParamSC.NCMBEXCHANGE, ref CErrMsg, true);
                if (CErrMsg.Trim() != "OK")
                {
                    return null;
                }
                return DtblMakerChecker;
            }
            catch (Exception err)
            {
                DALException.SendException(err);
                return null;
            }
        }
        /// <summary>
        /// To Get Details For Maker Checker MIS report
        /// </summary>
        /// <param> Utilities.MISReports.ReportMakerCheckerParamSC vReportMakerCheckerParamSC </param>
        /// <returns> DataTable </returns>
        public DataTable GetDataForSummaryMakercheckerSubZoom(ReportMakerCheckerParamSC vReportMakerCheckerParamSC)
        {
            string CErrMsg = string.Empty;
            try
            {
                TelraVio.MISReports MISReport = new TelraVio.MISReports();
                MISReport.OraConnection = currentDatabase;
                // The sub-zoom uses only the end date of the range, together with one client id
                // and one ISIN.
                DataTable DtblMakerChecker = MISReport.GetDataForSummaryMakercheckerSubZoom(vReportMakerCheckerParamSC.NFIRMNUMBER, vReportMakerCheckerParamSC.DTODATE, vReportMakerCheckerParamSC.CFROMCLIENTID, vReportMakerCheckerParamSC.CISIN, ref CErrMsg, false);
                // Same exact OK test as the other two levels.
                if (CErrMsg.Trim() != "OK")
                {
                    return null;
                }
                return DtblMakerChecker;
            }
            catch (Exception err)
            {
                DALException.SendException(err);
                return null;
            }
        }
    }
}
