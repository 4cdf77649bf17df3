/*
 * Looks up client details on the linked "Ld" accounting side and sends client code changes to it,
 * both through Oracle stored procedures in the dpcdsl package. Each public method first checks
 * that an Ld connection exists for the firm and a year key taken from the financial year string.
 * The lookup then streams a cursor into the caller's BorrowReader. The update also checks the
 * user's role, runs the procedure and returns its result text. Both build commands on the shared
 * currentDatabase from DALBase, pass failures to DALException.SendException and dispose the
 * command in finally.
 */
using DAL;
using DAL.Authentication;
using Model.Authentication;
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
namespace DAL.Utilities
{
    public sealed class ClientAccountVerifyDAL : DALBase
    {

        public ClientAccountVerifyDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        /// <summary>
        /// Rows come back only through vBorrowReader; the method returns nothing itself.
        /// </summary>
        public void GetClientAccountVerify(int vFirmNumber, string vLdFirmnumber, string vcDpId, string vcCurFinYear, BorrowReader vBorrowReader)
        {
            DataDAL objdal = new DataDAL(CurrUserObj);
            // The year key joins the characters at index 2–3 and 7–8 of vcCurFinYear into four
            // characters, so a string shorter than nine characters makes Substring throw before
            // any check runs.
            string LdPrimaryConnection = objdal.checkLdConnection(vFirmNumber, vcCurFinYear.Substring(2, 2) + vcCurFinYear.Substring(7, 2));
            // Only the exact text "OK" counts as a working connection; any other reply goes
            // through SendMessage here, whereas UpdateLdClientCode hands it back to its caller.
            if (LdPrimaryConnection != "OK")
            {
                DALException.SendMessage("Ld Connection Not Found");
            }
            DbCommand cmd = null;
            string vGetResult = string.Empty;
            try
            {
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_lddatabasequery.sp_getldclientdetails");
                currentDatabase.AddInParameter(cmd, "INFIRMNUMBER", DbType.Int32, vFirmNumber);
                currentDatabase.AddInParameter(cmd, "ICLDFIRMNUMBER", DbType.String, vLdFirmnumber);
                currentDatabase.AddInParameter(cmd, "ICDPID", DbType.String, vcDpId);
                // The cursor name must match the procedure's output cursor, and it is registered
                // before execution because the client rows arrive only through it.
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_ldclientdetails");
                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader, true);

            }
            catch (Exception Ex)
            {
                DALException.SendException(Ex);
            }
            finally
            {
                // cmd is still null when GetStoredProcCommand itself failed, so the check avoids
                // disposing nothing.
                if (cmd != null)
                    cmd.Dispose();

            }
        }
        /// <summary>
        /// Returns the connection check text when that check fails, otherwise the procedure's
        /// result text; vGetResult starts empty, so a failed call that leaves the catch returns an
        /// empty string.
        /// </summary>
        public string UpdateLdClientCode(int vFirmNumber, string vUact, string vFileDirectory, string vFileName, string vChangeCode, string vcCurFinYear, string vLDCLoseFileName)
        {
            DataDAL objdal = new DataDAL(CurrUserObj);
            string LdPrimaryConnection = objdal.checkLdConnection(vFirmNumber, vcCurFinYear.Substring(2, 2) + vcCurFinYear.Substring(7, 2));
            if (LdPrimaryConnection != "OK")
            {
                return LdPrimaryConnection;
            }
            DbCommand cmd = null;
            string vGetResult = string.Empty;
            try
            {
                TelraVio.ValidateConnection objValidateConnection = new TelraVio.ValidateConnection();
                objValidateConnection.OraConnection = currentDatabase;
                // The role check runs on the same currentDatabase as the update, for the current
                // login and the CLACVERIFY role.
                string vchkRolevalogResult = objValidateConnection.checkRoles("CLACVERIFY", CurrUserObj.LoginName);
                if (vchkRolevalogResult != "OK")
                {
                    DALException.SendMessage(vchkRolevalogResult);
                }

                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_lddatabasequery.sp_ldclientupdate");
                // SetResult is called on the command before the inputs are added, and GetResult
                // reads the text back from the same command after ExecuteNonQuery.
                DALDatabase.SetResult(currentDatabase, cmd);
                currentDatabase.AddInParameter(cmd, "INFIRMNUMBER", DbType.Int32, vFirmNumber);
                currentDatabase.AddInParameter(cmd, "ICUACT", DbType.String, vUact);
                currentDatabase.AddInParameter(cmd, "ICFILEDIRECTORY", DbType.String, vFileDirectory);
                currentDatabase.AddInParameter(cmd, "ICIMPORTFILENAME", DbType.String, vFileName);
                currentDatabase.AddInParameter(cmd, "ICCHANGECODE", DbType.String, vChangeCode);
                currentDatabase.AddInParameter(cmd, "ICLDCLOSEIMPORTFILENAME", DbType.String, vLDCLoseFileName);
                currentDatabase.ExecuteNonQuery(cmd);
                vGetResult = DALDatabase.GetResult(currentDatabase, cmd);

            }
            catch (Exception Ex)
            {
                DALException.SendException(Ex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();

            }
            return vGetResult;
        }

    }
}
