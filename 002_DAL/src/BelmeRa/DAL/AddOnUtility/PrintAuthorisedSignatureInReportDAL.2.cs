/*
 * Reads the list of reports and their signature settings for a firm, and saves which authorised
 * signatory, scan flag and file name a firm's reports use. The read fills the caller's reader with
 * two cursors, report list first and signature rows second. The save returns the text read by
 * DALDatabase.GetResult after the procedure runs.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;

using BelmeRa.Model.Authentication;
using DAL;

namespace BelmeRa.DAL.AddOnUtility

{
    public sealed class PrintAuthorisedSignatureInReportDAL : DALBase
    {
        public PrintAuthorisedSignatureInReportDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {


        }

        #region Print Authorised Signature

        /// <summary>
        /// Only the firm number is sent. The command is disposed right after ExecuteReader returns,
        /// so the reader must be consumed within that call.
        /// </summary>
        public void GetReportInfoForAuthorisedSign(int vFirmNumber, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;
 
            try
            {
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryaddonutils.sp_getreportlist");
                currentDatabase.AddInParameter(cmd, "InFirmNumber", DbType.Int32, vFirmNumber);
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_reportlist");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_report_sign");

                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
            }
        }

        /// <summary>
        /// All five values go to the procedure as given. The returned text stays empty if the catch
        /// path runs and control comes back from SendException.
        /// </summary>
        public string SaveAuthorisedSignatureInReport(int vFirmNumber, string vUact, string vAuthorisedSignatory, string vIsSignImgScan, string vFileName)
        {
            DbCommand cmd = null;
            string result = string.Empty;

            try
            {
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_authorisedsignatory.sp_setreportsignature");
                // Called before any input is added, and paired with the GetResult call on this
                // same command after execution.
                DALDatabase.SetResult(currentDatabase, cmd);
                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int32, vFirmNumber);
                currentDatabase.AddInParameter(cmd, "icuact", DbType.String, vUact);
                currentDatabase.AddInParameter(cmd, "icauthorsiedsignatory", DbType.String, vAuthorisedSignatory);
                currentDatabase.AddInParameter(cmd, "icscan", DbType.String, vIsSignImgScan);
                currentDatabase.AddInParameter(cmd, "icfilename", DbType.String, vFileName);

                currentDatabase.ExecuteNonQuery(cmd);

                result = DALDatabase.GetResult(currentDatabase, cmd);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
            }

            return result;
        }

        #endregion
    }
}
