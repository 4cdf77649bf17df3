/*
 * Fetches a client's financial statement rows from the report library's MainReport class over the
 * connection inherited from DALBase. It returns null when the status does not start with "OK", or
 * when an exception is handed to DALException.SendException.
 */
using System;
using System.Data;
using DAL;
using Model.Authentication;
using System.Data.SqlClient;
using BelmeRa.DAL.Reports;

namespace BelmeRa.DAL.Reports
{
    public sealed class ldDpFinancialStatementDAL : DALBase
    {
        public ldDpFinancialStatementDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }

        #region GetClientLDFinanceData
        public DataTable GetClientLDFinanceData(long vFirmnumber, DateTime vFromDate, DateTime vToDate, string vFinancialyear, bool vIsSummary, string vIsBranchLogIn)
        {
            string retResult = "";
            // The flag starts as false and is passed by value, so the library always receives
            // false and nothing it does changes this local.
            bool retIsMailLogCanYN = false;
            try
            {
                TelraVio.MainReport objReport = new TelraVio.MainReport { OraConnection = currentDatabase };
                DataTable Dt = objReport.GetClientLDFinanceData(vFirmnumber, vFromDate, vToDate, vFinancialyear, vIsSummary, vIsBranchLogIn, ref retResult, retIsMailLogCanYN);
                if (retResult.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return Dt;
            }
            catch (Exception objEx)
            {
                DALException.SendException(objEx);
                return null;
            }
        }
        #endregion

    }
}
