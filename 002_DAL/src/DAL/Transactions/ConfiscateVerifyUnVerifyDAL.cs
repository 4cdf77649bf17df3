/*
 * Lists confiscations for verification or unverification and records a verify or unverify action.
 * The read method picks spverifyconfiscate or spunverifyconfiscate from the window type, binds
 * firm and transaction date, and hands one cursor to the caller's BorrowReader. The save first
 * asks TelraVio.ValidateConnection whether the logged-in user holds the matching role. It then
 * calls SP_instverify for both directions, passing the window type as the option, and returns the
 * procedure's result message.
 */
using System;
using System.Data;
using System.Data.Common;
using DAL.Utility;
using Model.Transactions;


namespace DAL.Transactions
{
    public sealed class ConfiscateVerifyUnVerifyDAL : DALBase
    {
        /// <summary>
        /// Constructor of DAL which takes currently logged userdata and set the app database instance as current database.
        /// </summary>
        /// <param name="vCurrUserObj">UserSC</param>
        public ConfiscateVerifyUnVerifyDAL(Model.Authentication.UserSC vCurrUserObj) : base(vCurrUserObj) { }
        /// <summary>
        /// To Select Details From Table
        /// </summary>
        public void GetConfiscateVerifyUnverifyDetails(ConfiscateVerifyUnverifySC vConfiscateVerifyUnverifySC, BorrowReader vBorrowReader)
        {
            DbCommand vSqlCmd = null;
            try
            {
                // Only WindowType.ConfiscateVerificationSP selects the verify list; every other
                // window type selects the unverify procedure.
                if (vConfiscateVerifyUnverifySC.WindowType == WindowType.ConfiscateVerificationSP)
                    vSqlCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_pledge.spverifyconfiscate");
                else
                    vSqlCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_pledge.spunverifyconfiscate");
                currentDatabase.AddInParameter(vSqlCmd, "infirmnumber", DbType.Int32, vConfiscateVerifyUnverifySC.NFIRMNUMBER);
                // The date is sent as day/month/year text built with the current culture's date
                // separator.
                currentDatabase.AddInParameter(vSqlCmd, "idate", DbType.String, vConfiscateVerifyUnverifySC.TransactionDate.ToString("dd/MM/yyyy"));
                DALDatabase.AddCursor(currentDatabase, vSqlCmd, "cpledgedetails");
                DALDatabase.ExecuteReader(currentDatabase, vSqlCmd, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vSqlCmd != null) vSqlCmd.Dispose();
            }
        }

        /// <summary>
        /// To Verify or UnVerify the Confiscate Details after checking the user's role
        /// </summary>
        public string SaveConfiscateVerifyUnVerifyDetails(ConfiscateVerifyUnverifyParam vConfiscateVerifyUnverifyParam, string vUact)
        {
            DbCommand vSqlCmd = null;
            string vResult = string.Empty;

            try
            {
                // Here the window type is a string: "V" checks the CONFISCATEVERIFY role and "U"
                // checks CONFISCATEUNVERIFY for CurrUserObj.LoginName; any other value skips the
                // role check.
                if (vConfiscateVerifyUnverifyParam.WindowType == "V")
                {
                    TelraVio.ValidateConnection VValidateConnection = new TelraVio.ValidateConnection();
                    // The role check runs on the same currentDatabase the procedure call uses.
                    VValidateConnection.OraConnection = currentDatabase;
                    string mLoginUserName = VValidateConnection.checkRoles("CONFISCATEVERIFY", CurrUserObj.LoginName);
                    // checkRoles returns "OK" for a pass; any other text, including "ok" under
                    // this case-sensitive comparison, is handed to DALException.SendMessage.
                    if (mLoginUserName != "OK")
                    {
                        DALException.SendMessage(mLoginUserName);
                    }
                }
                else if (vConfiscateVerifyUnverifyParam.WindowType == "U")
                {
                    TelraVio.ValidateConnection VValidateConnection = new TelraVio.ValidateConnection();
                    VValidateConnection.OraConnection = currentDatabase;
                    string mLoginUserName = VValidateConnection.checkRoles("CONFISCATEUNVERIFY", CurrUserObj.LoginName);
                    if (mLoginUserName != "OK")
                    {
                        DALException.SendMessage(mLoginUserName);
                    }
                }
                // Verify and unverify share SP_instverify; Icoption carries the same "V" or "U"
                // used for the role check, and vUact goes separately as Icuact.
                vSqlCmd = currentDatabase.GetStoredProcCommand("dpcdsl.SP_instverify");
                DALDatabase.SetResult(currentDatabase, vSqlCmd);
                currentDatabase.AddInParameter(vSqlCmd, "infirmnumber,", DbType.Int32, vConfiscateVerifyUnverifyParam.FirmNumber);
                currentDatabase.AddInParameter(vSqlCmd, "Icuact,", DbType.String, vUact);
                currentDatabase.AddInParameter(vSqlCmd, "Infiletype,", DbType.Int32, vConfiscateVerifyUnverifyParam.FileType);
                currentDatabase.AddInParameter(vSqlCmd, "Icoption", DbType.String, vConfiscateVerifyUnverifyParam.WindowType);
                currentDatabase.AddInParameter(vSqlCmd, "Icchecker", DbType.String, vConfiscateVerifyUnverifyParam.Checker);
                // The rechecker, dormant checker and file directory are always sent as a single
                // space.
                currentDatabase.AddInParameter(vSqlCmd, "Icrechecker", DbType.String, " ");
                currentDatabase.AddInParameter(vSqlCmd, "Icdormantchecker", DbType.String, " ");
                currentDatabase.AddInParameter(vSqlCmd, "Icfilename", DbType.String, vConfiscateVerifyUnverifyParam.FileName);
                currentDatabase.AddInParameter(vSqlCmd, "Icfiledirectory", DbType.String, " ");
                currentDatabase.ExecuteNonQuery(vSqlCmd);
                vResult = DALDatabase.GetResult(currentDatabase, vSqlCmd);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vSqlCmd != null) vSqlCmd.Dispose();
            }
            // Empty if a failure was passed to SendException and it returned.
            return vResult;

        }
    }
}
