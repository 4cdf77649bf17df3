/*
 * Runs Oracle stored procedures in dpcdsl.pk_executequeryMis that return billing data for one firm
 * and financial year, either as a summary or as details. Both methods choose between two procedure
 * pairs based on the window type: FrmBillingFrequencyReport uses the billing-frequency procedures,
 * and every other window uses the multi-fee-code ones. Each method builds a command on the base
 * class's currentDatabase, binds its inputs and one output cursor, then passes the command and the
 * caller's BorrowReader to DALDatabase.ExecuteReader. Rows therefore reach the caller through that
 * delegate rather than through a return value. Errors go to DALException.SendException, and the
 * command is disposed in finally.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.Sql;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Model;
using Model.MISReports;
using Model.Authentication;
using Model.Reports;
namespace BelmeRa.DAL.MISReport
{

    /// <summary>
    /// Holds no fields of its own; the database and the current user come from DALBase through the
    /// constructor.
    /// </summary>
    public sealed class ClientBillingFrequencyDAL : global::DAL.DALBase
    {
        #region "Private Members"

        #endregion

        #region "Constructors"

        public ClientBillingFrequencyDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #endregion

        #region "Private Methods"

        #endregion

        #region "Public Methods"

        #region "GetBillingFrqSummary"

        /// <summary>
        /// Returns nothing; the summary rows reach the caller only through vBorrowReader. Both
        /// branches send the same three inputs (firm number, branch-login flag and financial year),
        /// so only the procedure name differs.
        /// </summary>
        public void GetBillingFrqSummary(ClientBillingFrqParam vClientBillingFrqParam, WindowType vWindowType, global::DAL.DALBase.BorrowReader vBorrowReader)
        {
            DbCommand currentDataCommand = null;
            try
            {
                // Any window type other than FrmBillingFrequencyReport falls through to the
                // multi-fee-code summary.
                if (vWindowType == WindowType.FrmBillingFrequencyReport)
                {
                    currentDataCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryMis.sp_getbillingfreqsummary");
                    currentDatabase.AddInParameter(currentDataCommand, "infirmnumber", DbType.Int16, vClientBillingFrqParam.NFIRMNUMBER);
                    // The boolean IsBranchLogin is sent as a single character: true becomes Y and
                    // false becomes N.
                    currentDatabase.AddInParameter(currentDataCommand, "icbranchlogin", DbType.String, vClientBillingFrqParam.IsBranchLogin ? "Y" : "N");
                    currentDatabase.AddInParameter(currentDataCommand, "icfinancialyear", DbType.String, vClientBillingFrqParam.CFINANCIALYEAR);
                    // The output cursor cur_out_first_table is registered after the inputs and
                    // before ExecuteReader runs the command.
                    global::DAL.DALDatabase.AddCursor(currentDatabase, currentDataCommand, "cur_out_first_table");
                    global::DAL.DALDatabase.ExecuteReader(currentDatabase, currentDataCommand, vBorrowReader, true);
                    
                }
                else
                {
                    currentDataCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryMis.sp_getmultifeescodesum");
                    currentDatabase.AddInParameter(currentDataCommand, "infirmnumber", DbType.Int16, vClientBillingFrqParam.NFIRMNUMBER);
                    currentDatabase.AddInParameter(currentDataCommand, "icbranchlogin", DbType.String, vClientBillingFrqParam.IsBranchLogin ? "Y" : "N");
                    currentDatabase.AddInParameter(currentDataCommand, "icfinancialyear", DbType.String, vClientBillingFrqParam.CFINANCIALYEAR);
                    global::DAL.DALDatabase.AddCursor(currentDatabase, currentDataCommand, "cur_out_first_table");
                    global::DAL.DALDatabase.ExecuteReader(currentDatabase, currentDataCommand, vBorrowReader, true);
                }


            }
            catch (Exception exc)
            {
                // Exceptions are handed to DALException.SendException; this method adds no return
                // value or rethrow of its own.
                global::DAL.DALException.SendException(exc);
            }
            finally
            {
                // Disposing in finally releases the command on both success and failure, and the
                // null check covers an exception thrown before the command was created.
                if (currentDataCommand != null) currentDataCommand.Dispose();
            }
        }

        #endregion

        #region "GetBillingFreqDetails"

        /// <summary>
        /// Detail counterpart of GetBillingFrqSummary with the same window-type split. Each branch
        /// adds one extra filter: the billing frequency for the frequency report, or the client BO
        /// id for the multi-fee-code report.
        /// </summary>
        public void GetBillingFreDetails(ClientBillingFrqParam vClientBillingFrqParam, WindowType vWindowType, global::DAL.DALBase.BorrowReader vBorrowReader)
        {
            DbCommand currentDataCommand = null;
            try
            {
                if (vWindowType == WindowType.FrmBillingFrequencyReport)
                {
                    currentDataCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryMis.sp_getbillingfreqdetails");
                    currentDatabase.AddInParameter(currentDataCommand, "infirmnumber", DbType.Int16, vClientBillingFrqParam.NFIRMNUMBER);
                    // Restricts the detail rows to one billing frequency, passed as a 16-bit
                    // integer.
                    currentDatabase.AddInParameter(currentDataCommand, "inbillfrequency", DbType.Int16, vClientBillingFrqParam.NBILLINGFREQUENCY);
                    currentDatabase.AddInParameter(currentDataCommand, "icbranchlogin", DbType.String, vClientBillingFrqParam.IsBranchLogin ? "Y" : "N");
                    currentDatabase.AddInParameter(currentDataCommand, "icfinancialyear", DbType.String, vClientBillingFrqParam.CFINANCIALYEAR);
                    global::DAL.DALDatabase.AddCursor(currentDatabase, currentDataCommand, "cur_out_first_table");
                    global::DAL.DALDatabase.ExecuteReader(currentDatabase, currentDataCommand, vBorrowReader, true);
                }
                else
                {
                    // Windows other than the frequency report get per-client multi-fee-code
                    // details instead.
                    currentDataCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryMis.sp_getmultifeescodedet");
                    currentDatabase.AddInParameter(currentDataCommand, "infirmnumber", DbType.Int16, vClientBillingFrqParam.NFIRMNUMBER);
                    currentDatabase.AddInParameter(currentDataCommand, "icclientboid", DbType.Int16, vClientBillingFrqParam.CCLIENTBOID);
                    currentDatabase.AddInParameter(currentDataCommand, "icbranchlogin", DbType.String, vClientBillingFrqParam.IsBranchLogin ? "Y" : "N");
                    currentDatabase.AddInParameter(currentDataCommand, "icfinancialyear", DbType.String, vClientBillingFrqParam.CFINANCIALYEAR);
                    global::DAL.DALDatabase.AddCursor(currentDatabase, currentDataCommand, "cur_out_first_table");
                    global::DAL.DALDatabase.ExecuteReader(currentDatabase, currentDataCommand, vBorrowReader, true);
                }
            }
            catch (Exception exc)
            {
                global::DAL.DALException.SendException(exc);
            }
            finally
            {
                if (currentDataCommand != null) currentDataCommand.Dispose();
            }
        }
        #endregion

        #endregion
    }
}
