/*
 * Keeps a per-user client list for a firm through the dpcdsl.pk_executequeryaddonutils package.
 * GetHideClientList reads the current list for a firm and user into a caller-supplied BorrowReader
 * via the cur_out_code cursor. InsertAccountLevelSecurity passes a file name with the firm and
 * user to the save procedure and returns the procedure's result string. Each method creates, runs
 * and disposes its own stored-procedure command and routes exceptions to
 * DALException.SendException.
 */
using System;
using System.Data.Common;
using System.Data;
using System.Windows;
using System.Data.SqlTypes;
using Microsoft.Practices.EnterpriseLibrary.Data;
using BelmeRa.Model;
using BelmeRa.Model.Admin;
using BelmeRa.Model.Authentication;

namespace DAL.Admin
{
    public sealed class AccountLevelSecurityDAL : DALBase
    {
        public AccountLevelSecurityDAL(UserSC vCurrUserObj) : base(@vCurrUserObj) { }   //Constructor
        #region Queries

        /*
         * Function                 : Get hide client list
         * Function Description     : Function to get hide client list
         * Gets                     : Firm number, user name, BorrowReader object
         * Sets                     : None
         * Returns                  : None
         */
        public void GetHideClientList(int vFirmNumber, string vUserId, BorrowReader vBorrowReader)
        {
            DbCommand vDbCommand = null;


            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryaddonutils.sp_getHideclientlist");
                currentDatabase.AddInParameter(vDbCommand, "infirmnumber", DbType.Int32, vFirmNumber);
                // The user id is upper-cased before binding. A null vUserId therefore fails here,
                // and the NullReferenceException goes to SendException like any other error.
                currentDatabase.AddInParameter(vDbCommand, "icuser", DbType.String, vUserId.ToUpper());
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_code");
                DALDatabase.ExecuteReader(currentDatabase, vDbCommand, vBorrowReader, true);


            }
            catch (Exception err)
            {
                DALException.SendException(err);
            }
            finally
            {
                if (vDbCommand != null) vDbCommand.Dispose();
            }
        }
        #endregion


        #region "Save AccountLevelSecurity"
        /*
* Function                 : InsertAccountLevelSecurity
* Function Description     : Function to InsertAccountLevelSecurity
* Gets                     : AccordLevelSecuritySC, file name
* Sets                     : None
* Returns                  : string
*/

        public string InsertAccountLevelSecurity(AccordLevelSecuritySC vAccordLevelSecuritySC,string vICFileName)
        {
            DbCommand vDbCommand = null;
            string vResult = string.Empty;

            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryaddonutils.sp_saveHideclientlist");
                DALDatabase.SetResult(currentDatabase, vDbCommand);
                currentDatabase.AddInParameter(vDbCommand, "infirmnumber", DbType.Int32, vAccordLevelSecuritySC.NFIRMNUMBER);
                // Unlike GetHideClientList, the user name is bound exactly as held in the model,
                // with no upper-casing.
                currentDatabase.AddInParameter(vDbCommand, "icuser", DbType.String, vAccordLevelSecuritySC.Username);
                currentDatabase.AddInParameter(vDbCommand, "icfilename", DbType.String, vICFileName);
                // The command also carries the cursor parameter cur_imp_bodata. Because it runs
                // through ExecuteNonQuery, no rows from that cursor are read here, and only the
                // GetResult string comes back.
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_imp_bodata");
                currentDatabase.ExecuteNonQuery(vDbCommand);

                vResult = DALDatabase.GetResult(currentDatabase, vDbCommand);
            }
            catch (Exception err)
            {
                DALException.SendException(err);
            }
            finally
            {
                if (vDbCommand != null)
                {
                    vDbCommand.Dispose();
                }
            }
            // Empty when an error reached SendException and control returned; otherwise it is the
            // procedure's result text.
            return vResult;
        }
        #endregion


    }
}
