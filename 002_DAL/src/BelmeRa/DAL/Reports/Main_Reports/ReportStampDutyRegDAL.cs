/*
 * Reads two register reports through MainReport on the inherited currentDatabase: the stamp duty
 * register and client bill fees and charges. Both take a ReportStampDutyRegisterSCParamSC and
 * accept a status only when its trimmed text begins with "OK". Both return null after a failed
 * status, or after a caught exception once SendException returns.
 */
using BelmeRa.Model.Reports.Main_Reports;
using TelraVio;
using System;
using System.Data;
using DAL;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports;
using BelmeRa.Model.MISReports;

namespace BelmeRa.DAL.Reports.Main_Reports
{
    public class ReportStampDutyRegDAL : DALBase
    {
        public ReportStampDutyRegDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
        {
        }

        public DataTable GetDataForStampDutyReg(ReportStampDutyRegisterSCParamSC vReportStampDutyRegisterSC)
        {
            string vResult = "";
            DataTable vDataTable;
            try
            {
                MainReport vMainReport = new MainReport();
                vMainReport.OraConnection = currentDatabase;
                // BRANCHCODE, NINSTOPTION, NENTRYMODE and ISPENDINGQTY come from the search
                // object. No user name, financial year or branch login is passed to this routine.
                vDataTable = vMainReport.GetDataForStampDutyReg(vReportStampDutyRegisterSC.NFIRMNUMBER, vReportStampDutyRegisterSC.DFROMDATE, vReportStampDutyRegisterSC.DTODATE, vReportStampDutyRegisterSC.BRANCHCODE, vReportStampDutyRegisterSC.NINSTOPTION, vReportStampDutyRegisterSC.NENTRYMODE, vReportStampDutyRegisterSC.ISPENDINGQTY, ref vResult, true);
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
        public DataTable GetDataForClientBillFeesChg(ReportStampDutyRegisterSCParamSC vReportStampDutyRegisterSC)
        {
            string vResult="";
            DataTable vDataTable;
            try
            {
                MainReport vMainReport = new MainReport();
                vMainReport.OraConnection = currentDatabase;
                string vIsBranchLogin;
                // The routine takes branch login as "Y" or "N" text, so the search object's
                // boolean is converted here: true gives "Y", false gives "N".
                if (vReportStampDutyRegisterSC.IsBranchLogin)
                    vIsBranchLogin = "Y";
                else
                    vIsBranchLogin = "N";
                // Argument order is branch-login text, then user name, then financial year, all
                // taken from the search object rather than the current user.
                vDataTable = vMainReport.GetClientBillFeesChgData(vReportStampDutyRegisterSC.NFIRMNUMBER, vReportStampDutyRegisterSC.DFROMDATE, vReportStampDutyRegisterSC.DTODATE, vIsBranchLogin, vReportStampDutyRegisterSC.UserName, vReportStampDutyRegisterSC.CFINANCIALYEAR, ref vResult, true);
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
