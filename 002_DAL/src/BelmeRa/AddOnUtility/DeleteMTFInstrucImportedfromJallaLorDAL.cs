/*
 * Runs a lookup and then a delete procedure for one batch of MTF instructions held against a firm.
 * GetMTFBatchDetailNo passes the batch keys and returns two cursors through the reader the caller
 * supplies. SaveMTFInstructionDeleteDetails runs the delete and returns the text read by
 * DALDatabase.GetResult. Both methods read firm number, file type, batch number and date from the
 * same detail object, so one object can drive the lookup and then the delete.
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
    public class DeleteMTFInstrucImportedfromJallaLorDAL : DALBase
    {
        public DeleteMTFInstrucImportedfromJallaLorDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {


        }

        /// <summary>
        /// Declares the batch cursor first and the record cursor second, and the caller's reader
        /// should expect them in that order. The command is disposed as soon as ExecuteReader
        /// returns, so it cannot be used after this call.
        /// </summary>
        public void GetMTFBatchDetailNo(MTFImportedfromJallaLorDetailSC vImportedfromJallaLorDetailSC, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;
            try
            {
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryaddonutils.sp_getinstdelete");
                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int32, vImportedfromJallaLorDetailSC.NFIRMNUMBER);
                // Like the delete call below, the lookup sends the date in day/month/year form,
                // for example 05/01/2024, so the two calls use the same text layout for the same date.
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

        public string SaveMTFInstructionDeleteDetails(MTFImportedfromJallaLorDetailSC vImportedfromJallaLorDetailSC, string vCUact)
        {
            // Starts empty. The empty string is returned if the catch path is taken and control
            // comes back from DALException.SendException.
            string result = string.Empty;
            DbCommand dbCmd = null;
            try
            {
                dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.sp_instdelete");
                // SetResult is applied before any input parameter is added, and GetResult later
                // reads from this same command, so the two calls stay paired on one command
                // object.
                DALDatabase.SetResult(currentDatabase, dbCmd);

                currentDatabase.AddInParameter(dbCmd, "infirmnumber", DbType.Int32, vImportedfromJallaLorDetailSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCmd, "icuact", DbType.String, vCUact);
                currentDatabase.AddInParameter(dbCmd, "infiletype", DbType.Int32, vImportedfromJallaLorDetailSC.FILETYPE);
                currentDatabase.AddInParameter(dbCmd, "inbatchno", DbType.Int32, vImportedfromJallaLorDetailSC.NBATCHNO);
                // Sent in day/month/year form, e.g. 05/01/2024, which matches the layout used
                // by the lookup above.
                currentDatabase.AddInParameter(dbCmd, "icdateofissue", DbType.String, vImportedfromJallaLorDetailSC.DDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(dbCmd, "icfilename", DbType.String, vImportedfromJallaLorDetailSC.CFILENAME);
                // The directory argument is always a single space, never a path taken from the
                // detail object.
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
