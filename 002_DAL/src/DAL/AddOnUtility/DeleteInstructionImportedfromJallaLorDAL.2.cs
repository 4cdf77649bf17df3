/*
 * Wraps two dpcdsl procedures for deleting imported instructions. One fetches a batch and its
 * instruction records. The other performs the delete and returns the procedure's result text. Both
 * identify the batch by firm number, file type, batch number and a date sent as
 * day/month/four-digit year text. Both dispose their command in finally, including after
 * DALException.SendException handles a failure.
 */
using DAL;
using BelmeRa.Model.AddOnUtility;
using BelmeRa.Model.Authentication;
using Oracle.ManagedDataAccess.Client;
using System;
using System.Data;
using System.Data.Common;

namespace DAL.AddOnUtility
{
    public sealed class DeleteInstructionImportedfromJallaLorDAL : DALBase
    {
        public DeleteInstructionImportedfromJallaLorDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        /// <summary>
        /// Runs sp_getinstdelete and hands the command to DALDatabase.ExecuteReader with the
        /// caller's BorrowReader; that is how the cursor rows reach the caller, since this method
        /// returns nothing.
        /// </summary>
        public void GetBatchDetailNo(ImportedfromJallaLorDetailSC vImportedfromJallaLorDetailSC, BorrowReader vBorrowReader)
        {
            DbCommand lDbCommand = null;
            try
            {
                lDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryaddonutils.sp_getinstdelete");
                currentDatabase.AddInParameter(lDbCommand, "infirmnumber", DbType.Int32, vImportedfromJallaLorDetailSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(lDbCommand, "icinstdate", DbType.String, vImportedfromJallaLorDetailSC.DDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(lDbCommand, "infiletype", DbType.Int32, vImportedfromJallaLorDetailSC.FILETYPE);
                currentDatabase.AddInParameter(lDbCommand, "inbatchno", DbType.Int32, vImportedfromJallaLorDetailSC.NBATCHNO);

                // The cursors are declared in this order, cur_out_instbatch then cur_out_instrecs;
                // the reader receives them in that sequence.
                DALDatabase.AddCursor(currentDatabase, lDbCommand, "cur_out_instbatch");
                DALDatabase.AddCursor(currentDatabase, lDbCommand, "cur_out_instrecs");

                DALDatabase.ExecuteReader(currentDatabase, lDbCommand, vBorrowReader, true);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (lDbCommand != null) lDbCommand.Dispose();
            }
        }

        /// <summary>
        /// Executes sp_instdelete for the batch named by firm, file type, batch number and date.
        /// vCUact is forwarded as icuact and the file name as icfilename. Returns the text
        /// GetResult reads after execution.
        /// </summary>
        public string SaveInstructionDeleteDetails(ImportedfromJallaLorDetailSC vImportedfromJallaLorDetailSC, string vCUact)
        {
            string lResult = string.Empty;
            DbCommand lDbCommand = null;
            try
            {
                lDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.sp_instdelete");
                // SetResult is registered before the inputs are added, the same order the other
                // save methods use.
                DALDatabase.SetResult(currentDatabase, lDbCommand);
                currentDatabase.AddInParameter(lDbCommand, "infirmnumber", DbType.Int32, vImportedfromJallaLorDetailSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(lDbCommand, "icuact", DbType.String, vCUact);
                currentDatabase.AddInParameter(lDbCommand, "infiletype", DbType.Int32, vImportedfromJallaLorDetailSC.FILETYPE);
                currentDatabase.AddInParameter(lDbCommand, "inbatchno", DbType.Int32, vImportedfromJallaLorDetailSC.NBATCHNO);
                currentDatabase.AddInParameter(lDbCommand, "icdateofissue", DbType.String, vImportedfromJallaLorDetailSC.DDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(lDbCommand, "icfilename", DbType.String, vImportedfromJallaLorDetailSC.CFILENAME);
                // The file directory is always a single space, not an empty string.
                currentDatabase.AddInParameter(lDbCommand, "icfiledir", DbType.String, " ");
                currentDatabase.ExecuteNonQuery(lDbCommand);
                lResult = DALDatabase.GetResult(currentDatabase, lDbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (lDbCommand != null) lDbCommand.Dispose();
            }
            return lResult;

        }
    }
}
