/*
 * Returns the client risk category wise summary for a firm by calling
 * MainReport.GetDataForClientRisk on the inherited currentDatabase. Branch login, financial year
 * and login name are taken from the current user.
 */
using System;
using System.Data;
using System.Data.Common;
using TelraVio;
using DAL;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports.Main_Reports;
using BelmeRa.Model.Reports;

namespace BelmeRa.DAL.Reports.Main_Reports
{
    public class RiskCategorywiseSummaryDAL : DALBase
    {
        public RiskCategorywiseSummaryDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
        {
        }

        public DataTable GetDataForClientRiskCategorywiseSummary(RiskCategorywiseSummarySC vRiskCategorywiseSummarySC)
        {
            string vResult = "";

            try
            {
                MainReport vMainReport = new MainReport();
                vMainReport.OraConnection = currentDatabase;

               // Only the firm number is read from the search object. IsBranchLogin "Y" becomes
               // true; any other value becomes false.
               DataTable vDataTable = vMainReport.GetDataForClientRisk(vRiskCategorywiseSummarySC.NFIRMNUMBER, (CurrUserObj.IsBranchLogin == "Y" ? true : false),  CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref vResult, false);
                // The trimmed status must start with "OK". A failed status, or a caught exception
                // once SendException returns, gives null.
                if (vResult.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return vDataTable;
            }
            catch (Exception vEx)
            {
                DALException.SendException(vEx);
                return null;
            }
        }
    }
}
