/*
 * Reads and exports BSDA and NACH client lists for a firm. GetExportBSDAPANDetails returns a
 * DataTable from one of two listing procedures, chosen by the option text. ExportBSDAList runs the
 * BSDA/PAN export procedure, passes its log cursor to a BorrowReader, and returns the status,
 * record count and file name. Both methods create a command per call and dispose it in finally.
 */
using System;
using Oracle.ManagedDataAccess.Client;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using System.Data.SqlClient;
using Model.Authentication;

namespace DAL.File
{
    public class ExportBSDADAL :DALBase
    {
        public ExportBSDADAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }

        public DataTable GetExportBSDAPANDetails(int vFirmNumber,string voptionType,string vBsda, string vLedgerdate, string vFinancialyear, string vCompanyNachid)
        {
            DataTable dataTable = null;
            DbCommand dbCommand = null;
            try
            {
                // Only the exact, case-sensitive text "Nach" selects the NACH list. Any other
                // value takes the BSDA branch, where vLedgerdate, vFinancialyear and
                // vCompanyNachid are not used.
                if (voptionType == "Nach")
                {
                    dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerymasters.sp_getnachexportlist");
                    currentDatabase.AddInParameter(dbCommand, "Infirmnumber", DbType.Int64, vFirmNumber);
                    currentDatabase.AddInParameter(dbCommand, "iddate", DbType.String, vLedgerdate);
                    currentDatabase.AddInParameter(dbCommand, "icfinancialyear", DbType.String, vFinancialyear);
                    currentDatabase.AddInParameter(dbCommand, "icCompanyNachid", DbType.String, vCompanyNachid);
                    DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_Nachlist");
                    // The NACH result table is named TblNachDetails; the BSDA branch names its
                    // table TblBSDADetails.
                    dataTable = DALDatabase.ExecuteDataTable(currentDatabase, dbCommand, "TblNachDetails");
                }
                else
                {
                    dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerymasters.sp_getbsdaclientlist");
                    currentDatabase.AddInParameter(dbCommand, "Infirmnumber", DbType.Int64, vFirmNumber);
                    currentDatabase.AddInParameter(dbCommand, "iddate", DbType.String, voptionType.ToString());
                    currentDatabase.AddInParameter(dbCommand, "icbsdaoption", DbType.String, vBsda);
                    DALDatabase.AddCursor(currentDatabase, dbCommand, "Cur_out_BSDA_table");
                    dataTable = DALDatabase.ExecuteDataTable(currentDatabase, dbCommand, "TblBSDADetails");
                }
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
            // Null if the call fails before a table is produced.
            return dataTable;
        }

        /// <summary>
        /// The out values get defaults before try, so they are assigned even when the call fails.
        /// voptionType is sent as Icpanboid and vBsda as icbsdaflag. After execution, the status,
        /// the record count and the file name are read back from the out parameters.
        /// </summary>
        public string ExportBSDAList(int vFirmNumber, string voptionType, string vBsda, out int vOExportRecords, out string vOExportFile, BorrowReader vBorrowReader)
        {
            string vResult = null;
            DbCommand dbCommand = null;
            vOExportRecords = 0;
            vOExportFile = null;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_exportcdsldata.sp_expbsdapandetails");
                DALDatabase.SetResult(currentDatabase, dbCommand);
                currentDatabase.AddOutParameter(dbCommand, "onexprecords", DbType.Int64, 5000);
                currentDatabase.AddOutParameter(dbCommand, "ocexpfile", DbType.String, 5000);
                currentDatabase.AddInParameter(dbCommand, "Infirmnumber", DbType.Int32, vFirmNumber);
                currentDatabase.AddInParameter(dbCommand, "Icpanboid", DbType.String, voptionType);
                currentDatabase.AddInParameter(dbCommand, "icbsdaflag", DbType.String, vBsda);
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_impexpdetails");
                // ExecuteReader runs the procedure and passes cur_out_impexpdetails to
                // vBorrowReader; the out parameters are read only after it returns.
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader, true);
                vResult = DALDatabase.GetResult(currentDatabase, dbCommand);
                // The count is declared Int64 on the command but read back as int.
                vOExportRecords = DALDatabase.GetValue<int>(currentDatabase, dbCommand, "onexprecords");
                vOExportFile = DALDatabase.GetValue(currentDatabase, dbCommand, "ocexpfile");
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
            return vResult;
        }
    }
}
