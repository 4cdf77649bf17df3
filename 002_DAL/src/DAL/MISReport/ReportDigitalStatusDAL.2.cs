/*
 * Fetches digital status data through a new TelraVio MISReports object on the inherited
 * currentDatabase. Both methods call the library's GetDataForDigitalSTATUS with the same firm,
 * file type and date range. They differ only when the trimmed status is not exactly "OK":
 * GetDataForDigitalSTATUS then returns an empty DataTable, while GetDataForDigitalCertificate
 * returns null. Both return null on an exception.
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
    public sealed class ReportDigitalStatusDAL : DALBase
    {
        #region Constructor.

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="vCurrUserObj"></param>
        public ReportDigitalStatusDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        #endregion Constructor.

        #region Public Methods

        public DataTable GetDataForDigitalSTATUS(ReportDigitalStatusParamSC vReportDigitalStatusParamSC)
        {
            string lcErrMsg = string.Empty;
            try
            {
                TelraVio.MISReports oMISReports = new TelraVio.MISReports();
                oMISReports.OraConnection = currentDatabase;
                DataTable lDTData = oMISReports.GetDataForDigitalSTATUS(vReportDigitalStatusParamSC.NFIRMNUMBER,
                                                                      vReportDigitalStatusParamSC.nFiletype,
                                                                      vReportDigitalStatusParamSC.DFROMDATE,
                                                                      vReportDigitalStatusParamSC.DTODATE,
                                                                      ref lcErrMsg, false);
                // A non-OK status gives a new empty table instead of null, so callers can bind the
                // result without a null check. Here null only means an exception was caught.
                if (lcErrMsg.Trim() != "OK") return new DataTable();
                return lDTData;
            }
            catch (Exception exc)
            {
                DALException.SendException(exc);
                return null;
            }
        }
        /// <summary>
        /// Uses the same library call and the same arguments as GetDataForDigitalSTATUS; only the
        /// result on a non-OK status differs.
        /// </summary>
        public DataTable GetDataForDigitalCertificate(ReportDigitalStatusParamSC vReportDigitalStatusParamSC)
        {
            string lcErrMsg = string.Empty;
            try
            {
                TelraVio.MISReports oMISReports = new TelraVio.MISReports();
                oMISReports.OraConnection = currentDatabase;
                DataTable lDTData = oMISReports.GetDataForDigitalSTATUS(vReportDigitalStatusParamSC.NFIRMNUMBER,
                                                                      vReportDigitalStatusParamSC.nFiletype,
                                                                      vReportDigitalStatusParamSC.DFROMDATE,
                                                                      vReportDigitalStatusParamSC.DTODATE,
                                                                      ref lcErrMsg, false);
                // Returns null on a non-OK status, so callers of this method must check for null
                // on both failure paths.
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
