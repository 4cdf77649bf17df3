/*
 * Fetches the demat ageing list and the detail for a single DRF through the shared report library,
 * using the current database connection. The list is filtered by status, pending days and the date
 * taken from DFROMDATE. Unlike the other reports, the branch flag, user name and financial year
 * come from the parameter object rather than from CurrUserObj. Both methods accept any status that
 * starts with OK and otherwise return null, and exceptions go to DALException before the method
 * returns null.
 */
using System;
using System.Data;
using Model;
using Model.Authentication;
using Model.MISReports;
namespace DAL.MISReport
{
    public sealed class ReportDematAgeingDAL : DALBase
    {
        public ReportDematAgeingDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #region PublicMethods

        /// <summary>
        /// Returns the main demat list. cExcel is forwarded to the library together with the
        /// filters.
        /// </summary>
        public DataTable GetDataForMainDematList(ReportDematAgeingParamSC vReportDematAgeingParamSC)
        {
            string strResult = "";

            try
            {
                TelraVio.MISReports objMISReport = new TelraVio.MISReports();
                objMISReport.OraConnection = currentDatabase;

                DataTable dt;

                dt = objMISReport.GetDataForMainDematList(
                     vReportDematAgeingParamSC.NFIRMNUMBER,
                     vReportDematAgeingParamSC.DFROMDATE,
                     vReportDematAgeingParamSC.cStatus,
                     vReportDematAgeingParamSC.nPendingdays,
                     vReportDematAgeingParamSC.cExcel,
                     vReportDematAgeingParamSC.IsBranchLogin,
                     vReportDematAgeingParamSC.UserName,
                    vReportDematAgeingParamSC.CFINANCIALYEAR,
                     ref strResult, true);

                // Prefix check: a status that begins with OK passes. An empty or null status
                // throws inside the try and ends as a null return.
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
        /// Detail for one DRF, looked up only by firm number and cdrfno.
        /// </summary>
        public DataTable GetDataForDRFDematDetail(ReportDematAgeingParamSC vReportDematAgeingParamSC)
        {
            string strResult = "";

            try
            {
                TelraVio.MISReports objMISReport = new TelraVio.MISReports();
                objMISReport.OraConnection = currentDatabase;

                DataTable dt;

                dt = objMISReport.GetDataForDRFDematDetail(
                     vReportDematAgeingParamSC.NFIRMNUMBER,
                     vReportDematAgeingParamSC.cdrfno,
                     ref strResult, false);

                // Same prefix rule as the main list, so both views treat the library status the
                // same way.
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
