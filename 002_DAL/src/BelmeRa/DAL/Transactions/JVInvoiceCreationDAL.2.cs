/*
 * Lists invoices, lists states and generates invoices through the cash-bank-journal Oracle
 * package. GetJVInvoiceCreationDetails and SaveInvoice send the same five inputs: firm, from and
 * to dates as "dd/MM/yyyy" strings, state and financial year. A caller can therefore list invoices
 * for a selection and then generate them for exactly that selection. GetStateDetails sends no
 * inputs and fills the reader with one cursor.
 */
using DAL;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Transactions;
using Oracle.ManagedDataAccess.Client;
using System;
using System.Data;
using System.Data.Common;
using System.Globalization;

namespace BelmeRa.DAL.Transactions
{
    public sealed class JVInvoiceCreationDAL : DALBase
    {
        public JVInvoiceCreationDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        public void GetJVInvoiceCreationDetails(JVInvoiceNoCreationSC vJVInvoiceNoCreationSC, BorrowReader vBorrowReader)
        {
            DbCommand oCmd = null;
            try
            {
                oCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_cashbankjournal.sp_getinvoice");
                currentDatabase.AddInParameter(oCmd, "infirmnumber", DbType.Int64, vJVInvoiceNoCreationSC.NFIRMNUMBER);
                // The dates are formatted with the invariant culture, so 1 April 2023 always
                // becomes "01/04/2023" whatever the current culture's date separator is.
                currentDatabase.AddInParameter(oCmd, "idfromdate", DbType.String, vJVInvoiceNoCreationSC.DFROMDATE.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
                currentDatabase.AddInParameter(oCmd, "idtodate", DbType.String, vJVInvoiceNoCreationSC.DTODATE.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
                currentDatabase.AddInParameter(oCmd, "icstat", DbType.String, vJVInvoiceNoCreationSC.STATE);
                currentDatabase.AddInParameter(oCmd, "icfinancialyear", DbType.String, vJVInvoiceNoCreationSC.CFINANCIALYEAR);                
                // The single cursor is registered after all the inputs and read with the trailing
                // true.
                DALDatabase.AddCursor(currentDatabase, oCmd, "cur_out_inv out sys_refcursor");                
                DALDatabase.ExecuteReader(currentDatabase, oCmd, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (oCmd != null)
                    oCmd.Dispose();
            }
        }

        public void GetStateDetails(JVInvoiceNoCreationSC vJVInvoiceNoCreationSC, BorrowReader vBorrowReader)
        {
            DbCommand oCmd = null;
            try
            {
                // Only an output cursor is attached; no input parameters are sent.
                oCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_cashbankjournal.sp_getstate");
                DALDatabase.AddCursor(currentDatabase, oCmd, "cur_out_state out sys_refcursor");
                // This uses the overload without the trailing true, unlike the invoice query
                // above.
                DALDatabase.ExecuteReader(currentDatabase, oCmd, vBorrowReader);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (oCmd != null)
                    oCmd.Dispose();
            }
        }

        public string SaveInvoice(JVInvoiceNoCreationSC vJVInvoiceNoCreationSC)
        {
            string vMessage = string.Empty;
            DbCommand oCmd = null;
            try
            {
                oCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_cashbankjournal.sp_generateinvoice");
                // The result slot is prepared before the inputs and read back by GetResult once
                // ExecuteNonQuery completes.
                DALDatabase.SetResult(currentDatabase, oCmd);
                currentDatabase.AddInParameter(oCmd, "infirmnumber", DbType.Int64, vJVInvoiceNoCreationSC.NFIRMNUMBER);
                // The dates are formatted exactly as in GetJVInvoiceCreationDetails, so the same
                // selection gives the same strings in both calls.
                currentDatabase.AddInParameter(oCmd, "idfromdate", DbType.String, vJVInvoiceNoCreationSC.DFROMDATE.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
                currentDatabase.AddInParameter(oCmd, "idtodate", DbType.String, vJVInvoiceNoCreationSC.DTODATE.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
                currentDatabase.AddInParameter(oCmd, "icstat", DbType.String, vJVInvoiceNoCreationSC.STATE);
                currentDatabase.AddInParameter(oCmd, "icfinancialyear", DbType.String, vJVInvoiceNoCreationSC.CFINANCIALYEAR);
                currentDatabase.ExecuteNonQuery(oCmd);
                // vMessage stays empty when a failure is passed to SendException and that returns.
                vMessage = DALDatabase.GetResult(currentDatabase, oCmd);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                // The command is disposed on every exit path. The null check covers a failure
                // while it was being created.
                if (oCmd != null)
                    oCmd.Dispose();
            }
            return vMessage;
        }
    }
}
