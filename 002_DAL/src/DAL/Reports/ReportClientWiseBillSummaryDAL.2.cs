/*
 * Retrieves the client list and the report data for the client-wise bill summary through a
 * MainReport on the inherited connection. Both methods accept a status whose first two trimmed
 * characters are OK and return null for any other status. When an exception occurs, it is reported
 * but not turned into null; the method falls through and returns its local result.
 */
using BelmeRa.Model.Authentication;
using TelraVio;
using System;
using System.Data;
using System.Data.Common;

namespace DAL.Reports
{
    #region ClientWiseBillSummaryBAL
    public sealed class ReportClientWiseBillSummaryDAL : DALBase
    {
        public ReportClientWiseBillSummaryDAL(UserSC vCurrUserObj) : base(vCurrUserObj) { }
        public DataTable GetClientListForClientWiseNillSummary(long vFirmnumber, string vClientBOID, DateTime vFromdate, DateTime vTodate)
        {
            DataTable oReader = new DataTable(); ;
            try
            {
                oReader = new DataTable();
                string vMessageText = "";

                MainReport oBLMainReport = new MainReport { OraConnection = currentDatabase };
                oReader = oBLMainReport.GetClientListForClientWiseNillSummary(vFirmnumber, vClientBOID, vFromdate, vTodate, ref vMessageText, false);
                oBLMainReport = null;
                // For example, "OK 3" passes but "NO DATA" returns null.
                if (vMessageText.Trim().Substring(0, 2) != "OK")
                    return null;
            }
            catch (Exception ex)
            {
                // After an exception the method still returns oReader. That is the empty table
                // created before the call if the report call threw, or the fetched table if the
                // status check threw on a status shorter than two characters.
                DALException.SendException(ex);

            }
            finally
            {

            }
            return oReader;
        }
        public DataSet GetReportDataForClientWiseBillSummary(long vFirmnumber, string vClientid, DateTime vFromdate, DateTime vTodate)
        {
            DataSet ds = new DataSet();
            try
            {
                string vMessageText = "";
                MainReport oBLMainReport = new MainReport { OraConnection = currentDatabase };
                ds = oBLMainReport.GetReportDataForClientWiseBillSummary(vFirmnumber, vClientid, vFromdate, vTodate, ref vMessageText, false);
                oBLMainReport = null;
                // A status shorter than two characters throws in Substring, and the catch then
                // lets the already-fetched DataSet be returned.
                if (vMessageText.Trim().Substring(0, 2) != "OK")
                    return null;
            }
            catch (Exception ex)
            {
                // The exception is only reported. The DataSet returned afterwards is the empty one
                // created at the start unless the report call had already completed.
                DALException.SendException(ex);

            }
            finally
            {

            }
            return ds;
        }
    }
    #endregion
}
