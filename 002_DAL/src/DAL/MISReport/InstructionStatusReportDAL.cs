/*
 * Reads the instruction status summary for a firm and issue date through the stored procedure
 * dpcdsl.pk_inststatus.sp_instsummary. Rows are delivered to the caller's BorrowReader instead of
 * being returned. The command is built on the base class's currentDatabase, given its inputs and
 * an output cursor, executed through DALDatabase.ExecuteReader, and disposed in finally. Errors go
 * to DALException.SendException.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.Sql;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Model;
using Model.MISReports;
using Model.Authentication;
using Model.Reports;
namespace DAL.MISReport
{
    public class InstructionStatusReportDAL : DALBase
    {
        #region CONSTRUCTOR
        public InstructionStatusReportDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #endregion

        #region PUBLIC METHODS
        public void GetInstructionStatusReportList(InstructionStatusReportSC vInstructionStatusReportSC, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand currentDataCommand = null;
            try
            {
                currentDataCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_inststatus.sp_instsummary");
                currentDatabase.AddInParameter(currentDataCommand, "infirmnumber", DbType.Int32, vInstructionStatusReportSC.NFIRMNUMBER);
                // The date is sent as text in day/month/year order with a two-digit day and month
                // and a four-digit year. In a .NET custom format the / is replaced by the current
                // culture's date separator, so the invariant culture is used to keep it a slash.
                currentDatabase.AddInParameter(currentDataCommand, "icdateofissue", DbType.String, vInstructionStatusReportSC.DFROMDATE.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
                // The cursor is added after the inputs and before ExecuteReader runs the command.
                DALDatabase.AddCursor(currentDatabase, currentDataCommand, "cur_out_instsummary");
                DALDatabase.ExecuteReader(currentDatabase, currentDataCommand, vBorrowReader, true);
            }
            catch (Exception exc)
            {
                DALException.SendException(exc);
            }
            finally
            {
                if (currentDataCommand != null) currentDataCommand.Dispose();
            }

        }

        public string InsertInstructionStatusReport(InstructionStatusReportSC vInstructionStatusReportSC)
        {
            DbCommand currentDataCommand = null;
            string vMessage = string.Empty;
            try
            {
                currentDataCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryaddonutils.sp_saveHideclientlist");
                DALDatabase.SetResult(currentDatabase, currentDataCommand);

                currentDatabase.AddInParameter(currentDataCommand, "infirmnumber", DbType.Int32, vInstructionStatusReportSC.NFIRMNUMBER);

            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (currentDataCommand != null) currentDataCommand.Dispose();
            }
            return vMessage;
        }

        #endregion
    }
}
