/*
 * Fetches slip information for a firm through the pk_slipinformation stored procedures and passes
 * the resulting cursors to a caller-supplied BorrowReader. GetSlipInfo looks a slip up by firm,
 * slip number, slip code, user and financial year, and asks for six cursors. GetStoppedSlipInfo
 * uses only the first three keys and asks for one. Both follow the same order: create the command,
 * call SetResult, add the inputs, add the cursors, execute, then dispose the command in finally.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;
namespace DAL.Masters
{
    public sealed class SlipInfoDAL : DALBase
    {
        public SlipInfoDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #region : --------------- GETERT METHOD : --------------- :

        /// <summary>
        /// vFirmNumber is an int but is sent as DbType.Int64, so every int value fits the
        /// parameter.
        /// </summary>
        public void GetSlipInfo(int vFirmNumber, long vSlipNumber, string vcSlipNo, string vcUserId, string vcFinYear, BorrowReader vBorrowReader)
        {
            DbCommand vDbCommand = null;
            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_slipinformation.sp_slipinformation");

                DALDatabase.SetResult(currentDatabase, vDbCommand);
                currentDatabase.AddInParameter(vDbCommand, "infirmnumber", DbType.Int64, vFirmNumber);
                currentDatabase.AddInParameter(vDbCommand, "inslipnumber", DbType.Int64, vSlipNumber);
                // A null or empty slip code is replaced by four spaces, so icslipno never receives
                // null or an empty string. For example, vcSlipNo = "" sends "    ", while "A12" is
                // sent as is.
                currentDatabase.AddInParameter(vDbCommand, "icslipno", DbType.String, (vcSlipNo != null && vcSlipNo != string.Empty) ? vcSlipNo : "    ");
                currentDatabase.AddInParameter(vDbCommand, "icuser", DbType.String, vcUserId);
                currentDatabase.AddInParameter(vDbCommand, "icfinyear", DbType.String, vcFinYear);

                // The cursor outputs are added only after all five inputs: cinstructions first,
                // then the five numbered tables in a fixed order.
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cinstructions");
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_first_table");
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_second_table");
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_third_table");
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_fourth_table");
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_fifth_table");

                // The extra true argument selects a different ExecuteReader overload from the one
                // the single-cursor master readers call.
                DALDatabase.ExecuteReader(currentDatabase, vDbCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
        }

        public void GetStoppedSlipInfo(int vFirmNumber, long vSlipNumber, string vcSlipNo, BorrowReader vBorrowReader)
        {
            DbCommand vDbCommand = null;
            try
            {
                // The stopped-slip query takes no user or financial-year input, only the firm,
                // slip number and slip code.
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_slipinformation.sp_stoppedslipinformation");

                DALDatabase.SetResult(currentDatabase, vDbCommand);
                currentDatabase.AddInParameter(vDbCommand, "infirmnumber", DbType.Int64, vFirmNumber);
                currentDatabase.AddInParameter(vDbCommand, "inslipnumber", DbType.Int64, vSlipNumber);
                currentDatabase.AddInParameter(vDbCommand, "icslipno", DbType.String, (vcSlipNo != null && vcSlipNo != string.Empty) ? vcSlipNo : "    ");

                // Only one cursor is requested here, under the same name as GetSlipInfo's first
                // table.
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_first_table");

                DALDatabase.ExecuteReader(currentDatabase, vDbCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                // The command is disposed whether execution succeeded or SendException handled a
                // failure.
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
        }
        #endregion
    }
}
