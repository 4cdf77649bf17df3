/*
 * Shows who is logged in by running one parameterless procedure and streaming its first-table
 * cursor into the caller's BorrowReader.
 */
using System;
using System.Data.Common;
using Oracle.ManagedDataAccess.Client;
using DAL;
using Model;
using Model.Authentication;
using Model.Admin;
using Model.AddOnUtility;

namespace DAL.Admin
{
    /// <summary>
    /// Data Access Layer for Active Online User.
    /// </summary>
    public sealed class ActiveOlineUserDAL : DALBase
    {
        public ActiveOlineUserDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }

        #region Public Methods

        /// <summary>
        /// Get the online users
        /// </summary>
        /// <param name="vBorrowReader"></param>
        public void GetActiveOlineUsers(BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_ActiveUsers");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_first_table");
                // This uses the three-argument ExecuteReader overload, unlike most methods here,
                // which pass an extra true.
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);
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
        }

        #endregion
    }
}
