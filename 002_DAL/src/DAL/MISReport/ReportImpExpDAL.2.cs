/*
 * Serves the import/export report with three queries: a detail list, a summary, and a zoom on one
 * file's error details. Each one builds a new MISReports on currentDatabase and reads an error
 * message through a ref argument. A result is returned only when that message, trimmed, starts
 * with OK. Otherwise, or on an exception reported through DALException.SendException, the result
 * is null.
 */
using System;
using System.Data;
using System.Data.Common;
using TelraVio;
using BelmeRa.Model;
using BelmeRa.Model.Reports;
using  BelmeRa.Model.MISReports;


namespace DAL.MISReport
{
    public sealed class ReportImpExpDAL : DALBase
    {
        public ReportImpExpDAL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// To Get Detail Records For ImportExport MIS report
        /// </summary>
        /// <param> Utilities.MISReports.ReportImpExpParam vReportImpExpParam </param>
        /// <returns> DataTable </returns>
        public DataTable GetListForImportExport(ReportImpExpParam vReportImpExpParam)
        {
            string CErrMsg = string.Empty;
            try
            {
                TelraVio.MISReports MISReport = new TelraVio.MISReports();
                MISReport.OraConnection = currentDatabase;
                // The selector value B is cleared to an empty string before it is passed on. This
                // writes into the caller's parameter object rather than into a local copy of the
                // value.
                if (vReportImpExpParam.ISIMPEXPCHECKED == "B")
                     vReportImpExpParam.ISIMPEXPCHECKED = string.Empty;

                DataTable DtblImportExport = MISReport.GetListForImportExport(vReportImpExpParam.NFIRMNUMBER, vReportImpExpParam.DFROMDATE, vReportImpExpParam.DTODATE, vReportImpExpParam.ISIMPEXPCHECKED, ref CErrMsg, true);
                // The prefix test accepts any message that begins with OK. A message of fewer than
                // two characters throws inside Substring and ends up in the catch block.
                if (CErrMsg.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return DtblImportExport;
            }
            catch (Exception err)
            {
                DALException.SendException(err);
                return null;
            }
        }

        /// <summary>
        /// To Get Summary Records For ImportExport MIS report
        /// </summary>
        /// <param> Utilities.MISReports.ReportImpExpParam vReportImpExpParamSC </param>
        /// <returns> DataTable </returns>
        public DataTable GetDataForImportExport(ReportImpExpParam vReportImpExpParamSC)
        {
            string CErrMsg = string.Empty;
            try
            {
                TelraVio.MISReports MISReport = new TelraVio.MISReports();
                MISReport.OraConnection = currentDatabase;
                // The Isnotin flag is turned into a keyword for the data call: true passes "NOT"
                // and false passes "IN". The condition and success flag are forwarded unchanged.
                DataTable DtblImportExport = MISReport.GetDataForImportExport(vReportImpExpParamSC.NFIRMNUMBER, vReportImpExpParamSC.DFROMDATE, vReportImpExpParamSC.DTODATE, vReportImpExpParamSC.ImpExpCondition, vReportImpExpParamSC.SuccessFlag, vReportImpExpParamSC.Isnotin ? "NOT" : "IN", ref CErrMsg, true);
                if (CErrMsg.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return DtblImportExport;
            }
            catch (Exception err)
            {
                DALException.SendException(err);
                return null;
            }
        }

        /// <summary>
        /// To Get Summary Records For ImportExport MIS report for Zoom
        /// </summary>
        /// <param> Utilities.MISReports.ReportImpExpParam vReportImpExpParamSC </param>
        /// <returns> DataTable </returns>
        public DataTable GetDataForImportExportZoom(ReportImpExpParam vReportImpExpParamSC)
        {
            string CErrMsg = string.Empty;
            try
            {
                TelraVio.MISReports MISReport = new TelraVio.MISReports();
                MISReport.OraConnection = currentDatabase;
                // The zoom takes a single file's identity (import/export date, file name and file
                // code) instead of a date range. That is why it reads different fields from the
                // same parameter type.
                DataTable DtblImportExport = MISReport.GetDataForImportExportErrorDet(vReportImpExpParamSC.NFIRMNUMBER, vReportImpExpParamSC.DIMPEXPDATE, vReportImpExpParamSC.CIMPEXPFILE, vReportImpExpParamSC.CFILECODE, ref CErrMsg, true);
                if (CErrMsg.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return DtblImportExport;
            }
            catch (Exception err)
            {
                DALException.SendException(err);
                return null;
            }
        }
    }
}
