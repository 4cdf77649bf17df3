/*
 * Gets DP income report rows for a firm and date range from the MISReports library. The table is
 * returned on an OK status and null otherwise.
 */
using System;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Model;
using Model.MISReports;
using Model.Authentication;
using Model.Reports;
namespace BelmeRa.DAL.MISReport
{

    public sealed class DpIncomeReportDAL : global::DAL.DALBase
    {
        #region "Private Members"

        #endregion

        #region "Constructors"

        public DpIncomeReportDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #endregion

        #region "Private Methods"

        #endregion

        #region "Public Methods"

        #region "GetDataForDpIncome"
        /// <summary>
        /// Success is judged by the first two characters of the trimmed library message, so OK
        /// followed by more text still returns the table.
        /// </summary>
        public DataTable GetDataForDpIncome(DpIncomeReportSC vDpIncomeReportSC)
        {
            string vErrMsg = "";
            try
            {
                TelraVio.MISReports vMISReports = new TelraVio.MISReports();
                vMISReports.OraConnection = this.currentDatabase;
                // Firm number is cast to long; the final argument passed to the library here is
                // false, while several other reports in this layer pass true.
                DataTable vDataTable = vMISReports.GetDataForDpIncome((long)vDpIncomeReportSC.NFIRMNUMBER, vDpIncomeReportSC.DFROMDATE, vDpIncomeReportSC.DTODATE, ref vErrMsg, false);

                if (vErrMsg.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                else
                {
                    return vDataTable;
                }
            }
            catch (Exception ex)
            {
                global::DAL.DALException.SendException(ex);
                return null;
            }
        }
        #endregion

        #endregion
    }
}
