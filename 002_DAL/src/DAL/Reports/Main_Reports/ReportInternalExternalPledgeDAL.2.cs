/*
 * Wraps the pledge report queries of MainReport. Each public method creates a new MainReport and
 * hands it this object's currentDatabase through OraConnection. It then calls the matching
 * MainReport method with the firm number and date range, and reads back an error text through the
 * ref argument. Every method except the external pledge one also sends the user's CFINANCIALYEAR
 * and LoginName. A table is returned only when that text, after trimming, starts with "OK"; any
 * other text gives null. Callers must therefore read null as a failed report, not an empty one.
 */
using System;
using BelmeRa.Model;
using BelmeRa.Model.Reports.Main_Reports;
using System.Data;
using System.Data.Common;
using TelraVio;


namespace DAL.Reports.Main_Reports
{
    public sealed class ReportInternalExternalPledgeDAL : DALBase
    {
        #region CONSTRUCTOR

        /// <summary>
        /// The user object goes straight to DALBase; the methods below read CurrUserObj for the
        /// financial year, login name and branch-login flag.
        /// </summary>
        public ReportInternalExternalPledgeDAL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #endregion

        #region EXTERNAL PLDEGE

        /// <summary>
        /// The external pledge report is the only one here that sends no user details: just the
        /// firm, the date range and vIsPledgeSetupDate reach MainReport.
        /// </summary>
        public DataTable GetDataForExternalPledge(Int64 vFirmnumber, DateTime vFromdate, DateTime vTodate, Boolean vIsPledgeSetupDate)
        {
            DataTable dtReportData;
            // Starts empty and is filled by MainReport through the ref argument; its first two
            // characters after trimming decide what this method returns.
            String pcErr = "";

            MainReport objReport = new MainReport();
            // MainReport runs its query on this connection, so the connection must be set before
            // the call below.
            objReport.OraConnection = this.currentDatabase;

            dtReportData = objReport.GetDataForExternalPledge(vFirmnumber,  vFromdate, vTodate, vIsPledgeSetupDate, ref pcErr, false);

            // Example: a returned text of " OK done" trims to "OK done", so the table is returned.
            // A text starting "ORA-" fails the check and null is returned, and dtReportData is
            // discarded.
            if (pcErr.Trim().Substring(0, 2) != "OK")
            {
                return null;
            }
            else
            {
                return dtReportData;
            }

        }

        #endregion

        #region INTERNAL PLEDGE

        /// <summary>
        /// Unlike the margin reports, this report takes the branch-login flag from the current user
        /// rather than from a parameter.
        /// </summary>
        public DataTable GetDataForInternalPledge(Int64 vFirmnumber, DateTime vFromdate, DateTime vTodate, Boolean vIsPledgeSetupDate)
        {
            DataTable dtReportData;
            String pcErr = "";

            MainReport objReport = new MainReport();
            objReport.OraConnection = this.currentDatabase;

            // The argument order is branch flag, financial year, login name, then the error text,
            // which MainReport writes back.
            dtReportData = objReport.GetDataForInternalPledge(vFirmnumber, vFromdate, vTodate, vIsPledgeSetupDate,
                CurrUserObj.IsBranchLogin,  CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref pcErr, false);

            if (pcErr.Trim().Substring(0, 2) != "OK")
            {
                return null;
            }
            else
            {
                return dtReportData;
            }
        }
        #endregion

        #region MARGIN PLEDGE BALANCE

        /// <summary>
        /// Margin reports take the branch-login flag as a string argument from the caller and add
        /// the user's financial year and login name. The remaining methods of this file repeat this
        /// pattern with a different MainReport call.
        /// </summary>
        public DataTable GetDataForMarginPledge(Int64 vFirmnumber, DateTime vFromdate, DateTime vTodate, String isBranchLogin)
        {
            DataTable dtReportData;
            String pcErr = "";

            MainReport objReport = new MainReport();
            objReport.OraConnection = this.currentDatabase;

            dtReportData = objReport.GetDataForMarginPledge(vFirmnumber, vFromdate, vTodate, isBranchLogin,
                CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref pcErr, false);

            if (pcErr.Trim().Substring(0, 2) != "OK")
            {
                return null;
            }
            else
            {
                return dtReportData;
            }
        }
        #endregion

