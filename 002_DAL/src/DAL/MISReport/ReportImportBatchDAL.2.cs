/*
 * Loads the import batch report for one firm, file type and batch date through MISReports on the
 * shared connection. It returns the table only when the returned message is exactly OK, and null
 * otherwise or after an exception.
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
    public sealed class ReportImportBatchDAL : DALBase
    {
        public ReportImportBatchDAL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// To Get Details For ImportBatch MIS report
        /// </summary>
        /// <param> Utilities.MISReports.ReportImportBatchParamSC vReportImportBatchParamSC </param>
        /// <returns> DataTable </returns>
        public DataTable GetDataForImportBatch(ReportImportBatchParamSC vReportImportBatchParamSC)
        {
            string CErrMsg = string.Empty;
            try
            {
                TelraVio.MISReports MISReport = new TelraVio.MISReports();
                MISReport.OraConnection = currentDatabase;
                DataTable DtblImportBatch = MISReport.GetDataForImportBatch(vReportImportBatchParamSC.NFIRMNUMBER, vReportImportBatchParamSC.nFiletype, vReportImportBatchParamSC.DBatchDate, ref CErrMsg, false);
                // The comparison is exact after trimming, so "OK" passes while "OK - done" fails.
                // This differs from the prefix test used by several other report classes.
                if (CErrMsg.Trim() != "OK")
                {
                    return null;
                }
                return DtblImportBatch;
            }
            catch (Exception err)
            {
                DALException.SendException(err);
                return null;
            }
        }
    }
}
