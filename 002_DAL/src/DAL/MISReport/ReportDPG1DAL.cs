/*
 * Fetches the DPG1 report rows for a firm between DFROMDATE and DTODATE through the shared report
 * library and the current connection. The table is returned only when the status trims to exactly
 * OK. Otherwise the method returns null, and exceptions are first sent to DALException.
 */
using System;
using System.Data;
using Model;
using Model.Authentication;
using Model.MISReports;
namespace DAL.MISReport
{
    public sealed class ReportDPG1DAL : DALBase
    {
        public ReportDPG1DAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #region PublicMethods

        public DataTable GetDataForDPG1(ReportDPG1ParamSC vReportDPG1ParamSC)
        {
            string strResult = "";

            try
            {
                TelraVio.MISReports objMISReport = new TelraVio.MISReports();
                objMISReport.OraConnection = currentDatabase;

                DataTable dt;

                dt = objMISReport.GetDataForDPG1(vReportDPG1ParamSC.NFIRMNUMBER,
                     vReportDPG1ParamSC.DFROMDATE,
                     vReportDPG1ParamSC.DTODATE,
                     ref strResult, false);

                // Exact OK match; any other status drops the table and returns null.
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
        #endregion
    }
}
