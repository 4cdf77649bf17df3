/*
 * Fetches Bill Analysis report data through the TelraVio MISReports library in two forms: a
 * summary, and a zoom form that also takes a minimum and a maximum limit. Each call builds a new
 * MISReports object and points it at the inherited currentDatabase connection. It passes the firm
 * and date range from the parameter object, plus the logged-in user's branch flag, financial year
 * and login name from CurrUserObj. The library reports through a ref status string, and only a
 * trimmed status of exactly "OK" lets the table through. A non-OK status and any exception both
 * give null.
 */
#region Namespace Declration
using System;
using System.Data;
using System.Data.Common;
using TelraVio;
using BelmeRa.Model.MISReports;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
#endregion Namespace Declration
namespace DAL.MISReport
{
    public sealed class ReportBillAnalysisReportDAL : DALBase
    {
        #region Constructor.

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="vCurrUserObj"></param>
        public ReportBillAnalysisReportDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        #endregion Constructor.

        #region Public Methods

        /// <summary>
        /// Get data for Bill Analysis Report(MIS 12)
        /// </summary>
        /// <param name="vReportBillAnalysisParamSC"></param>
        /// <returns>DataTable</returns>
        public DataTable GetDataForBillAnalysisReport(ReportBillAnalysisReportParamSC vReportBillAnalysisParamSC)
        {
            // The status starts empty, so if the library never sets it, the check below fails and
            // null is returned.
            string lcErrMsg = string.Empty;
            try
            {
                TelraVio.MISReports oMISReports = new TelraVio.MISReports();
                oMISReports.OraConnection = currentDatabase;
                // IsBranchLogin is compared with "Y" exactly, so "y", null or any other value is
                // sent to the library as false.
                DataTable lDTAmountDes = oMISReports.GetDataForBillanalysis(vReportBillAnalysisParamSC.NFIRMNUMBER,
                                                                            vReportBillAnalysisParamSC.DFROMDATE,
                                                                            vReportBillAnalysisParamSC.DTODATE,
                                                                            CurrUserObj.IsBranchLogin == "Y" ? true : false,
                                                                            CurrUserObj.CFINANCIALYEAR,
                                                                            CurrUserObj.LoginName,
                                                                            ref lcErrMsg,
                                                                           false);
                // Trim allows surrounding spaces, but the rest must equal "OK" exactly; a status
                // such as "OK." fails here even if the table was filled.
                if (lcErrMsg.Trim() != "OK") return null;
                return lDTAmountDes;
            }
            catch (Exception exc)
            {
                // The exception goes to DALException.SendException and is not rethrown, so callers
                // cannot tell a failure from a non-OK status, since both give null.
                DALException.SendException(exc);
                return null;
            }
        }
        /// <summary>
        /// Follows the same flow as GetDataForBillAnalysisReport, with the parameter object's
        /// cminlimit and cmaxlimit passed between the firm number and the dates.
        /// </summary>
        public DataTable GetDataForBillAnalysisReportZoom(ReportBillAnalysisReportParamSC vReportBillAnalysisParamSC)
        {
            string lcErrMsg = string.Empty;
            try
            {
                TelraVio.MISReports oMISReports = new TelraVio.MISReports();
                oMISReports.OraConnection = currentDatabase;
                DataTable lDTAmountDes = oMISReports.GetDataForBillanalysiszoom(vReportBillAnalysisParamSC.NFIRMNUMBER,
                                                                                vReportBillAnalysisParamSC.cminlimit,
                                                                                vReportBillAnalysisParamSC.cmaxlimit,
                                                                                vReportBillAnalysisParamSC.DFROMDATE,
                                                                                vReportBillAnalysisParamSC.DTODATE,
                                                                                CurrUserObj.IsBranchLogin == "Y" ? true : false,
                                                                                CurrUserObj.CFINANCIALYEAR,
                                                                                CurrUserObj.LoginName,
                                                                                ref lcErrMsg,
                                                                               false);
                // Applies the same exact-"OK" rule as the summary call; an unset empty status also
                // returns null.
                if (lcErrMsg.Trim() != "OK") return null;
                return lDTAmountDes;
            }
            catch (Exception exc)
            {
                DALException.SendException(exc);
                return null;
            }
        }
        #endregion Public Methods
    }
}
