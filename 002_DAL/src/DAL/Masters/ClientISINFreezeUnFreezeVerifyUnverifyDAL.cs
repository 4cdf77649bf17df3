/*
 * Reads freeze and unfreeze requests on client accounts and security codes for review, and records
 * a reviewer's verify or unverify decision, through Oracle stored procedures on the database
 * inherited from DALBase. The read path binds filter values from the parameter object, registers
 * two output cursors and writes the results into the caller's BorrowReader. The save path first
 * checks a role, chosen by WindowTypeOption, against the logged-in user. It then calls the verify
 * procedure and returns that procedure's result string. Both methods dispose their command in
 * finally and pass any exception to DALException.SendException.
 */
#region Using Directives

using System;
using System.Data;
using System.Data.Common;

using Microsoft.Practices.EnterpriseLibrary.Data;

using Oracle.ManagedDataAccess;
using Oracle.ManagedDataAccess.Client;
using Oracle.ManagedDataAccess.Types;

    using Model;
    using Model.Masters;
    using Model.Masters.Client;
using Model.Authentication;
    using DAL;
    using DAL.DALHelper;

#endregion

namespace DAL.Masters
{
    /// <summary>
    /// Holds no fields of its own, and each method builds and disposes its own command.
    /// </summary>
    public sealed class ClientISINFreezeUnFreezeVerifyUnverifyDAL : DALBase
    {
        #region Constructors

        /// <summary>
        /// The user given here supplies the login name that the save method checks roles against.
        /// </summary>
        public ClientISINFreezeUnFreezeVerifyUnverifyDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }


        #endregion

        #region Methods

