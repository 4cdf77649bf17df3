/*
 * Lists and saves report message entries through two stored procedures. GetReportMsgList runs the
 * list query for one firm and hands its single cursor to the caller's reader. SaveReportMsgList
 * sends vUact with one code and its text, and returns the message read back from the command. Each
 * method owns its command and disposes it in finally, so no state is shared between calls.
 */
using DAL;
using Model.Masters;
using System;
using System.Data;
using System.Data.Common;

namespace BelmeRa.DAL.Masters
{
   public sealed class LetterReportMessageDAL : DALBase
    {
        #region Constructor

        public LetterReportMessageDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }

        #endregion

        #region Methods

        public void GetReportMsgList(LetterReportMessageSC vLetterReportMessageSC, BorrowReader vBorrowReader)
        {            
            DbCommand vCmd = null;
            try
            {                
                vCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryaddonutils.sp_getreportmsglist");                
                // The firm number is sent as Int16, so its value must lie between -32768 and
                // 32767.
                currentDatabase.AddInParameter(vCmd, "infirmnumber", System.Data.DbType.Int16, vLetterReportMessageSC.NFIRMNUMBER);                
                DALDatabase.AddCursor(currentDatabase, vCmd, "cur_out_reportlist");                
                DALDatabase.ExecuteReader(currentDatabase, vCmd, vBorrowReader);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vCmd != null)
                    vCmd.Dispose();
            }
        }

        public string SaveReportMsgList(LetterReportMessageSC vLetterReportMessageSC, string vUact, out string result)
        {
            string vResult = string.Empty;
            DbCommand vCmd = null;
            // The out parameter is set before the try because C# requires it to be assigned on
            // every return path, including one that comes back through the catch block.
            result = string.Empty;
            try
            {
                vCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryaddonutils.sp_savereportmsglist");
                // SetResult is called before the inputs are added, and GetResult only after
                // ExecuteNonQuery, because values a procedure writes back reach the command only
                // once it has run.
                DALDatabase.SetResult(currentDatabase, vCmd);

                currentDatabase.AddInParameter(vCmd, "icuact", System.Data.DbType.String, vUact);

                currentDatabase.AddInParameter(vCmd, "iNCODE", System.Data.DbType.Int32, vLetterReportMessageSC.NCODE);
                currentDatabase.AddInParameter(vCmd, "iCCODEDATA", System.Data.DbType.String, vLetterReportMessageSC.CCODEDATA);

                currentDatabase.ExecuteNonQuery(vCmd);
                vResult = DALDatabase.GetResult(currentDatabase, vCmd);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vCmd != null)
                    vCmd.Dispose();
            }
            return vResult;
        }
               
        #endregion
    }
}
