/*
 * Lists a firm's bank accounts and gets bank reconciliation report data in two ways: as a DataSet
 * from TelraVio.MainReport, or by running a stored procedure with an export file name. The account
 * list and the export run on currentDatabase from DALBase and pass any exception to
 * DALException.SendException. The report call lends the same currentDatabase to MainReport and
 * reads an error text that the report fills in.
 */
using System;
using System.Data;
using System.Data.Common;
using BelmeRa.Model.Reports;
using BelmeRa.Model.Authentication;

namespace DAL.Reports
{
    public sealed class ReportBankReconcilationDAL : DALBase
    {
        #region "Constructors"

        public ReportBankReconcilationDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
        { }

        #endregion

        /// <summary>
        /// Joins general accounts to the company table on firm number and keeps rows in group
        /// BANKACCTS for the given firm. Blank or whitespace vCBcode returns every bank account of
        /// the firm, and a code such as AB'1 is sent as 'AB''1'.
        /// </summary>
        public DataTable GetListForBankAC(long vFirmnumber, string vCBcode, string vBranchCode)
        {
            DataSet resultDataSet = null;
            DbCommand readDbCommandWrapper = null;
            string mQueryBld = string.Empty;
            try
            {
                mQueryBld = "select TBLCDSLGENERALACCT.nfirmnumber , TBLCDSLGENERALACCT.caccountcode,TBLCDSLGENERALACCT.caccountname  from TBLCDSLGENERALACCT,TBLCDSLCOMPANY  where TBLCDSLGENERALACCT.nfirmnumber=TBLCDSLCOMPANY.nfirmnumber  ";
                mQueryBld += "and  (cgroupcode='BANKACCTS'  )  ";
                mQueryBld += string.Format(" and TBLCDSLGENERALACCT.nfirmnumber = '{0}' ", vFirmnumber);
                if (!String.IsNullOrWhiteSpace(vCBcode))
                    mQueryBld += string.Format(" and TBLCDSLGENERALACCT.caccountcode = '{0}' ", vCBcode.Replace("'", "''"));
                // Orders by account name and then by the company's ndpid.
                mQueryBld += "Order by  TBLCDSLGENERALACCT.caccountname ,TBLCDSLCOMPANY.ndpid   ";
        
                readDbCommandWrapper = currentDatabase.GetSqlStringCommand(mQueryBld);
                resultDataSet = currentDatabase.ExecuteDataSet(readDbCommandWrapper);
            }
            catch (Exception ew)
            {
                DALException.SendException(ew);
            }
            finally
            {
                if (readDbCommandWrapper != null)
                    readDbCommandWrapper.Dispose();
            }

            return resultDataSet.Tables[0];

        }
        /// <summary>
        /// The report fills aError through ref. The DataSet is returned only when that text,
        /// trimmed, starts with "OK"; any other text gives null.
        /// </summary>
        public DataSet GetDataForBankReconcilationReport(BankReconcilationReportParamSC vBankReconcilationReportParamSC)
        {
            DataSet aResultSet = new DataSet();
            string aError = "";

            TelraVio.MainReport aMainReport = new TelraVio.MainReport();
            aMainReport.OraConnection = this.currentDatabase;
            aResultSet = aMainReport.ReportBankReconcilationData(vBankReconcilationReportParamSC.NFIRMNUMBER, vBankReconcilationReportParamSC.DRECONCILATIONASON, vBankReconcilationReportParamSC.FinancialYear, vBankReconcilationReportParamSC.CFROMCODE, vBankReconcilationReportParamSC.NSELECTEDDP, ref aError, false);

            // "OK " trims to "OK" and returns the set, while "ERR: x" starts with "ER" and returns
            // null.
            if (aError.Trim().Substring(0, 2) != "OK")
            {
                return null;
            }
            else
            {
                return aResultSet;
            }
        }
        /// <summary>
        /// Sends the firm, bank code, reconciliation date and export file name to the stored
        /// procedure and returns nothing. Any rows or file are produced on the database side.
        /// </summary>
        public void ExportToExcelBankRecoReport(BankReconcilationReportParamSC vBankReconcilationReportParamSC, String vCEXPORTFILENAME)
        {
            DbCommand writeDbCommandWrapper = null;
            try
            {
                writeDbCommandWrapper = currentDatabase.GetStoredProcCommand("dpcdsl.pk_bankrecoexcel.sp_bankrecoexcel");
                currentDatabase.AddInParameter(writeDbCommandWrapper, "infirmnumber", DbType.Int32, vBankReconcilationReportParamSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(writeDbCommandWrapper, "icbankcode", DbType.String, vBankReconcilationReportParamSC.CFROMCODE);
                // The date goes as a day/month/four-digit-year string, not as a date parameter.
                currentDatabase.AddInParameter(writeDbCommandWrapper, "icreconcileason", DbType.String, vBankReconcilationReportParamSC.DRECONCILATIONASON.ToString("dd/MM/yyyy"));

                // The financial year comes from the logged-in user, not from the parameter
                // object's FinancialYear that GetDataForBankReconcilationReport uses.
                currentDatabase.AddInParameter(writeDbCommandWrapper, "icfinyear", DbType.String, CurrUserObj.CFINANCIALYEAR);
                currentDatabase.AddInParameter(writeDbCommandWrapper, "icexportfilename", DbType.String, vCEXPORTFILENAME);

                currentDatabase.ExecuteNonQuery(writeDbCommandWrapper);
            }
            catch (Exception ew)
            {
                DALException.SendException(ew);
            }
            finally
            {
                if (writeDbCommandWrapper != null)
                    writeDbCommandWrapper.Dispose();
            }
        }

    }
}
