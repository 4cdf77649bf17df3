/*
 * Data access for signing in and for the user's own settings: authenticating the login against
 * the database, the companies and saved configuration a signed-in user gets, the company shown on
 * the login screen, the application settings, one user configuration value, the user's rights on
 * one menu and the record of a menu opened.
 */
using System;
using System.Data;
using System.Data.Common;
using BelmeRa.Model;
using BelmeRa.Model.Admin;
using BelmeRa.Model.Authentication;

namespace DAL.Authentication
{
    /// <summary>
    /// Every method builds one command on currentDatabase, runs it, and sends any exception to
    /// DALException.SendException. If SendException returns instead of throwing, the method returns
    /// the starting value of its result: null, an empty string, or the unchanged user object. Most
    /// methods identify the user by CurrUserObj.LoginName. AuthenticateUser and LoginCompanyLogo
    /// are the exceptions, since they take the login or the data string as arguments.
    /// </summary>
    public sealed class UserDAL : DALBase
    {
        /// <summary>
        /// The user object given here becomes CurrUserObj in DALBase, and currentDatabase comes
        /// from the base class as well. Every later call on this instance acts for that user.
        /// </summary>
        public UserDAL(UserSC vCurrUserObj) : base(vCurrUserObj) { }

        /// <summary>
        /// The procedure runs on a connection opened with the user's own login and password, so a
        /// wrong password, a locked account or an expired password ends in the matching login error
        /// from DALException. Its result text comes back as the information message.
        /// </summary>
        public UserSC AuthenticateUser(UserSC vUserSC, out string vinfomessage)
        {
            // The command is declared outside the try so the finally block can dispose it. It
            // stays null if GetStoredProcCommand itself throws, which is why the finally checks it
            // before disposing.
            DbCommand cmd = null;
            // An out parameter must be assigned on every path. Setting it first means a caller
            // sees an empty message whenever the call fails before GetResult runs.
            vinfomessage = string.Empty;
            try
            {
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_authenticateuser");
                // This registers the procedure's result output on the command. GetResult reads
                // that output back once ExecuteNonQuery has run.
                DALDatabase.SetResult(currentDatabase, cmd);
                currentDatabase.AddInParameter(cmd, "icuser", DbType.String, vUserSC.LoginName);
                currentDatabase.AddInParameter(cmd, "icbranchlogin", DbType.String, vUserSC.IsBranchLogin);
                // No cursor is added, so the procedure returns only the result output. The
                // connection-level login checks described above happen when this call runs.
                currentDatabase.ExecuteNonQuery(cmd);
                vinfomessage = DALDatabase.GetResult(currentDatabase, cmd);

                // These two assignments are reached only if ExecuteNonQuery and GetResult did not
                // throw. LoginTime takes the server's local clock, not UTC.
                vUserSC.IsAuthenticated = true;
                vUserSC.LoginTime = DateTime.Now;
            }
            catch (Exception ex)
            {
                // On a failure the flags above are never set. IsAuthenticated keeps whatever value
                // the caller passed in, so callers should not rely on it being false.
                DALException.SendException(ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
            // The same instance that was passed in is changed in place and returned; no new UserSC
            // is created.
            return vUserSC;
        }

        /// <summary>
        /// Four cursors in this order: the user's companies, the saved user configuration, the
        /// names of the saved grid layouts and the application data. The returned text is the
        /// procedure's result, with the OK marker removed.
        /// </summary>
        public string GetCompanyDetails(BorrowReader vBorrowReader, string vIsBranchLogin)
        {
            DbCommand cmd = null;
            // Starting as an empty string, this is what the caller gets if the procedure fails
            // before its result is read.
            string result = string.Empty;
            try
            {
                cmd = currentDatabase.GetStoredProcCommand(Spr.GetCompanyDetails);
                // This registers the result output, which is read on the line after the reader has
                // run.
                DALDatabase.SetResult(currentDatabase, cmd);
                currentDatabase.AddInParameter(cmd, "icuser", DbType.String, CurrUserObj.LoginName);
                currentDatabase.AddInParameter(cmd, "icbranchlogin", DbType.String, vIsBranchLogin);
                // The order in which the cursors are added sets the order of the result sets.
                // vBorrowReader receives them as companies, configuration, layout names and then
                // application data, so reordering these lines changes what each consumer reads.
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_first_table");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_second_table");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_third_table");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_fourth_table");
                // The open reader is passed to vBorrowReader rather than returned. Any reading of
                // rows must therefore happen inside that call, while the command is still alive
                // and before the finally block disposes it.
                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader);
                // The result is read only after ExecuteReader has finished, because output values
                // are filled in only once the command has run. It is read with GetValue and
                // DALResources.DBResult rather than GetResult.
                result = DALDatabase.GetValue(currentDatabase, cmd, DALResources.DBResult);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
            return result;
        }

