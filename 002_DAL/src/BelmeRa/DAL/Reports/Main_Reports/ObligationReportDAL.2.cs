/*
 * Backs the obligation bill screens: listing clients, reading bill details, drilling into one
 * client, printing, and deleting bills for a date range. Read methods attach the inherited
 * currentDatabase to a MainReport and check its ref status. The delete runs the stored procedure
 * dpcdsl.pk_billgennewslbo.sp_DeleteObligatoryBill directly and returns that procedure's status
 * string. Every call except the client list sends dates as day/month/year text rather than
 * DateTime values. The caller supplies user name, financial year and branch login for the list and
 * detail methods.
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
    public sealed class ObligationReportDAL : DALBase
    {
        public ObligationReportDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
        {
        }

        public DataTable GetObligationBillClientDetails(int vFirmNumber,string vUserName, string vFinancialYear, string vIsBranchLogin)
        {
            DataTable vDataTable = null;
            string vResult = "";
            try
            {
                MainReport vMainReport = new MainReport();
                vMainReport.OraConnection = currentDatabase;

                // User name, financial year and the branch-login string come from the caller, not
                // from CurrUserObj.
                vDataTable = vMainReport.GetObligationbillClList(vFirmNumber, vUserName, vFinancialYear, vIsBranchLogin, ref vResult, true); ;
                // A status beginning with "OK" keeps the table; otherwise null is returned at
                // once.
                if (vResult.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
            }
            catch (Exception vEx)
            {
                DALException.SendException(vEx);
            }
            // Also reached after a caught exception once SendException returns, giving null if the
            // call threw before vDataTable was assigned.
            return vDataTable;
        }

        public DataTable GetObligationReportDetails(ObligationBillParamSC vObligationBillParamSC, string vLoginName,string vFinancialYear, string vIsBranchLogin)
        {
            DataTable vDataTable = null;
            string vResult = "";
            try
            {
                MainReport vMainReport = new MainReport();
                vMainReport.OraConnection = currentDatabase;
                
                // "dd/MM/yyyy" gives a two-digit day and month and a four-digit year. The "/" is
                // replaced by the current culture's date separator, so the text can use another
                // separator.
                vDataTable = vMainReport.GetObligationbillMain(vObligationBillParamSC.NFIRMNUMBER, vObligationBillParamSC.DFROMDATE.ToString("dd/MM/yyyy"), vObligationBillParamSC.DTODATE.ToString("dd/MM/yyyy"), vObligationBillParamSC.CCLIENTBOID,vLoginName,vFinancialYear,vIsBranchLogin, ref vResult, true); ;
                if (vResult.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
            }
            catch (Exception vEx)
            {
                DALException.SendException(vEx);
            }
            return vDataTable;
        }
        /// <summary>
        /// Returns the status text read back from the procedure, or an empty string if an exception
        /// was caught and SendException returns.
        /// </summary>
        public string DeleteObligationReportDetails(ObligationBillParamSC vObligationBillParamSC)
        {
            string vResult = string.Empty;
            DbCommand vDbCommand = null;
            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_billgennewslbo.sp_DeleteObligatoryBill");
                // SetResult is applied to the command before the input parameters are added.
                // GetResult is read only after execution, so the status comes from this run of the
                // procedure.
                DALDatabase.SetResult(currentDatabase, vDbCommand);
                currentDatabase.AddInParameter(vDbCommand, "Infirmnumber", DbType.Int32, vObligationBillParamSC.NFIRMNUMBER);
                // Icuact is always sent as "U" by this method.
                currentDatabase.AddInParameter(vDbCommand, "Icuact", DbType.String, "U");
                // A null, empty or all-blank client id is sent as a single space; for example, "
                // " becomes " ". Any other value is sent untrimmed.
                currentDatabase.AddInParameter(vDbCommand, "icclientid", DbType.String, (vObligationBillParamSC.CCLIENTBOID == null || vObligationBillParamSC.CCLIENTBOID.Trim().Length == 0) ? " " : vObligationBillParamSC.CCLIENTBOID);
                currentDatabase.AddInParameter(vDbCommand, "idbilldatefrom", DbType.String, vObligationBillParamSC.DFROMDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(vDbCommand, "idbilldateto", DbType.String, vObligationBillParamSC.DTODATE.ToString("dd/MM/yyyy"));
                // The row count from ExecuteNonQuery is ignored; the outcome is reported only
                // through the result string.
                currentDatabase.ExecuteNonQuery(vDbCommand);
                vResult = DALDatabase.GetResult(currentDatabase, vDbCommand);

            }
            catch (Exception vEx)
            {
                DALException.SendException(vEx);
            }
            finally
            {
                if (vDbCommand != null) vDbCommand.Dispose();
            }
            return vResult;
        }

        /// <summary>
        /// Firm and date range come from the parameter object, but the client id comes from
        /// vObligationBillReportSC, so the zoom covers whichever client that object names.
        /// </summary>
        public DataTable GetObligationReportZoomDetails(ObligationBillReportSC vObligationBillReportSC, ObligationBillParamSC vObligationBillParamSC)
        {
            DataTable vDataTable = null;
            string vResult = "";
            try
            {
                MainReport vMainReport = new MainReport();
                vMainReport.OraConnection = currentDatabase;

                vDataTable = vMainReport.GetObligationbillZoom(vObligationBillParamSC.NFIRMNUMBER, vObligationBillParamSC.DFROMDATE.ToString("dd/MM/yyyy"), vObligationBillParamSC.DTODATE.ToString("dd/MM/yyyy"), vObligationBillReportSC.CCLIENTBOID, ref vResult, true); ;
                if (vResult.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
            }
            catch (Exception vEx)
            {
                DALException.SendException(vEx);
            }
            return vDataTable;
        }

        /// <summary>
        /// Builds the printable bill DataSet. The financial year comes from the parameter object's
        /// FinancialYear, not from the current user.
        /// </summary>
        public DataSet GetObligationBillPrintReport(ObligationBillParamSC vObligationBillParamSC)
        {
            DataSet vDataSet = null;
            string vResult = "";
            try
            {
                MainReport vMainReport = new MainReport();
                vMainReport.OraConnection = currentDatabase;

                vDataSet = vMainReport.GetObligationBillData(vObligationBillParamSC.NFIRMNUMBER, vObligationBillParamSC.DFROMDATE.ToString("dd/MM/yyyy"), vObligationBillParamSC.DTODATE.ToString("dd/MM/yyyy"), vObligationBillParamSC.CCLIENTBOID,vObligationBillParamSC.FinancialYear, ref vResult, true); ;
                if (vResult.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
            }
            catch (Exception vEx)
            {
                DALException.SendException(vEx);
            }
            // The value is null after a failed status, or after a caught exception if the call
            // threw before assignment.
            return vDataSet;
        }
    }
}
