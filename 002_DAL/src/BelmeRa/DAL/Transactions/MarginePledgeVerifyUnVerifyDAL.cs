/*
 * Loads pending margin records for the verify and unverify screen and submits the checker's
 * decision. Both methods use the database handle from DALBase.
 * GetMarginePledgeVerifyUnverifyDetails runs a read-only procedure and streams its single cursor
 * into the caller's BorrowReader. SavePledgeVerifyUnverifySDetails first maps the screen's
 * WindowTypeString to a role name and asks ValidateConnection whether the logged-in user holds
 * that role. It then calls SP_instverify and returns the procedure's result text. Each method
 * creates its own command and disposes it in finally, so no command outlives a call and the two
 * methods can run in any order.
 */
using System;
using System.Data;
using System.Data.Common;
using Model.Authentication;
using Model.Transactions;
using DAL;
using TelraVio;

// generate Verify UnVerify Details


namespace BelmeRa.DAL.Transactions
{
    /// <summary>
    /// Sealed. CurrUserObj, whose LoginName drives the role checks, and currentDatabase both come
    /// from DALBase.
    /// </summary>
    public sealed class MarginePledgeVerifyUnVerifyDAL: DALBase
    {
        public MarginePledgeVerifyUnVerifyDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// The firm number, window type and transaction date pick which records come back, and
        /// icplarverify is always a single space. The caller owns vBorrowReader, and ExecuteReader
        /// fills it.
        /// </summary>
        public void GetMarginePledgeVerifyUnverifyDetails(MarginePledgeVerifyUnVerifyParam vMarginePledgeVerifyUnVerifyParam, BorrowReader vBorrowReader)
        {

            DbCommand vDbCommand = null;

            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_Executequeryverify.Sp_getpledgerecords");

                currentDatabase.AddInParameter(vDbCommand, "infirmnumber,", DbType.Int32, vMarginePledgeVerifyUnVerifyParam.FirmNumber);
                currentDatabase.AddInParameter(vDbCommand, "Icoption,", DbType.String, vMarginePledgeVerifyUnVerifyParam.WindowType);
                // The date is sent as text, not as a date. The custom format gives a two-digit
                // day, a two-digit month and a four-digit year. In .NET the '/' in a custom format
                // is replaced by the current culture's date separator, so the thread culture
                // shapes this string.
                currentDatabase.AddInParameter(vDbCommand, "Icdtransactiondate,", DbType.String, vMarginePledgeVerifyUnVerifyParam.TransactionDate.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(vDbCommand, "icplarverify", DbType.String, " ");
                AddCursor(currentDatabase, vDbCommand, "Cur_out_pledgedetails");
              
                ExecuteReader(currentDatabase, vDbCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {

                // Errors are passed to SendException. The method returns nothing, so the caller
                // sees only what reached vBorrowReader.
                SendException(ex);
            }
            finally
            {
                if (vDbCommand != null) vDbCommand.Dispose();
            }
        }

        /// <summary>
        /// Returns the procedure's result text. vResult stays empty if the exception is passed to
        /// SendException and that call returns.
        /// </summary>
        public string SavePledgeVerifyUnverifySDetails(MarginePledgeVerifyUnVerifyParam vMarginePledgeVerifyUnVerifyParam, string vUact)
        {

            DbCommand vDbCommand = null;

            string vResult = string.Empty;

            try
            {

                // The role checks use the same database handle as the save that follows, through
                // OraConnection.
                ValidateConnection objValidate = new ValidateConnection();
                objValidate.OraConnection = currentDatabase;

                string Msg;
                #region F_30(Pledge Verify Unverify)

                

                #region Roles for Pledge & PaymentVerify & UnVerify
                // The four regions each test one verify and unverify pair by exact, case-sensitive
                // comparison. At most one of the eight strings can match, so at most one role name
                // is checked per call. Any other value goes straight on to the procedure call.
                if (vMarginePledgeVerifyUnVerifyParam.WindowTypeString == "TransactionsMarginPledgeVerify")
                {


                    Msg = objValidate.checkRoles("MARGINPLEDGEVERIFY", CurrUserObj.LoginName);
                    // Any reply other than the literal "OK" counts as a failed check, and that
                    // reply is passed to SendMessage.
                    if (Msg != "OK") SendMessage(Msg);
                }
                else if (vMarginePledgeVerifyUnVerifyParam.WindowTypeString == "TransactionsMarginePledgeUnVerify")
                {
                    Msg = objValidate.checkRoles("MARGINPLEDGEUNVERIFY", CurrUserObj.LoginName);
                    if (Msg != "OK") SendMessage(Msg);

                }
                #endregion

                #region Roles for RePledge & PaymentVerify & UnVerify
                if (vMarginePledgeVerifyUnVerifyParam.WindowTypeString == "TransactionsMargineRePledgeVerify")
                {


                    Msg = objValidate.checkRoles("MARGINREPLEDGEVERIFY", CurrUserObj.LoginName);
                    if (Msg != "OK") SendMessage(Msg);
                }
                else if (vMarginePledgeVerifyUnVerifyParam.WindowTypeString == "TransactionsMargineRePledgeUnVerify")
                {
                    Msg = objValidate.checkRoles("MARGINREPLEDGEUNVERIFY", CurrUserObj.LoginName);
                    if (Msg != "OK") SendMessage(Msg);

                }
                #endregion

                #region Roles for Confiscate & PaymentVerify & UnVerify
                if (vMarginePledgeVerifyUnVerifyParam.WindowTypeString == "TransactionsMargineConfVerify")
                {


                    Msg = objValidate.checkRoles("MARGINCONFISCATEVERIFY", CurrUserObj.LoginName);
                    if (Msg != "OK") SendMessage(Msg);
                }
                else if (vMarginePledgeVerifyUnVerifyParam.WindowTypeString == "TransactionsMargineConfUnVerify")
                {
                    Msg = objValidate.checkRoles("MARGINCONFISCATEUNVERIFY", CurrUserObj.LoginName);
                    if (Msg != "OK") SendMessage(Msg);

                }
                #endregion

                #region Roles for UnPledge & PaymentVerify & UnVerify
                if (vMarginePledgeVerifyUnVerifyParam.WindowTypeString == "TransactionsMargineUnPledgeVerify")
                {


                    Msg = objValidate.checkRoles("MARGINUNPLEDGEVERIFY", CurrUserObj.LoginName);
                    if (Msg != "OK") SendMessage(Msg);
                }
                else if (vMarginePledgeVerifyUnVerifyParam.WindowTypeString == "TransactionsMargineUnPledgeUnVerify")
                {
                    Msg = objValidate.checkRoles("MARGINUNPLEDGEUNVERIFY", CurrUserObj.LoginName);
                    if (Msg != "OK") SendMessage(Msg);

                }
                #endregion

                #endregion

                // The checker name, file type and file name come from the parameter object.
                // Rechecker, dormant checker and file directory are fixed single spaces.
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.SP_instverify");

                // SetResult is applied to this command before ExecuteNonQuery, so GetResult can
                // read the outcome from the same command afterwards.
                SetResult(currentDatabase, vDbCommand);

                currentDatabase.AddInParameter(vDbCommand, "infirmnumber,", DbType.Int32, vMarginePledgeVerifyUnVerifyParam.FirmNumber);

                currentDatabase.AddInParameter(vDbCommand, "Icuact,", DbType.String, vUact);

                currentDatabase.AddInParameter(vDbCommand, "Infiletype,", DbType.Int32, vMarginePledgeVerifyUnVerifyParam.FileType);
                // Icoption takes WindowType, not WindowTypeString. The string form only chooses
                // the role check above.
                currentDatabase.AddInParameter(vDbCommand, "Icoption", DbType.String, vMarginePledgeVerifyUnVerifyParam.WindowType);
                currentDatabase.AddInParameter(vDbCommand, "Icchecker", DbType.String, vMarginePledgeVerifyUnVerifyParam.Checker);
                currentDatabase.AddInParameter(vDbCommand, "Icrechecker", DbType.String, " ");
                currentDatabase.AddInParameter(vDbCommand, "Icdormantchecker", DbType.String, " ");
                currentDatabase.AddInParameter(vDbCommand, "Icfilename", DbType.String, vMarginePledgeVerifyUnVerifyParam.FileName);
                currentDatabase.AddInParameter(vDbCommand, "Icfiledirectory", DbType.String, " ");

                currentDatabase.ExecuteNonQuery(vDbCommand);
                vResult = GetResult(currentDatabase, vDbCommand);
            }
            catch (Exception ex)
            {
                SendException(ex);
            }
            finally
            {
                if (vDbCommand != null) vDbCommand.Dispose();
            }
            return vResult;
        }






    }
}
