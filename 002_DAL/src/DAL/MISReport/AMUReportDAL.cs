/*
 * Fetches AUM report rows for one firm through the MISReports component over this DAL's database
 * connection. It passes the search model's holding date, closing date, financial year,
 * branch-login flag and user name. The component reports its outcome in a status string. The table
 * reaches the caller only when that status starts with OK; any other status, or any exception,
 * gives null.
 */
using System;
using System.Data;

using BelmeRa.Model;
using BelmeRa.Model.Reports;
using BelmeRa.Model.MISReports;
using BelmeRa.Model.Authentication;
using TelraVio;

namespace DAL.MISReport
{
    public sealed class AMUReportDAL : DALBase
    {
        public AMUReportDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// get AMU Detail from procedure
        /// </summary>
        /// <param name="vAUMReportSC">AUM Report SC Model</param>
        /// <returns>Data table with AUM detail</returns>
        public DataTable GetDataForAUMReport(AMUReportSC vAUMReportSC)
        {
            string cGeneratedReport = string.Empty;

            try
            {
                DataTable vDtbl = new DataTable();
                TelraVio.MISReports oReport = new TelraVio.MISReports();
                oReport.OraConnection = currentDatabase;
                // The status text comes back through the ref argument and starts empty. A status
                // left shorter than two characters makes Substring throw, and the catch below
                // turns that into a logged null.
                vDtbl = oReport.GetDataForAmuReport(vAUMReportSC.NFIRMNUMBER, vAUMReportSC.dHoldingDate, vAUMReportSC.dClosingDate, vAUMReportSC.CFINANCIALYEAR, vAUMReportSC.IsBranchLogin, vAUMReportSC.UserName, ref cGeneratedReport, true);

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
            
    }
   
}
