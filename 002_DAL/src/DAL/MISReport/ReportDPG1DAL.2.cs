/*
 * Fetches DPG1 report data for one firm and a date range through a new TelraVio MISReports object
 * bound to the inherited currentDatabase. It returns the table only when the ref status trims to
 * exactly "OK", and null otherwise or on any exception.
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
    public sealed class ReportDPG1DAL : DALBase
    {
        #region Constructor.

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="vCurrUserObj"></param>
        public ReportDPG1DAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        #endregion Constructor.

        #region Public Methods

        public DataTable GetDataForDPG1(ReportDPG1ParamSC vReportDPG1ParamSC)
        {
            string lcErrMsg = string.Empty;
            try
            {
                TelraVio.MISReports oMISReports = new TelraVio.MISReports();
                oMISReports.OraConnection = currentDatabase;
                // The firm number and both dates come straight from the parameter object, with no
                // check here that the from date comes before the to date.
                DataTable lDTData = oMISReports.GetDataForDPG1(vReportDPG1ParamSC.NFIRMNUMBER, vReportDPG1ParamSC.DFROMDATE, vReportDPG1ParamSC.DTODATE, ref lcErrMsg, false);
                // An empty or differently worded status, such as "ok", returns null, because the
                // comparison is exact and case-sensitive.
                if (lcErrMsg.Trim() != "OK") return null;
                return lDTData;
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
