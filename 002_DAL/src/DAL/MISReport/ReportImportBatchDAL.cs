/*
 * Fetches import batch rows for a firm, file type and batch date through the shared report library
 * and the current connection. The table is returned only when the status trims to exactly OK.
 * Otherwise the method returns null, and exceptions are first reported through DALException.
 */
using System;
using System.Data;
using Model;
using Model.Authentication;
using Model.MISReports;
namespace DAL.MISReport
{
    public sealed class ReportImportBatchDAL : DALBase
    {
        public ReportImportBatchDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #region PublicMethods

        public DataTable GetDataForImportBatch(ReportImportBatchParamSC vReportImportBatchParamSC)
        {
            string strResult = "";

            try
            {
                TelraVio.MISReports objMISReport = new TelraVio.MISReports();
                objMISReport.OraConnection = currentDatabase;

                DataTable dt;

                dt = objMISReport.GetDataForImportBatch(vReportImportBatchParamSC.NFIRMNUMBER,
                     vReportImportBatchParamSC.nFiletype,
                     vReportImportBatchParamSC.DBatchDate,
                     ref strResult, false);

                // Exact OK match; any other status drops the table and gives null.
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
