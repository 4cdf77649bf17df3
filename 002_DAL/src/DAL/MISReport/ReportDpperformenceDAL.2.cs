/*
 * Fetches Dpperformence report data in two forms, a summary and a zoom, through a new TelraVio
 * MISReports object on the inherited currentDatabase. Both filter by firm, date range, branch code
 * and a family code range; the zoom also takes coption. The summary gets its status through an out
 * argument and requires exactly "OK". The zoom gets it by ref and needs only the first two
 * characters to be "OK". Both return null on failure or on an exception.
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
    public sealed class ReportDpperformenceDAL : DALBase
    {
        #region Constructor.

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="vCurrUserObj"></param>
        public ReportDpperformenceDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        #endregion Constructor.

        #region Public Methods

        /// <summary>
        /// Get data for Dpperformence Report(MIS 6)
        /// </summary>
        /// <param name="vReportDpperformenceParamSC"></param>
        /// <returns>DataTable</returns>
        public DataTable GetDataForDpperformence(ReportDpperformenceParamSC vReportDpperformenceParamSC)
        {
            string lcErrMsg = string.Empty;
            try
            {
                TelraVio.MISReports oMISReports = new TelraVio.MISReports();
                oMISReports.OraConnection = currentDatabase;
                // The status is an out argument, so the library must assign it. The family range
                // runs from CFROMFAMILYCODE to CTOFAMILYCODE.
                DataTable lDTData = oMISReports.GetDataForDpperformence(vReportDpperformenceParamSC.NFIRMNUMBER, 
                    vReportDpperformenceParamSC.DFROMDATE, vReportDpperformenceParamSC.DTODATE, 
                    vReportDpperformenceParamSC.CBRANCHCODE, vReportDpperformenceParamSC.CFROMFAMILYCODE,
                    vReportDpperformenceParamSC.CTOFAMILYCODE, out lcErrMsg, false);
                // Requires exactly "OK" after trimming; any extra text or a different case returns
                // null.
                if (lcErrMsg.Trim() != "OK") return null;
                return lDTData;
            }
            catch (Exception exc)
            {
                DALException.SendException(exc);
                return null;
            }
        }
        public DataTable GetDataForDpperformenceZoom(ReportDpperformenceParamSC vReportDpperformenceParamSC)
        {
            string lcErrMsg = string.Empty;
            try
            {
                TelraVio.MISReports oMISReports = new TelraVio.MISReports();
                oMISReports.OraConnection = currentDatabase;
                // The zoom adds coption and passes the status by ref with a final true, where the
                // summary uses out and false.
                DataTable lDTData = oMISReports.GetDataForDpperformenceZoom(vReportDpperformenceParamSC.NFIRMNUMBER,
                    vReportDpperformenceParamSC.DFROMDATE, vReportDpperformenceParamSC.DTODATE,
                    vReportDpperformenceParamSC.CBRANCHCODE, vReportDpperformenceParamSC.CFROMFAMILYCODE,
                    vReportDpperformenceParamSC.CTOFAMILYCODE, vReportDpperformenceParamSC.coption,
                    ref lcErrMsg, true);
                // Only the first two characters are compared. A status shorter than two characters
                // throws, and the catch returns null.
                if (lcErrMsg.Trim().Substring(0, 2) != "OK") return null;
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
