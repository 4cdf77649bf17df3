/*
 * Fetches service-charge history rows for one firm and date range through InspectionRptConnection,
 * bound to this DAL's database. The call also passes the user's branch-login flag, financial year
 * and login name. The table is returned only when the status message starts with "OK"; otherwise,
 * or on any exception, the result is null.
 */
using System;
using System.Data;
using System.Data.Common;
using Model;
using DAL;
using BelmeRaAccess;
using TelraVio;
using Model.InspectionReports;

namespace BelmeRa.DAL.InspectionReports
{
   public sealed class AMCHistoryReportDAL : DALBase
    {
        public AMCHistoryReportDAL(Model.Authentication.UserSC vCurrenrtobj)
           : base(vCurrenrtobj)
        {
        }

        public DataTable GeneratedAMCReport(AMCHistoryReportSC vAMCHistoryReportSC)
        {
            string lcErrmsg = "";
            try
            {
                InspectionRptConnection connRpt = new InspectionRptConnection();
                connRpt.OraConnection = currentDatabase;
                // IsBranchLogin is a Y/N string, and only "Y" becomes true. Convert.ToInt32 throws
                // for a firm number outside the int range, and the catch turns that into a null
                // result.
                DataTable getInspectionDetails = connRpt.GeneratedAMCReport(Convert.ToInt32(vAMCHistoryReportSC.NFIRMNUMBER), vAMCHistoryReportSC.DFROMDATE, vAMCHistoryReportSC.DTODATE, vAMCHistoryReportSC.nTransactionValue, CurrUserObj.IsBranchLogin == "Y" ? true : false, CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref lcErrmsg, true);

                if (lcErrmsg.Trim().Substring(0, 2) != "OK") { return null; }
                return getInspectionDetails;
            }
            catch (Exception e)
            {
                DALException.SendException(e);
                return null;
            }
        }

    }
   
}
