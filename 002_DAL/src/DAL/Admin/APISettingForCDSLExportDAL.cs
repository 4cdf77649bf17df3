/*
 * Reads and writes the CDSL API upload settings through two stored procedures of
 * dpcdsl.pk_cdslapiupload. GetCDSLAPISettings fills a caller-supplied BorrowReader from the
 * settings cursor. SaveCDSLAPISettings sends one APISettingsSC plus an action code and returns the
 * procedure's result string. Both build a DbCommand on the inherited currentDatabase and call
 * SetResult before execution and GetResult after it on that same command. Each call creates its
 * own command, hands any exception to DALException.SendException and disposes the command in
 * finally.
 */
using System;
using System.Data.Common;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Admin;

namespace DAL.Admin
{
    public sealed class APISettingForCDSLExportDAL : DALBase
    {
        /// <summary>
        /// Passes the current user to DALBase, which provides the currentDatabase used by both
        /// methods here.
        /// </summary>
        public APISettingForCDSLExportDAL(UserSC vCurrUserObj) : base(@vCurrUserObj) { }   //Constructor

        #region "get API Settings"
        /*
     * Function                 : GetCDSLAPISettings
     * Function Description     : Function to get the API Settings
     * Gets                     : BorrowReader object
     * Sets                     : 
     * Returns                  : None
     */
        public void GetCDSLAPISettings(BorrowReader vBorrowReader)
        {
            DbCommand vDbCommand = null;
            string vResult = string.Empty;

            try
            {
                // The settings come back only through the cursor cur_out_apisetting, which is
                // added before ExecuteReader fills vBorrowReader.
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_cdslapiupload.sp_getcdslapisetting");
                DALDatabase.SetResult(currentDatabase, vDbCommand);
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_apisetting");
                DALDatabase.ExecuteReader(currentDatabase, vDbCommand, vBorrowReader, true);

                vResult = DALDatabase.GetResult(currentDatabase, vDbCommand);
            }
            catch (Exception err)
            {
                DALException.SendException(err);
            }
            finally
            {
                // Disposal runs on success and on failure alike. The null check covers a failure
                // inside GetStoredProcCommand, which happens before vDbCommand is assigned.
                if (vDbCommand != null) vDbCommand.Dispose();
            }
        }
        #endregion

        #region "Save API Settings"
        /*
   * Function                 : SaveCDSLAPISettings
   * Function Description     : Function to save the API Settings.
   * Gets                     : APISettingsSC, action
   * Sets                     : None
   * Returns                  : string
   */
        public string SaveCDSLAPISettings(APISettingsSC mAPISettingsSC, string vIUACT)
        {
            string vResult = string.Empty;

            DbCommand vDbCommand = null;
            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_cdslapiupload.sp_savecdslapisetting");
                DALDatabase.SetResult(currentDatabase, vDbCommand);
                // The firm number is bound as Int16 here, while the other methods in these files
                // bind it as Int32, so the value has to fit in -32768 to 32767.
                currentDatabase.AddInParameter(vDbCommand, "infirmnumber", DbType.Int16, mAPISettingsSC.NFIRMNUMBER);
                // vIUACT is passed through unchanged as the icuact action code.
                currentDatabase.AddInParameter(vDbCommand, "icuact", DbType.AnsiString, vIUACT);
                currentDatabase.AddInParameter(vDbCommand, "icapiuploadtype", DbType.AnsiString, mAPISettingsSC.CAPIUPLOADTYPE);
                currentDatabase.AddInParameter(vDbCommand, "iccdslapiauthurl", DbType.AnsiString, mAPISettingsSC.CCDSLAPIAUTHURL);
                currentDatabase.AddInParameter(vDbCommand, "iccdslapiuploadurl", DbType.AnsiString, mAPISettingsSC.CCDSLAPIUPLOADURL);
                currentDatabase.AddInParameter(vDbCommand, "iccdslapistatusurl", DbType.AnsiString, mAPISettingsSC.CCDSLAPISTATUSURL);
                currentDatabase.AddInParameter(vDbCommand, "iccdslapirequser", DbType.AnsiString, mAPISettingsSC.CCDSLAPIREQUSER);
                // Only the password goes through EncryptionUtility.Encrypt before binding; every
                // other setting, including the request key, reaches the procedure exactly as
                // given.
                currentDatabase.AddInParameter(vDbCommand, "iccdslapireqpwd", DbType.AnsiString, EncryptionUtility.Encrypt( mAPISettingsSC.CCDSLAPIREQPWD));
                currentDatabase.AddInParameter(vDbCommand, "iccdslapireqkey", DbType.AnsiString, mAPISettingsSC.CCDSLAPIREQKEY);
                currentDatabase.AddInParameter(vDbCommand, "iccdslapiresurl", DbType.AnsiString, mAPISettingsSC.CCDSLAPIRESURL);
                currentDatabase.AddInParameter(vDbCommand, "iccdslapirefurl", DbType.AnsiString, mAPISettingsSC.CCDSLAPIREFURL);
                currentDatabase.AddInParameter(vDbCommand, "iccdslapiopertorid", DbType.AnsiString, mAPISettingsSC.CCDSLAPIOPERTORID);
                currentDatabase.ExecuteNonQuery(vDbCommand);
                // GetResult's string is the return value; if an exception reaches SendException
                // and control comes back, vResult stays empty.
                vResult = DALDatabase.GetResult(currentDatabase, vDbCommand);
            }
            catch (Exception err)
            {
                DALException.SendException(err);
            }
            finally
            {
                if (vDbCommand != null) vDbCommand.Dispose();
            }
            return vResult;
        }
        #endregion

    }
}
