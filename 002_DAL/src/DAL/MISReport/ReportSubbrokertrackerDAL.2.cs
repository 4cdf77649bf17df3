/*
 * Loads the sub-broker tracker report at three levels of detail: a summary table, a zoom DataSet
 * for one client, and a sub-zoom table narrowed by ccounterdp, ccounterbenid and cdrcr. Each
 * method creates a TelraVio.MISReports, binds it to the inherited currentDatabase and passes a
 * date range and keys from a ReportSubbrokertrackerParam. It then checks the status returned
 * through ref errMsg. A status other than an exact, trimmed OK and a caught exception both yield
 * null, so callers cannot tell the two apart from the return value.
 */
using System;
using System.Data;
using System.Data.Common;


using BelmeRa.Model.MISReports;
using BelmeRa.Model.Reports;
using BelmeRa.Model.Authentication;
using TelraVio;




namespace DAL.MISReport
{
    /// <summary>
    /// The constructor forwards the user object to DALBase. The queries below pass only report
    /// filters, not the user's branch flag, login name or financial year.
    /// </summary>
    public sealed class ReportSubbrokertrackerDAL : DALBase
    {
        #region Constructors

        /// <summary>
        /// Parametrised Constructor
        /// </summary>
        /// <param name="vCurrUserObj">CurrUser Object</param>
        public ReportSubbrokertrackerDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        #endregion

        /// <summary>
        /// Summary level: filters by firm, branch, family code range and date range, and uses no
        /// client ID.
        /// </summary>
        public DataTable GetDataForSubbrokertracker(ReportSubbrokertrackerParam vReportSubbrokertrackerParamSC)
        {
            string errMsg = string.Empty;

            try
            {
                // Create base object 
                TelraVio.MISReports baseMISReports = new TelraVio.MISReports();
                // Each call binds a fresh MISReports to the inherited connection before running
                // the query.
                baseMISReports.OraConnection = currentDatabase;
                // Call and return method 
                DataTable dtReturn = baseMISReports.GetDataForSubbrokertracker(vReportSubbrokertrackerParamSC.NFIRMNUMBER,
                                                                                       vReportSubbrokertrackerParamSC.CBRANCHCODE,
                                                                                        vReportSubbrokertrackerParamSC.CFROMFAMILYCODE,
                                                                                        vReportSubbrokertrackerParamSC.CTOFAMILYCODE,
                                                                                        vReportSubbrokertrackerParamSC.DFROMDATE,
                                                                                        vReportSubbrokertrackerParamSC.DTODATE                                                                                        





                                                                                        , ref errMsg);




                // Exact match after trimming, so "OK " passes but "OK, 0 rows" does not. Both that
                // case and a caught exception return null.
                if (errMsg.Trim() != "OK")
                {
                    return null;
                }

                return dtReturn;
            }
            catch (Exception e)
            {
                DALException.SendException(e);
                return null;
            }

        }

        /// <summary>
        /// Zoom level for a single client: of the client fields, only CFROMCLIENTID is used. The
        /// result is a DataSet rather than a table.
        /// </summary>
        public DataSet GetDataForSubbrokertrackerZoom(ReportSubbrokertrackerParam vReportSubbrokertrackerParamSC)
        {
            string errMsg = string.Empty;

            try
            {
                // Create base object 
                TelraVio.MISReports baseMISReports = new TelraVio.MISReports();
                baseMISReports.OraConnection = currentDatabase;
                // Call and return method 
                DataSet dtReturn = baseMISReports.GetDataForSubbrokertrackerZoom(vReportSubbrokertrackerParamSC.NFIRMNUMBER,
                                                                                       vReportSubbrokertrackerParamSC.CFROMCLIENTID,
                                                                                        vReportSubbrokertrackerParamSC.DFROMDATE,
                                                                                        vReportSubbrokertrackerParamSC.DTODATE                                                                                       





                                                                                        , ref errMsg);




                // Same exact OK test and null result as the summary level.
                if (errMsg.Trim() != "OK")
                {
                    return null;
                }

                return dtReturn;
            }
            catch (Exception e)
            {
                DALException.SendException(e);
                return null;
            }

        }

        /// <summary>
        /// Sub-zoom adds ccounterdp, ccounterbenid and cdrcr to the zoom filters. Whatever the
        /// caller left in those fields on the parameter object is sent as is.
        /// </summary>
        public DataTable GetDataForSubbrokertrackerSubZoom(ReportSubbrokertrackerParam vReportSubbrokertrackerParamSC)
        {
            string errMsg = string.Empty;

            try
            {
                // Create base object 
                TelraVio.MISReports baseMISReports = new TelraVio.MISReports();
                baseMISReports.OraConnection = currentDatabase;
                // Call and return method 
                DataTable dtReturn = baseMISReports.GetDataForSubbrokertrackerSubZoom(vReportSubbrokertrackerParamSC.NFIRMNUMBER,
                                                                                       vReportSubbrokertrackerParamSC.CFROMCLIENTID,
                                                                                        vReportSubbrokertrackerParamSC.ccounterdp,
                                                                                        vReportSubbrokertrackerParamSC.ccounterbenid,
                                                                                        vReportSubbrokertrackerParamSC.cdrcr,
                                                                                        vReportSubbrokertrackerParamSC.DFROMDATE,
                                                                                        vReportSubbrokertrackerParamSC.DTODATE                                                                                       





                                                                                        , ref errMsg);




                // A status that is not exactly OK after trimming returns null, the same as a
                // caught exception.
                if (errMsg.Trim() != "OK")
                {
                    return null;
                }

                return dtReturn;
            }
            catch (Exception e)
            {
                DALException.SendException(e);
                return null;
            }

        }







    }
}
