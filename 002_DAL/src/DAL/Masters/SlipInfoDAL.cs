/*
 * Looks up details for an instruction slip and for a stopped slip through two procedures in the
 * same package. Both take a numeric slip number and a slip number string, replace a null or empty
 * string with four spaces before binding it, and deliver their ref cursors to the caller's
 * BorrowReader. GetSlipInfo also passes vcUserId and vcFinYear and registers six cursors, while
 * GetStoppedSlipInfo registers one.
 */
using System;
using System.Data.Common;
using Oracle.ManagedDataAccess.Client;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Common;
using Model.Authentication;
using Model;
using Model.Masters;


namespace DAL.Masters
{
    public sealed class SlipInfoDAL : DALBase
    {
        public SlipInfoDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
        {

        }

        /// <summary>
        /// Six cursors are registered after the five inputs: cinstructions, then the first to fifth
        /// table cursors. The caller's BorrowReader receives what the procedure opens on them.
        /// </summary>
        public void GetSlipInfo(int vFirmNumber, long vSlipNumber,string  vcSlipNo, string  vcUserId, string  vcFinYear, BorrowReader vBorrowReader)
        {
            DbCommand lobjDBCommand = null;
            try
            {
                lobjDBCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_slipinformation.sp_slipinformation");
                DALDatabase.SetResult(currentDatabase, lobjDBCommand);
                currentDatabase.AddInParameter(lobjDBCommand, "infirmnumber", DbType.Int64, vFirmNumber);
                currentDatabase.AddInParameter(lobjDBCommand, "inslipnumber", DbType.Int64, vSlipNumber);
                // A null or empty vcSlipNo is sent as four spaces, so icslipno is never null. For
                // example, null or "" binds "    " while "AB" binds "AB"; a string of spaces only
                // is passed as it is.
                currentDatabase.AddInParameter(lobjDBCommand, "icslipno", DbType.String, vcSlipNo != null && vcSlipNo != String.Empty  ? vcSlipNo : "    ");
                // vcUserId and vcFinYear get no such substitution and are passed through even when
                // null.
                currentDatabase.AddInParameter(lobjDBCommand, "icuser", DbType.String, vcUserId );
                currentDatabase.AddInParameter(lobjDBCommand, "icfinyear", DbType.String, vcFinYear );
                DALDatabase.AddCursor(currentDatabase, lobjDBCommand, "cinstructions" );
                DALDatabase.AddCursor(currentDatabase, lobjDBCommand, "cur_out_first_table");
                DALDatabase.AddCursor(currentDatabase, lobjDBCommand, "cur_out_second_table");
                DALDatabase.AddCursor(currentDatabase, lobjDBCommand, "cur_out_third_table");
                DALDatabase.AddCursor(currentDatabase, lobjDBCommand, "cur_out_fourth_table");
                DALDatabase.AddCursor(currentDatabase, lobjDBCommand, "cur_out_fifth_table");                
                DALDatabase.ExecuteReader(currentDatabase, lobjDBCommand, vBorrowReader, true);
            }
            catch (Exception objException)
            {
                DALException.SendException(objException);
            }
            finally
            {
                if (lobjDBCommand != null)
                    lobjDBCommand.Dispose();
            }
        }

        /// <summary>
        /// Handles the slip number string the same way as GetSlipInfo, but takes no user or year
        /// inputs and registers a single cursor for the stopped slip details.
        /// </summary>
        public void GetStoppedSlipInfo(int vFirmNumber, long vSlipNumber, string vcSlipNo, BorrowReader vBorrowReader)
        {
            DbCommand lobjDBCommand = null;
            try
            {
                lobjDBCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_slipinformation.sp_stoppedslipinformation");
                DALDatabase.SetResult(currentDatabase, lobjDBCommand);
                currentDatabase.AddInParameter(lobjDBCommand, "infirmnumber", DbType.Int64, vFirmNumber);
                currentDatabase.AddInParameter(lobjDBCommand, "inslipnumber", DbType.Int64, vSlipNumber);
                currentDatabase.AddInParameter(lobjDBCommand, "icslipno", DbType.String, vcSlipNo != null && vcSlipNo != String.Empty ? vcSlipNo : "    ");
                DALDatabase.AddCursor(currentDatabase, lobjDBCommand, "cur_out_first_table");
                DALDatabase.ExecuteReader(currentDatabase, lobjDBCommand, vBorrowReader, true);
            }
            catch (Exception objException)
            {
                DALException.SendException(objException);
            }
            finally
            {
                if (lobjDBCommand != null)
                    lobjDBCommand.Dispose();
            }
        }
        
    }
}
