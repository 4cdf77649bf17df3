/*
 * Fetches the DPF report rows for a firm between DFROMDATE and DTODATE through the shared report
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
    public sealed class ReportDPF7DAL : DALBase
    {
        public ReportDPF7DAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #region PublicMethods

        public DataTable GetDataForDPF7(ReportDPF7ParamSC vReportDPF7ParamSC)
        {
            string strResult = "";

            try
            {
                TelraVio.MISReports objMISReport = new TelraVio.MISReports();
                objMISReport.OraConnection = currentDatabase;

                DataTable dt;

                dt = objMISReport.GetDataForDPF(vReportDPF7ParamSC.NFIRMNUMBER,
                     vReportDPF7ParamSC.DFROMDATE,
                     vReportDPF7ParamSC.DTODATE,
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
