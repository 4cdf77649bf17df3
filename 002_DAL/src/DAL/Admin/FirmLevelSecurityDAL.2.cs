/*
 * Fetches and saves firm-level security records for a user. GetFirmLevel sends the firm number and
 * user name, and streams the single output cursor into the caller's BorrowReader.
 * SaveFirmLevelSecurity passes the action code, user name and a file name, with the file directory
 * always sent empty. It returns the outcome string from DALDatabase.GetResult. This save sends no
 * firm number, unlike the read. Both methods route exceptions to DALException.SendException.
 */
using System;
using System.Data;
using System.Data.Common;
using BelmeRa.Model.Admin;
using BelmeRa.Model.Authentication;

namespace DAL.Admin
{
    public sealed class FirmLevelSecurityDAL : DALBase
    {
        #region Constructors
        public FirmLevelSecurityDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #endregion

        #region Methods
        public void GetFirmLevel(string icuser, int vINFIRMNUMBER, BorrowReader vBorrowReader)
        {
            using (DbCommand dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_getfirmSecurity"))
            {
                try
                {
                    // Both inputs are bound before the cursor is registered, so all parameters are
                    // in place before ExecuteReader runs.
                    currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vINFIRMNUMBER);
                    currentDatabase.AddInParameter(dbCommand, "icuser", DbType.String, icuser);
                    DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_first_table");
                    DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);
                }
                catch (Exception ex)
                {
                    DALException.SendException(ex);
                }
            }
        }

        public string SaveFirmLevelSecurity(string vICUSERNAME, string vICUACT, string vICFILENAME)
        {
            string vResult = string.Empty;
            using (DbCommand dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.sp_firmsecure"))
            {
                try
                {
                    DALDatabase.SetResult(currentDatabase, dbCommand);
                    currentDatabase.AddInParameter(dbCommand, "iuact", DbType.String, vICUACT);
                    currentDatabase.AddInParameter(dbCommand, "icuser", DbType.String, vICUSERNAME);
                    currentDatabase.AddInParameter(dbCommand, "icfilename", DbType.String, vICFILENAME);
                    // The directory is always sent as an empty string; callers supply only a file
                    // name.
                    currentDatabase.AddInParameter(dbCommand, "icfiledir", DbType.String, "");
                    currentDatabase.ExecuteNonQuery(dbCommand);
                    vResult = DALDatabase.GetResult(currentDatabase, dbCommand);

                }
                catch (Exception ex)
                {
                    DALException.SendException(ex);
                }
                // Empty string if an exception was caught and SendException returned.
                return vResult;
            }

        }
        #endregion
    }
}