        #region MARGIN HOLD PLEDGE BALANCE

        /// <summary>
        /// Same flow as GetDataForMarginPledge, but it calls MainReport's margin hold query.
        /// </summary>
        public DataTable GetDataForMarginHoldPledge(Int64 vFirmnumber, DateTime vFromdate, DateTime vTodate, String isBranchLogin)
        {
            DataTable dtReportData;
            String pcErr = "";

            MainReport objReport = new MainReport();
            objReport.OraConnection = this.currentDatabase;

            dtReportData = objReport.GetDataForMarginHoldPledge(vFirmnumber, vFromdate, vTodate, isBranchLogin,
                CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref pcErr, false);

            if (pcErr.Trim().Substring(0, 2) != "OK")
            {
                return null;
            }
            else
            {
                return dtReportData;
            }
        }
        #endregion

        #region REPLEDGE - MARGIN HOLD PLEDGE BALANCE

        /// <summary>
        /// Same flow again, for the repledge view of margin hold balances.
        /// </summary>
        public DataTable GetDataForRePledgeMarginHoldPledge(Int64 vFirmnumber, DateTime vFromdate, DateTime vTodate, String isBranchLogin)
        {
            DataTable dtReportData;
            String pcErr = "";

            MainReport objReport = new MainReport();
            objReport.OraConnection = this.currentDatabase;

            dtReportData = objReport.GetDataForRePledgeMarginHoldPledge(vFirmnumber, vFromdate, vTodate, isBranchLogin,
                CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref pcErr, false);

            if (pcErr.Trim().Substring(0, 2) != "OK")
            {
                return null;
            }
            else
            {
                return dtReportData;
            }
        }
        #endregion

        #region REPLEDGE - MARGIN DETAILS PLEDGE BALANCE

        /// <summary>
        /// Same flow, for repledge margin detail balances; the next method fetches the matching
        /// detail data with identical arguments.
        /// </summary>
        public DataTable GetDataForRePledgeMarginDetailsPledge(Int64 vFirmnumber, DateTime vFromdate, DateTime vTodate, String isBranchLogin)
        {
            DataTable dtReportData;
            String pcErr = "";

            MainReport objReport = new MainReport();
            objReport.OraConnection = this.currentDatabase;

            dtReportData = objReport.GetDataForRePledgeMarginDetailsPledge(vFirmnumber, vFromdate, vTodate, isBranchLogin,
                CurrUserObj.CFINANCIALYEAR,  CurrUserObj.LoginName, ref pcErr, false);

            if (pcErr.Trim().Substring(0, 2) != "OK")
            {
                return null;
            }
            else
            {
                return dtReportData;
            }
        }
        #endregion


        #region REPLEDGE - MARGIN DETAILS PLEDGE BALANCE - DATA

        /// <summary>
        /// Same arguments as GetDataForRePledgeMarginDetailsPledge, but it calls MainReport's
        /// details-data query.
        /// </summary>
        public DataTable GetDataForRePledgeMarginDetailsData(Int64 vFirmnumber, DateTime vFromdate, DateTime vTodate, String isBranchLogin)
        {
            DataTable dtReportData;
            String pcErr = "";

            MainReport objReport = new MainReport();
            objReport.OraConnection = this.currentDatabase;

            dtReportData = objReport.GetDataForRePledgeMarginDetailsData(vFirmnumber, vFromdate, vTodate, isBranchLogin,
                CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref pcErr, false);

            if (pcErr.Trim().Substring(0, 2) != "OK")
            {
                return null;
            }
            else
            {
                return dtReportData;
            }
        }
        #endregion
    }
}
