/*
 * Fetches two minor-related client reports from the TelraVio MainReport component. Each method
 * binds a new MainReport to the inherited database connection. It forwards the filter fields of a
 * ClientAndNomineeMinorReportSC together with the current user's branch-login flag, financial year
 * and login name, then checks the returned error text. Success is signalled only by a message
 * whose first two characters, after trimming, are "OK". Any other message yields null.
 */
using System;
using System.Data;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports;

namespace DAL.Reports
{
    public class ClientAndNomineeMinorReportDAL : DALBase
    {
        //Constructor method
        public ClientAndNomineeMinorReportDAL(UserSC vCurrUserObj)
        : base(vCurrUserObj)
        { }

        /// <summary>
        /// Returns the nominee-minor report table, or null when the report component gives a non-OK
        /// message. On an exception the error goes to DALException.SendException and execution
        /// falls through to the final return. The caller then receives whatever vdtbl_Data holds at
        /// that point, which is the empty table created below if the report call itself threw.
        /// </summary>
        public DataTable GetNomineeMinor(ClientAndNomineeMinorReportSC vClientAndNomineeMinorReportSC)
        {
            DataTable vdtbl_Data = null;
            try
            {
                // Created before the report call, so the fall-through return after a caught
                // exception gives an empty table rather than null when the call fails.
                vdtbl_Data = new DataTable();
                string vErrorMessage = "";
                TelraVio.MainReport vMainReport = new TelraVio.MainReport();
                vMainReport.OraConnection = currentDatabase;
                // IsBranchLogin is passed exactly as stored on the user object, not converted to a
                // bool as in the freeze report.
                vdtbl_Data = vMainReport.GetNomineeMinor(vClientAndNomineeMinorReportSC.NFIRMNUMBER, vClientAndNomineeMinorReportSC.CBRANCHCODE, vClientAndNomineeMinorReportSC.dteFromDate, vClientAndNomineeMinorReportSC.dteToDate, vClientAndNomineeMinorReportSC.CFROMCLIENTNAME, vClientAndNomineeMinorReportSC.CTOCLIENTNAME, vClientAndNomineeMinorReportSC.ALPHA, vClientAndNomineeMinorReportSC.CFROMCLIENTID, vClientAndNomineeMinorReportSC.CTOCLIENTID, vClientAndNomineeMinorReportSC.CODE, vClientAndNomineeMinorReportSC.UDSClients, vClientAndNomineeMinorReportSC.NONE, vClientAndNomineeMinorReportSC.IsPeriaod, vClientAndNomineeMinorReportSC.nPendingPeriod, vClientAndNomineeMinorReportSC.NSORTORDER, CurrUserObj.IsBranchLogin, CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, out vErrorMessage, false);
                // Prefix check: after trimming, "OK" or any message starting with "OK" counts as
                // success, so "  OK " passes.
                if (vErrorMessage.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return vdtbl_Data;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {


            }
            return vdtbl_Data;

        }

        /// <summary>
        /// Follows the same flow as GetNomineeMinor. The report call also takes CISMINOR, placed
        /// between nPendingPeriod and NSORTORDER, and the positional order follows the component's
        /// parameters.
        /// </summary>
        public DataTable GetMinorclient(ClientAndNomineeMinorReportSC vClientAndNomineeMinorReportSC)
        {
            DataTable vdtbl_Data = null;
            try
            {
                vdtbl_Data = new DataTable();
                string vErrorMessage = "";
                TelraVio.MainReport vMainReport = new TelraVio.MainReport();
                vMainReport.OraConnection = currentDatabase;
                vdtbl_Data = vMainReport.GetMinorclient(vClientAndNomineeMinorReportSC.NFIRMNUMBER, vClientAndNomineeMinorReportSC.CBRANCHCODE, vClientAndNomineeMinorReportSC.dteFromDate, vClientAndNomineeMinorReportSC.dteToDate, vClientAndNomineeMinorReportSC.CFROMCLIENTNAME, vClientAndNomineeMinorReportSC.CTOCLIENTNAME, vClientAndNomineeMinorReportSC.ALPHA, vClientAndNomineeMinorReportSC.CFROMCLIENTID, vClientAndNomineeMinorReportSC.CTOCLIENTID, vClientAndNomineeMinorReportSC.CODE, vClientAndNomineeMinorReportSC.UDSClients, vClientAndNomineeMinorReportSC.NONE, vClientAndNomineeMinorReportSC.IsPeriaod, vClientAndNomineeMinorReportSC.nPendingPeriod,vClientAndNomineeMinorReportSC.CISMINOR, vClientAndNomineeMinorReportSC.NSORTORDER, CurrUserObj.IsBranchLogin, CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, out vErrorMessage, false);
                if (vErrorMessage.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return vdtbl_Data;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {


            }
            // Reached only after a caught exception. It returns the empty table created at the
            // start of the try if the report call threw.
            return vdtbl_Data;

        }

      

    }
}
