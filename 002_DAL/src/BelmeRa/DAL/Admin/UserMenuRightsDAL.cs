/*
 * Fetches a user's menu rights for a firm: the procedure is given the firm number and user id, two
 * output cursors are registered, and the command goes to DALDatabase.ExecuteReader with the
 * caller's BorrowReader and a true flag.
 */
using Model.Admin;
using System;
using System.Data.Common;
using System.Data;

namespace BelmeRa.DAL.Admin
{
    /// <summary>
    /// The class lives in BelmeRa.DAL.Admin, where a bare DAL would resolve to BelmeRa.DAL, so
    /// every base type and helper is reached through global::DAL.
    /// </summary>
    public sealed class UserMenuRightsDAL : global::DAL.DALBase
    {
        public UserMenuRightsDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        public void GetUserMenuRights(int vFirmNumber, string vUserId, global::DAL.DALBase.BorrowReader vBorrowReader)
        {
            DbCommand lDbCommand = null;
            try
            {
                lDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.sp_updatemenutreereport");
                global::DAL.DALDatabase.SetResult(currentDatabase, lDbCommand);
                currentDatabase.AddInParameter(lDbCommand, "infirmnumber", DbType.Int32, vFirmNumber);
                currentDatabase.AddInParameter(lDbCommand, "icuser", DbType.String, vUserId);
                global::DAL.DALDatabase.AddCursor(currentDatabase, lDbCommand, "cur_out_recorddetails");
                global::DAL.DALDatabase.AddCursor(currentDatabase, lDbCommand, "cur_userlist");
                // The extra true argument is passed here, as in the branch profile read, which
                // also registers two cursors; most other readers omit it.
                global::DAL.DALDatabase.ExecuteReader(currentDatabase, lDbCommand,vBorrowReader,true);
            }
            catch(Exception ex)
            {
                global::DAL.DALException.SendException(ex);
            }
            finally
            {
                lDbCommand?.Dispose();
            }
        }

    }
}
