/*
 * Lists pledge records awaiting verification or unverification, and saves the checker's decision.
 * Loading calls one stored procedure and streams a single cursor into the caller's BorrowReader.
 * Saving first checks the logged-in user's role for the screen through a
 * TelraVio.ValidateConnection bound to the same currentDatabase. It then calls the shared
 * SP_instverify procedure and returns its result text. Commands are disposed in finally, and
 * errors go to DALException.SendException.
 */
using System;
using System.Data;
using System.Data.Common;
using BelmeRa.Model.Transactions;
using BelmeRa.Model.Authentication;
using Microsoft.Practices.EnterpriseLibrary.Data;
//---------------------------------------------------------------------------------------------
/*
	File name		    : PledgeVerifyUnverifyDAL.cs
	Purpose			      : Data Handling for Pledge Verify and Unverify Window.
*/
//---------------------------------------------------------------------------------------------


namespace DAL.Transactions
{
    public sealed class PledgeVerifyUnVerifyDAL : DALBase
    {
        public PledgeVerifyUnVerifyDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// Get Pledge Verify UnVerify Details
        /// </summary>
        /// <param name="vPledgeVerifyUnVerifyParam"></param>
        /// <param name="vBorrowReader"></param>
        public void GetPledgeVerifyUnverifyDetails(PledgeVerifyUnVerifyParam vPledgeVerifyUnVerifyParam, BorrowReader vBorrowReader)
        {
            // Filters pledge records by firm, window, transaction date and VerifyOption; results
            // reach the caller only through vBorrowReader.
            DbCommand dbCommand = null;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_Executequeryverify.Sp_getpledgerecords");
                currentDatabase.AddInParameter(dbCommand, "infirmnumber,", DbType.Int32, vPledgeVerifyUnVerifyParam.FirmNumber);
                currentDatabase.AddInParameter(dbCommand, "Icoption,", DbType.String, vPledgeVerifyUnVerifyParam.WindowType);
                // The format string has no culture argument, so the current culture's date
                // separator takes the place of each slash.
                currentDatabase.AddInParameter(dbCommand, "Icdtransactiondate,", DbType.String, vPledgeVerifyUnVerifyParam.TransactionDate.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(dbCommand, "icplarverify",DbType.String,vPledgeVerifyUnVerifyParam.VerifyOption);
                DALDatabase.AddCursor(currentDatabase, dbCommand, "Cur_out_pledgedetails");
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                //Rethrow the exception so that the LogFactory can catch the exception
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
        }

        /// <summary>
        ///Save Pledge Verify UnVerify Details
        /// </summary>
        /// <param name="vPledgeVerifyUnVerifyParam"></param>
        /// <param name="vUact"></param>
        public string SavePledgeVerifyUnverifySDetails(PledgeVerifyUnVerifyParam vPledgeVerifyUnVerifyParam, string vUact)
        {
            // WindowTypeString picks the role to check, while WindowType is what the procedure
            // receives as its option, so both must be set on the parameter object.
            DbCommand dbCommand = null;
            string vResult = string.Empty;
            try
            {
                //Create object for Reference and InitOraConnection
                TelraVio.ValidateConnection _ValidateConnection = new TelraVio.ValidateConnection();
                //Set the connection objects
                _ValidateConnection.OraConnection = this.currentDatabase;
                //Check Roles
                if (vPledgeVerifyUnVerifyParam.WindowTypeString == "TransactionsPledgeVerify")
                {

                    // checkRoles is given the role for this screen, the user's login name and 0.
                    // Any answer other than the exact text "OK" is taken as a denial and carries
                    // its own message.
                    string vErrString = _ValidateConnection.checkRoles("CDSLPLEDGEVERIFY", CurrUserObj.LoginName,
                             0);
                    // The denial text goes to DALException.SendMessage before any command exists,
                    // so the verify procedure is reached only if that call returns.
                    if (vErrString != "OK") DALException.SendMessage(vErrString);
                }
                else if (vPledgeVerifyUnVerifyParam.WindowTypeString == "TransactionsPledgeUnVerify")
                {
                    // Each branch repeats the same check with a different role name, and the six
                    // window names map one-to-one to six roles.
                    string vErrString = _ValidateConnection.checkRoles("CDSLPLEDGEUNVERIFY", CurrUserObj.LoginName,
                             0);
                    if (vErrString != "OK") DALException.SendMessage(vErrString);
                }
                else if (vPledgeVerifyUnVerifyParam.WindowTypeString == "TransactionsPledgeAcceptRejectVerify")
                {
                    string vErrString = _ValidateConnection.checkRoles("CDSLPLEDGEARVERIFY", CurrUserObj.LoginName,
                             0);
                    if (vErrString != "OK") DALException.SendMessage(vErrString);
                }
                else if (vPledgeVerifyUnVerifyParam.WindowTypeString == "TransactionsPledgeAcceptRejectUnverify")
                {
                    string vErrString = _ValidateConnection.checkRoles("CDSLPLEDGEARUNVERIFY", CurrUserObj.LoginName,
                            0);
                    if (vErrString != "OK") DALException.SendMessage(vErrString);
                }
                else if (vPledgeVerifyUnVerifyParam.WindowTypeString == "TransactionsExternalPledgorAcceptRejectVerify")
                {
                    string vErrString = _ValidateConnection.checkRoles("CDSLEXTPLEDGEARVERIFY", CurrUserObj.LoginName,
                            0);
                    if (vErrString != "OK") DALException.SendMessage(vErrString);
                }
                else if (vPledgeVerifyUnVerifyParam.WindowTypeString == "TransactionsExternalPledgorAcceptRejectUnverify")
                {
                    string vErrString = _ValidateConnection.checkRoles("CDSLEXTPLEDGEARUNVERIFY", CurrUserObj.LoginName,
                            0);
                    if (vErrString != "OK") DALException.SendMessage(vErrString);
                }
                // A WindowTypeString matching none of the six names reaches this procedure with no
                // role check.
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.SP_instverify");
                DALDatabase.SetResult(currentDatabase, dbCommand);
                currentDatabase.AddInParameter(dbCommand, "infirmnumber,", DbType.Int32, vPledgeVerifyUnVerifyParam.FirmNumber);
                currentDatabase.AddInParameter(dbCommand, "Icuact,", DbType.String, vUact);
                currentDatabase.AddInParameter(dbCommand, "Infiletype,", DbType.Int32, vPledgeVerifyUnVerifyParam.FileType);
                currentDatabase.AddInParameter(dbCommand, "Icoption", DbType.String, vPledgeVerifyUnVerifyParam.WindowType);
                currentDatabase.AddInParameter(dbCommand, "Icchecker", DbType.String, vPledgeVerifyUnVerifyParam.Checker);
                // Rechecker, dormant checker and file directory are always sent as a single space,
                // not as empty strings.
                currentDatabase.AddInParameter(dbCommand, "Icrechecker", DbType.String, " ");
                currentDatabase.AddInParameter(dbCommand, "Icdormantchecker", DbType.String, " ");
                currentDatabase.AddInParameter(dbCommand, "Icfilename", DbType.String, vPledgeVerifyUnVerifyParam.FileName);
                currentDatabase.AddInParameter(dbCommand, "Icfiledirectory", DbType.String, " ");
                // No cursor is bound here, so only the result text is read back after execution.
                currentDatabase.ExecuteNonQuery(dbCommand);
                vResult = DALDatabase.GetResult(currentDatabase, dbCommand);
            }
            catch (Exception ex)
            {
                //Rethrow the exception so that the LogFactory can catch the exception
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
            // vResult stays empty if SendException returns after an error.
            return vResult;
        }
    }
}
