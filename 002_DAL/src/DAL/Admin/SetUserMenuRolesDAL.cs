/*
 * Reads and maintains a firm's user menu roles through the dpcdsl.pk_usermenuroles package. The
 * two read methods bind input parameters plus named ref cursors and pass the rows to a
 * BorrowReader supplied by the caller. The write method sends the account fields of a MenuSC in a
 * single stored-procedure call and returns the procedure's result string. Every method uses the
 * inherited currentDatabase, passes exceptions to DALException.SendException and disposes its
 * command in finally.
 */
using System;
using System.Resources;
using System.Data.Common;
using System.Data;
using Model;
using Model.Admin;
using BNL;
using Model.Authentication;

namespace DAL.Admin
{
    public sealed class SetUserMenuRolesDAL : DALBase
    {
        public SetUserMenuRolesDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {

        }
 
        /// <summary>
        /// Loads the user list and the default profiles for vFirmNumber, with VUserName bound as
        /// icusername, into vBorrowReader.
        /// </summary>
        public void GetUserList(int vFirmNumber, string VUserName, BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;
            try
            {
              cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_usermenuroles.sp_getuserlist");

                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int32, vFirmNumber);
                currentDatabase.AddInParameter(cmd, "icusername", DbType.String,VUserName);
                // The two cursors are added in this order, user list first and default profile
                // second, and the reader receives them in the order they are bound.
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_userlist out sys_refcursor");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_defaultprofile");
                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader, true);
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
        }
       
        /// <summary>
        /// Loads one user's menu roles into vBorrowReader; vUserId is upper-cased before binding,
        /// so a null value throws inside the try and goes to SendException.
        /// </summary>
        public void GetUserMenuRoles(int vFirmNumber, string vUserId, string vicisdbauser, BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;
            try
            {
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_usermenuroles.sp_getmenuroleswpf");

                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int32, vFirmNumber);
                currentDatabase.AddInParameter(cmd, "icuserid", DbType.String, vUserId.ToUpper());
                currentDatabase.AddInParameter(cmd, "icisdbauser", DbType.String, vicisdbauser);
                // The fixed value "N~N" is sent as iclogin on every call, and callers cannot
                // change it.
                currentDatabase.AddInParameter(cmd, "iclogin", DbType.String, "N~N");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_first_table out sys_refcursor");
                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader, true);
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
        }

        /// <summary>
        /// Inserts, edits or deletes a user's menu roles and account settings in one procedure
        /// call, with vIUAct passed through unchanged as the action value. Returns the procedure's
        /// result string, or string.Empty if the call fails and SendException handles the error.
        /// </summary>
        public string AddEditDeleteUserMenuRoles(MenuSC vMenuSC, int vInFirmNumber, string vIUAct, string vICFileName, string vICFileDirectory)
        {
            DbCommand cmd = null;
            string result = string.Empty;

            try
            {

                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_usermenuroles.sp_usermenuroleswpf");
                // The result parameter is registered before the inputs so that GetResult can read
                // it once ExecuteNonQuery has run.
                DALDatabase.SetResult(currentDatabase, cmd);
                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int32, vInFirmNumber);
                currentDatabase.AddInParameter(cmd, "vIUAct", DbType.String, vIUAct);
                currentDatabase.AddInParameter(cmd, "icusername", DbType.String, vMenuSC.Username);
                // The ASCOPERATORNAME field of the MenuSC is sent as iccreateas.
                currentDatabase.AddInParameter(cmd, "iccreateas", DbType.String, vMenuSC.ASCOPERATORNAME);
                currentDatabase.AddInParameter(cmd, "icresetpassword", DbType.String, vMenuSC.ResetPassword);

                currentDatabase.AddInParameter(cmd, "icoldpassword", DbType.String, vMenuSC.OldPassword);
                currentDatabase.AddInParameter(cmd, "icpassword", DbType.String, vMenuSC.NewPassword);
                currentDatabase.AddInParameter(cmd, "icconfirmpassword", DbType.String, vMenuSC.ConfirmPassword);
                currentDatabase.AddInParameter(cmd, "iclocked", DbType.String, vMenuSC.Account_Locked);
                currentDatabase.AddInParameter(cmd, "icpasswordexpire", DbType.String, vMenuSC.PasswordExpire);

                // These MenuSC fields are bound as strings exactly as the model holds them, with
                // no conversion here.
                currentDatabase.AddInParameter(cmd, "icadmin", DbType.String, vMenuSC.AdminRole);
                currentDatabase.AddInParameter(cmd, "icisdisablemask", DbType.String, vMenuSC.CISDISABLEMASK);
                currentDatabase.AddInParameter(cmd, "icprofile", DbType.String, vMenuSC.Profile);
                currentDatabase.AddInParameter(cmd, "icimportfile", DbType.String, vICFileName);
                // The directory comes from the caller, whereas SaveMenuSettings always binds a
                // fixed empty directory.
                currentDatabase.AddInParameter(cmd, "icfiledirectory", DbType.String, vICFileDirectory);
                currentDatabase.ExecuteNonQuery(cmd);
                result = DALDatabase.GetResult(currentDatabase, cmd);
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                // The command is disposed whether the call succeeded or SendException handled an
                // error.
                if (cmd != null)
                {
                    cmd.Dispose();
                }
            }
            return result;
        }


    }
}
