/*
 * Loads the whole pin code master through a query procedure that takes no input and returns a
 * single cursor to the caller's reader. The command is disposed in finally even when the call
 * fails.
 */
using DAL;
using Model.Masters;
using System;
using System.Data.Common;

namespace BelmeRa.DAL.Masters
{
    public class PincodeMasterDAL : DALBase
    {
        #region Constructor

        public PincodeMasterDAL(Model.Authentication.UserSC vCurrUserObj) : base(vCurrUserObj)
        { }
        #endregion

        #region

        public void GetPincodeMaster(BorrowReader vBorrowReader)
        {
            string vSql = string.Empty;
            DbCommand vCmd = null;

            try
            {
                vCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerymasters.sp_getpinmaster");
                DALDatabase.AddCursor(currentDatabase, vCmd, "cur_out_table_1");
                DALDatabase.ExecuteReader(currentDatabase, vCmd, vBorrowReader);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                // The null check covers GetStoredProcCommand throwing before vCmd is assigned.
                if (vCmd != null)
                    vCmd.Dispose();
            }
        }
        #endregion
    }
}
