/*
 * Lists freeze and unfreeze records for verification, and records verify or unverify actions on
 * them. The read method streams one cursor, filtered by option and status flag, into a
 * BorrowReader. Before the save method runs the shared verification procedure, it checks a role
 * chosen by the window type, and passes any refusal message to DALException.SendMessage. The save
 * method returns the procedure's status string, disposes its command in finally and sends
 * exceptions to DALException.SendException.
 */
using System;
using System.Data;
using System.Data.Common;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using Microsoft.Practices.EnterpriseLibrary.Data;
using BelmeRa.Model.Masters.Client;
using TelraVio;

namespace DAL.Masters
{
    public sealed class FreezeUnFreezeVerifyUnverifyDAL : DALBase
    {
        #region Constructor
        public FreezeUnFreezeVerifyUnverifyDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #endregion

        #region  Verify UnVerify
        /// <summary>
        /// To Get Freeze UnFreeze Verify UnVerify Details
        /// </summary>
        /// <param name="vFreezeUnFreezeVerifyUnverifyParam"></param>
        /// <param name="vBorrowReader"></param>
        public void GetFreezeUnFreezeVerifyUnverify(FreezeUnFreezeVerifyUnverifyParam vFreezeUnFreezeVerifyUnverifyParam, BorrowReader vBorrowReader)
        {
            // The command starts as null so the finally block disposes it only if it was created.
            DbCommand cmdGetFreezeUnFreezeVerifyUnverifyDetails = null;
            try
            {
                cmdGetFreezeUnFreezeVerifyUnverifyDetails = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryverify.sp_getfreezeunfreeze");
                currentDatabase.AddInParameter(cmdGetFreezeUnFreezeVerifyUnverifyDetails, "infirmnumber", System.Data.DbType.Int32, vFreezeUnFreezeVerifyUnverifyParam.NFIRMNUMBER);
                currentDatabase.AddInParameter(cmdGetFreezeUnFreezeVerifyUnverifyDetails, "icoption", System.Data.DbType.String, vFreezeUnFreezeVerifyUnverifyParam.COPTION);
                currentDatabase.AddInParameter(cmdGetFreezeUnFreezeVerifyUnverifyDetails, "icstatusflag", System.Data.DbType.String, vFreezeUnFreezeVerifyUnverifyParam.CSTATUSFLAG);
                // Only one cursor is registered, so the reader gets a single result set.
                DALDatabase.AddCursor(currentDatabase, cmdGetFreezeUnFreezeVerifyUnverifyDetails, "cur_out_freezeunfreeze");
                DALDatabase.ExecuteReader(currentDatabase, cmdGetFreezeUnFreezeVerifyUnverifyDetails, vBorrowReader, true);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmdGetFreezeUnFreezeVerifyUnverifyDetails != null)
                    cmdGetFreezeUnFreezeVerifyUnverifyDetails.Dispose();
            }
        }

        /// <summary>
        /// To Save Freeze UnFreeze Verify Unverify Details
        /// </summary>
        /// <param name="vFreezeUnFreezeVerifyUnverifyParam"></param>
        /// <param name="vIUACT"></param>
        /// <returns></returns>
        public string SaveFreezeUnFreezeVerifyUnverify(FreezeUnFreezeVerifyUnverifyParam vFreezeUnFreezeVerifyUnverifyParam, string vIUACT)
        {
            // The result starts empty, so a call that fails before GetResult does not return null.
            DbCommand command = null;
            string result = string.Empty;

            try
            {
                // The role checker uses the same database handle as this DAL.
                ValidateConnection oValidateConnection = new ValidateConnection();
                oValidateConnection.OraConnection = currentDatabase;

                // Each of the four window options maps to its own role code. The comparison is
                // exact and case-sensitive, so any other value skips the role check and goes
                // straight to the procedure call.
                if (vFreezeUnFreezeVerifyUnverifyParam.WindowTypeOption == "MastersFreezeVerify")
                {
                    // checkRoles returns the text "OK" when the logged-in user holds the role. Any
                    // other text is treated as the refusal message and passed to SendMessage.
                    string msg = oValidateConnection.checkRoles("CDSLVERIFYFSETUPAC", CurrUserObj.LoginName, 0);
                    if (msg != "OK")
                        DALException.SendMessage(msg);
                }
                else if (vFreezeUnFreezeVerifyUnverifyParam.WindowTypeOption == "MastersFreezeUnVerify")
                {
                    string msg = oValidateConnection.checkRoles("CDSLUNVERIFYFSETUPAC", CurrUserObj.LoginName, 0);
                    if (msg != "OK")
                        DALException.SendMessage(msg);
                }
                else if (vFreezeUnFreezeVerifyUnverifyParam.WindowTypeOption == "MastersUnFreezeVerify")
                {
                    string msg = oValidateConnection.checkRoles("CDSLVERIFYUFSETUPAC", CurrUserObj.LoginName, 0);
                    if (msg != "OK")
                        DALException.SendMessage(msg);
                }
                else if (vFreezeUnFreezeVerifyUnverifyParam.WindowTypeOption == "MastersUnFreezeUnVerify")
                {
                    string msg = oValidateConnection.checkRoles("CDSLUNVERIFYUFSETUPAC", CurrUserObj.LoginName, 0);
                    if (msg != "OK")
                        DALException.SendMessage(msg);
                }

                // The verification procedure is shared across file types; FileType and WindowType
                // tell it what to verify.
                command = currentDatabase.GetStoredProcCommand("dpcdsl.SP_instverify");
                DALDatabase.SetResult(currentDatabase, command);
                currentDatabase.AddInParameter(command, "infirmnumber", DbType.Int32, vFreezeUnFreezeVerifyUnverifyParam.NFIRMNUMBER);
                currentDatabase.AddInParameter(command, "Icuact", DbType.String, vIUACT);
                currentDatabase.AddInParameter(command, "Infiletype", DbType.Int32, vFreezeUnFreezeVerifyUnverifyParam.FileType);
                // WindowType, not WindowTypeOption, is sent as the option, so the value used for
                // the role check and the value sent to the procedure can differ.
                currentDatabase.AddInParameter(command, "Icoption", DbType.String, vFreezeUnFreezeVerifyUnverifyParam.WindowType);
                currentDatabase.AddInParameter(command, "Icchecker", DbType.String, vFreezeUnFreezeVerifyUnverifyParam.Checker);
                // The rechecker, dormant checker and file directory are each sent as a single
                // space.
                currentDatabase.AddInParameter(command, "Icrechecker", DbType.String, " ");
                currentDatabase.AddInParameter(command, "Icdormantchecker", DbType.String, " ");
                currentDatabase.AddInParameter(command, "Icfilename", DbType.String, vFreezeUnFreezeVerifyUnverifyParam.FileName);
                currentDatabase.AddInParameter(command, "Icfiledirectory", DbType.String, " ");
                currentDatabase.ExecuteNonQuery(command);
                // GetResult reads the status registered by SetResult before the parameters were
                // bound.
                result = DALDatabase.GetResult(currentDatabase, command);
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
            return result;
        }
        #endregion
    }
}
