/*
 * Supplies two exception-style reports from the MISReports component. GetDataForExceptionalreport
 * forwards the model's firm, financial year, date range, branch, family range, group, account
 * opening date, option code, active-client and client-address switches and exceed amount. It also
 * sends the session's branch-login state and login name. GetDataForSuspendedIsinHoldreport asks
 * for one client's suspended-ISIN holdings as of a date. Both accept the table only when the
 * returned status starts with OK, and both report failure as null.
 */
using System;
using System.Data;

using BelmeRa.Model;

using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports;
using BelmeRa.Model.MISReports;

using TelraVio;

namespace DAL.MISReport
{
    public sealed class ExceptionalReportDAL : DALBase
    {
        public ExceptionalReportDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// get ExceptionalReport DAL
        /// </summary>
        /// <param name="vExceptionalReportParamSC">ExceptionalReportParamSC</param>
        /// <returns>DataTable. </returns>
        public DataTable GetDataForExceptionalreport(ExceptionalReportParamSC vExceptionalReportParamSC)
        {
            string cGeneratedReport = string.Empty;
            try
            {
                TelraVio.MISReports oReport = new TelraVio.MISReports();
                oReport.OraConnection = currentDatabase;
                // The session's IsBranchLogin text becomes a bool that is true only for exactly
                // "Y"; a lowercase y, null or any other value counts as a non-branch login. The
                // financial year here comes from the model, not from CurrUserObj.
                DataTable vDtbl = oReport.GetDataForExceptionalreport(vExceptionalReportParamSC.NFIRMNUMBER,
                                vExceptionalReportParamSC.CFINANCIALYEAR,
                                vExceptionalReportParamSC.DFROMDATE,
                                vExceptionalReportParamSC.DTODATE,
                                vExceptionalReportParamSC.CBRANCHCODE,
                                vExceptionalReportParamSC.CFROMFAMILYCODE,
                                vExceptionalReportParamSC.CTOFAMILYCODE,
                                vExceptionalReportParamSC.CGROUPCODE,
                                vExceptionalReportParamSC.dAcopendate,
                                vExceptionalReportParamSC.coption,
                                vExceptionalReportParamSC.IsActiveClient,
                                vExceptionalReportParamSC.IsClientAddress,
                                vExceptionalReportParamSC.nExceedAmount,
                                (CurrUserObj.IsBranchLogin == "Y" ? true : false),
                                CurrUserObj.LoginName, ref cGeneratedReport, true);
                // check status
                if (cGeneratedReport.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                else
                {
                    return vDtbl;
                }
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }


        /// <summary>
        /// The firm number is a long here, while the other reports in this folder take int. No
        /// session values such as the branch-login flag or login name are sent.
        /// </summary>
        public DataTable GetDataForSuspendedIsinHoldreport(long vFirmnumber,
                                                           DateTime vFromdate,
                                                           string vClientboid)
        {
            string cGeneratedReport = string.Empty;
            try
            {
                TelraVio.MISReports oReport = new TelraVio.MISReports();
                oReport.OraConnection = currentDatabase;
                DataTable vDtbl = oReport.GetDataForSuspendedIsinHoldreport(vFirmnumber, vFromdate, vClientboid, ref cGeneratedReport, true);
                // check status
                if (cGeneratedReport.Trim().Substring(0, 2) != "OK")
                {
                    // A status under two characters makes Substring throw. The catch logs it and
                    // returns null, exactly as for a non-OK status.
                    return null;
                }
                else
                {
                    return vDtbl;
                }
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }
    }
}
