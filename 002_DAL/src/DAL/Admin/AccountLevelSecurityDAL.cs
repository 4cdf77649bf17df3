/*
 * Reads and saves the list of clients hidden from a given user within a firm. GetHideClientList
 * streams the current list into a BorrowReader. InsertAccountLevelSecurity passes an import file
 * name to a save procedure and returns its result text. Both methods use the inherited
 * currentDatabase and dispose their command in finally.
 */
using Model;
using Model.Admin;
using Model.Authentication;
using Oracle.ManagedDataAccess.Client;
using System;
using System.Data;
using System.Data.Common;

namespace DAL.Admin
{
    public sealed class AccountLevelSecurityDAL : DALBase
    {
        public AccountLevelSecurityDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }

        /// <summary>
        /// The firm number is sent as a 32-bit value, so the full int range passes through
        /// unchanged.
        /// </summary>
        public void GetHideClientList(int vFirmNumber, string vUserId, BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryaddonutils.sp_getHideclientlist");
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vFirmNumber);
                // The user id is upper-cased with the current culture before it is sent. A null id
                // throws inside the try and goes to SendException.
                currentDatabase.AddInParameter(dbCommand, "icuser", DbType.String, vUserId.ToUpper());
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_code");
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader, true);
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

        /// <summary>
        /// Returns the procedure's result text. If execution or GetResult throws, it returns the
        /// empty string.
        /// </summary>
        public string InsertAccountLevelSecurity(Model.Admin.AccordLevelSecuritySC vAccordLevelSecuritySC, string vICFileName)
        {
            DbCommand dbCommand = null;
            string rtrnValue = string.Empty;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryaddonutils.sp_saveHideclientlist");
                DALDatabase.SetResult(currentDatabase, dbCommand);
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vAccordLevelSecuritySC.NFIRMNUMBER);                
                // Username is sent as given, not upper-cased as GetHideClientList does with the
                // user id, so callers must supply it in the case the procedure expects.
                currentDatabase.AddInParameter(dbCommand, "icuser", DbType.String, vAccordLevelSecuritySC.Username);
                currentDatabase.AddInParameter(dbCommand, "icfilename", DbType.String, vICFileName);
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_imp_bodata");
                currentDatabase.ExecuteNonQuery(dbCommand);
                rtrnValue = DALDatabase.GetResult(currentDatabase, dbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
            }
            return rtrnValue;
        }
    }
}
