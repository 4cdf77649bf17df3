/*
 * Fetches the two annexures of the Zentech export report through MainReport. The methods differ
 * only in the routine they call, GetDatazentechI or GetDatazentechII. Both take firm and date
 * range from the search object, and branch login, financial year and login name from the current
 * user. Each returns null when the status does not start with "OK", or when an exception is caught
 * and SendException returns.
 */
using BelmeRa.Model.Reports;
using TelraVio;
using System;
using DAL;
using BelmeRa.Model.Authentication;

namespace BelmeRa.DAL.Reports.Main_Reports.Master
{
    public class ZentechExportReportDAL : DALBase
    {
        public ZentechExportReportDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
        {
        }
        public System.Data.DataTable GetZentechExportAnnexure1(ZentechExportReportSC vZentechExportReportSC)
        {
            string vResult = "";

            try
            {
                MainReport vMainReport = new MainReport();
                vMainReport.OraConnection = currentDatabase;

                // IsBranchLogin "Y" maps to true; any other value, including null, maps to false.
                System.Data.DataTable vDataTable = vMainReport.GetDatazentechI(vZentechExportReportSC.NFIRMNUMBER, vZentechExportReportSC.DFROMDATE, vZentechExportReportSC.DTODATE, (CurrUserObj.IsBranchLogin =="Y" ? true : false), CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref vResult, false);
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

        public System.Data.DataTable GetZentechExportAnnexure2(ZentechExportReportSC vZentechExportReportSC)
        {
            string vResult = "";

            try
            {
                MainReport vMainReport = new MainReport();
                vMainReport.OraConnection = currentDatabase;

                // The argument mapping matches annexure 1 exactly; only the routine name differs.
                System.Data.DataTable vDataTable  = vMainReport.GetDatazentechII(vZentechExportReportSC.NFIRMNUMBER, vZentechExportReportSC.DFROMDATE, vZentechExportReportSC.DTODATE, (CurrUserObj.IsBranchLogin == "Y" ? true : false), CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref vResult, false);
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
