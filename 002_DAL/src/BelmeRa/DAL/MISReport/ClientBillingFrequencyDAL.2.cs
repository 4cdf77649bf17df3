/*
 * Runs billing-frequency stored procedures in the dpcdsl.pk_executequeryMis package and hands
 * their cursor results to a reader callback supplied by the caller, instead of returning data.
 * Each method picks one procedure by window type: the ClientBillingSummary window gets the billing-frequency
 * procedures, and any other window gets the multi fee-code ones. Both methods send the firm
 * number, a Y/N branch-login flag and the financial year. Each then attaches one output cursor
 * named cur_out_first_table, executes, and disposes the command afterwards.
 */
using System;
using System.Data.Common;
using Oracle.ManagedDataAccess.Client;
using BelmeRa.Model.MISReports;
using BelmeRa.Model.Reports;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using DAL;

namespace BelmeRa.DAL.MISReport
{
    public sealed class ClientBillingFrequencyDAL : DALBase
    {
        public ClientBillingFrequencyDAL(Model.Authentication.UserSC vCurrUserObj) : base(vCurrUserObj) { }

        /// <summary>
        /// Fetch Billing Summary list
        /// </summary>
        public void GetBillingFrqSummary(ClientBillingFrqParam vClientBillingFrqParam, Model.WindowType vWindowType, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;

            try
            {
                // Both branches send the same inputs and differ only in the procedure name, so any
                // window type other than ClientBillingSummary takes the fee-code branch.
                if (vWindowType == Model.WindowType.ClientBillingSummary)
                {
                    cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryMis.sp_getbillingfreqsummary");
                    currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int16, vClientBillingFrqParam.NFIRMNUMBER);
                    currentDatabase.AddInParameter(cmd, "icbranchlogin", DbType.String, vClientBillingFrqParam.IsBranchLogin ? "Y" : "N");
                    currentDatabase.AddInParameter(cmd, "icfinancialyear", DbType.String, vClientBillingFrqParam.CFINANCIALYEAR);
                    // The output cursor is registered before the call; ExecuteReader then passes
                    // the resulting reader to vBorrowReader, so the caller reaches rows only
                    // inside that callback, since nothing is returned.
                    DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_first_table");
                    DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader, true);
                }
                else
                {
                    cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryMis.sp_getmultifeescodesum");
                    currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int16, vClientBillingFrqParam.NFIRMNUMBER);
                    currentDatabase.AddInParameter(cmd, "icbranchlogin", DbType.String, vClientBillingFrqParam.IsBranchLogin ? "Y" : "N");
                    currentDatabase.AddInParameter(cmd, "icfinancialyear", DbType.String, vClientBillingFrqParam.CFINANCIALYEAR);
                    DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_first_table");
                    DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader, true);
                }
            }
            catch (Exception Ex)
            {
                DALException.SendException(Ex);
            }
            finally
            {
                // The command is disposed once ExecuteReader has returned or thrown.
                if (cmd != null) cmd.Dispose();
            }
        }
        /// <summary>
        /// Fetch Billing Frequency Details
        /// </summary>
        public void GetBillingFreDetails(ClientBillingFrqParam vClientBillingFrqParam, Model.WindowType vWindowType, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;

            try
            {
                // ClientBillingSummary details are filtered by billing frequency, while the other window filters
                // by client BO ID instead, so which field of the parameter object must be set
                // depends on vWindowType.
                if (vWindowType == Model.WindowType.ClientBillingSummary)
                {
                    cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryMis.sp_getbillingfreqdetails");
                    currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int16, vClientBillingFrqParam.NFIRMNUMBER);
                    currentDatabase.AddInParameter(cmd, "inbillfrequency", DbType.Int16, vClientBillingFrqParam.NBILLINGFREQUENCY);
                    currentDatabase.AddInParameter(cmd, "icbranchlogin", DbType.String, vClientBillingFrqParam.IsBranchLogin ? "Y" : "N");
                    currentDatabase.AddInParameter(cmd, "icfinancialyear", DbType.String, vClientBillingFrqParam.CFINANCIALYEAR);
                    DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_first_table");
                    DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader, true);
                }
                else
                {
                    cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryMis.sp_getmultifeescodedet");
                    currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int16, vClientBillingFrqParam.NFIRMNUMBER);
                    currentDatabase.AddInParameter(cmd, "icclientboid", DbType.Int16, vClientBillingFrqParam.CCLIENTBOID);
                    currentDatabase.AddInParameter(cmd, "icbranchlogin", DbType.String, vClientBillingFrqParam.IsBranchLogin ? "Y" : "N");
                    currentDatabase.AddInParameter(cmd, "icfinancialyear", DbType.String, vClientBillingFrqParam.CFINANCIALYEAR);
                    DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_first_table");
                    DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader, true);
                }
            }
            catch (Exception Ex)
            {
                DALException.SendException(Ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
        }       
    }
}
