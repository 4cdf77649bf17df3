/*
 * Reads and saves firm-level security entries. GetFirmLevel runs the query procedure for a firm
 * number and user with one output cursor, and passes the command and the caller's BorrowReader to
 * DALDatabase.ExecuteReader. SaveFirmLevelSecurity sends an action code, a user name and a file
 * name to the write procedure and returns the result text from DALDatabase.GetResult. Both dispose
 * the command in finally and route exceptions to DALException.SendException.
 */
using Model.Admin;
using System;
using System.Data;
using System.Data.Common;

namespace DAL.Admin
{
    public sealed class FirmLevelSecurityDAL : DALBase
    {
        public FirmLevelSecurityDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        public void GetFirmLevel(string icuser,int vINFIRMNUMBER, BorrowReader vBorrowReader)
        {
            DbCommand lDbCommand = null;
            try
            {
                lDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_getfirmSecurity");
                currentDatabase.AddInParameter(lDbCommand, "infirmnumber", DbType.Int32, vINFIRMNUMBER);
                currentDatabase.AddInParameter(lDbCommand, "icuser", DbType.String, icuser);
                DALDatabase.AddCursor(currentDatabase, lDbCommand, "cur_out_first_table");
                DALDatabase.ExecuteReader(currentDatabase, lDbCommand, vBorrowReader);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                lDbCommand?.Dispose();
            }
        }

        /// <summary>
        /// Unlike the other save methods in this area, no firm number is bound; the call is
        /// identified only by user, action code and file name.
        /// </summary>
        public string SaveFirmLevelSecurity(string vICUSERNAME, string vICUACT, string vICFILENAME)
        {
            string lOutResult = string.Empty;
            DbCommand lDbCommand = null;
            try
            {
                lDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.sp_firmsecure");
                DALDatabase.SetResult(currentDatabase, lDbCommand);

                currentDatabase.AddInParameter(lDbCommand, "iuact", DbType.String, vICUACT);
                currentDatabase.AddInParameter(lDbCommand, "icuser", DbType.String, vICUSERNAME);
                currentDatabase.AddInParameter(lDbCommand, "icfilename", DbType.String, vICFILENAME);
                // The file directory is always sent as an empty string, so only the file name
                // varies between calls.
                currentDatabase.AddInParameter(lDbCommand, "icfiledir", DbType.String, "");


                currentDatabase.ExecuteNonQuery(lDbCommand);
                lOutResult = DALDatabase.GetResult(currentDatabase, lDbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                lDbCommand?.Dispose();
            }
            return lOutResult;
        }
    }

}
