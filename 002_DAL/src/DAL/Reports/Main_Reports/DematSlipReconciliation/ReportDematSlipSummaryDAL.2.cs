/*
 * Fetches demat slip reconciliation data through MainReport as either a summary table or a details
 * table. Each is selected by firm, date range, branch code and nInstoption. Both methods point a
 * new MainReport at the inherited currentDatabase and run one query.
 */
using Oracle.ManagedDataAccess.Client;
using System.Data;
using BelmeRa.Model;
using System;
using TelraVio;
using BelmeRa.Model.Authentication;

namespace DAL.Reports.Main_Reports.DematSlipReconciliation
{
    public sealed class ReportDematSlipSummaryDAL : DALBase
    {
        public ReportDematSlipSummaryDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// GetDataForDematReconSummary
        /// </summary>
        public DataTable GetDataForDematReconSummary(long vFirmnumber, DateTime vFromdate, DateTime vTodate, string vBranchCode, int nInstoption, int vEntrymode, bool vIsPendingQty)
        {
            DataTable oDataTable = new DataTable();

            try
            {
                oDataTable = new DataTable();
                string sMessage = "";
                MainReport oMainReport = new MainReport();
                oMainReport.OraConnection = currentDatabase;

                oDataTable = oMainReport.GetDataForDematReconSummary(vFirmnumber, vFromdate, vTodate, vBranchCode, nInstoption, vEntrymode, vIsPendingQty, ref sMessage, false);
                // A status whose first two trimmed characters are not "OK" returns null at once.
                if (sMessage.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // After logging, control falls through to the return below. An exception therefore
                // yields the table held at that point, which is the empty one created above if the
                // query threw, rather than null.
                DALException.SendException(ex);
            }
            finally
            {

            }
            return oDataTable;
        }

        /// <summary>
        /// Same flow as the summary, except that a market date is also passed and there is no entry
        /// mode or pending-quantity flag.
        /// </summary>
        public DataTable GetDataForDematReconDetails(long vFirmnumber, DateTime vFromdate, DateTime vTodate, DateTime vMarketdate, string vBranchCode, int nInstoption)
        {
            DataTable oDataTable = new DataTable();

            try
            {
                oDataTable = new DataTable();
                string sMessage = "";
                MainReport oMainReport = new MainReport();
                oMainReport.OraConnection = currentDatabase;

                oDataTable = oMainReport.GetDataForDematReconDetails(vFirmnumber, vFromdate, vTodate, vMarketdate, vBranchCode, nInstoption, ref sMessage, false);
                if (sMessage.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // As in the summary method, an exception is logged and the table held so far is
                // returned instead of null.
                DALException.SendException(ex);
            }
            finally
            {

            }
            return oDataTable;
        }

    }


}
