/*
 * Groups three report data-access classes that share one pattern. Each method points a report
 * object (MainReport or MISReports) at the inherited currentDatabase through OraConnection. It
 * then calls one report routine with a ref status string and returns the result only when that
 * status reads "OK". Caught failures go to DALException.SendException. The transaction-type class
 * also loads its lookup list with inline SQL. None of the classes declares fields; they rely on
 * what DALBase keeps from the UserSC given to the constructor.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.Common;
using TelraVio;
using DAL;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports.Main_Reports;

namespace BelmeRa.DAL.Reports
{
    /// <summary>
    /// Reads the LD finance statement for a firm and date range through
    /// MainReport.GetClientLDFinanceData.
    /// </summary>
    public sealed class ldDpFinancialStatementDAL : DALBase
    {

        public ldDpFinancialStatementDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
        {
        }
        /// <summary>
        /// Branch login arrives here as a string and is passed through unchanged, unlike the
        /// classes that turn the user's flag into a boolean.
        /// </summary>
        public DataTable GetClientLDFinanceData(long vFirmnumber, DateTime vFromDate, DateTime vToDate, string vFinancialyear, bool vIsSummary,string vIsBranchLogIn)
        {
            
            
            string vResult="";
            
                // Sent as the report call's last argument; it is always false here.
                bool vIsList=false;
            try
            {
          
                MainReport vMainReport = new MainReport();
                vMainReport.OraConnection = currentDatabase;

                DataTable vDataTable = vMainReport.GetClientLDFinanceData(vFirmnumber, vFromDate, vToDate, vFinancialyear, vIsSummary,vIsBranchLogIn,ref vResult, vIsList);
                // Success is tested on the first two characters of the trimmed status, so "OK"
                // followed by any text is accepted. Anything else returns null, and so does a
                // caught exception once SendException returns.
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

    /// <summary>
    /// Reads GST tax payable data through MISReports rather than MainReport, with the same
    /// connection hand-over and status check.
    /// </summary>
    public sealed class ReportGSTTaxPayableDAL : DALBase
    {
        public ReportGSTTaxPayableDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
        {
        }

        public DataSet getGSTTaxPayabledetails(GSTTaxPayableParamSC vGSTTaxPayableParamSC)
        {
            string vResult = "";

            try
            {
                MISReports vMISReports = new MISReports();
                vMISReports.OraConnection = currentDatabase;

                // Firm, NDPID, date range, financial year, zero-bill and branch-login flags and
                // user name all come from the parameter object, not from the current user.
                DataSet vDataSet = vMISReports.GstTaxpayable(vGSTTaxPayableParamSC.NFIRMNUMBER, vGSTTaxPayableParamSC.NDPID, vGSTTaxPayableParamSC.DFROMDATE, vGSTTaxPayableParamSC.DTODATE, vGSTTaxPayableParamSC.CFINANCIALYEAR, vGSTTaxPayableParamSC.IsZeroBill, vGSTTaxPayableParamSC.IsBranchLogin, vGSTTaxPayableParamSC.UserName,ref vResult, false);
                if (vResult.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return vDataSet;
            }
            catch (Exception vEx)
            {
                DALException.SendException(vEx);
                return null;
            }
        }
    }

    /// <summary>
    /// Serves the transaction-type-wise report: a lookup list of transaction types and the report
    /// data itself.
    /// </summary>
    public sealed class TransactionTypeWiseReportDAL : DALBase
    {

        public TransactionTypeWiseReportDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
        {
        }

        public DataTable GetTransactionTypeDetails()
        {
            DataSet vDataSet = null;
            DbCommand vDbCommand = null;
            string vResult = string.Empty;
            try
            {
                // Builds a display label by concatenating description and code with the ||
                // operator. For example, description "Transfer" and code "T1" give "Transfer ( T1
                // )". Rows come back in database order, since there is no ORDER BY.
                vResult= "select TBLCDSLTRANTYPE.ctransactiontype as Ctransactiontype,TBLCDSLTRANTYPE.CTRANTYPEDESCRIPTION||' ( '||TBLCDSLTRANTYPE.ctransactiontype||' )' as CTRANTYPEDESCRIPTION from TBLCDSLTRANTYPE";
                vDbCommand = currentDatabase.GetSqlStringCommand(vResult);
                vDataSet = currentDatabase.ExecuteDataSet(vDbCommand);
            }
            catch (Exception vExcep)
            {
                DALException.SendException(vExcep);
                return null;
            }
            finally
            {
                if (vDbCommand != null) vDbCommand.Dispose();
            }
            // A caught exception has already returned null from the catch block; the finally block
            // still disposes the command before that return completes.
            return vDataSet.Tables[0];
        }


        /// <summary>
        /// Passes the search fields positionally, including CDRCR and the ref status. The result is
        /// kept in vDataSet so the final return can hand it back after a caught exception.
        /// </summary>
        public DataSet GetTransactionTypeWiseData(TransactionTypewiseReportParamSC vTransactionTypewiseReportSC)
        {
            DataSet vDataSet = null;
            try
            {
                string vResult = "";
                MainReport vMainReport = new MainReport();
                vMainReport.OraConnection = currentDatabase;

                vDataSet = vMainReport.TransactionTypeData(vTransactionTypewiseReportSC.NFIRMNUMBER, vTransactionTypewiseReportSC.CTRANSACTIONTYPE, vTransactionTypewiseReportSC.DFROMDATE, vTransactionTypewiseReportSC.DTODATE,
                    vTransactionTypewiseReportSC.CFROMCODE, vTransactionTypewiseReportSC.CCLIENTBOID, vTransactionTypewiseReportSC.CBRANCHCODE, vTransactionTypewiseReportSC.CFROMFAMILYCODE,
                    vTransactionTypewiseReportSC.CTOFAMILYCODE, vTransactionTypewiseReportSC.CGROUPCODE, vTransactionTypewiseReportSC.CDRCR, vTransactionTypewiseReportSC.IsBranchLogin,
                    vTransactionTypewiseReportSC.CFINANCIALYEAR, vTransactionTypewiseReportSC.UserName, ref vResult, false);
                // Uses an exact match on the trimmed status, unlike the two-character prefix tests
                // in the other two classes here.
                if (vResult.Trim() != "OK")
                {
                    return null;
                }

                return vDataSet;
            }
            catch (Exception vEx)
            {
                DALException.SendException(vEx);
            }
            finally
            {
            }
            // Reached only after a caught exception when SendException returns. The value is null
            // if TransactionTypeData itself threw.
            return vDataSet;
        }



    }
}
