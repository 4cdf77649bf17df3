/*
 * Runs two stored procedures of one buyers-details package for a firm. The first streams buyer
 * data and import/export details to a caller-supplied reader callback. The second returns a result
 * string and hands back an export file value through an out parameter. Each method builds a
 * stored-procedure command on the inherited currentDatabase, routes exceptions to
 * DALException.SendException and disposes the command in finally.
 */
using DAL;
using System;
using System.Data;
using System.Data.Common;
using BelmeRa.Model.Authentication;

namespace BelmeRa.DAL
{
    public class ExportBuyersDetailsDAL : DALBase
    {
        public ExportBuyersDetailsDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        public void GetDataExportBuyersDetails(int vFirmNumber, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;
            try
            {
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_managebuyersdetails.sp_getbuyersdata");
                // Set Input Property
                currentDatabase.AddInParameter(cmd, "infirmnumber", System.Data.DbType.Int32, vFirmNumber);
                // Both output cursors must be registered on the command before ExecuteReader runs
                // it and hands the results to vBorrowReader.
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_buyersdata");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_impexpdetails");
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


        public string ExportBuyersFile(int vFirmNumber, out string vOExportFile)
        {
            DbCommand cmd = null;
            // If SendException returns instead of throwing, the caller gets this empty string and
            // a null vOExportFile.
            string result = string.Empty;
            vOExportFile = null;
            try
            {
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_managebuyersdetails.sp_exportbuyersdetails");
                // The below method sets the property Transaction in command object.
                DALDatabase.SetResult(currentDatabase, cmd);
                // The output parameter is sized to hold up to 5000 characters for the export file
                // value.
                currentDatabase.AddOutParameter(cmd, "ocexpfile", DbType.String, 5000);
                currentDatabase.AddInParameter(cmd, "Infirmnumber", DbType.Int32, vFirmNumber);
               
                currentDatabase.ExecuteNonQuery(cmd);
                // The result and the ocexpfile output are read only after ExecuteNonQuery, because
                // execution is what fills output parameters.
                result = DALDatabase.GetResult(currentDatabase, cmd);
                // Obtain result.
                vOExportFile = DALDatabase.GetValue(currentDatabase, cmd, "ocexpfile");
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
