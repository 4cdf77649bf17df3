/*
 * Reads and verifies client ISIN freeze and unfreeze records through Oracle-style stored
 * procedures. GetClientISINFreezeUnFreezeVerifyUnverify hands two result cursors to a
 * caller-supplied reader. SaveClientISINFreezeUnFreezeVerifyUnverify first checks the current
 * user's role for the requested window, then calls a verification procedure and returns its result
 * text. Both methods build a command on the inherited currentDatabase, pass caught exceptions to
 * DALException.SendException, and dispose the command in finally.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using BelmeRa.Model;
using BelmeRa.Model.Masters.Client;
using BelmeRa.Model.Authentication;
using TelraVio;

namespace DAL.Masters
{
    /// <summary>
    /// Uses currentDatabase and CurrUserObj, which are not declared here and come from DALBase.
    /// </summary>
    public sealed class ClientISINFreezeUnFreezeVerifyUnverifyDAL : DALBase
    {
        public ClientISINFreezeUnFreezeVerifyUnverifyDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// Returns nothing; rows reach the caller only through vBorrowReader, which
        /// DALDatabase.ExecuteReader fills from the two cursors registered below.
        /// </summary>
        public void GetClientISINFreezeUnFreezeVerifyUnverify(ClientISINFreezeUnFreezeVerifyUnverifyParam vClientISINFreezeUnFreezeVerifyUnverifyParam, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;

            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryverify.sp_getisinfreezeunfreeze");
                
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vClientISINFreezeUnFreezeVerifyUnverifyParam.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCommand, "icclientboid", DbType.String, vClientISINFreezeUnFreezeVerifyUnverifyParam.CCLIENTBOID);
                // The procedure's internal reference number is taken from CFREEZEINTREFNO.
                currentDatabase.AddInParameter(dbCommand, "icinternalrefno", DbType.String, vClientISINFreezeUnFreezeVerifyUnverifyParam.CFREEZEINTREFNO);
                currentDatabase.AddInParameter(dbCommand, "icoption", DbType.String, vClientISINFreezeUnFreezeVerifyUnverifyParam.COPTION);
                currentDatabase.AddInParameter(dbCommand, "icstatusflag", DbType.String, vClientISINFreezeUnFreezeVerifyUnverifyParam.CSTATUSFLAG);
                // Both output cursors must be added before ExecuteReader runs, because the command
                // is executed once with every parameter already attached.
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_freezeunfreeze");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_freezeisindetails");
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader, true);
            }
            catch (Exception exc)
            { DALException.SendException(exc); }
            finally
            {
                // The null check covers a failure in GetStoredProcCommand, when dbCommand was
                // never assigned; otherwise the command is disposed whether or not execution
                // threw.
                if (dbCommand != null)
                    dbCommand.Dispose();
            }

        }

        /// <summary>
        /// Returns the text read back by DALDatabase.GetResult, or the empty vResult when
        /// WindowTypeOption matches none of the four known names.
        /// </summary>
        public string SaveClientISINFreezeUnFreezeVerifyUnverify(ClientISINFreezeUnFreezeVerifyUnverifyParam vClientISINFreezeUnFreezeVerifyUnverifyParam, string vIUACT)
        {
            DbCommand dbCommand = null;
            string vResult = string.Empty;
            try
            {
               // The role checker reuses the current database rather than opening its own
               // connection.
               ValidateConnection objValidateConnection = new ValidateConnection();
               objValidateConnection.OraConnection = currentDatabase;
                // Each of the four WindowTypeOption values maps to its own role name, checked for
                // CurrUserObj.LoginName; any reply other than "OK" goes to
                // DALException.SendMessage. The match is exact and case-sensitive, so
                // "mastersclientisinfreezeverify" falls through to the invalid-option branch.
                if (vClientISINFreezeUnFreezeVerifyUnverifyParam.WindowTypeOption == "MastersClientISINFreezeVerify")
                {
                    string RoleRes = objValidateConnection.checkRoles("CDSLVERIFYFSETUPACISIN", CurrUserObj.LoginName, 0);

                    if (RoleRes != "OK")
                        DALException.SendMessage(RoleRes);
                }
                else if (vClientISINFreezeUnFreezeVerifyUnverifyParam.WindowTypeOption == "MastersClientISINFreezeUnVerify")
                {
                    string RoleRes = objValidateConnection.checkRoles("CDSLUNVERIFYFSETUPACISIN", CurrUserObj.LoginName, 0);

                    if (RoleRes != "OK")
                        DALException.SendMessage(RoleRes);
                }
                else if (vClientISINFreezeUnFreezeVerifyUnverifyParam.WindowTypeOption == "MastersClientISINUnFreezeVerify")
                {
                    string RoleRes = objValidateConnection.checkRoles("CDSLVERIFYUFSETUPACISIN", CurrUserObj.LoginName, 0);

                    if (RoleRes != "OK")
                        DALException.SendMessage(RoleRes);
                }
                else if (vClientISINFreezeUnFreezeVerifyUnverifyParam.WindowTypeOption == "MastersClientISINUnFreezeUnVerify")
                {
                    string RoleRes = objValidateConnection.checkRoles("CDSLUNVERIFYUFSETUPACISIN", CurrUserObj.LoginName, 0);

                    if (RoleRes != "OK")
                        DALException.SendMessage(RoleRes);
                }
                else
                {
                    // An unknown option reports a message and returns the empty string without
                    // building or running the procedure command.
                    DALException.SendMessage("Invalid window option.");
                    return vResult;
                }

                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.SP_instverify");
                // SetResult is called before the inputs are added and before execution, so
                // GetResult can read the value back afterwards.
                DALDatabase.SetResult(currentDatabase, dbCommand);
                currentDatabase.AddInParameter(dbCommand, "infirmnumber,", DbType.Int32, vClientISINFreezeUnFreezeVerifyUnverifyParam.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCommand, "Icuact,", DbType.String, vIUACT);
                currentDatabase.AddInParameter(dbCommand, "Infiletype,", DbType.Int32, vClientISINFreezeUnFreezeVerifyUnverifyParam.FileType);
                // The procedure's option is WindowType, a different property from the
                // WindowTypeOption used for the role check.
                currentDatabase.AddInParameter(dbCommand, "Icoption", DbType.String, vClientISINFreezeUnFreezeVerifyUnverifyParam.WindowType);
                currentDatabase.AddInParameter(dbCommand, "Icchecker", DbType.String, vClientISINFreezeUnFreezeVerifyUnverifyParam.Checker);
                // The rechecker, dormant checker and file directory inputs are always sent as a
                // single space.
                currentDatabase.AddInParameter(dbCommand, "Icrechecker", DbType.String, " ");
                currentDatabase.AddInParameter(dbCommand, "Icdormantchecker", DbType.String, " ");
                currentDatabase.AddInParameter(dbCommand, "Icfilename", DbType.String, vClientISINFreezeUnFreezeVerifyUnverifyParam.FileName);
                currentDatabase.AddInParameter(dbCommand, "Icfiledirectory", DbType.String, " ");
                currentDatabase.ExecuteNonQuery(dbCommand);
                vResult = DALDatabase.GetResult(currentDatabase, dbCommand);
            }
            catch (Exception exc)
            { DALException.SendException(exc); }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }

            return vResult;

        }
    }
}