        /// <summary>
        /// Nothing is returned, because the results are written into vBorrowReader and the caller
        /// reads them from there after the call.
        /// </summary>
        public void GetClientISINFreezeUnFreezeVerifyUnverify(ClientISINFreezeUnFreezeVerifyUnverifyParam vClientISINFreezeUnFreezeVerifyUnverifyParam, BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;
            try
            {
                cmd = (DbCommand)currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryverify.sp_getisinfreezeunfreeze");

                currentDatabase.AddInParameter((DbCommand)cmd, "infirmnumber", DbType.Int32, vClientISINFreezeUnFreezeVerifyUnverifyParam.NFIRMNUMBER);
                currentDatabase.AddInParameter((DbCommand)cmd, "icclientboid", DbType.String, vClientISINFreezeUnFreezeVerifyUnverifyParam.CCLIENTBOID);
                currentDatabase.AddInParameter((DbCommand)cmd, "icinternalrefno", DbType.String, vClientISINFreezeUnFreezeVerifyUnverifyParam.CFREEZEINTREFNO);
                currentDatabase.AddInParameter((DbCommand)cmd, "icoption", DbType.String, vClientISINFreezeUnFreezeVerifyUnverifyParam.COPTION);
                currentDatabase.AddInParameter((DbCommand)cmd, "icstatusflag", DbType.String, vClientISINFreezeUnFreezeVerifyUnverifyParam.CSTATUSFLAG);
                
                // One call yields two result sets through these named cursors: the freeze/unfreeze
                // requests and their security-code details.
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_freezeunfreeze");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_freezeisindetails");
                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                // The exception is not rethrown here, so whatever SendException does decides what
                // the caller sees.
                DALException.SendException(ex);
            }
            finally
            {
                // Runs on both success and failure, so the command is released even when the
                // procedure raises an error.
                if (cmd != null) cmd.Dispose();
            }
        }

        /// <summary>
        /// Returns strret, which stays empty when an exception is handled before GetResult assigns
        /// it.
        /// </summary>
        public string SaveClientISINFreezeUnFreezeVerifyUnverify(ClientISINFreezeUnFreezeVerifyUnverifyParam vClientISINFreezeUnFreezeVerifyUnverifyParam, string vIUACT)
        {
            DbCommand cmd = null;
            string strret = string.Empty;
            try
            {
                TelraVio.ValidateConnection objValidateConnection = new TelraVio.ValidateConnection();
                objValidateConnection.OraConnection = currentDatabase;
                string strValidateusr = "";

                // Each of the four window types maps to its own role, so
                // MastersClientISINUnFreezeVerify, for example, checks VERIFYUFSETUPACISIN. Any
                // other value is refused before the procedure is called.
                if (vClientISINFreezeUnFreezeVerifyUnverifyParam.WindowTypeOption == "MastersClientISINFreezeVerify")
                {
                    strValidateusr = objValidateConnection.checkRoles("VERIFYFSETUPACISIN", CurrUserObj.LoginName);
                    // Only the exact reply OK counts as permission, and any other text returned by
                    // checkRoles is handed to DALException.SendMessage.
                    if (strValidateusr != "OK")
                        DALException.SendMessage(strValidateusr);
                }
                
                else if (vClientISINFreezeUnFreezeVerifyUnverifyParam.WindowTypeOption == "MastersClientISINFreezeUnVerify")
                    {
                strValidateusr = objValidateConnection.checkRoles("UNVERIFYFSETUPACISIN", CurrUserObj.LoginName);
                        if (strValidateusr != "OK")
                            DALException.SendMessage(strValidateusr);
                    
                }
                else if (vClientISINFreezeUnFreezeVerifyUnverifyParam.WindowTypeOption == "MastersClientISINUnFreezeVerify")
                    {
                strValidateusr = objValidateConnection.checkRoles("VERIFYUFSETUPACISIN", CurrUserObj.LoginName);
                        if (strValidateusr != "OK")
                            DALException.SendMessage(strValidateusr);
                    
                }
                else if (vClientISINFreezeUnFreezeVerifyUnverifyParam.WindowTypeOption == "MastersClientISINUnFreezeUnVerify")
                    {
                strValidateusr = objValidateConnection.checkRoles("UNVERIFYUFSETUPACISIN", CurrUserObj.LoginName);
                        if (strValidateusr != "OK")
                            DALException.SendMessage(strValidateusr);                    
                    
                }
                
                if (strValidateusr != "OK")
                    DALException.SendMessage("User is not authorised for this window.");

                cmd = (DbCommand)currentDatabase.GetStoredProcCommand("dpcdsl.SP_instverify");
                // Registers the result output before the inputs are added, and GetResult reads it
                // back after ExecuteNonQuery.
                DALDatabase.SetResult(currentDatabase, cmd);

                currentDatabase.AddInParameter((DbCommand)cmd, "infirmnumber,", DbType.Int32, vClientISINFreezeUnFreezeVerifyUnverifyParam.NFIRMNUMBER);
                // vIUACT is passed through unchanged from the caller.
                currentDatabase.AddInParameter((DbCommand)cmd, "Icuact,", DbType.String, vIUACT);
                currentDatabase.AddInParameter((DbCommand)cmd, "Infiletype,", DbType.Int32, vClientISINFreezeUnFreezeVerifyUnverifyParam.FileType);
                // The procedure receives WindowType as its option, while WindowTypeOption only
                // selects which role is checked above.
                currentDatabase.AddInParameter((DbCommand)cmd, "Icoption", DbType.String, vClientISINFreezeUnFreezeVerifyUnverifyParam.WindowType);
                currentDatabase.AddInParameter((DbCommand)cmd, "Icchecker", DbType.String, vClientISINFreezeUnFreezeVerifyUnverifyParam.Checker);
                // The recheck, dormant-checker and file-directory inputs are always sent as a
                // single space, whatever the parameter object holds.
                currentDatabase.AddInParameter((DbCommand)cmd, "Icrechecker", DbType.String, " ");
                currentDatabase.AddInParameter((DbCommand)cmd, "Icdormantchecker", DbType.String, " ");
                currentDatabase.AddInParameter((DbCommand)cmd, "Icfilename", DbType.String, vClientISINFreezeUnFreezeVerifyUnverifyParam.FileName);
                currentDatabase.AddInParameter((DbCommand)cmd, "Icfiledirectory", DbType.String, " ");

                currentDatabase.ExecuteNonQuery((DbCommand)cmd);
                strret = DALDatabase.GetResult(currentDatabase, cmd);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
            return strret;
        }
       
        #endregion

    }
}
