/*
 * Exports BO signature records for a firm over a date range after checking the EXPORTBOSIGNATURE
 * role. The procedure's two cursors, the export records and the import/export log, are handed to
 * the caller's BorrowReader, and the command is disposed in finally.
 */
using System;
using Oracle.ManagedDataAccess.Client;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using System.Data.SqlClient;
using Model.Export;
using Model.Authentication;

namespace DAL
{
    public class ExportBOPOASinaturesDAL : DALBase
    {
        public ExportBOPOASinaturesDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }

        public void GetExportBOPOASinatures(TempBOPOAParamSC vTempBOPOAParamSC, BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            try
            {
                TelraVio.ValidateConnection lvValidateConnection = new TelraVio.ValidateConnection();
                lvValidateConnection.OraConnection = currentDatabase;
                string vPackageName = lvValidateConnection.checkRoles("EXPORTBOSIGNATURE", CurrUserObj.LoginName);
                if (vPackageName != "OK")
                    DALException.SendMessage(vPackageName);
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_executequeryverify.sp_getbosignature");

                currentDatabase.AddInParameter(dbCommand, "Infirmnumber", DbType.Int64, vTempBOPOAParamSC.NFIRMNUMBER);
                // Dates are sent as text with a two-digit day, a two-digit month and a four-digit
                // year, separated by slashes.
                currentDatabase.AddInParameter(dbCommand, "Icfromdate", DbType.String, vTempBOPOAParamSC.DFROMDATE.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
                currentDatabase.AddInParameter(dbCommand, "Ictodate", DbType.String, vTempBOPOAParamSC.DTODATE.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));

                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_Export_Records");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_impexp_table");
                // Unlike the other export readers, this call omits the trailing true argument to
                // ExecuteReader.
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);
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
        }
    }
}
