/*
 * Changes the current operator's database password by opening a one-off Oracle connection with the
 * user's connection string and ODP.NET's OpenWithNewPassword. On success it returns a confirmation
 * message and passes back EncryptionUtility's encrypted form of the new password. On failure both
 * stay null.
 */
using System;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Oracle.ManagedDataAccess.Client;
using Model;
using Model.Authentication;
using BelmeRaAccess;
using TelraVio;

namespace DAL.Admin
{
    /// <summary>
    /// Data Access Layer for Change Password.
    /// </summary>
    sealed public class ChangePasswordDAL : DALBase
    {
        public ChangePasswordDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }
        #region methods
        /// <summary>
        /// to Save change password
        /// </summary>
        /// <param name="vPassword">New Password</param>
        /// <param name="vNewPassword">Encrypted New Password</param>
        public string SaveChangePassword(string vPassword, out string vNewPassword)
        {
            DbCommand dbCommand = null;
            string rtrnValue = null;
            // The out parameter is set to null first, so it has a value on every path, including
            // when the password change throws.
            vNewPassword = null;
            try
            {
                using (OracleConnection oracleConnection = new OracleConnection(DALDatabase.getConnectionString(CurrUserObj)))
                {
                    // Opening with the new password is what changes it; the using block closes the
                    // connection at once, because no other work is done on it.
                    oracleConnection.OpenWithNewPassword(vPassword);
                }
                rtrnValue = "Password Changed Successfully";
                // These lines run only if OpenWithNewPassword returned, so a failed change never
                // yields the success message or an encrypted value.
                vNewPassword = EncryptionUtility.Encrypt(vPassword);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
            return rtrnValue;

        }
        #endregion
    }
}
