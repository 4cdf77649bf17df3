/*
 * Runs the same lookup and delete procedures as the MTF variant, but for margin instructions.
 * Because the procedure names are identical, only the values on the
 * MarginImportedfromJallaLorDetailSC object (firm, file type, batch number, date and file name)
 * tell the database what to touch. The lookup fills the caller's reader with two cursors. The save
 * call returns the text read by DALDatabase.GetResult.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;

using BelmeRa.Model.AddOnUtility;
using BelmeRa.Model.Authentication;
using DAL;

namespace BelmeRa.AddOnUtility
{
    public class DeleteMarginInstructionImportedfromJallaLorDAL : DALBase
    {
        public DeleteMarginInstructionImportedfromJallaLorDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {


        }

        /// <summary>
        /// Binds the four batch keys and declares the batch cursor before the record cursor. The
        /// command is disposed once ExecuteReader returns.
        /// </summary>
        public void GetMarginBatchDetailNo(MarginImportedfromJallaLorDetailSC vImportedfromJallaLorDetailSC, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;
            try
            {
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryaddonutils.sp_getinstdelete");
                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int32, vImportedfromJallaLorDetailSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(cmd, "icinstdate", DbType.String, vImportedfromJallaLorDetailSC.DDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "infiletype", DbType.Int32, vImportedfromJallaLorDetailSC.FILETYPE);
                currentDatabase.AddInParameter(cmd, "inbatchno", DbType.Int32, vImportedfromJallaLorDetailSC.NBATCHNO);
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_instbatch");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_instrecs");

                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
            }
        }

        public string SaveMarginInstructionDeleteDetails(MarginImportedfromJallaLorDetailSC vImportedfromJallaLorDetailSC, string vCUact)
        {
            // Stays empty if the catch path runs and control returns from SendException.
            string result = string.Empty;
            DbCommand dbCmd = null;
            try
            {
                dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.sp_instdelete");
                // SetResult comes before the inputs and is matched by GetResult on the same
                // command after ExecuteNonQuery.
                DALDatabase.SetResult(currentDatabase, dbCmd);

                currentDatabase.AddInParameter(dbCmd, "infirmnumber", DbType.Int32, vImportedfromJallaLorDetailSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCmd, "icuact", DbType.String, vCUact);
                currentDatabase.AddInParameter(dbCmd, "infiletype", DbType.Int32, vImportedfromJallaLorDetailSC.FILETYPE);
                currentDatabase.AddInParameter(dbCmd, "inbatchno", DbType.Int32, vImportedfromJallaLorDetailSC.NBATCHNO);
                // Uses the same dd/MM/yyyy text as the lookup, so both calls describe the batch
                // date identically.
                currentDatabase.AddInParameter(dbCmd, "icdateofissue", DbType.String, vImportedfromJallaLorDetailSC.DDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(dbCmd, "icfilename", DbType.String, vImportedfromJallaLorDetailSC.CFILENAME);
                // Always a single space rather than a directory from the detail object.
                currentDatabase.AddInParameter(dbCmd, "icfiledir", DbType.String, " ");
                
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
                    dbCmd.Dispose();
            }
            return result;
        }
    }
}
