/*
 * Fetches the performance summary and its drill-down for a firm, date range, branch and family
 * code range through the shared report library. The two methods check the library status in
 * different ways. The summary needs the status to trim to exactly OK, while the zoom accepts any
 * status that starts with OK. Both return null on failure and after an exception, which is first
 * reported through DALException.
 */
using System;
using System.Data;
using Model;
using Model.Authentication;
using Model.MISReports;
namespace DAL.MISReport
{
    public sealed class ReportDpperformenceDAL : DALBase
    {
        public ReportDpperformenceDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #region PublicMethods

        /// <summary>
        /// Summary query. The family code range runs from CFROMFAMILYCODE to CTOFAMILYCODE within
        /// the branch set by CBRANCHCODE.
        /// </summary>
        public DataTable GetDataForDpperformence(ReportDpperformenceParamSC vReportDpperformenceParamSC)
        {
            string strResult = "";

            try
            {
                TelraVio.MISReports objMISReport = new TelraVio.MISReports();
                objMISReport.OraConnection = currentDatabase;

                DataTable dt;

                dt = objMISReport.GetDataForDpperformence(vReportDpperformenceParamSC.NFIRMNUMBER,
                     vReportDpperformenceParamSC.DFROMDATE,
                     vReportDpperformenceParamSC.DTODATE,
                     vReportDpperformenceParamSC.CBRANCHCODE,
                     vReportDpperformenceParamSC.CFROMFAMILYCODE,
                     vReportDpperformenceParamSC.CTOFAMILYCODE,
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
        /// <summary>
        /// Drill-down that takes the same filters plus coption and passes true as the last library
        /// argument where the summary passes false.
        /// </summary>
        public DataTable GetDataForDpperformenceZoom(ReportDpperformenceParamSC vReportDpperformenceParamSC)
        {
            string strResult = "";

            try
            {
                TelraVio.MISReports objMISReport = new TelraVio.MISReports();
                objMISReport.OraConnection = currentDatabase;

                DataTable dt;

                dt = objMISReport.GetDataForDpperformenceZoom(vReportDpperformenceParamSC.NFIRMNUMBER,
                     vReportDpperformenceParamSC.DFROMDATE,
                     vReportDpperformenceParamSC.DTODATE,
                     vReportDpperformenceParamSC.CBRANCHCODE,
                     vReportDpperformenceParamSC.CFROMFAMILYCODE,
                     vReportDpperformenceParamSC.CTOFAMILYCODE,
                      vReportDpperformenceParamSC.coption,
                     ref strResult, true);

                // Prefix check: a status such as "OK" followed by more text is accepted here but
                // would fail the summary's exact check. Empty or null status throws and is caught,
                // so the method returns null.
                if (strResult.Trim().Substring(0, 2) != "OK")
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