        /// <summary>
        /// Name, address and logo of the company whose database vDataString names, for the login
        /// screen.
        /// </summary>
        public DataTable LoginCompanyLogo(string vDataString)
        {
            DbCommand cmd = null;
            // If the procedure fails, the caller receives null rather than an empty table.
            DataTable dt = null;
            try
            {
                cmd = currentDatabase.GetStoredProcCommand(Spr.GetCompanyAddr);
                currentDatabase.AddInParameter(cmd, "icdatastring", DbType.String, vDataString);
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_first_table");
                // The single cursor is loaded into a table named "Table1".
                dt = DALDatabase.ExecuteDataTable(currentDatabase, cmd, "Table1");
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
            return dt;
        }

        /// <summary>
        /// The one row of application settings; its passwords are stored encrypted.
        /// </summary>
        public DataTable GetAppSettingsDetails()
        {
            DbCommand cmd = null;
            DataTable dt = null;
            try
            {
                // This procedure takes no input parameters; everything it returns comes through
                // the one cursor.
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_getappsetting");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_first_table");
                dt = DALDatabase.ExecuteDataTable(currentDatabase, cmd, "Table1");
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
            return dt;
        }

        /// <summary>
        /// Saves the settings that GetAppSettingsDetails reads; passwords are encrypted before
        /// they are sent.
        /// </summary>
        public string SetAppSettingsDetails(UserSC vUserSC, SmtpSetting vSmtpSetting, CdslAPISettingsSC vCdslAPISettings, CdslAPIBOSettingsSC vCdslAPIBOSettings, ProxySettingsSC vProxySettings)
        {
            DbCommand cmd = null;
            string result = string.Empty;
            try
            {
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.sp_appsetting");
                DALDatabase.SetResult(currentDatabase, cmd);
                currentDatabase.AddInParameter(cmd, "icdatabasemappathuserid", DbType.String, vUserSC.CDBServerUsername);
                // Six values are encrypted before sending: this path password and the FTP, SMTP
                // host, two API request and proxy passwords. Every other value is sent as plain
                // text. Anything that reads these columns back through GetAppSettingsDetails must
                // decrypt them.
                currentDatabase.AddInParameter(cmd, "icdatabasemappathpassword", DbType.String, EncryptionUtility.Encrypt(vUserSC.CDBServerPassword));
                currentDatabase.AddInParameter(cmd, "icdatabasemappath", DbType.String, vUserSC.CUploadPath);
                currentDatabase.AddInParameter(cmd, "icuploadpathimg", DbType.String, vUserSC.CUploadPathImg);
                currentDatabase.AddInParameter(cmd, "icuploadpathpoaimg", DbType.String, vUserSC.CUploadPathPOAImg);
                currentDatabase.AddInParameter(cmd, "icuploadpathinstruction", DbType.String, vUserSC.CUploadPathInstruction);
                currentDatabase.AddInParameter(cmd, "icuploadpathauthsignimg", DbType.String, vUserSC.CUploadPathAuthSignImg);
                // The file type is sent as its ToString text, so the database stores the text form
                // rather than a number.
                currentDatabase.AddInParameter(cmd, "icdigitalsignaturefiletype", DbType.String, vUserSC.CDigitalSignatureFileType.ToString());
                currentDatabase.AddInParameter(cmd, "icldconnectionstring", DbType.String, vUserSC.CLDConnectionString);
                currentDatabase.AddInParameter(cmd, "icdownloadurl", DbType.String, vUserSC.UpdateVersionUrl);
                currentDatabase.AddInParameter(cmd, "icbranchurl", DbType.String, vUserSC.UpdateBranchVersionUrl);
                currentDatabase.AddInParameter(cmd, "icuserdomainname", DbType.String, vUserSC.CUSERDOMAINNAME);
                currentDatabase.AddInParameter(cmd, "icftpurl", DbType.String, vUserSC.FTPPATH);
                currentDatabase.AddInParameter(cmd, "icftpusreid", DbType.String, vUserSC.FTPUSERNAME);
                currentDatabase.AddInParameter(cmd, "icftppassword", DbType.String, EncryptionUtility.Encrypt(vUserSC.FTPPASSWORD));

                currentDatabase.AddInParameter(cmd, "icsmtpfromemail", DbType.String, vSmtpSetting.CHOSTEMAILID);
                currentDatabase.AddInParameter(cmd, "ichostaddress", DbType.String, vSmtpSetting.CHOSTNAME);
                currentDatabase.AddInParameter(cmd, "ichostusername", DbType.String, vSmtpSetting.CHOSTUSERNAME);
                currentDatabase.AddInParameter(cmd, "ichostpassword", DbType.String, EncryptionUtility.Encrypt(vSmtpSetting.CHOSTPASSWORD));
                // The SMTP port is sent as Int32. The proxy port further down is sent as Double,
                // so the two port parameters differ in type.
                currentDatabase.AddInParameter(cmd, "inport", DbType.Int32, vSmtpSetting.NPORTNO);
                // The boolean is stored as "Y" or "N", the same flag convention used by the other
                // procedures here.
                currentDatabase.AddInParameter(cmd, "icenablessl", DbType.String, vSmtpSetting.ENABLESSL ? "Y" : "N");
                currentDatabase.AddInParameter(cmd, "ictoemailid", DbType.String, vSmtpSetting.CTOEMAILADDRESS);
                currentDatabase.AddInParameter(cmd, "icdomainname", DbType.String, vSmtpSetting.CDOMAINNAME);

                // The two API groups map their own fields one-to-one onto parameters with the cf
                // and bm prefixes. Only the bm group carries an operator id.
                currentDatabase.AddInParameter(cmd, "iccdslcfapiauthurl", DbType.String, vCdslAPISettings.ccdslcfapiAuthurl);
                currentDatabase.AddInParameter(cmd, "iccdslcfapiuploadurl", DbType.String, vCdslAPISettings.ccdslcfapiUploadurl);
                currentDatabase.AddInParameter(cmd, "iccdslcfapistatusurl", DbType.String, vCdslAPISettings.ccdslcfapiStatusurl);
                currentDatabase.AddInParameter(cmd, "iccdslcfapirequser", DbType.String, vCdslAPISettings.ccdslcfapirequser);
                currentDatabase.AddInParameter(cmd, "iccdslcfapireqpwd", DbType.String, EncryptionUtility.Encrypt(vCdslAPISettings.ccdslcfapireqPwd));
                currentDatabase.AddInParameter(cmd, "iccdslcfapireqkey", DbType.String, vCdslAPISettings.ccdslcfapireqkey);
                currentDatabase.AddInParameter(cmd, "iccdslcfapiresurl", DbType.String, vCdslAPISettings.ccdslcfapiresurl);
                currentDatabase.AddInParameter(cmd, "iccdslcfapirefurl", DbType.String, vCdslAPISettings.ccdslcfapirefurl);

                currentDatabase.AddInParameter(cmd, "iccdslbmapiauthurl", DbType.String, vCdslAPIBOSettings.ccdslbmapiAuthurl);
                currentDatabase.AddInParameter(cmd, "iccdslbmapiuploadurl", DbType.String, vCdslAPIBOSettings.ccdslbmapiUploadurl);
                currentDatabase.AddInParameter(cmd, "iccdslbmapistatusurl", DbType.String, vCdslAPIBOSettings.ccdslbmapiStatusurl);
                currentDatabase.AddInParameter(cmd, "iccdslbmapirequser", DbType.String, vCdslAPIBOSettings.ccdslbmapirequser);
                currentDatabase.AddInParameter(cmd, "iccdslbmapireqpwd", DbType.String, EncryptionUtility.Encrypt(vCdslAPIBOSettings.ccdslbmapireqPwd));
                currentDatabase.AddInParameter(cmd, "iccdslbmapireqkey", DbType.String, vCdslAPIBOSettings.ccdslbmapireqkey);
                currentDatabase.AddInParameter(cmd, "iccdslbmapiresurl", DbType.String, vCdslAPIBOSettings.ccdslbmapiresurl);
                currentDatabase.AddInParameter(cmd, "iccdslbmapirefurl", DbType.String, vCdslAPIBOSettings.ccdslbmapirefurl);
                currentDatabase.AddInParameter(cmd, "iccdslbmapiopertorid", DbType.String, vCdslAPIBOSettings.CCDSLBMAPIOPERTORID);

                currentDatabase.AddInParameter(cmd, "icproxyipaddress", DbType.String, vProxySettings.CPROXYIPADDRESS);
                currentDatabase.AddInParameter(cmd, "inproxyport", DbType.Double, vProxySettings.NPROXYPORT);
                currentDatabase.AddInParameter(cmd, "icproxyuserid", DbType.String, vProxySettings.CPROXYUSERID);
                currentDatabase.AddInParameter(cmd, "icproxypassword", DbType.String, EncryptionUtility.Encrypt(vProxySettings.CPROXYPASSWORD));

                // All five arguments are dereferenced while the parameters are built. A null
                // argument therefore throws before this line and goes through the catch block, and
                // nothing is saved.
                currentDatabase.ExecuteNonQuery(cmd);
                result = DALDatabase.GetResult(currentDatabase, cmd);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
            return result;
        }

        /// <summary>
        /// Saves one key of the signed-in user's configuration.
        /// </summary>
        public string UpdateUserConfig(string vKey, string vValue)
        {
            DbCommand cmd = null;
            string result = string.Empty;
            try
            {
                cmd = currentDatabase.GetStoredProcCommand(Spr.SaveUserConfig);
                DALDatabase.SetResult(currentDatabase, cmd);
                // The configuration is always stored under the signed-in login, so one user cannot
                // write another user's keys through this method.
                currentDatabase.AddInParameter(cmd, "icuser", DbType.String, CurrUserObj.LoginName);
                currentDatabase.AddInParameter(cmd, "ickey", DbType.String, vKey);
                currentDatabase.AddInParameter(cmd, "icvalue", DbType.String, vValue);
                currentDatabase.ExecuteNonQuery(cmd);
                result = DALDatabase.GetResult(currentDatabase, cmd);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
            return result;
        }

        /// <summary>
        /// The saved value of one key of the signed-in user's configuration; empty when none.
        /// </summary>
        public string GetUserConfig(string vKey)
        {
            DbCommand cmd = null;
            string result = string.Empty;
            try
            {
                // The key and the login are bound as named Oracle parameters (":CKEY", ":CUSER")
                // rather than concatenated into the SQL. The key must match exactly as stored.
                cmd = currentDatabase.GetSqlStringCommand("select t.CVALUE from TBLCDSLUSERCONFIG t where t.CKEY = :CKEY and t.CUSER = :CUSER");
                currentDatabase.AddInParameter(cmd, "CKEY", DbType.String, vKey);
                currentDatabase.AddInParameter(cmd, "CUSER", DbType.String, CurrUserObj.LoginName);
                result = DALDatabase.ExecuteScalarString(currentDatabase, cmd);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
            return result;
        }

        /// <summary>
        /// The signed-in user's rights (all, add, edit, delete, import, export) on menu vUID of the
        /// firm, worked out from the roles granted to the user.
        /// </summary>
        public DataTable GetCurrentUserRole(int vNFIRMNUMBER, int vUID)
        {
            // There is no command here, so nothing needs disposing and there is no finally block.
            // The rights query runs inside CheckRole.
            DataTable dt = null;
            try
            {
                TelraVio.ValidateConnection rightsChk = new TelraVio.ValidateConnection();
                rightsChk.OraConnection = currentDatabase;
                // CheckRole works from the firm number, the menu id and the signed-in login. A
                // caught failure leaves dt as null.
                dt = rightsChk.CheckRole(vNFIRMNUMBER, vUID, CurrUserObj.LoginName);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            return dt;
        }

        /// <summary>
        /// Records that the signed-in user opened a menu, for the daily-hits report.
        /// </summary>
        public void GetMenuHit(MenuHitSC vMenuHitSC, BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;
            try
            {
                cmd = currentDatabase.GetStoredProcCommand(Spr.GetMenuHit);
                // The firm and menu name come from vMenuHitSC, but the operator is always the
                // signed-in login, so a hit cannot be recorded for another user.
                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int32, vMenuHitSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(cmd, "icmenuname", DbType.String, vMenuHitSC.CMENUNAME);
                currentDatabase.AddInParameter(cmd, "icoperator", DbType.String, CurrUserObj.LoginName);
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_first_table");
                // Whatever the procedure returns through its cursor is handed to vBorrowReader. As
                // in the other reader methods, it must be consumed inside that call, before the
                // finally block disposes the command.
                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader);
            }
            catch (Exception ex)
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
