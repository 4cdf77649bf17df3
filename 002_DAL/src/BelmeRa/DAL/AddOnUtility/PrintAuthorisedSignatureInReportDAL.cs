/*
 * Reads and writes the signature settings used when one firm's reports are printed, through two
 * stored procedures. GetReportInfoForAuthorisedSign sends the firm number and streams two cursors,
 * the report list and the report signature rows, into the caller's BorrowReader.
 * SaveAuthorisedSignatureInReport sends one signatory choice with its scan flag and file name, and
 * returns the procedure's result text. The two methods share no state beyond the database held by
 * the base class; each builds, runs and disposes its own command.
 */
using System;
using System.Data.Common;
using System.Data;
using TelraVio;
using Model.Authentication;
using DAL;

namespace BelmeRa.DAL.AddOnUtility
{
    public sealed class PrintAuthorisedSignatureInReportDAL: global::DAL.DALBase
    {
        public PrintAuthorisedSignatureInReportDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }


        public void GetReportInfoForAuthorisedSign(int vFirmNumber, BorrowReader vBorrowReader)
        {
            //sp_getreportlist
            DbCommand dbCommand = null;
            try{
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryaddonutils.sp_getreportlist");
                currentDatabase.AddInParameter(dbCommand, "InFirmNumber", DbType.Int32, vFirmNumber);
                // Both cursors are registered on one command, so a single call fills the reader
                // with the report list and the signature rows.
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_reportlist");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_report_sign");
                // Rows are pushed into the caller's BorrowReader rather than returned, so the
                // method has no return value.
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader,true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
        }

        public string SaveAuthorisedSignatureInReport(int vFirmNumber, string vUact, string vAuthorisedSignatory,
            string vIsSignImgScan, string vFileName)
        {
            DbCommand dbCommand = null;
            string vRetValue = string.Empty;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_authorisedsignatory.sp_setreportsignature");
                // SetResult is applied to the command before the in-parameters are added, and
                // GetResult reads from that same command after ExecuteNonQuery has run.
                DALDatabase.SetResult(currentDatabase, dbCommand);
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vFirmNumber);
                currentDatabase.AddInParameter(dbCommand, "icuact", DbType.String, vUact);
                currentDatabase.AddInParameter(dbCommand, "icauthorsiedsignatory", DbType.String, vAuthorisedSignatory);
                // vIsSignImgScan is bound as plain text under the name icscan, with no conversion
                // here.
                currentDatabase.AddInParameter(dbCommand, "icscan", DbType.String, vIsSignImgScan);
                currentDatabase.AddInParameter(dbCommand, "icfilename", DbType.String, vFileName);

                currentDatabase.ExecuteNonQuery(dbCommand);
                vRetValue = DALDatabase.GetResult(currentDatabase, dbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
            // Still string.Empty unless the procedure ran and GetResult completed.
            return vRetValue;
        }


    }
}
