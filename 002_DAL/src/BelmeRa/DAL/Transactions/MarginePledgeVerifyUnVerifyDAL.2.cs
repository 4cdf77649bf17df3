/*
 * Lists pledge-type records waiting for verification and saves a verify or unverify action on
 * them. Before saving, the screen name carried in the parameter object is mapped to a role name,
 * and that role is checked for the current login through ValidateConnection. The role check and
 * the save procedure share currentDatabase, because the checker is given it as its connection. The
 * read and the save are independent calls, and each disposes its own command.
 */
namespace BelmeRa.DAL.Transactions
{
    using global::DAL;
    using BelmeRa.Model.Authentication;
    using BelmeRa.Model.Transactions;
    using TelraVio;
    using System;
    using System.Data;
    using System.Data.Common;
    using System.Globalization;


    sealed public class MarginePledgeVerifyUnVerifyDAL : DALBase
    {
        #region ------ CONSTANT DECLARATION ------
        #endregion

        #region ------ MEMBER VARIABLES DECLARATION ------
        #endregion

        #region ------ CONSTRUCTORS AND END METHODS ------
        public MarginePledgeVerifyUnVerifyDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj) { }
        #endregion

        #region ------ PUBLIC METHODS ------
        /// <summary>
        /// The window type selects which kind of pending record the procedure returns. The records
        /// come back in one cursor written to vBorrowReader.
        /// </summary>
        public void GetMarginePledgeVerifyUnverifyDetails(MarginePledgeVerifyUnVerifyParam vMarginePledgeVerifyUnVerifyParam,BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;
            try
            {
                cmd = currentDatabase.GetStoredProcCommand ("dpcdsl.Pk_Executequeryverify.Sp_getpledgerecords");
                currentDatabase.AddInParameter(cmd, "infirmnumber,", DbType.Int32, vMarginePledgeVerifyUnVerifyParam.FirmNumber);
                currentDatabase.AddInParameter(cmd, "Icoption,", DbType.String, vMarginePledgeVerifyUnVerifyParam.WindowType);
                // InvariantCulture keeps "/" as a literal slash, so the date always reads
                // two-digit day, two-digit month and four-digit year, whatever the server's
                // regional settings.
                currentDatabase.AddInParameter(cmd, "Icdtransactiondate,", DbType.String, vMarginePledgeVerifyUnVerifyParam.TransactionDate.ToString ("dd/MM/yyyy", CultureInfo.InvariantCulture));
                // The verify flag is sent as a single space, not from the parameter object, so
                // every call asks the procedure for the same filter value.
                currentDatabase.AddInParameter(cmd, "icplarverify", DbType.String, " ");
                DALDatabase.AddCursor(currentDatabase, cmd, "Cur_out_pledgedetails");
                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader, true);
            }
            catch (Exception Ex)
            {
                DALException.SendException(Ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
        }

        /// <summary>
        /// Runs a role check that depends on WindowTypeString, then calls the shared verification
        /// procedure. vUact is passed through as the user action.
        /// </summary>
        public string SavePledgeVerifyUnverifySDetails(MarginePledgeVerifyUnVerifyParam vMarginePledgeVerifyUnVerifyParam, string vUact)
        {
            DbCommand cmd = null;
            string vResult = string.Empty;
            try
            {
                // The checker works over the same database object the save uses. Its connection
                // property must be set before checkRoles is called.
                TelraVio.ValidateConnection objVC = new ValidateConnection();
                objVC.OraConnection = currentDatabase;


                // The checks form four if/else-if pairs, one each for pledge, repledge, confiscate
                // and unpledge, with a verify and an unverify screen in each. The screen names are
                // all distinct, so at most one branch matches. A name that matches none runs no
                // role check and goes straight to the save.
                if (vMarginePledgeVerifyUnVerifyParam.WindowTypeString == "TransactionsMarginPledgeVerify")
                {

                    // checkRoles returns the text "OK" when the login holds the role. Any other
                    // returned text is passed as is to DALException.SendMessage.
                    string strRetStatus = objVC.checkRoles("CDSLMARGINPLEDGEVERIFY", CurrUserObj.LoginName, 0);
                    if (strRetStatus != "OK")
                        DALException.SendMessage(strRetStatus);
                }
                else if (vMarginePledgeVerifyUnVerifyParam.WindowTypeString == "TransactionsMarginePledgeUnVerify")
                {

                    string strRetStatus = objVC.checkRoles("CDSLMARGINPLEDGEUNVERIFY", CurrUserObj.LoginName, 0);
                    if (strRetStatus != "OK")
                        DALException.SendMessage(strRetStatus);
                }
                if (vMarginePledgeVerifyUnVerifyParam.WindowTypeString == "TransactionsMargineRePledgeVerify")
                {

                    string strRetStatus = objVC.checkRoles("CDSLMARGINREPLEDGEVERIFY", CurrUserObj.LoginName, 0);
                    if (strRetStatus != "OK")
                        DALException.SendMessage(strRetStatus);
                }
                else if (vMarginePledgeVerifyUnVerifyParam.WindowTypeString == "TransactionsMargineRePledgeUnVerify")
                {

                    string strRetStatus = objVC.checkRoles("CDSLMARGINREPLEDGEUNVERIFY", CurrUserObj.LoginName, 0);
                    if (strRetStatus != "OK")
                        DALException.SendMessage(strRetStatus);
                }
                if (vMarginePledgeVerifyUnVerifyParam.WindowTypeString == "TransactionsMargineConfVerify")
                {

                    string strRetStatus = objVC.checkRoles("CDSLMARGINCONFISCATEVERIFY", CurrUserObj.LoginName, 0);
                    if (strRetStatus != "OK")
                        DALException.SendMessage(strRetStatus);
                }
                else if (vMarginePledgeVerifyUnVerifyParam.WindowTypeString == "TransactionsMargineConfUnVerify")
                {

                    string strRetStatus = objVC.checkRoles("CDSLMARGINCONFISCATEUNVERIFY", CurrUserObj.LoginName, 0);
                    if (strRetStatus != "OK")
                        DALException.SendMessage(strRetStatus);
                }
                if (vMarginePledgeVerifyUnVerifyParam.WindowTypeString == "TransactionsMargineUnPledgeVerify")
                {

                    string strRetStatus = objVC.checkRoles("CDSLMARGINUNPLEDGEVERIFY", CurrUserObj.LoginName, 0);
                    if (strRetStatus != "OK")
                        DALException.SendMessage(strRetStatus);
                }
                else if (vMarginePledgeVerifyUnVerifyParam.WindowTypeString == "TransactionsMargineUnPledgeUnVerify")
                {

                    string strRetStatus = objVC.checkRoles("CDSLMARGINUNPLEDGEUNVERIFY", CurrUserObj.LoginName, 0);
                    if (strRetStatus != "OK")
                        DALException.SendMessage(strRetStatus);
                }

                // The same verification procedure serves every screen. The Icoption window type
                // and Infiletype tell it which kind of record is being verified.
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.SP_instverify");
                DALDatabase.SetResult(currentDatabase, cmd);
                currentDatabase.AddInParameter(cmd, "infirmnumber,", DbType.Int32, vMarginePledgeVerifyUnVerifyParam.FirmNumber);
                currentDatabase.AddInParameter(cmd, "Icuact,", DbType.String , vUact);
                currentDatabase.AddInParameter(cmd, "Infiletype,", DbType.Int32, vMarginePledgeVerifyUnVerifyParam.FileType);
                currentDatabase.AddInParameter(cmd, "Icoption", DbType.String, vMarginePledgeVerifyUnVerifyParam.WindowType);
                currentDatabase.AddInParameter(cmd, "Icchecker", DbType.String, vMarginePledgeVerifyUnVerifyParam.Checker);
                // The re-checker, dormant checker and file directory are always sent as a single
                // space. Only the checker and the file name come from the caller.
                currentDatabase.AddInParameter(cmd, "Icrechecker", DbType.String, " ");
                currentDatabase.AddInParameter(cmd, "Icdormantchecker", DbType.String, " ");
                currentDatabase.AddInParameter(cmd, "Icfilename", DbType.String, vMarginePledgeVerifyUnVerifyParam.FileName);
                currentDatabase.AddInParameter(cmd, "Icfiledirectory", DbType.String, " ");
                currentDatabase.ExecuteNonQuery(cmd);
                vResult = DALDatabase.GetResult(currentDatabase, cmd);
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
            // vResult is string.Empty unless GetResult ran after a successful execution.
            return vResult;
        }      
         

    }
    #endregion
}
