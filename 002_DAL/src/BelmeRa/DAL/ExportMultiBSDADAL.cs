/*
 * Reads and saves multibsda records for a firm through one query-masters package.
 * GetDataFileTOExport filters by a file name and streams the rows of a single output cursor to a
 * reader callback. InsertMultibsdaDetails passes a file name and an import file name to a save
 * procedure and returns its result string. Both build a stored-procedure command, route exceptions
 * to DALException.SendException and dispose the command in finally.
 */
using DAL;
using System;
using System.Data.Common;
using BelmeRa.Model.Authentication;

namespace BelmeRa.DAL
{
    public class ExportMultiBSDADAL : DALBase
    {
        public ExportMultiBSDADAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        public void GetDataFileTOExport(string FileName, int vFirmNumber, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;
            try
            {
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerymasters.sp_getmultibsda");
                // Set Input Property
                currentDatabase.AddInParameter(cmd, "infirmnumber", System.Data.DbType.Int64, vFirmNumber);
                currentDatabase.AddInParameter(cmd, "icfilename", System.Data.DbType.String, FileName);
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_multibsda");
                // Nothing is returned, so any use of the rows happens inside the vBorrowReader
                // callback while the command is still open.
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


        public string InsertMultibsdaDetails(int vFirmNumber, string vICFileName, string CsvFileName)
        {
            DbCommand cmd = null;
            // Stays empty if SendException returns instead of throwing, so the caller sees an
            // empty result on failure.
            string result = string.Empty;
            try
            {
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerymasters.sp_savemultibsda");
                // The below method sets the property Transaction in command object.
                DALDatabase.SetResult(currentDatabase, cmd);
                currentDatabase.AddInParameter(cmd, "infirmnumber", System.Data.DbType.Int32, vFirmNumber);
                currentDatabase.AddInParameter(cmd, "icfilename", System.Data.DbType.String, vICFileName);
                currentDatabase.AddInParameter(cmd, "icimportfile", System.Data.DbType.String, CsvFileName);
                currentDatabase.ExecuteNonQuery(cmd);
                // GetResult is read after ExecuteNonQuery, pairing with the SetResult call made
                // before the parameters were added.
                result = DALDatabase.GetResult(currentDatabase, cmd);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
            }
            return result;
        }
    }
}
