/*
 * Fetches courier report data and a DRF list through the TelraVio MISReports library. Each call
 * uses a new MISReports object wired to the inherited currentDatabase. The parameter object
 * supplies the firm number, the date range and the selection filters; no user fields from
 * CurrUserObj are passed. The library reports through a ref status string, and a table is returned
 * only when the trimmed status is exactly "OK". Otherwise, or on any exception, the result is
 * null.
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
    public sealed class ReportCourierDAL : DALBase
    {
        #region Constructor.

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="vCurrUserObj"></param>
        public ReportCourierDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        #endregion Constructor.

        #region Public Methods

        /// <summary>
        /// This funtion returns the data for Courier Report.
        /// </summary>
        /// <param name="vReportCourierParamSC"></param>
        /// <returns>DataTable or NULL.</returns>
        public DataTable GetDataForCourierReport(ReportCourierParamSC vReportCourierParamSC)
        {
            // Starts empty, so a library call that leaves it untouched makes the check below
            // return null.
            string lcErrMsg = string.Empty;
            try
            {
                TelraVio.MISReports oMISReports = new TelraVio.MISReports();
                oMISReports.OraConnection = currentDatabase;
                // Filters arrive in pairs: ALPHA comes before the description range CFROMDESC to
                // CTODESC, and CODE before the code range CFROMCODE to CTOCODE, followed by NONE,
                // UDSOTHERS and a DRF number range. The final argument is true here and false in
                // GetListForDrf.
                DataTable lDTAmountDes = oMISReports.GetDataForCourier(vReportCourierParamSC.NFIRMNUMBER,
                                                                       vReportCourierParamSC.DFROMDATE,
                                                                       vReportCourierParamSC.DTODATE,
                                                                       vReportCourierParamSC.ALPHA,
                                                                       vReportCourierParamSC.CFROMDESC,
                                                                       vReportCourierParamSC.CTODESC,
                                                                       vReportCourierParamSC.CODE,
                                                                       vReportCourierParamSC.CFROMCODE,
                                                                       vReportCourierParamSC.CTOCODE,
                                                                       vReportCourierParamSC.NONE,
                                                                       vReportCourierParamSC.UDSOTHERS,
                                                                       vReportCourierParamSC.cDrfnumberFrom,
                                                                       vReportCourierParamSC.cDrfnumberTo,
                                                                       ref lcErrMsg,
                                                                       true);
                // A status with extra text, such as "OK." or "OK 5", fails this exact comparison
                // and gives null even when rows were read.
                if (lcErrMsg.Trim() != "OK")
                {
                    return null;
                }
                return lDTAmountDes;
            }
            catch (Exception exc)
            {
                // The exception is reported through DALException.SendException and swallowed, so
                // null covers both a bad status and a failure.
                DALException.SendException(exc);
                return null;
            }
        }
        /// <summary>
        /// Lists DRF entries for the firm and date range, narrowed by CDRFNO, with the same status
        /// check and error handling as GetDataForCourierReport.
        /// </summary>
        public DataTable GetListForDrf(ReportCourierParamSC vReportCourierParamSC)
        {
            string lcErrMsg = string.Empty;
            try
            {
                TelraVio.MISReports oMISReports = new TelraVio.MISReports();
                oMISReports.OraConnection = currentDatabase;
                DataTable lDTAmountDes = oMISReports.GetListForDrf(vReportCourierParamSC.NFIRMNUMBER,
                                                                       vReportCourierParamSC.DFROMDATE,
                                                                       vReportCourierParamSC.DTODATE,
                                                                       vReportCourierParamSC.CDRFNO,
                                                                       ref lcErrMsg,
                                                                       false);
                // Only an exact "OK" after trimming returns the table.
                if (lcErrMsg.Trim() != "OK")
                {
                    return null;
                }
                return lDTAmountDes;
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
