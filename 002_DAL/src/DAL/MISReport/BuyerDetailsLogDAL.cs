/*
 * Fetches two off-market transfer report tables through the MainReport component: buyer
 * registration data for one client BO id, and DPU9 data for a client over a date range. Both
 * methods take the branch-login flag, financial year and login name from the current user instead
 * of from parameters. Both read the component's status string through a ref argument and return
 * the table only when that status begins with OK. Exceptions are logged via DALException and
 * turned into null.
 */
using System;
using System.Data;

using System.Data.Common;


using MISReportModel = BelmeRa.Model.MISReports;
using ReportModel = BelmeRa.Model.Reports;
using TransactionModel = BelmeRa.Model.Transactions;

using BelmeRa.Model.Authentication;


using TelraVio;   

namespace DAL.MISReport
{
    public sealed class BuyerDetailsLogDAL : DALBase
    {
        #region Constructor
        public BuyerDetailsLogDAL(UserSC vCurrUserobj)
            : base(vCurrUserobj)
        { }
        #endregion Constructor

        #region Display Off market transaction Buyers Registration form report.
        public DataTable GetOffmktBuyersRegData(int tnfirmnumber, string tcClientBoid)
        {
            string cGeneratedReport = string.Empty;
            try
            {
                DataTable vDtbl = new DataTable();
                MainReport oReport = new MainReport();
                oReport.OraConnection = currentDatabase;
                // CurrUserObj supplies the session values, so the caller provides only the firm
                // number and BO id. The component writes its status into cGeneratedReport.
                vDtbl = oReport.OffmktBuyersRegData(tnfirmnumber, tcClientBoid,CurrUserObj.IsBranchLogin,CurrUserObj.CFINANCIALYEAR,CurrUserObj.LoginName, ref cGeneratedReport, true);
                // A status of OK, or one starting with those two letters, passes. A status under
                // two characters throws in Substring and ends in the catch, giving null.
                if (cGeneratedReport.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                else
                {
                    return vDtbl;
                }
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

        #endregion Display Off market transaction Buyers Registration form report.

        #region Display Off market transaction Sellers Registration form report.
        public DataTable GetDPU9Data(int vFirmnumber, DateTime vFromdate, DateTime vTodate, string vClientboid)
        {
            string cGeneratedReport = string.Empty;
            try
            {
                DataTable vDtbl = new DataTable();
                MainReport oReport = new MainReport();
                oReport.OraConnection = currentDatabase;
                // The dates go to the component as DateTime values, so this method does no date
                // formatting. The BO id is forwarded unchanged, even when empty.
                vDtbl = oReport.DPU9Data(vFirmnumber, vFromdate, vTodate, vClientboid, CurrUserObj.IsBranchLogin, CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref cGeneratedReport, true);
                if (cGeneratedReport.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                else
                {
                    return vDtbl;
                }
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }
        #endregion Display Off market transaction Sellers Registration form report.

    } //end of class BuyerDetailsLogDAL
}
