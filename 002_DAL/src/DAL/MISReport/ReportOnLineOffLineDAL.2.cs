/*
 * Fetches the online/offline report as a DataSet for one firm and date range. The query is
 * narrowed by file type, an option code, a branch code, a family code range and a group code. The
 * MISReports call runs on the shared connection, and the whole DataSet is returned only when the
 * trimmed status starts with OK. Otherwise, or after an exception, the method returns null.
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
    public sealed class ReportOnLineOffLineDAL : DALBase
    {
        public ReportOnLineOffLineDAL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// To Get Details For OnLine OffLine MIS report
        /// </summary>
        /// <param> Utilities.MISReports.ReportOnLineOffLineParamSC vReportOnLineOffLineParamSC </param>
        /// <returns> DataSet </returns>
        public DataSet GetDataForOnLineOffLine(ReportOnLineOffLineParamSC vReportOnLineOffLineParamSC)
        {
            string CErrMsg = string.Empty;
            try
            {
                TelraVio.MISReports MISReport = new TelraVio.MISReports();
                MISReport.OraConnection = currentDatabase;
                // The MISReports call returns a whole DataSet, which is handed back unchanged on
                // success.
                DataSet DtblOnLineOffLine = MISReport.GetDataForOnLineOffLine(vReportOnLineOffLineParamSC.NFIRMNUMBER, vReportOnLineOffLineParamSC.DFROMDATE, vReportOnLineOffLineParamSC.DTODATE, vReportOnLineOffLineParamSC.nFiletype, vReportOnLineOffLineParamSC.cOption, vReportOnLineOffLineParamSC.CBRANCHCODE, vReportOnLineOffLineParamSC.CFROMFAMILYCODE, vReportOnLineOffLineParamSC.CTOFAMILYCODE, vReportOnLineOffLineParamSC.CGROUPCODE, ref CErrMsg, true);
                // A status shorter than two characters throws here and leads to the null return in
                // the catch block.
                if (CErrMsg.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return DtblOnLineOffLine;
            }
            catch (Exception err)
            {
                DALException.SendException(err);
                return null;
            }
        }
    }
}
