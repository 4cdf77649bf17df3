/*
 * Loads account-holder records for a firm through one stored procedure that returns seven result
 * sets, fetches a single stored signature image on its own, and saves a verify or unverify action.
 * The two read methods return nothing: they pass a caller-supplied BorrowReader to
 * DALDatabase.ExecuteReader, so the caller reads the result sets through that object. The save
 * first checks the logged-in user's role for the screen in use, then runs the update procedure and
 * returns its result text. Every method builds its command from the inherited currentDatabase and
 * sends any exception to DALException.SendException, and the two read methods also dispose their
 * commands in finally blocks.
 */
using System;
using System.Data;
using System.Data.Common;
using Model;
using Model.Authentication;
using Common;
using TelraVio;

namespace DAL.Masters
{
    public sealed class BoVerifyUnverifyDAL : DALBase
    {
        #region Constructor

        public BoVerifyUnverifyDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #endregion

        /// <summary>
        /// vWindowType is passed as the procedure's option input, so the same call serves every
        /// verify and unverify screen. vClientID narrows the query to one client and vInstaBoFlag
        /// is passed through unchanged. Seven cursor outputs are declared, so a single execution
        /// gives vBorrowReader seven result sets.
        /// </summary>
        public void GetBoVerifyUnverify(int vFirmNumber, string vClientID, string vCDSLModify, string vWindowType, string vInstaBoFlag, BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;
            try
            {
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_executequeryverify.sp_getborecords");

                // vFirmNumber is an int widened into an Int64 parameter, so every firm number
                // fits.
                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int64, vFirmNumber);
                currentDatabase.AddInParameter(cmd, "Icoption", DbType.String, vWindowType);
                currentDatabase.AddInParameter(cmd, "iccdslmodify ", DbType.String, vCDSLModify);
                currentDatabase.AddInParameter(cmd, "icclientboid ", DbType.String, vClientID);
                currentDatabase.AddInParameter(cmd, "icinstaflag", DbType.String, vInstaBoFlag);
                DALDatabase.AddCursor(currentDatabase, cmd, "Cur_out_borecords_table");
                DALDatabase.AddCursor(currentDatabase, cmd, "Cur_out_bodetails_table");
                DALDatabase.AddCursor(currentDatabase, cmd, "Cur_out_bodetailsCDSL_table");
                DALDatabase.AddCursor(currentDatabase, cmd, "Cur_out_bosignature_table");
                DALDatabase.AddCursor(currentDatabase, cmd, "Cur_out_poasignature _table");
                DALDatabase.AddCursor(currentDatabase, cmd, "Cur_out_poadetails_table");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_ucc_table");

                // The results go to vBorrowReader rather than being returned, which is why the
                // method is void and the caller reads every set through that object.
                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader);
            }
            catch (Exception ex)
            {
                // A failure at any step, including a database error, is sent here, and the finally
                // block below still disposes the command.
                DALException.SendException(ex);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
            }
        }

        /// <summary>
        /// Fetches one signature image for the account ID and image file name through a single
        /// cursor. Unlike GetBoVerifyUnverify, it passes true as the extra ExecuteReader argument.
        /// </summary>
        public void GetCDSLSign(int vFirmNumber, string vClientBOID, string vImageFileName, BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;
            try
            {
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryverify.sp_getcdslsign");

                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int64, vFirmNumber);
                currentDatabase.AddInParameter(cmd, "icboid", DbType.String, vClientBOID);
                currentDatabase.AddInParameter(cmd, "icfilename", DbType.String, vImageFileName);
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_bosignature_table");

                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
            }
        }

        /// <summary>
        /// Runs the role check chosen by WindowType, then calls the verify procedure with the
        /// option, the modify flag and the file name, and returns the text that GetResult reads
        /// back. Window types not named in the chain below skip the role check and go straight to
        /// the procedure. If SendException returns instead of throwing, the method returns an empty
        /// string.
        /// </summary>
        public string SaveBoVerifyUnverify(int vFirmNumber, string vOption, string vModifyCDSL, string vFileName, WindowType WindowType)
        {
            string vResult = string.Empty;
            DbCommand cmd = null;
            try
            {
                // The checker is given this class's currentDatabase, so the role lookup uses the
                // same database object as the save that follows.
                ValidateConnection objCheckerScreen = new ValidateConnection();
                objCheckerScreen.OraConnection = currentDatabase;

                var checkRolestatus = string.Empty;
                // Each branch compares the answer from checkRoles with the exact string OK, and
                // any other text, such as a denial message, is passed to DALException.SendMessage.
                if (WindowType == WindowType.Verify)
                {
                    checkRolestatus = objCheckerScreen.checkRoles("CLIENTVERIFY", CurrUserObj.LoginName);
                    if (checkRolestatus != "OK")
                        DALException.SendMessage(checkRolestatus);
                }
                else if (WindowType == WindowType.UnVerify)
                {
                    checkRolestatus = objCheckerScreen.checkRoles("CLIENTUNVERIFY", CurrUserObj.LoginName);
                    if (checkRolestatus != "OK")
                        DALException.SendMessage(checkRolestatus);
                }
                else if (WindowType == WindowType.CDSLVerify)
                {
                    checkRolestatus = objCheckerScreen.checkRoles("CLIENTCDSLVERIFY", CurrUserObj.LoginName);
                    if (checkRolestatus != "OK")
                        DALException.SendMessage(checkRolestatus);
                }
                else if (WindowType == WindowType.CDSLUnVerify)
                {
                    checkRolestatus = objCheckerScreen.checkRoles("CLIENTCDSLUNVERIFY", CurrUserObj.LoginName);
                    if (checkRolestatus != "OK")
                        DALException.SendMessage(checkRolestatus);
                }
                else if (WindowType == WindowType.InstaAccVerify)
                {
                    checkRolestatus = objCheckerScreen.checkRoles("CLIENTACCOUNTVERIFY", CurrUserObj.LoginName);
                    if (checkRolestatus != "OK")
                        DALException.SendMessage(checkRolestatus);
                }
                else if (WindowType == WindowType.InstaAccUnVerify)
                {
                    checkRolestatus = objCheckerScreen.checkRoles("CLIENTACCOUNTUNVERIFY", CurrUserObj.LoginName);
                    if (checkRolestatus != "OK")
                        DALException.SendMessage(checkRolestatus);
                }
                else if (WindowType == WindowType.DPIDVerify)
                {
                    // DPIDVerify checks the same CLIENTACCOUNTVERIFY role as InstaAccVerify, so a
                    // login that passes one check passes the other.
                    checkRolestatus = objCheckerScreen.checkRoles("CLIENTACCOUNTVERIFY", CurrUserObj.LoginName);
                    if (checkRolestatus != "OK")
                        DALException.SendMessage(checkRolestatus);
                }
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_verifyunverify.sp_boverify");
                // SetResult is called on the command before the inputs are added, and GetResult
                // reads the procedure's result value back from the same command only after
                // ExecuteNonQuery has run.
                DALDatabase.SetResult(currentDatabase, cmd);

                // Here the firm number is sent as Int32, while the two read methods of this class
                // send it as Int64.
                currentDatabase.AddInParameter(cmd, "Infirmnumber", DbType.Int32, vFirmNumber);
                currentDatabase.AddInParameter(cmd, "Icoption", DbType.AnsiString, vOption);
                currentDatabase.AddInParameter(cmd, "iccdslmodify", DbType.String, vModifyCDSL);
                currentDatabase.AddInParameter(cmd, "Icfilename", DbType.AnsiString, vFileName);

                currentDatabase.ExecuteNonQuery(cmd);
                vResult = DALDatabase.GetResult(currentDatabase, cmd);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
            }
            return vResult;
        }
    }

}
