/*
 * Fetches holding-pattern reports by client and by ISIN, each with a drill-down, through the
 * shared report library and the current database connection. The two summary methods name the
 * returned table, TblClExposure or TblISINExposure, before they check the status, and callers may
 * look the tables up by those names. The client summary and its zoom take the branch flag,
 * financial year and login name from CurrUserObj or pass client and exchange filters, and the ISIN
 * pair pass ISIN and exchange filters instead. All methods accept any status that starts with OK.
 * The exception paths differ: the summaries fall through to a return after the finally block,
 * while the zooms return null directly.
 */
using System;
using System.Data;
using System.Data.Common;
using Model;
using Model.Authentication;
using Model.MISReports;

namespace DAL.MISReport
{
    public sealed class ReportHoldingPatternDAL : DALBase
    {
        public ReportHoldingPatternDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #region PublicMethods

        /// <summary>
        /// The result is null on a non-OK status, and also null after an exception.
        /// </summary>
        public DataTable GetDataForClientHoldingPatternReport(ReportHoldingPatternParamSC vReportHoldingPatternParamSC)
        {
            string strResult = "";
            DataSet MisChallan = new DataSet();
            DataTable dt = null;
            DbCommand DbCmd = null;

            try
            {
                TelraVio.MISReports objMISReport = new TelraVio.MISReports();
                objMISReport.OraConnection = currentDatabase;
                // Only the exact text "Y" in IsBranchLogin counts as a branch login.
                dt = objMISReport.GetDataForHoldingPatterClient(vReportHoldingPatternParamSC.NFIRMNUMBER,
                     vReportHoldingPatternParamSC.Type,
                     vReportHoldingPatternParamSC.DFROMDATE,
                     vReportHoldingPatternParamSC.DMARKETDATE,
                     vReportHoldingPatternParamSC.IsNewClosingRate,
                     (CurrUserObj.IsBranchLogin == "Y" ? true : false),
                     CurrUserObj.CFINANCIALYEAR,
                     CurrUserObj.LoginName
                    , ref strResult, false);

                // The table is named before the status check. If the library returned null, this
                // line throws and control moves to the catch.
                dt.TableName = "TblClExposure";
                // Prefix check: any status starting with OK passes. Empty or null status throws
                // and is handled by the catch.
                if (strResult.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }

                return dt;
            }
            catch (Exception ex)
            {
                // Nothing is returned here; execution continues past the finally block to the
                // return of dt below.
                DALException.SendException(ex);
                dt = null;

            }
            finally
            {
                if (DbCmd != null)
                    DbCmd.Dispose();
            }

            // Reached only after an exception, and it returns whatever dt held at that point.
            return dt;
        }

        /// <summary>
        /// Client drill-down for CFROMCLIENTID. It uses nHoldtypeforzoom to pick the holding type
        /// and NEXCHANGEID to pick the exchange, with the same holding and market dates as the
        /// summary.
        /// </summary>
        public DataTable GetDataForHoldingPatterClientZoom(ReportHoldingPatternParamSC vReportHoldingPatternParamSC)
        {
            string strResult = "";

            try
            {
                TelraVio.MISReports objMISReport = new TelraVio.MISReports();
                objMISReport.OraConnection = currentDatabase;

                DataTable dt;

                dt = objMISReport.GetDataForHoldingPatterClientZoom(vReportHoldingPatternParamSC.NFIRMNUMBER,
                     vReportHoldingPatternParamSC.CFROMCLIENTID,
                     vReportHoldingPatternParamSC.nHoldtypeforzoom,
                     vReportHoldingPatternParamSC.DFROMDATE,
                     vReportHoldingPatternParamSC.DMARKETDATE,
                     vReportHoldingPatternParamSC.NEXCHANGEID,
                     ref strResult, false);

                if (strResult.Trim().Substring(0, 2) != "OK")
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

        /// <summary>
        /// ISIN summary. It passes IsNewClientDetails where the client summary passes
        /// IsNewClosingRate, and it takes no user values from CurrUserObj.
        /// </summary>
        public DataTable GetDataForISINHoldingPatternReport(ReportHoldingPatternParamSC vReportHoldingPatternParamSC)
        {
            string strResult = "";
            DataSet MisChallan = new DataSet();
            System.Data.DataTable dt = null;
            DbCommand DbCmd = null;

            try
            {
                TelraVio.MISReports objMISReport = new TelraVio.MISReports();
                objMISReport.OraConnection = currentDatabase;
                dt = objMISReport.GetDataForHoldingPatterIsin(vReportHoldingPatternParamSC.NFIRMNUMBER,
                     vReportHoldingPatternParamSC.Type,
                     vReportHoldingPatternParamSC.DFROMDATE,
                     vReportHoldingPatternParamSC.DMARKETDATE,
                     vReportHoldingPatternParamSC.IsNewClientDetails,
                     ref strResult, false);

                // Named before the status check, like the client summary. A null table throws here
                // and goes to the catch.
                dt.TableName = "TblISINExposure";
                if (strResult.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }

                return dt;
            }
            catch (Exception ex)
            {
                // After an exception, control falls through to the return below instead of
                // returning here.
                DALException.SendException(ex);

            }
            finally
            {
                if (DbCmd != null)
                    DbCmd.Dispose();
            }

            // MisChallan never receives a table in this method, so the lookup by name returns
            // null. On the exception path the caller therefore gets null.
            return MisChallan.Tables["TblISINExposure"];
        }

        /// <summary>
        /// ISIN drill-down for CISINID on NEXCHANGEID. Unlike the client zoom, it passes true as
        /// the last library argument.
        /// </summary>
        public DataTable GetDataForHoldingPatterIsinZoom(ReportHoldingPatternParamSC vReportHoldingPatternParamSC)
        {
            string strResult = "";

            try
            {
                TelraVio.MISReports objMISReport = new TelraVio.MISReports();
                objMISReport.OraConnection = currentDatabase;

                DataTable dt;

                dt = objMISReport.GetDataForHoldingPatterIsinZoom(vReportHoldingPatternParamSC.NFIRMNUMBER,
                     vReportHoldingPatternParamSC.CISINID,
                     vReportHoldingPatternParamSC.DFROMDATE,
                     vReportHoldingPatternParamSC.DMARKETDATE,
                     vReportHoldingPatternParamSC.NEXCHANGEID,
                     ref strResult, true);

                // Prefix OK check; any other status, or an exception, gives null.
                if (strResult.Trim().Substring(0, 2) != "OK")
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
