/*
 * Fetches the menu rights rows for one firm number and user ID by running a stored procedure and
 * streaming its two output cursors into the caller's BorrowReader. The command is built in a fixed
 * order: result parameter, then inputs, then cursors. It is executed once and disposed in finally,
 * and any exception is passed to DALException.SendException instead of escaping directly.
 */
using System;
using System.Data;
using System.Data.Common;
using DAL;
using BelmeRa.Model.Authentication;

namespace BelmeRa.DAL.Admin
{
    public sealed class UserMenuRightsDAL : DALBase
    {
        #region Constructor

        public UserMenuRightsDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {

        }
        #endregion

        /// <summary>
        /// GET reports and Admin Menu User based don Firm Number 
        /// </summary>        
        /// <param name="vFirmNumber"></param>
        /// <param name="vUserId"></param>
        /// <param name="vBorrowReader"></param>
        public void GetUserMenuRights(int vFirmNumber, String vUserId, BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.sp_updatemenutreereport");
                DALDatabase.SetResult(currentDatabase, dbCommand);
                //Input Parameters
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vFirmNumber);
                currentDatabase.AddInParameter(dbCommand, "icuser", DbType.String, vUserId);

                //Output Parameters
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_recorddetails");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_userlist");

                // The fourth argument is false here, where several other calls in this layer pass
                // true. The method returns nothing, so the rows reach the caller only through
                // vBorrowReader.
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader, false);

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
    }
}
