/*
 * Fetches the column list for client queries from a stored procedure, passing a firm number, two
 * query strings and a caller tag. The cursor's rows go to the caller's reader. The class adds only
 * this one call to DALBase.
 */
using System;
using Model.Authentication;

namespace DAL.Reports
{
    public sealed class ClientFilterDAL : DALBase
    {
        public ClientFilterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        public void GetClientFilterColumns(int vFirmNumber,string vQuery1, string vCalledFrom,string vQuery2, DALBase.BorrowReader vBorrowReader)
        {
            System.Data.Common.DbCommand command = null;
            string vQuery = string.Empty;
            try
            {
                command = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerymasters.sp_getclientquerycolumns");
                // The firm number is an int but is sent as Int64. vQuery1 is bound to lcQuery and
                // vQuery2 to icQuery1, so the names do not line up; keep this mapping if the
                // signature changes.
                currentDatabase.AddInParameter(command, "infirmnumber", System.Data.DbType.Int64, vFirmNumber);
                currentDatabase.AddInParameter(command, "lcQuery", System.Data.DbType.String, vQuery1);
                currentDatabase.AddInParameter(command, "icCalledFrom", System.Data.DbType.String, vCalledFrom);
                currentDatabase.AddInParameter(command, "icQuery1", System.Data.DbType.String, vQuery2);
                // Rows come back through the cur_out_table_1 cursor into vBorrowReader. The
                // command is disposed in finally, even after a failure.
                DALDatabase.AddCursor(currentDatabase ,command,"cur_out_table_1");
                DALDatabase.ExecuteReader(currentDatabase, command, vBorrowReader, true);
                
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
            }
        }
    }
}
