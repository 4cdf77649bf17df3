/*
 * Streams the whole pincode master from one stored procedure's single output cursor into a
 * BorrowReader, with no input parameters.
 */
using System;
using BelmeRa.Model.Authentication;
using DAL;
using System.Data.Common;

namespace BelmeRa.DAL.Masters
{
    public class PincodeMasterDAL : global::DAL.DALBase
    {
        public PincodeMasterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }

        public void GetPincodeMaster(BorrowReader vBorrowReader)
        {
            string sqlQuery = string.Empty;
            DbCommand Command = null;
            try
            {
                Command = currentDatabase.GetStoredProcCommand(@"dpcdsl.pk_executequerymasters.sp_getpinmaster");
                DALDatabase.AddCursor(currentDatabase, Command, "cur_out_table_1");
                // Unlike some other readers in this layer, this call omits the trailing boolean
                // argument to ExecuteReader.
                DALDatabase.ExecuteReader(currentDatabase, Command, vBorrowReader);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                // The command is disposed whether the read succeeds or an exception is caught.
                if (Command != null) Command.Dispose();
            }
        }
    }
}
