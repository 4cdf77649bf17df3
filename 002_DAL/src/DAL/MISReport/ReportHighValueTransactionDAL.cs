/*
 * Builds the high-value transaction report in two steps and also looks up clients for it. The
 * report method first runs sp_updatehighvaluetable for the firm and date range, then asks the
 * report library for rows filtered by file type, transaction flag, value threshold, branch and
 * client selection. Both steps use the same currentDatabase, and the stored procedure must finish
 * before the read. The client lookup is a single library call by firm and client BO id. Failures
 * return null, and exceptions are first reported through DALException.
 */
using System;
using System.Data;
using Model;
using Model.Authentication;
using Model.MISReports;
namespace DAL.MISReport
{
    public sealed class ReportHighValueTransactionDAL : DALBase
    {
        public ReportHighValueTransactionDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #region PublicMethods

        /// <summary>
        /// If the update procedure throws, the library query is never run and the method returns
        /// null.
        /// </summary>
        public DataTable GetDataForHighValueTransactionReport(ReportHighValueParamSC vReportHighValueParamSC)
        {
            string strResult = "";
            System.Data.Common.DbCommand DbCmd = null;

            try
            {
                // This procedure runs before the read for the same firm and dates, so the library
                // call below sees the table as just updated.
                DbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerymis.sp_updatehighvaluetable");
                currentDatabase.AddInParameter(DbCmd, "infirmnumber", DbType.Int64, vReportHighValueParamSC.NFIRMNUMBER);
                // The dates are sent as text in day/month/year order rather than as date
                // parameters.
                currentDatabase.AddInParameter(DbCmd, "icfromdate", DbType.String, vReportHighValueParamSC.DFROMDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(DbCmd, "ictodate", DbType.String, vReportHighValueParamSC.DTODATE.ToString("dd/MM/yyyy"));
                currentDatabase.ExecuteNonQuery(DbCmd);

                // A new library object gets the same connection that the procedure just used.
                TelraVio.MISReports objMISReport = new TelraVio.MISReports();
                objMISReport.OraConnection = currentDatabase;

                DataTable dt;

                dt = objMISReport.GetDataForHighValue(vReportHighValueParamSC.NFIRMNUMBER,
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
                     ref strResult, true);

                // Any status that begins with OK is accepted. Empty or null status throws inside
                // the try, which leads to a null return.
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
        /// Looks up clients by lcclientboid within the firm. This is the only library call here
        /// that takes no trailing flag.
        /// </summary>
        public DataTable GetClientListForHighValueReport(int lnFirmNumber, string lcclientboid)
        {
            string strResult = "";

            try
            {
                TelraVio.MISReports objMISReport = new TelraVio.MISReports();
                objMISReport.OraConnection = currentDatabase;
                DataTable dt = objMISReport.GetClientListForHighValue(lnFirmNumber, lcclientboid, ref strResult);
                // Exact OK match is required; otherwise null.
                if (strResult.Trim() != "OK") return null;
                else return dt;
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
