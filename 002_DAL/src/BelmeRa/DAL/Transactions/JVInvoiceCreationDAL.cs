/*
 * Reads invoice rows and state rows and runs invoice generation through dpcdsl.pk_cashbankjournal.
 * GetJVInvoiceCreationDetails and SaveInvoice send the same five filters: firm, from and to dates
 * as dd/MM/yyyy text, state, and financial year. A caller can therefore list the rows for a filter
 * and pass the same JVInvoiceNoCreationSC on to generate them. GetStateDetails binds no filter and
 * returns one cursor.
 */
using System;
using System.Data;
using System.Data.Common;
using Model.Transactions;
using Model.Authentication;
using DAL;

namespace BelmeRa.DAL.Transactions
{
    public sealed class JVInvoiceCreationDAL : DALBase
    {
        public JVInvoiceCreationDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        /// <summary>
        /// Reads the cursor from sp_getinvoice for the firm, date range, state and financial year
        /// into vBorrowReader. No result parameter is registered, so no result text comes back.
        /// </summary>
        public void GetJVInvoiceCreationDetails(JVInvoiceNoCreationSC vJVInvoiceNoCreationSC, BorrowReader vBorrowReader)
        {
            DbCommand dbCmd = null;
            try
            {
                dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_cashbankjournal.sp_getinvoice");
                currentDatabase.AddInParameter(dbCmd, "infirmnumber", DbType.Int64, vJVInvoiceNoCreationSC.NFIRMNUMBER);
                // Both range ends go as dd/MM/yyyy text, formatted the same way as in SaveInvoice.
                currentDatabase.AddInParameter(dbCmd, "idfromdate", DbType.String, vJVInvoiceNoCreationSC.DFROMDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(dbCmd, "idtodate", DbType.String, vJVInvoiceNoCreationSC.DTODATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(dbCmd, "icstat", DbType.String,vJVInvoiceNoCreationSC.STATE);
                currentDatabase.AddInParameter(dbCmd, "icfinancialyear", DbType.String, vJVInvoiceNoCreationSC.CFINANCIALYEAR);
                DALDatabase.AddCursor(currentDatabase, dbCmd, "cur_out_inv out sys_refcursor");
                DALDatabase.ExecuteReader(currentDatabase, dbCmd, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCmd != null)
                {
                    dbCmd.Dispose();
                }
            }
        }


        /// <summary>
        /// Calls sp_getstate with no input parameters and passes its one cursor to vBorrowReader.
        /// Unlike the other reads, ExecuteReader here gets no trailing true argument.
        /// </summary>
        public void GetStateDetails(JVInvoiceNoCreationSC vJVInvoiceNoCreationSC, BorrowReader vBorrowReader)
        {
            DbCommand dbCmd = null;
            try
            {
                dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_cashbankjournal.sp_getstate");
                DALDatabase.AddCursor(currentDatabase, dbCmd, "cur_out_state out sys_refcursor");
                DALDatabase.ExecuteReader(currentDatabase, dbCmd, vBorrowReader);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCmd != null)
                {
                    dbCmd.Dispose();
                }
            }
        }

        /// <summary>
        /// Runs sp_generateinvoice with the same filters as GetJVInvoiceCreationDetails and returns
        /// the procedure's result text. The result stays empty when the call fails before GetResult
        /// and SendException returns.
        /// </summary>
        public string SaveInvoice(JVInvoiceNoCreationSC vJVInvoiceNoCreationSC)
        {
            DbCommand dbCmd = null;
            string result = string.Empty;

            try
            {
                dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_cashbankjournal.sp_generateinvoice");
                DALDatabase.SetResult(currentDatabase, dbCmd);
                currentDatabase.AddInParameter(dbCmd, "infirmnumber", DbType.Int64, vJVInvoiceNoCreationSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCmd, "idfromdate", DbType.String, vJVInvoiceNoCreationSC.DFROMDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(dbCmd, "idtodate", DbType.String, vJVInvoiceNoCreationSC.DTODATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(dbCmd, "icstat", DbType.String,vJVInvoiceNoCreationSC.STATE);
                currentDatabase.AddInParameter(dbCmd, "icfinancialyear", DbType.String, vJVInvoiceNoCreationSC.CFINANCIALYEAR);
                currentDatabase.ExecuteNonQuery(dbCmd);
                result = DALDatabase.GetResult(currentDatabase, dbCmd);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCmd != null)
                {
                    dbCmd.Dispose();
                }
            }
            return result;
        }
    }
}
