/*
 * Lists active online users by calling dpcdsl.pk_executequeryutils.sp_ActiveUsers and reading its
 * single cursor, cur_out_first_table, into a BorrowReader the caller provides. No input parameters
 * are sent and no result string is read, so errors show up only through
 * DALException.SendException.
 */
using System;
using System.Data.Common;
using System.Windows;
using System.Data.SqlTypes;
using Microsoft.Practices.EnterpriseLibrary.Data;
using BelmeRa.Model;
using BelmeRa.Model.Admin;
using BelmeRa.Model.Authentication;

namespace DAL.Admin
{
    public sealed class ActiveOlineUserDAL : DALBase
    {
        public ActiveOlineUserDAL(UserSC vCurrUserObj) : base(@vCurrUserObj) { }   //Constructor


        #region Queries
        /*
       * Procedure Name        : GetActiveOlineUsers
       * Procedure Description : Procedure to get Active Online Users.
       * Input Parameter       : BorrowReader
       */
        public void GetActiveOlineUsers(BorrowReader vBorrowReader)
        {
            DbCommand vDbCommand = null;


            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_ActiveUsers");
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_first_table");
                // This uses the ExecuteReader overload without the trailing true argument that the
                // other readers in these files pass.
                DALDatabase.ExecuteReader(currentDatabase, vDbCommand, vBorrowReader);


            }
            catch (Exception err)
            {
                DALException.SendException(err);
            }
            finally
            {
                if (vDbCommand != null) vDbCommand.Dispose();
            }
        }
        #endregion
    }
}
