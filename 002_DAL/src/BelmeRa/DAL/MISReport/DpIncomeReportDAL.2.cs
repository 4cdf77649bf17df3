/*
 * Fetches depository income rows for a firm and date range through the MISReports helper, and
 * returns them only when its status begins with "OK"; otherwise, or on an exception, the caller
 * gets null.
 */
using System;
using Oracle.ManagedDataAccess.Client;
using BelmeRa.Model.MISReports;
using TelraVio;
using System.Data;
using DAL;
using BelmeRa.Model;


namespace BelmeRa.DAL.MISReport
{
    public sealed class DpIncomeReportDAL : DALBase
    {
        public DpIncomeReportDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {

        }

        /// <summary>
        /// Get Data For DP Income Report
        /// </summary>
        /// <param name="vDpIncomeReportSC">DP Income Report Parameters</param>
        /// <returns>DP Income Report Records</returns>
        public DataTable GetDataForDpIncome(DpIncomeReportSC vDpIncomeReportSC)
        {
            string exceptions = string.Empty;

            try
            {
                MISReports getDpIncome = new MISReports();
                // The helper queries this DAL's currentDatabase.
                getDpIncome.OraConnection = this.currentDatabase;
                DataTable dt = getDpIncome.GetDataForDpIncome(vDpIncomeReportSC.NFIRMNUMBER, vDpIncomeReportSC.DFROMDATE,
                    vDpIncomeReportSC.DTODATE, ref exceptions, false);

                // This is a prefix test: "OK" followed by any text passes, while a status shorter
                // than two characters throws in Substring and ends in the catch.
                if (exceptions.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }

                return dt;

            }
            catch (Exception Ex)
            {
                DALException.SendException(Ex);
                return null;
            }
        }

    }
}
