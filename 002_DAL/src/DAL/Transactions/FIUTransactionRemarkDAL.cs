/*
 * Handles FIU transaction records for a firm. GetFIUTransactionRemarkDetails sends a from and to
 * date as strings and passes the single transaction cursor into the caller's BorrowReader.
 * SaveFIUTransactionRemarkDetails sends a file name and returns the procedure's result text. Each
 * call uses and disposes its own command.
 */
using System;
using System.Data;
using System.Data.Common;

using BelmeRa.DAL;
using BelmeRa.Model;
using BelmeRa.Model.Transactions;
using BelmeRa.Model.Authentication;

namespace DAL.Transactions
{
    public sealed class FIUTransactionRemarkDAL : DALBase
    {
        public FIUTransactionRemarkDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// Both dates are passed as strings without any parsing or checking here, so the caller is
        /// responsible for their format.
        /// </summary>
        public void GetFIUTransactionRemarkDetails(int vFirmnumber, string cTransFromDt, string cTransToDt, BorrowReader vBorrowReader)
        {
            DbCommand hCmd = null;

            try
            {
                hCmd = currentDatabase.GetStoredProcCommand("DPCDSL.PK_IMPORTFIUTRANSACTIONS.spGetFIUTran");

                currentDatabase.AddInParameter(hCmd, "infirmnumber", DbType.Int32, vFirmnumber);
                currentDatabase.AddInParameter(hCmd, "ictranhstfromdate", DbType.String, cTransFromDt);
                currentDatabase.AddInParameter(hCmd, "ictranhsttodate", DbType.String, cTransToDt);

                DALDatabase.AddCursor(currentDatabase, hCmd, "cur_out_crtransaction");

                // The results reach the caller only through vBorrowReader; the method itself
                // returns nothing.
                DALDatabase.ExecuteReader(currentDatabase, hCmd, vBorrowReader);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (hCmd != null) hCmd.Dispose();
            }
        }

        public string SaveFIUTransactionRemarkDetails(int vFirmnumber, string vFileName)
        {
            DbCommand hCmd = null;
            // value starts as null rather than string.Empty, so if SendException returns instead
            // of throwing, the caller receives null.
            string value = null;

            try
            {
                hCmd = currentDatabase.GetStoredProcCommand("DPCDSL.PK_IMPORTFIUTRANSACTIONS.spSaveFIUTran");

                DALDatabase.SetResult(currentDatabase, hCmd);

                currentDatabase.AddInParameter(hCmd, "infirmnumber", DbType.Int32, vFirmnumber);
                currentDatabase.AddInParameter(hCmd, "icfilename", DbType.String, vFileName);

                currentDatabase.ExecuteNonQuery(hCmd);

                // GetResult is read only after ExecuteNonQuery, because SetResult above prepared
                // the command for it.
                value = DALDatabase.GetResult(currentDatabase, hCmd);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (hCmd != null) hCmd.Dispose();
            }
            return value;
        }
    }
}
