/*
 * Runs the BO signature export query for a firm and date range. It first checks, through
 * TelraVio.ValidateConnection on the same Database, that the current login holds the
 * CDSLEXPORTBOSIGNATURE role. Rows from the two cursors go to the caller's BorrowReader, and any
 * exception goes to DALException.SendException.
 */
using System.Data.Common;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Export;

namespace DAL
{
    public class ExportBOPOASinaturesDAL : DALBase
    {
        public ExportBOPOASinaturesDAL(UserSC vCurrUserObj) : base(vCurrUserObj) { }
        public void GetExportBOPOASinatures(TempBOPOAParamSC vTempBOPOAParamSC, BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;
            try
            {
                var SQLValidateconnection = new TelraVio.ValidateConnection();
                SQLValidateconnection.OraConnection = this.currentDatabase;
              

                // Any answer other than "OK" is passed to SendMessage as the message text. The
                // third argument, 0, is sent as given.
                string validationpassingStatus = SQLValidateconnection.checkRoles("CDSLEXPORTBOSIGNATURE", this.CurrUserObj.LoginName, 0);
               
                  if (validationpassingStatus != "OK") DALException.SendMessage(validationpassingStatus);

                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_executequeryverify.sp_getbosignature");
                currentDatabase.AddInParameter(cmd, "Infirmnumber", System.Data.DbType.Int64, vTempBOPOAParamSC.NFIRMNUMBER);
                // Both dates are sent as dd/MM/yyyy text, not as date parameters.
                currentDatabase.AddInParameter(cmd, "Icfromdate", System.Data.DbType.String, vTempBOPOAParamSC.DFROMDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "Ictodate", System.Data.DbType.String, vTempBOPOAParamSC.DTODATE.ToString("dd/MM/yyyy"));
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_Export_Records");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_impexp_table");
                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader);
            }
            catch (System.Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
        }
    }
}
