/*
 * Fetches the digital status rows for a firm, file type and date range through the shared report
 * library. Both public methods make the same library call with the same arguments; they differ
 * only in how a non-OK status is reported. The status report gives back an empty DataTable, while
 * the certificate method gives back null. Exceptions are passed to DALException, and both methods
 * then return null.
 */
using System;
using System.Data;
using Model;
using Model.Authentication;
using Model.MISReports;
namespace DAL.MISReport
{
    public sealed class ReportDigitalStatusDAL : DALBase
    {
        public ReportDigitalStatusDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #region PublicMethods

        /// <summary>
        /// On a non-OK status this method gives back an empty table, so the caller cannot tell "no
        /// rows" from a failed status. Only an exception produces null.
        /// </summary>
        public DataTable GetDataForDigitalSTATUS(ReportDigitalStatusParamSC vReportDigitalStatusParamSC)
        {
            string strResult = "";

            try
            {
                TelraVio.MISReports objMISReport = new TelraVio.MISReports();
                objMISReport.OraConnection = currentDatabase;

                DataTable dt;

                dt = objMISReport.GetDataForDigitalSTATUS(vReportDigitalStatusParamSC.NFIRMNUMBER,
                     vReportDigitalStatusParamSC.nFiletype,
                     vReportDigitalStatusParamSC.DFROMDATE,
                     vReportDigitalStatusParamSC.DTODATE,
                     ref strResult, false);
                // Exact match after trimming; the library's table is replaced by a new empty
                // DataTable with no columns.
                if (strResult.Trim() != "OK")
                {
                    return new DataTable();
                }

                return dt;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// Makes the same GetDataForDigitalSTATUS call with the same four inputs as the method
        /// above, so both return the same rows. Here a non-OK status produces null instead of an
        /// empty table.
        /// </summary>
        public DataTable GetDataForDigitalCertificate(ReportDigitalStatusParamSC vReportDigitalStatusParamSC)
        {
            string strResult = "";

            try
            {
                TelraVio.MISReports objMISReport = new TelraVio.MISReports();
                objMISReport.OraConnection = currentDatabase;

                DataTable dt;

                dt = objMISReport.GetDataForDigitalSTATUS(vReportDigitalStatusParamSC.NFIRMNUMBER,
                     vReportDigitalStatusParamSC.nFiletype,
                     vReportDigitalStatusParamSC.DFROMDATE,
                     vReportDigitalStatusParamSC.DTODATE,
                     ref strResult, false);

                if (strResult.Trim() != "OK")
                {
                    return null;
                }

                return dt;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }
        #endregion
    }
}
