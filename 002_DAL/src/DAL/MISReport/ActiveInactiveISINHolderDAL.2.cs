/*
 * Retrieves active/inactive ISIN holding data for a firm through the MISReports component. The
 * search model supplies the report date, the valuation and ledger-valuation switches with their
 * market and ledger dates, the new-rate flag, the financial year, the branch-login flag and the
 * user name. The status string written back by the component decides whether the table or null is
 * returned.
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
    public sealed class ActiveInactiveISINHolderDAL : DALBase
    {
        public ActiveInactiveISINHolderDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// Get Active Inactive ISIN data
        /// </summary>
        /// <param name="vActiveInactiveISINHolderReportSC"></param>
        /// <returns></returns>
        public DataTable GetActiveInactiveISINData(ActiveInactiveISINHolderReportSC vActiveInactiveISINHolderReportSC)
        {
            string cGeneratedReport = "";
            try
            {
                TelraVio.MISReports oReport = new TelraVio.MISReports();
                oReport.OraConnection = currentDatabase;
                DataTable vDTblAMC = oReport.GetDataForAmcIsinActiveInactive(vActiveInactiveISINHolderReportSC.NFIRMNUMBER, vActiveInactiveISINHolderReportSC.DDATE, vActiveInactiveISINHolderReportSC.SHOWVALUATION, vActiveInactiveISINHolderReportSC.DMARKETDATE, vActiveInactiveISINHolderReportSC.CFINANCIALYEAR, vActiveInactiveISINHolderReportSC.SHOWVALUATIONLEDGER, vActiveInactiveISINHolderReportSC.DLEDGERDATE, vActiveInactiveISINHolderReportSC.ISNEWRATE, vActiveInactiveISINHolderReportSC.IsBranchLogin, vActiveInactiveISINHolderReportSC.UserName, ref cGeneratedReport, false);
                // Only the first two characters of the trimmed status are compared. Any status
                // beginning with OK releases the table, for example OK followed by a message;
                // anything else returns null.
                if (cGeneratedReport.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                else
                {
                    return vDTblAMC;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged through DALException and reported to the caller as null.
                // This includes the one Substring throws when the status is shorter than two
                // characters, so null alone cannot tell a failed status from an error.
                DALException.SendException(ex);
                return null;
            }
        }
    }
}
