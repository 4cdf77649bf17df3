/*
 * Builds the high value transaction report and looks up clients for it. Before fetching, the
 * report runs a stored procedure for the firm and date range. It then calls the TelraVio library
 * with the file type, transaction flag, threshold and client filters. The table is returned only
 * when the status starts with "OK". The client lookup is a separate library call that requires an
 * exact "OK" status. Every failure path returns null.
 */
#region Namespace Declration
using System;
using System.Data;
using System.Data.Common;
using TelraVio;
using BelmeRa.Model.MISReports;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports;
#endregion Namespace Declration
namespace DAL.MISReport
{
    /// <summary>
    /// This class contains functions related to High Value Transaction
    /// </summary>
    public sealed class ReportHighValueTransactionDAL : DALBase
    {
        #region Constructor.

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="vCurrUserObj"></param>
        public ReportHighValueTransactionDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        #endregion Constructor.

        #region Public Methods
        /// <summary>
        /// This function returns the data for High Value Report.
        /// </summary>
        /// <param name="vReportHighValueParamSC"></param>
        /// <returns></returns>
        public DataTable GetDataForHighValueTransactionReport(ReportHighValueParamSC vReportHighValueParamSC)
        {
            // Starts empty and is filled by the library through ref.
            string lcErrMsg = string.Empty;

            DbCommand lDbCommandInsertData = null;
            try
            {
                // Runs dpcdsl.pk_executequerymis.sp_updatehighvaluetable with the firm and date
                // range on every request. Its result is not read, so only an exception stops the
                // method.
                lDbCommandInsertData = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerymis.sp_updatehighvaluetable");
                currentDatabase.AddInParameter(lDbCommandInsertData, "infirmnumber", DbType.Int64, vReportHighValueParamSC.NFIRMNUMBER);
                // Dates are sent as strings in day/month/four-digit-year order. In a .NET format
                // string, "/" is replaced by the current culture's date separator, so the text
                // depends on the thread culture.
                currentDatabase.AddInParameter(lDbCommandInsertData, "icfromdate", DbType.String, vReportHighValueParamSC.DFROMDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(lDbCommandInsertData, "ictodate", DbType.String, vReportHighValueParamSC.DTODATE.ToString("dd/MM/yyyy"));
                // This procedure call finishes before the library fetch below starts on the same
                // currentDatabase.
                currentDatabase.ExecuteNonQuery(lDbCommandInsertData);
                TelraVio.MISReports oMISReports = new TelraVio.MISReports();
                oMISReports.OraConnection = currentDatabase;
                // CFROMCLIENTNAME and CFROMCLIENTID each fill both ends of their range, so each
                // range is one value wide. CFROMCODE is sent after UDSClients.
                DataTable lDTData = oMISReports.GetDataForHighValue(vReportHighValueParamSC.NFIRMNUMBER,
                                                                     vReportHighValueParamSC.NFILETYPE,
                                                                     vReportHighValueParamSC.ISTRANSACTION,
                                                                     vReportHighValueParamSC.NHIGHVALUE,
                                                                     vReportHighValueParamSC.DFROMDATE,
                                                                     vReportHighValueParamSC.DTODATE,
                                                                     vReportHighValueParamSC.CBRANCHCODE,
                                                                     vReportHighValueParamSC.ALPHA,
                                                                     vReportHighValueParamSC.CFROMCLIENTNAME,
                                                                     vReportHighValueParamSC.CFROMCLIENTNAME,
                                                                     vReportHighValueParamSC.CODE,
                                                                     vReportHighValueParamSC.CFROMCLIENTID,
                                                                     vReportHighValueParamSC.CFROMCLIENTID,
                                                                     vReportHighValueParamSC.NONE,
                                                                     vReportHighValueParamSC.UDSClients,
                                                                     vReportHighValueParamSC.CFROMCODE,
                                                                     ref lcErrMsg, true);
                // Only the first two characters must be "OK". A status shorter than two characters
                // makes Substring throw, and the catch returns null.
                if (lcErrMsg.Trim().Substring(0,2) != "OK") return null;
                return lDTData;
            }
            catch (Exception exc)
            {
                DALException.SendException(exc);
                return null;
            }
        }
        /// <summary>
        /// Looks up clients of the firm that match lcclientboid; unlike the other library calls
        /// here, no trailing flag is passed.
        /// </summary>
        public DataTable GetClientListForHighValueReport(int lnFirmNumber, string lcclientboid)
        {
            string vMessage = string.Empty;
            try
            {
                TelraVio.MISReports oMISReports = new TelraVio.MISReports();
                oMISReports.OraConnection = currentDatabase;
                DataTable ldtTable = oMISReports.GetClientListForHighValue(lnFirmNumber, lcclientboid, ref vMessage);
                // Needs exactly "OK" after trimming; any other value, including an unset empty
                // status, returns null.
                if (vMessage.Trim() != "OK") return null;
                else
                    return ldtTable;
            }
            catch (Exception exc)
            {
                // The exception is reported and swallowed, so callers get null just as for a bad
                // status.
                DALException.SendException(exc);
                return null;
            }
        }
        #endregion Public Methods
    }
}
