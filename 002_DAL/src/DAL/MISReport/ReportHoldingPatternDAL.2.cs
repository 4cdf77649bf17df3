/*
 * Fetches the holding pattern report data at client and ISIN level, with a summary call and a zoom
 * call for each. Every method creates a new TelraVio.MISReports, sets its connection to the
 * inherited currentDatabase, passes values from the parameter object, and gets back a status
 * string through a ref argument. If the first two characters of the trimmed status are not OK, the
 * method returns null. Exceptions go to DALException.SendException, after which the method returns
 * null or the table it had assigned before the failure.
 */
using System;
using System.Data;
using System.Data.Common;
using TelraVio;
using BelmeRa.Model;
using BelmeRa.Model.Reports;
using BelmeRa.Model.MISReports;
using Oracle.ManagedDataAccess.Client;

namespace DAL.MISReport
{
    public sealed class ReportHoldingPatternDAL : DALBase
    {
        public ReportHoldingPatternDAL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// To Get Details For Holding Pattern client Report
        /// </summary>
        /// <param> Utilities.MISReports.ReportHoldingPatternParamSC vReportHoldingPatternParamSC </param>
        /// <returns> DataTable </returns>
        public DataTable GetDataForClientHoldingPatternReport(ReportHoldingPatternParamSC vReportHoldingPatternParamSC)
        {
            string CStatus = string.Empty;
            DataSet DS = new DataSet();
            DataTable DtblHoldingPatternReport = null;
            DbCommand dbCommand = null;
            try
            {                
                TelraVio.MISReports MISReport = new TelraVio.MISReports();
                // The connection must be set before the data call, because the MISReports object
                // is created fresh and has no connection of its own.
                MISReport.OraConnection = currentDatabase;
                // Branch login and financial year come from the logged-in user, not from the
                // parameter object. The flag becomes true only for an exact "Y"; "N" or a
                // lower-case "y" gives false.
                DtblHoldingPatternReport = MISReport.GetDataForHoldingPatterClient(vReportHoldingPatternParamSC.NFIRMNUMBER, vReportHoldingPatternParamSC.Type, vReportHoldingPatternParamSC.DFROMDATE, vReportHoldingPatternParamSC.DMARKETDATE, vReportHoldingPatternParamSC.IsNewClosingRate, CurrUserObj.IsBranchLogin == "Y", CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref CStatus, false);
                // The table is named before the status is checked, so a successful result always
                // carries the name TblClExposure.
                DtblHoldingPatternReport.TableName = "TblClExposure";

                // This is a prefix check, so a status such as "OK - 12 rows" passes. A status
                // shorter than two characters makes Substring throw, and control goes to the catch
                // block.
                if (CStatus.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return DtblHoldingPatternReport;
            }
            catch (Exception err)
            {
                DALException.SendException(err);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
            // This line runs only after the catch block, if SendException returns. It yields the
            // table assigned before the exception, or null if the data call itself failed.
            return DtblHoldingPatternReport;
        }


        public DataTable GetDataForHoldingPatterClientZoom(ReportHoldingPatternParamSC vReportHoldingPatternParamSC)
        {
            string CStatus = string.Empty;
            try
            {
                TelraVio.MISReports MISReport = new TelraVio.MISReports();
                MISReport.OraConnection = currentDatabase;
                // The firm number is converted to Int64 and the exchange id to Int16 here. An
                // exchange id above 32767 throws OverflowException, which the catch block turns
                // into a null result.
                DataTable DtblHoldingPatternReport = MISReport.GetDataForHoldingPatterClientZoom(Convert.ToInt64(vReportHoldingPatternParamSC.NFIRMNUMBER), vReportHoldingPatternParamSC.CFROMCLIENTID, vReportHoldingPatternParamSC.nHoldtypeforzoom, vReportHoldingPatternParamSC.DFROMDATE, vReportHoldingPatternParamSC.DMARKETDATE, Convert.ToInt16(vReportHoldingPatternParamSC.CEXCHANGEID), ref CStatus, false);

                // Same two-character prefix test as the client summary.
                if (CStatus.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return DtblHoldingPatternReport;
            }
            catch (Exception err)
            {
                DALException.SendException(err);
                return null;
            }
        }

        /// <summary>
        /// To Get Details For Holding Pattern Isin Report
        /// </summary>
        /// <param> Utilities.MISReports.ReportHoldingPatternParamSC vReportHoldingPatternParamSC </param>
        /// <returns> DataTable </returns>
        public DataTable GetDataForISINHoldingPatternReport(ReportHoldingPatternParamSC vReportHoldingPatternParamSC)
        {
            string CStatus = string.Empty;
            DataSet DS = new DataSet();
            DataTable DtblHoldingPatternReport = null;
            DbCommand dbCommand = null;
            try
            {                
                TelraVio.MISReports MISReport = new TelraVio.MISReports();
                MISReport.OraConnection = currentDatabase;

                // Unlike the client summary, this call takes a client-details switch and no user
                // or branch values.
                DtblHoldingPatternReport = MISReport.GetDataForHoldingPatterIsin(vReportHoldingPatternParamSC.NFIRMNUMBER, vReportHoldingPatternParamSC.Type, vReportHoldingPatternParamSC.DFROMDATE, vReportHoldingPatternParamSC.DMARKETDATE, vReportHoldingPatternParamSC.IsNewClientDetails, ref CStatus, false);
                // The name is set before the status check, as in the client summary.
                DtblHoldingPatternReport.TableName = "TBLCDSLISINExposure";

                if (CStatus.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return DtblHoldingPatternReport;
            }
            catch (Exception err)
            {
                DALException.SendException(err);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
            // DS never receives a table in this method, so the lookup by name returns null
            // whenever this line is reached.
            return DS.Tables["TBLCDSLISINExposure"];
        }

        /// <summary>
        /// To Get Details For Holding Pattern Isin Report
        /// </summary>
        /// <param> Utilities.MISReports.ReportHoldingPatternParamSC vReportHoldingPatternParamSC </param>
        /// <returns> DataTable </returns>
        public DataTable GetDataForHoldingPatterIsinZoom(ReportHoldingPatternParamSC vReportHoldingPatternParamSC)
        {
            string CStatus = string.Empty;
            try
            {
                TelraVio.MISReports MISReport = new TelraVio.MISReports();
                MISReport.OraConnection = currentDatabase;
                // Same conversions as the client zoom, but the ISIN id replaces the client id and
                // hold type, and the last argument is true instead of false.
                DataTable DtblHoldingPatternReport = MISReport.GetDataForHoldingPatterIsinZoom(Convert.ToInt64(vReportHoldingPatternParamSC.NFIRMNUMBER), vReportHoldingPatternParamSC.CISINID, vReportHoldingPatternParamSC.DFROMDATE, vReportHoldingPatternParamSC.DMARKETDATE, Convert.ToInt16(vReportHoldingPatternParamSC.CEXCHANGEID), ref CStatus, true);
                if (CStatus.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return DtblHoldingPatternReport;
            }
            catch (Exception err)
            {
                DALException.SendException(err);
                return null;
            }
        }

    }
}
