/*
 * Reads and writes login user records for one firm through Oracle stored procedures, using the
 * currentDatabase handle and the DALDatabase helpers from DALBase. GetUsers runs the query
 * procedure with five output cursors, passes the command and the caller's BorrowReader to
 * DALDatabase.ExecuteReader, and then reads the granted role from an output parameter.
 * AddEditDeleteUser picks one of three write procedures from the action code and returns the text
 * that DALDatabase.GetResult reads back from the executed command. Every method disposes its
 * command in finally and routes any exception to DALException.SendException.
 */
using Model.Admin;
using System;
using System.Data;
using System.Data.Common;

namespace DAL.Admin
{
    public sealed class CreateUserDAL : DALBase
    {
        public CreateUserDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        public void GetUsers(int vFirmNumber, string vUserId, out string vAdminRole, BorrowReader vBorrowReader)
        {
            DbCommand lDbCommand = null;
            // Assigned before the try so the out parameter is definitely assigned even when the
            // catch path is taken, where it stays null.
            vAdminRole = null;
            try
            {
                lDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_getcreateuser");
                currentDatabase.AddInParameter(lDbCommand, "infirmnumber", DbType.Int32, vFirmNumber);
                // The user id is upper-cased before binding, so the lookup does not depend on the
                // caller's casing; a null id throws here and goes to the catch block.
                currentDatabase.AddInParameter(lDbCommand, "icuserid", DbType.String, vUserId.ToUpper());
                currentDatabase.AddOutParameter(lDbCommand, "lcgrantedrole", DbType.String, 500);
                // Five cursor parameters are registered by name, first through fifth, before the
                // command is executed.
                DALDatabase.AddCursor(currentDatabase, lDbCommand, "cur_out_first_table");
                DALDatabase.AddCursor(currentDatabase, lDbCommand, "cur_out_second_table");
                DALDatabase.AddCursor(currentDatabase, lDbCommand, "cur_out_third_table");
                DALDatabase.AddCursor(currentDatabase, lDbCommand, "cur_out_fourth_table");
                DALDatabase.AddCursor(currentDatabase, lDbCommand, "cur_out_fifth_table");

                DALDatabase.ExecuteReader(currentDatabase, lDbCommand, vBorrowReader);
                // Read only after ExecuteReader has returned. Convert.ToString turns a DBNull
                // value into an empty string, so Trim does not fail when no role comes back; a
                // value such as 'ADMIN  ' becomes 'ADMIN'.
                vAdminRole = Convert.ToString(currentDatabase.GetParameterValue(lDbCommand, "lcgrantedrole")).Trim();

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                lDbCommand?.Dispose();
            }
        }

        public string AddEditDeleteUser(CreateUserSC vCreateUser, string vUact, int vFirmNumber)
        {
            DbCommand lDbCommand = null;
            string lOutResult = string.Empty;
            string _StoreProdcedure = string.Empty;
            try
            {
                if (vUact == "I")
                    _StoreProdcedure = "dpcdsl.SP_CREATEUSERADD";
                else if (vUact == "U")
                    _StoreProdcedure = "dpcdsl.SP_CREATEUSEREDIT";
                else if (vUact == "D")
                {
                    // Delete needs only the firm number, action code and user name, so it builds
                    // its own command and returns early; the finally block still disposes the
                    // command on that return.
                    _StoreProdcedure = "dpcdsl.SP_CREATEUSERDELETE";
                    lDbCommand = currentDatabase.GetStoredProcCommand(_StoreProdcedure);
                    DALDatabase.SetResult(currentDatabase, lDbCommand);
                    currentDatabase.AddInParameter(lDbCommand, "infirmnumber", DbType.Int32, vFirmNumber);
                    currentDatabase.AddInParameter(lDbCommand, "iuact", DbType.String, vUact);
                    currentDatabase.AddInParameter(lDbCommand, "icusername", DbType.String, vCreateUser.Username);

                    currentDatabase.ExecuteNonQuery(lDbCommand);
                    lOutResult = DALDatabase.GetResult(currentDatabase, lDbCommand);
                    return lOutResult;
                }

                // Insert and update share one parameter list; only the procedure name differs
                // between them.
                lDbCommand = currentDatabase.GetStoredProcCommand(_StoreProdcedure);
                DALDatabase.SetResult(currentDatabase, lDbCommand);
                currentDatabase.AddInParameter(lDbCommand, "infirmnumber", DbType.Int32, vFirmNumber);
                currentDatabase.AddInParameter(lDbCommand, "iuact", DbType.String, vUact);
                currentDatabase.AddInParameter(lDbCommand, "icusername", DbType.String, vCreateUser.Username);
                currentDatabase.AddInParameter(lDbCommand, "icpassword", DbType.String, vCreateUser.Password);
                currentDatabase.AddInParameter(lDbCommand, "icconfirmpassword", DbType.String, vCreateUser.Password);
                currentDatabase.AddInParameter(lDbCommand, "icprofile", DbType.String, vCreateUser.Profile);
                currentDatabase.AddInParameter(lDbCommand, "iclocked", DbType.String, vCreateUser.Account_Locked);
                currentDatabase.AddInParameter(lDbCommand, "icpasswordexpire", DbType.String, vCreateUser.PasswordExpire);
                currentDatabase.AddInParameter(lDbCommand, "icadmin", DbType.String, vCreateUser.AdminRole);
                currentDatabase.AddInParameter(lDbCommand, "icresetpassword", DbType.String, vCreateUser.ResetPassword);
                currentDatabase.AddInParameter(lDbCommand, "icimportfile", DbType.String, vCreateUser.CIMPORTFILE);
                currentDatabase.AddInParameter(lDbCommand, "icfiledirectory", DbType.String, vCreateUser.CFILEDIRECTORY);
                currentDatabase.AddInParameter(lDbCommand, "icoldpassword", DbType.String, vCreateUser.OldPassword);

                // Called on the insert and update path only, after the last parameter is added and
                // before execution, so it sees the full parameter set.
                Analyser.AnalyseParameter(lDbCommand, false);
                currentDatabase.ExecuteNonQuery(lDbCommand);
                lOutResult = DALDatabase.GetResult(currentDatabase, lDbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                lDbCommand?.Dispose();
            }

            return lOutResult;
        }
    }
}
