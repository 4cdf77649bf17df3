/*
 * Runs the AMC history report through an InspectionRptConnection that uses this object's database.
 * The caller's filter object supplies the firm, dates and transaction value. Branch login,
 * financial year and login name come from the current user held by the base class.
 */
using System;
using BelmeRa.Model.Authentication;
using DAL;
using BelmeRa.Model.InspectionReports;
using TelraVio;
using System.Data;

namespace BelmeRa.DAL.InspectionReports
{
    public sealed class AMCHistoryReportDAL : DALBase
    {

        public AMCHistoryReportDAL(UserSC vCurrenrtobj)
            : base(vCurrenrtobj)
        { }
        public DataTable GeneratedAMCReport(AMCHistoryReportSC vAMCHistoryReportSC)
        {
            string errorCode = string.Empty;
            try
            {
                InspectionRptConnection oRptConnection = new global::TelraVio.InspectionRptConnection();
                oRptConnection.OraConnection = currentDatabase;

                // The report call writes its status into errorCode by reference. Only the
                // comparison below decides whether the table reaches the caller.
                DataTable GetAMCReport = oRptConnection.GeneratedAMCReport(vAMCHistoryReportSC.NFIRMNUMBER,
                    vAMCHistoryReportSC.DFROMDATE,
                    vAMCHistoryReportSC.DTODATE,
                    vAMCHistoryReportSC.nTransactionValue,
                    (CurrUserObj.IsBranchLogin == "Y") ? true : false,
                    CurrUserObj.CFINANCIALYEAR,
                    CurrUserObj.LoginName, ref errorCode, true);

                // The table is kept only when the trimmed status starts with "OK". For example,
                // "OK done" returns the table, while "ERR" returns null.
                if (errorCode.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return GetAMCReport;
            }
            catch (Exception ex)
            {
                global::DAL.DALException.SendException(ex);
                return null;
            }
        }
    }
}
