/*
 * Reads user data for a firm and adds, edits or deletes users through stored procedures in the
 * dpcdsl schema. GetUsers fills the caller's BorrowReader from five cursors and also returns the
 * granted role through an out parameter. AddEditDeleteUser picks a procedure from an action code,
 * binds either a short or a full parameter list, and returns the result string read by
 * DALDatabase.GetResult.
 */
#region Using directives

using System;
using System.Data;
using BelmeRa.Model.Authentication;
using System.Data.Common;
using BelmeRa.Model.Admin;
using Microsoft.Practices.EnterpriseLibrary.Data;
#endregion

namespace DAL.Admin
{
    public sealed class CreateUserDAL : DALBase
    {
        public CreateUserDAL(UserSC vCurrUserObj) : base(vCurrUserObj) {}

        /// <summary>
        /// vUserId is upper-cased before binding, so a null id throws here, and the exception is
        /// routed to SendException.
        /// </summary>
        public void GetUsers(int vFirmNumber,string vUserId, out  string vAdminRole,BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;
            // An out parameter must be assigned on every path, so it starts as null; it stays null
            // only if an exception is caught.
            vAdminRole = null;

            try
            {
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_getcreateuser");
                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int32, vFirmNumber);
                currentDatabase.AddInParameter(cmd, "icuserid", DbType.String, vUserId.ToUpper());
                // This output string, sized for up to 500 characters, receives the granted role.
                currentDatabase.AddOutParameter(cmd, "lcgrantedrole", DbType.String,500);
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_first_table");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_second_table");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_third_table");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_fourth_table");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_fifth_table");//DP Role

                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader);
                // The value is read after ExecuteReader, once the output is available.
                // Convert.ToString turns null or DBNull into an empty string, so Trim cannot fail,
                // and a successful call yields "" rather than null when no role is set.
                vAdminRole = Convert.ToString(currentDatabase.GetParameterValue(cmd, "lcgrantedrole")).Trim();

            }
            catch (Exception exp)
            {
                DALException.SendException(exp);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
            }
        }

        /// <summary>
        /// Chooses the procedure with a case-sensitive match on vUact: "I" adds, "U" edits and "D"
        /// deletes. For example, "D" binds only firm, action and user name and returns at once,
        /// while "I" and "U" share the full list below.
        /// </summary>
        public string AddEditDeleteUser(CreateUserSC vCreateUser, string vUact, int vFirmNumber)
        {
            DbCommand cmd = null;
            string vSpName = string.Empty, vKey = String.Empty;

            try
            {
                if (vUact == "I")
                    vSpName = "dpcdsl.SP_CREATEUSERADD";
                else if (vUact == "U")
                    vSpName = "dpcdsl.SP_CREATEUSEREDIT";
                else if (vUact == "D")
                {
                    vSpName = "dpcdsl.SP_CREATEUSERDELETE";
                    cmd = currentDatabase.GetStoredProcCommand(vSpName);
                    DALDatabase.SetResult(currentDatabase, cmd);
                    currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int32, vFirmNumber);
                    currentDatabase.AddInParameter(cmd, "iuact", DbType.String, vUact);
                    currentDatabase.AddInParameter(cmd, "icusername", DbType.String, vCreateUser.Username);
                    currentDatabase.ExecuteNonQuery(cmd);
                    vKey = DALDatabase.GetResult(currentDatabase, cmd);
                    // Returning inside try still runs the finally block, so this command is
                    // disposed.
                    return vKey;
                }

                cmd = currentDatabase.GetStoredProcCommand(vSpName);
                DALDatabase.SetResult(currentDatabase, cmd);
                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int32, vFirmNumber);
                currentDatabase.AddInParameter(cmd, "iuact", DbType.String, vUact);
                currentDatabase.AddInParameter(cmd, "icusername", DbType.String, vCreateUser.Username);
                currentDatabase.AddInParameter(cmd, "icpassword", DbType.String, vCreateUser.Password);
                // The confirmation parameter gets the same Password value, so both inputs always
                // agree on this path.
                currentDatabase.AddInParameter(cmd, "icconfirmpassword", DbType.String, vCreateUser.Password);
                currentDatabase.AddInParameter(cmd, "icprofile", DbType.String, vCreateUser.Profile);
                currentDatabase.AddInParameter(cmd, "iclocked", DbType.String, vCreateUser.Account_Locked);
                currentDatabase.AddInParameter(cmd, "icpasswordexpire", DbType.String, vCreateUser.PasswordExpire);
                currentDatabase.AddInParameter(cmd, "icadmin", DbType.String, vCreateUser.AdminRole);
                currentDatabase.AddInParameter(cmd, "icresetpassword", DbType.String, vCreateUser.ResetPassword);
                currentDatabase.AddInParameter(cmd, "icimportfile", DbType.String, vCreateUser.CIMPORTFILE);
                currentDatabase.AddInParameter(cmd, "icfiledirectory", DbType.String, vCreateUser.CFILEDIRECTORY);

                currentDatabase.AddInParameter(cmd, "icoldpassword", DbType.String, vCreateUser.OldPassword);
                // Called only on the add and edit path, after every parameter is bound and before
                // execution.
                Analyser.AnalyseParameter(cmd, false);
                currentDatabase.ExecuteNonQuery(cmd);
                vKey = DALDatabase.GetResult(currentDatabase, cmd);
                
            }
            catch (Exception exp)
            {
                DALException.SendException(exp);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
            }

            // Returns the procedure's result string, or the empty initial value if an exception
            // was caught and SendException did not throw.
            return vKey;
        }
    }
}
