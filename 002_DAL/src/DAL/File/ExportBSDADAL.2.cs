/*
 * Fetches BSDA or NACH export data for one firm from stored procedures, using the inherited
 * currentDatabase and the DALDatabase helpers. GetExportBSDAPANDetails loads a procedure's output
 * cursor into a DataTable. ExportBSDAList instead hands its cursor to a caller-supplied reader and
 * afterwards reads the procedure's result and output parameters. Each method builds its command,
 * executes it, passes any exception to DALException.SendException and disposes the command in
 * finally.
 */
using System;
using BelmeRa.Model;
using System.Data.Common;
using System.Data;

namespace DAL.File
{
    public class ExportBSDADAL : DALBase
    {
        public ExportBSDADAL(BelmeRa.Model.Authentication.UserSC vCurrUserObj) : base(vCurrUserObj)
        {

        }
        public DataTable GetExportBSDAPANDetails(Int32 vFirmNumber, string voptionType, string vBsda, string vLedgerdate, string vFinancialyear, string vCompanyNachid)
        {
            DataTable vExport = null;
            DbCommand vCommand = null;
            try
            {
                // The match is exact and case-sensitive, so any other value, including null or
                // "nach", takes the BSDA client-list branch.
                if (voptionType == "Nach")
                {
                     vCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerymasters.sp_getnachexportlist");
                    currentDatabase.AddInParameter(vCommand, "Infirmnumber", DbType.Int64, vFirmNumber);               
                    currentDatabase.AddInParameter(vCommand, "iddate", DbType.String, vLedgerdate);
                    currentDatabase.AddInParameter(vCommand, "icfinancialyear", DbType.String, vFinancialyear);
                    currentDatabase.AddInParameter(vCommand, "icCompanyNachid", DbType.String, vCompanyNachid);
                    // The cursor name must match the procedure's output cursor parameter; the
                    // table name given to ExecuteDataTable only labels the returned table.
                    DALDatabase.AddCursor(currentDatabase, vCommand, "cur_out_Nachlist");
                    vExport = DALDatabase.ExecuteDataTable(currentDatabase, vCommand, "TblNachDetails");
                }
                else
                {
                     vCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerymasters.sp_getbsdaclientlist");
                    currentDatabase.AddInParameter(vCommand, "Infirmnumber", DbType.Int64, vFirmNumber);
                    currentDatabase.AddInParameter(vCommand, "iddate", DbType.String, voptionType.ToString());
                    currentDatabase.AddInParameter(vCommand, "icbsdaoption", DbType.String, vBsda);
                    DALDatabase.AddCursor(currentDatabase, vCommand, "Cur_out_BSDA_table");
                    vExport = DALDatabase.ExecuteDataTable(currentDatabase, vCommand, "TblBSDADetails");
                }

            }
            catch (Exception error)
            {
                DALException.SendException(error);
            }
            finally
            {
                if (vCommand != null)
                    vCommand.Dispose();
            }

            // If an exception reaches the catch before the assignment and SendException returns
            // rather than throws, the caller gets null.
            return vExport;
        }
        /// <summary>
        /// For the Export BSDA file
        /// </summary>
        public string ExportBSDAList(int vFirmNumber, string voptionType, string vBsda, out int vOExportRecords, out string vOExportFile, DALBase.BorrowReader vBorrowReader)
        {
            string retVal = null;
            // Out parameters are given defaults first because C# requires them to be assigned on
            // every path, including when the catch swallows an error.
            vOExportRecords = 0;
            vOExportFile = null;
            DbCommand vCommand = null;
            try
            {
                vCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_exportcdsldata.sp_expbsdapandetails");
                // SetResult is called before any other parameter is added, and GetResult reads
                // that result back after execution.
                DALDatabase.SetResult(currentDatabase, vCommand);
                // Output parameters are reserved with a size of 5000 so the procedure has room to
                // write the file text and the record count.
                currentDatabase.AddOutParameter(vCommand, "onexprecords", DbType.Int64, 5000);
                currentDatabase.AddOutParameter(vCommand, "ocexpfile", DbType.String, 5000);
                // Input Parameter

                currentDatabase.AddInParameter(vCommand, "Infirmnumber", DbType.Int32, vFirmNumber);
                currentDatabase.AddInParameter(vCommand, "Icpanboid", DbType.String, voptionType);
                currentDatabase.AddInParameter(vCommand, "icbsdaflag", DbType.String, vBsda);

                DALDatabase.AddCursor(currentDatabase, vCommand, "cur_out_impexpdetails");

                // Rows are streamed to vBorrowReader during execution, so output values are only
                // available after this call returns.
                DALDatabase.ExecuteReader(currentDatabase, vCommand, vBorrowReader, true);
                retVal = DALDatabase.GetResult(currentDatabase, vCommand);
                vOExportRecords = DALDatabase.GetValue<int>(currentDatabase, vCommand, "onexprecords");
                vOExportFile = DALDatabase.GetValue(currentDatabase, vCommand, "ocexpfile");
            }
            catch (Exception error)
            {
                DALException.SendException(error);
            }

            finally
            {
                if (vCommand != null)
                    vCommand.Dispose();
            }
            return retVal;
        }
    }
}
