/*
 * Manages users and their menu roles for a firm through one package of stored procedures on the
 * inherited currentDatabase. GetUserList sends the firm number and a user name, and registers two
 * cursors, the user list and the default profile, before ExecuteReader fills the caller's
 * BorrowReader. GetUserMenuRoles sends the upper-cased user id, the icisdbauser value and a fixed
 * login value, and reads one cursor the same way. AddEditDeleteUserMenuRoles sends a user's
 * account, password and role fields from a MenuSC in one call, with the caller's action code
 * passed as icuact. It returns the outcome string from DALDatabase.GetResult.
 */
using System;
using System.Data;
using System.Data.Common;
using BelmeRa.Model.Authentication;

namespace DAL.Admin
{
    public sealed class SetUserMenuRolesDAL : DALBase
    {
        #region Methods
        public SetUserMenuRolesDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        public void GetUserList(int vFirmNumber, string VUserName, BorrowReader vBorrowReader)
        {
            using (DbCommand dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_usermenuroles.sp_getuserlist"))
            {

                try
                {
                    currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vFirmNumber);
                    currentDatabase.AddInParameter(dbCommand, "icusername", DbType.String, VUserName);

                    // Cursor names are passed to AddCursor exactly as written.
                    DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_userlist out sys_refcursor");
                    // The user list cursor is registered first and the default profile second.
                    // Both are read through the one ExecuteReader call below.
                    DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_defaultprofile");

                    DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader, true);
                }
                catch (Exception ex)
                {
                    DALException.SendException(ex);
                }
            }
        }

        public void GetUserMenuRoles(int vFirmNumber, string vUserId, string vicisdbauser, BorrowReader vBorrowReader)
        {
            using (DbCommand dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_usermenuroles.sp_getmenuroleswpf"))
            {

                try
                {
                    currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vFirmNumber);
                    // vUserId is upper-cased with the current culture's rules. A null value throws
                    // here, inside the try, so it goes to SendException and nothing is read.
                    currentDatabase.AddInParameter(dbCommand, "icuserid", DbType.String, vUserId.ToUpper());
                    currentDatabase.AddInParameter(dbCommand, "icisdbauser", DbType.String, vicisdbauser);
                    // The login value is the same fixed string on every call.
                    currentDatabase.AddInParameter(dbCommand, "iclogin", DbType.String, "N~N");
                    DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_first_table out sys_refcursor");

                    DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader, true);
                }
                catch (Exception ex)
                {
                    DALException.SendException(ex);
                }
            }
        }

        /// <summary>
        /// Every MenuSC field below is sent as a string parameter, including the old, new and
        /// confirm password fields. This method performs no checks on any of them.
        /// </summary>
        public string AddEditDeleteUserMenuRoles(MenuSC vMenuSC, int vInFirmNumber, string vIUAct,string vICFileName, string vICFileDirectory)
        {
            using (DbCommand dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_usermenuroles.sp_usermenuroleswpf"))
            {

                string vResult = string.Empty;
                try
                {
                    // Paired with GetResult after ExecuteNonQuery; the returned string comes from
                    // that call.
                    DALDatabase.SetResult(currentDatabase, dbCommand);
                    currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vInFirmNumber);
                    currentDatabase.AddInParameter(dbCommand, "icuact", DbType.String, vIUAct);
                    currentDatabase.AddInParameter(dbCommand, "icusername", DbType.String, vMenuSC.Username);
                    currentDatabase.AddInParameter(dbCommand, "iccreateas", DbType.String, vMenuSC.ASCOPERATORNAME);
                    currentDatabase.AddInParameter(dbCommand, "icresetpassword", DbType.String, vMenuSC.ResetPassword);
                    currentDatabase.AddInParameter(dbCommand, "icoldpassword", DbType.String, vMenuSC.OldPassword);
                    currentDatabase.AddInParameter(dbCommand, "icpassword", DbType.String, vMenuSC.NewPassword);
                    currentDatabase.AddInParameter(dbCommand, "icconfirmpassword", DbType.String, vMenuSC.ConfirmPassword);
                    currentDatabase.AddInParameter(dbCommand, "iclocked", DbType.String, vMenuSC.Account_Locked);
                    currentDatabase.AddInParameter(dbCommand, "icpasswordexpire", DbType.String, vMenuSC.PasswordExpire);
                    currentDatabase.AddInParameter(dbCommand, "icadmin", DbType.String, vMenuSC.AdminRole);
                    currentDatabase.AddInParameter(dbCommand, "icisdisablemask", DbType.String, vMenuSC.CISDISABLEMASK);
                    currentDatabase.AddInParameter(dbCommand, "icfunctionalrole", DbType.String, vMenuSC.FunctionalRole);
                    currentDatabase.AddInParameter(dbCommand, "icshowcdslchgsinbill", DbType.String, vMenuSC.CSHOWCDSLCHGSINBILL);
                    currentDatabase.AddInParameter(dbCommand, "icprofile", DbType.String, vMenuSC.Profile);
                    // The file name and directory come from the method's arguments, not from
                    // vMenuSC.
                    currentDatabase.AddInParameter(dbCommand, "icimportfile", DbType.String, vICFileName);
                    currentDatabase.AddInParameter(dbCommand, "icfiledirectory", DbType.String, vICFileDirectory);
                    currentDatabase.ExecuteNonQuery(dbCommand);
                    vResult = DALDatabase.GetResult(currentDatabase, dbCommand);

                }
                catch (Exception ex)
                {
                    DALException.SendException(ex);
                }
                finally
                {
                    if (dbCommand != null)
                    {
                        dbCommand.Dispose();
                    }
                }
                // The result string was produced by GetResult before the command was disposed. It
                // is an empty string if an exception was caught and SendException returned.
                return vResult;

            }
        }
        #endregion
    }
}
