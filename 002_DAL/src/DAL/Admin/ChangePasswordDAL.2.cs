/*
 * Changes the database password of the logged-in user. It opens an Oracle connection built from
 * that user's connection string and calls ODP.NET's OpenWithNewPassword, which replaces the
 * password as the connection opens. On success it returns a fixed success message and hands back
 * the new password run through EncryptionUtility.Encrypt. If the exception goes to
 * DALException.SendException and control returns, both the result and the out value stay null.
 */
using System;
using System.Data.Common;
using System.Windows;
using System.Data.SqlTypes;
using Microsoft.Practices.EnterpriseLibrary.Data;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using System.Data.SqlClient;
using DevExpress.XtraReports.UI;
using Oracle.ManagedDataAccess.Client;
using BelmeRa.Model.Admin;

namespace DAL.Admin
{
    public sealed class ChangePasswordDAL : DALBase
    {
        public ChangePasswordDAL(UserSC vCurrUserObj) : base(@vCurrUserObj) { }   //Constructor
        public string SaveChangePassword(string vPassword,out string vNewPassword)
        {
            DbCommand vDbCommand = null;
            vNewPassword = null;
            string vResult = null;
            try
            {
                using (OracleConnection conn = new OracleConnection(DALDatabase.getConnectionString(CurrUserObj)))
                {
                    // The connection is opened only to apply the new password and is closed and
                    // disposed at the end of the using block.
                    conn.OpenWithNewPassword(vPassword);
                }
                // These two lines run only if OpenWithNewPassword did not throw.
                vResult = "Password Changed Successfully";
                vNewPassword= EncryptionUtility.Encrypt(vPassword);
                
            }
            catch (Exception err)
            {
                DALException.SendException(err);
            }
            finally
            {
                if (vDbCommand != null) vDbCommand.Dispose();
            }
            return vResult;
        }
    }
}
