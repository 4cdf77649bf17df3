/*
 * Looks up and deletes one batch of imported instructions for a firm. GetBatchDetailNo passes the
 * instruction date, file type and batch number and streams two cursors, batch rows and instruction
 * records, into the caller's BorrowReader. SaveInstructionDeleteDetails sends the same date, file
 * type and batch number to a second procedure, together with a file name and the acting user, and
 * returns its result text. Both methods read their key values from the same parameter object type.
 */
using System;
using System.Data.Common;
using System.Data;
using Model.Authentication;
using BelmeRa.DAL;

namespace DAL.AddOnUtility
{
    public sealed class DeleteInstructionImportedfromJallaLorDAL: DALBase
    {
        public DeleteInstructionImportedfromJallaLorDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        public void GetBatchDetailNo(Model.AddOnUtility.ImportedfromJallaLorDetailSC vImportedfromJallaLorDetailSC, BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryaddonutils.sp_getinstdelete");
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vImportedfromJallaLorDetailSC.NFIRMNUMBER);
                // The date goes out as dd/MM/yyyy text, not as a DbType.Date value.
                currentDatabase.AddInParameter(dbCommand, "icinstdate", DbType.String, vImportedfromJallaLorDetailSC.DDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(dbCommand, "infiletype", DbType.Int32, vImportedfromJallaLorDetailSC.FILETYPE);
                currentDatabase.AddInParameter(dbCommand, "inbatchno", DbType.Int32, vImportedfromJallaLorDetailSC.NBATCHNO);

                // The batch and record cursors share one command, so one call returns both lists.
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_instbatch");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_instrecs");

                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
        }

        public string SaveInstructionDeleteDetails(Model.AddOnUtility.ImportedfromJallaLorDetailSC vImportedfromJallaLorDetailSC, string vCUact)
        {
            string vReturnValue = string.Empty;
            DbCommand dbCommand = null;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.sp_instdelete");
                DALDatabase.SetResult(currentDatabase, dbCommand);

                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vImportedfromJallaLorDetailSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCommand, "icuact", DbType.String, vCUact);
                currentDatabase.AddInParameter(dbCommand, "infiletype", DbType.Int32, vImportedfromJallaLorDetailSC.FILETYPE);
                currentDatabase.AddInParameter(dbCommand, "inbatchno", DbType.Int32, vImportedfromJallaLorDetailSC.NBATCHNO);
                // The same DDATE that selects the batch in GetBatchDetailNo is sent here as the
                // date of issue.
                currentDatabase.AddInParameter(dbCommand, "icdateofissue", DbType.String, vImportedfromJallaLorDetailSC.DDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(dbCommand, "icfilename", DbType.String, vImportedfromJallaLorDetailSC.CFILENAME);
                // The directory parameter is always a single space.
                currentDatabase.AddInParameter(dbCommand, "icfiledir", DbType.String, " ");

                currentDatabase.ExecuteNonQuery(dbCommand);
                vReturnValue = DALDatabase.GetResult(currentDatabase, dbCommand);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
            // Still string.Empty unless the procedure ran and GetResult completed.
            return vReturnValue;
        }
    }
}
