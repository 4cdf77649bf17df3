/*
 * Fetches maker-checker summary report data at three levels of detail: a firm-wide summary for a
 * date range, a zoom that narrows it by file type, market date and exchange, and a sub-zoom for
 * one client and ISIN. Each method builds a new MISReports object, gives it the connection
 * inherited from DALBase, and passes fields from the parameter object plus a ref status string. A
 * result is returned only when that status, trimmed, is exactly "OK". Any other status, or any
 * exception, gives null, and exceptions are forwarded to DALException.SendException.
 */
namespace DAL.MISReport
{
    #region
    using System;
    using Model.Reports;
    using System.Data;
    using Model.MISReports;
    using Model.Authentication;
    using TelraVio;

    #endregion

    public sealed class ReportMakerCheckerDAL : DALBase
    {
        public ReportMakerCheckerDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
        {
        }

        public DataTable GetDataForSummaryMakerchecker(ReportMakerCheckerParamSC vReportMakerCheckerParamSC)
        {
            string sSTATE = "";
            try
            {
                MISReports obj_MISReports = new MISReports();
                obj_MISReports.OraConnection = currentDatabase;
                DataTable data =  obj_MISReports.GetDataForSummaryMakerchecker(vReportMakerCheckerParamSC.NFIRMNUMBER, vReportMakerCheckerParamSC.DFROMDATE, vReportMakerCheckerParamSC.DTODATE, ref sSTATE, false);
                // This is an exact match, so a status such as "OK 0 rows" counts as a failure and
                // the caller gets null, whereas the net-worth, pledge and online/offline reports
                // check only the first two characters.
                if (sSTATE.Trim() != "OK")
                    return null;
                return data;
            }
            catch (Exception objException) { DALException.SendException(objException); return null; }
        }

        public DataTable GetDataForSummaryMakercheckerZoom(ReportMakerCheckerParamSC vReportMakerCheckerParamSC)
        {
            string sSTATE = "";
            try
            {
                MISReports obj_MISReports = new MISReports();
                obj_MISReports.OraConnection = currentDatabase;
                // The zoom adds the file type, market date and exchange to the firm and date range
                // of the summary call.
                DataTable data =  obj_MISReports.GetDataForSummaryMakercheckerZoom(vReportMakerCheckerParamSC.NFIRMNUMBER, vReportMakerCheckerParamSC.DFROMDATE, vReportMakerCheckerParamSC.DTODATE, vReportMakerCheckerParamSC.NFiletype, vReportMakerCheckerParamSC.DMARKETDATE,vReportMakerCheckerParamSC.NCMBEXCHANGE, ref sSTATE,true);
                if (sSTATE.Trim() != "OK")
                    return null;
                return data;
            }
            catch (Exception objException) { DALException.SendException(objException); return null; }
        }

        public DataTable GetDataForSummaryMakercheckerSubZoom(ReportMakerCheckerParamSC vReportMakerCheckerParamSC)
        {
            string sSTATE = "";
            try
            {
                MISReports obj_MISReports = new MISReports();
                obj_MISReports.OraConnection = currentDatabase;
                // The sub-zoom takes only the to-date, not the from-date, together with the client
                // ID and ISIN.
                DataTable data =  obj_MISReports.GetDataForSummaryMakercheckerSubZoom(vReportMakerCheckerParamSC.NFIRMNUMBER, vReportMakerCheckerParamSC.DTODATE,vReportMakerCheckerParamSC.CFROMCLIENTID,vReportMakerCheckerParamSC.CISIN, ref sSTATE,false);
                if (sSTATE.Trim() != "OK")
                    return null;
                return data;
            }
            catch (Exception objException) { DALException.SendException(objException); return null; }
        }
    }
}
