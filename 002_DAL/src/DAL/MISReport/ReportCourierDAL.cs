/*
 * Fetches courier report rows and a DRF list for a firm through the shared report library, with
 * the current database connection set on a new library object for each call. The courier query
 * forwards the caller's filter fields unchanged: description and code ranges, DRF number bounds
 * and the ALPHA, CODE, NONE and UDSOTHERS selections. Both methods accept a result only when the
 * status string trims to exactly OK. They return null on any other status or after an exception,
 * which is first reported through DALException.
 */
using System;
using System.Data;
using Model;
using Model.Authentication;
using Model.MISReports;
namespace DAL.MISReport
{
    public sealed class ReportCourierDAL : DALBase
    {
        public ReportCourierDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #region PublicMethods

        /// <summary>
        /// The parameter object's fields go to the library in a fixed positional order. Adding or
        /// reordering a filter means changing this call so it still matches the library's
        /// signature.
        /// </summary>
        public DataTable GetDataForCourierReport(ReportCourierParamSC vReportCourierParamSC)
        {
            string strResult = "";

            try
            {
                TelraVio.MISReports objMISReport = new TelraVio.MISReports();
                objMISReport.OraConnection = currentDatabase;

                DataTable dt;

                dt = objMISReport.GetDataForCourier(vReportCourierParamSC.NFIRMNUMBER,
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
                     ref strResult, true);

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

        /// <summary>
        /// Returns DRF entries for the firm in the date range, narrowed by CDRFNO. Unlike the
        /// courier query, it passes false as the last library argument.
        /// </summary>
        public DataTable GetListForDrf(ReportCourierParamSC vReportCourierParamSC)
        {
            string strResult = "";

            try
            {
                TelraVio.MISReports objMISReport = new TelraVio.MISReports();
                objMISReport.OraConnection = currentDatabase;
                DataTable dt;

                dt = objMISReport.GetListForDrf(
                             vReportCourierParamSC.NFIRMNUMBER,
                     vReportCourierParamSC.DFROMDATE,
                     vReportCourierParamSC.DTODATE,
                     vReportCourierParamSC.CDRFNO,
                     ref strResult, false);
                // Exact OK match after trimming; anything else discards the table and returns
                // null.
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
