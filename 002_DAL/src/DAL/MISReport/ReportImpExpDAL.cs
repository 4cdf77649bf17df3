/*
 * Fetches the import/export summary list and the detailed rows for a firm and date range through
 * the shared report library. The list call maps the "B" choice to an empty filter before passing
 * it on. The detail call turns the Isnotin flag into the text "NOT" or "IN". Both methods accept
 * any status that starts with OK and return null otherwise or after an exception, which is first
 * reported through DALException.
 */
using System;
using System.Data;
using Model;
using Model.Authentication;
using Model.MISReports;
namespace DAL.MISReport
{
    public sealed class ReportImpExpDAL : DALBase
    {
        public ReportImpExpDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #region PublicMethods

        /// <summary>
        /// Returns the import/export list for DFROMDATE to DTODATE, filtered by the ISIMPEXPCHECKED
        /// choice.
        /// </summary>
        public DataTable GetListForImportExport(ReportImpExpParam vReportImpExpParam)
        {
            string strResult = "";

            try
            {
                TelraVio.MISReports objMISReport = new TelraVio.MISReports();
                objMISReport.OraConnection = currentDatabase;
                // "B" is sent as an empty string. The change is written back into the caller's
                // parameter object, so after the call ISIMPEXPCHECKED reads empty instead of "B".
                if (vReportImpExpParam.ISIMPEXPCHECKED == "B")
                    vReportImpExpParam.ISIMPEXPCHECKED = String.Empty;
                DataTable dt = objMISReport.GetListForImportExport(vReportImpExpParam.NFIRMNUMBER,
                    vReportImpExpParam.DFROMDATE,
                    vReportImpExpParam.DTODATE,
                    vReportImpExpParam.ISIMPEXPCHECKED,
                    ref strResult, true);
                // Prefix check: any status starting with OK passes. Empty or null status throws
                // and the catch returns null.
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
        /// <summary>
        /// Detail rows filtered by ImpExpCondition and SuccessFlag. Whether the match includes or
        /// excludes them is decided by the text built from Isnotin.
        /// </summary>
        public DataTable GetDataForImportExport(ReportImpExpParam vReportImpExpParamSC)
        {
            string strResult = "";

            try
            {
                TelraVio.MISReports objMISReport = new TelraVio.MISReports();
                objMISReport.OraConnection = currentDatabase;

                DataTable dt;

                // Isnotin true sends "NOT" and false sends "IN", so the library always receives
                // one of those two words.
                dt = objMISReport.GetDataForImportExport(vReportImpExpParamSC.NFIRMNUMBER,
                     vReportImpExpParamSC.DFROMDATE,
                     vReportImpExpParamSC.DTODATE,
                     vReportImpExpParamSC.ImpExpCondition,
                     vReportImpExpParamSC.SuccessFlag,
                     (vReportImpExpParamSC.Isnotin ? "NOT" : "IN")
                    , ref strResult, true);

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
