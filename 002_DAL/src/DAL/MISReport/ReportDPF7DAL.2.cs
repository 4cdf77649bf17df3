/*
 * Fetches DPF7 report data for one firm and a date range through a new TelraVio MISReports object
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
    public sealed class ReportDPF7DAL : DALBase
    {
        #region Constructor.

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="vCurrUserObj"></param>
        public ReportDPF7DAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        #endregion Constructor.

        #region Public Methods

        public DataTable GetDataForDPF7(ReportDPF7ParamSC vReportDPF7ParamSC)
        {
            string lcErrMsg = string.Empty;
            try
            {
                TelraVio.MISReports oMISReports = new TelraVio.MISReports();
                oMISReports.OraConnection = currentDatabase;
                // The library method called is GetDataForDPF, which takes the firm, the from and
                // to dates, the status by ref, and false as the last argument.
                DataTable lDTData = oMISReports.GetDataForDPF(vReportDPF7ParamSC.NFIRMNUMBER, vReportDPF7ParamSC.DFROMDATE, vReportDPF7ParamSC.DTODATE, ref lcErrMsg, false);
                // An unset empty status also fails this check, so null means either a reported
                // error or no status at all.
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
