/*
 * Lists and saves report message entries through the add-on utilities package. The list call
 * streams one output cursor into a BorrowReader. The save call passes an action code, a numeric
 * code and its text, then returns the procedure's result message.
 */
using System;
using DAL;
using BelmeRa.Model.Authentication;
using BelmeRa.DAL;
using System.Data;
using System.Data.Common;
using BelmeRa.Model.Masters;

namespace BelmeRa.DAL.Masters
{
    public sealed class LetterReportMessageDAL : DALBase
    {
        public LetterReportMessageDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }

        public void GetReportMsgList(LetterReportMessageSC vLetterReportMessageSC, BorrowReader vBorrowReader)
        {
            DbCommand Command = null;
            try
            {
                Command = currentDatabase.GetStoredProcCommand(@"dpcdsl.pk_executequeryaddonutils.sp_getreportmsglist");
                DALDatabase.AddCursor(currentDatabase, Command, "cur_out_reportlist");
                // The list procedure receives no filter values, only the cursor to fill.
                DALDatabase.ExecuteReader(currentDatabase, Command, vBorrowReader);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (Command != null) Command.Dispose();
            }
        }

        /// <summary>
        /// An out parameter must be assigned on every path, so result is set to empty before the
        /// try block; the method never changes it afterwards.
        /// </summary>
        public string SaveReportMsgList(LetterReportMessageSC vLetterReportMessageSC, string vUact, out string result)
        {
            string OutMessage = string.Empty;
            DbCommand Command = null;
            result = string.Empty;
            try
            {
                Command = currentDatabase.GetStoredProcCommand(@"dpcdsl.pk_executequeryaddonutils.sp_savereportmsglist");
                DALDatabase.SetResult(currentDatabase, Command);
                currentDatabase.AddInParameter(Command, "icuact", DbType.String, vUact);
                currentDatabase.AddInParameter(Command, "iNCODE", DbType.Int32, vLetterReportMessageSC.NCODE);
                currentDatabase.AddInParameter(Command, "iCCODEDATA", DbType.String, vLetterReportMessageSC.CCODEDATA);
                currentDatabase.ExecuteNonQuery(Command);
                // On success the message comes from the procedure's result output. If an exception
                // is caught and SendException returns, the initial empty string is returned
                // instead.
                OutMessage = DALDatabase.GetResult(currentDatabase, Command);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (Command != null) Command.Dispose();
            }
            return OutMessage;
        }
    }
}
