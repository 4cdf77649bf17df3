/*
 * Lists restatement requests that are waiting for verification or unverification, and records a
 * verify or unverify decision for a firm. The listing reads one cursor and chooses "V" or "U" from
 * the window type. The save first asks ValidateConnection whether the current login holds the role
 * for the requested action. It then calls a shared verification procedure and returns its result
 * text. Both methods create and dispose their own command on currentDatabase.
 */
using System;
using Model.Authentication;
using Model.Transactions;
using System.Data.Common;
using TelraVio;
using Model;

namespace DAL.Transactions
{
    public sealed class RestatVerifyUnverifyDAL : DALBase
    {
        public RestatVerifyUnverifyDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
        {

        }

        public void GetRestatVerifyUnverify(int vFirmNumber, WindowType vWindowType, BorrowReader vBorrowReader)
        {
            DbCommand dbCmd = null;
            try
            {
                dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryverify.sp_getrestatverify");

                currentDatabase.AddInParameter(dbCmd, "infirmnumber", System.Data.DbType.Int32, vFirmNumber);
                // Only the RestatVerification window sends "V"; every other WindowType value sends
                // "U".
                currentDatabase.AddInParameter(dbCmd, "icstatusflag", System.Data.DbType.String, vWindowType == WindowType.RestatVerification ? "V" : "U");

                DALDatabase.AddCursor(currentDatabase, dbCmd, "cur_out_restatdetails");

                DALDatabase.ExecuteReader(currentDatabase, dbCmd, vBorrowReader);
            }
            catch (Exception ex) { DALException.SendException(ex); }
            finally
            {
                if (dbCmd != null) dbCmd.Dispose();
            }
        }

        public string SaveRestatVerifyUnverify(int vFirmnumber, RestatVerifyUnverifyParamSC vRestatVerifyUnverifyParamSC, string vStatus)
        {
            DbCommand dbCmd = null;
            string vRetVal = null;
            try
            {
                //Checks whether the user has the rights to verify or unverify the restat
                ValidateConnection objcheck = new ValidateConnection();
                // ValidateConnection is given this object's currentDatabase, so the role lookup
                // runs against the same database object as the procedure call that follows.
                objcheck.OraConnection = currentDatabase;
                // Only "V" and "UV" trigger a role check. Any other status skips both branches and
                // goes straight to the procedure, with that status as icoption.
                if (vStatus == "V")
                {
                    // Any answer other than the exact string "OK" counts as a refusal and is
                    // passed to SendMessage as the message text.
                    string vDesc = objcheck.checkRoles("VERIFYRESTAT", CurrUserObj.LoginName);
                    if (vDesc != "OK")
                        DALException.SendMessage(vDesc);
                }
                else if (vStatus == "UV")
                {
                    string vDesc = objcheck.checkRoles("UNVERIFYRESTAT", CurrUserObj.LoginName);
                    if (vDesc != "OK")
                        DALException.SendMessage(vDesc);
                }

                // The result parameter is set before the inputs and read back after execution.
                dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.sp_instverify");

                DALDatabase.SetResult(currentDatabase, dbCmd);

                currentDatabase.AddInParameter(dbCmd, "infirmnumber", System.Data.DbType.Int32, vFirmnumber);
                // icuact is always a single space here, whatever the status.
                currentDatabase.AddInParameter(dbCmd, "icuact", System.Data.DbType.String, " ");
                currentDatabase.AddInParameter(dbCmd, "infiletype", System.Data.DbType.Int32, vRestatVerifyUnverifyParamSC.FileType);
                currentDatabase.AddInParameter(dbCmd, "icoption", System.Data.DbType.String, vStatus);
                currentDatabase.AddInParameter(dbCmd, "icchecker", System.Data.DbType.String, vRestatVerifyUnverifyParamSC.Checker);
                currentDatabase.AddInParameter(dbCmd, "icrechecker", System.Data.DbType.String, vRestatVerifyUnverifyParamSC.Rechecker);
                currentDatabase.AddInParameter(dbCmd, "icdormantchecker", System.Data.DbType.String, vRestatVerifyUnverifyParamSC.DormantChecker);
                currentDatabase.AddInParameter(dbCmd, "icfilename", System.Data.DbType.String, vRestatVerifyUnverifyParamSC.FileName);
                currentDatabase.AddInParameter(dbCmd, "icfiledirectory", System.Data.DbType.String, vRestatVerifyUnverifyParamSC.FileDirectory);

                currentDatabase.ExecuteNonQuery(dbCmd);

                vRetVal = DALDatabase.GetResult(currentDatabase, dbCmd);
            }
            catch (Exception ex) { DALException.SendException(ex); }
            finally
            {
                if (dbCmd != null) dbCmd.Dispose();
            }
            return vRetVal;
        }
    }
}
