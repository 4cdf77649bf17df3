/*
 * Fetches DPJ9 report data for one firm and a date range through a new TelraVio MISReports object
 * on the inherited currentDatabase. The status comes back as an out string. Only its first two
 * characters, upper-cased, must read "OK" for the table to be returned; otherwise, or on any
 * exception, the result is null.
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
    public class ReportDPJ9DAL : DALBase
    {
        #region Constructor.

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="vCurrUserObj"></param>
        public ReportDPJ9DAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        #endregion Constructor.

        #region Public Methods

        /// <summary>
        /// Get data for DPJ9 Report
        /// </summary>
        /// <param name="vReportDPJ9SC"></param>
        /// <returns>DataTable</returns>
        public DataTable GetDataForDPJ9(ReportDPJ9SC vReportDPJ9SC)
        {
            string lcErrMsg = string.Empty;
            try
            {
                TelraVio.MISReports oMISReports = new TelraVio.MISReports();
                oMISReports.OraConnection = currentDatabase;
                // The status is an out argument, so the library must assign it before returning
                // normally, and the empty initial value is always replaced.
                DataTable lDTData = oMISReports.GetDataForDPJ9(vReportDPJ9SC.NFIRMNUMBER, vReportDPJ9SC.DFROMDATE, vReportDPJ9SC.DTODATE, out lcErrMsg, false);
                
                // Only the first two characters, upper-cased, are compared, so "ok" or "OK - done"
                // passes. A status shorter than two characters makes Substring throw, and the
                // catch turns that into null.
                if (lcErrMsg.Trim().Substring(0,2).ToUpper() != "OK") return null;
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
