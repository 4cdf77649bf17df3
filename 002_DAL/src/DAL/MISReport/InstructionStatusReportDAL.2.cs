/*
 * Reads the instruction summary for a firm and issue date through the stored procedure
 * dpcdsl.pk_inststatus.sp_instsummary. Its rows come back through an output cursor and are
 * streamed to a caller-supplied BorrowReader instead of being returned. The command is created,
 * given its input parameters and cursor, executed, and disposed in a finally block. Exceptions are
 * logged by DALException and not rethrown.
 */
using System;
using System.Data;
using System.Data.Common;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.MISReports;
namespace DAL.MISReport
{
    public class InstructionStatusReportDAL:DALBase
    {

        #region Constructor

        public InstructionStatusReportDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// get instruction summary data
        /// </summary>
        /// <param name="vInstructionStatusReportSC">Model Instruction Status Report</param>
        /// <param name="vBorrowReader">Reader callback</param>
        public void GetInstructionStatusReportList(InstructionStatusReportSC vInstructionStatusReportSC,
            BorrowReader vBorrowReader)
        {
            DbCommand vCmdSelect = null;
            try
            {
                // get the procedure for specific operator about instruction summary
                vCmdSelect = currentDatabase.GetStoredProcCommand("dpcdsl.pk_inststatus.sp_instsummary");
                currentDatabase.AddInParameter(vCmdSelect, "infirmnumber", DbType.Int32, vInstructionStatusReportSC.NFIRMNUMBER);
                // The issue date is sent as dd/MM/yyyy text, so any time of day on DFROMDATE is
                // dropped and the procedure receives a day-first date string.
                currentDatabase.AddInParameter(vCmdSelect, "icdateofissue", DbType.String, vInstructionStatusReportSC.DFROMDATE.ToString("dd/MM/yyyy"));

                // The output cursor is added after the input parameters. Its name,
                // cur_out_instsummary, identifies the procedure's result cursor for the reader.
                DALDatabase.AddCursor(currentDatabase, vCmdSelect, "cur_out_instsummary");

                DALDatabase.ExecuteReader(currentDatabase, vCmdSelect, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                // After an error the reader may never be called, and the caller receives no other
                // signal.
                DALException.SendException(ex);
            }
            finally
            {
                if (vCmdSelect != null) vCmdSelect.Dispose();
            }
        }

        public string InsertInstructionStatusReport(InstructionStatusReportSC vInstructionStatusReportSC)
        {
            DbCommand vCmdInsert = null;
            string cErrorMessage = string.Empty;

            try
            {
                vCmdInsert = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryaddonutils.sp_saveHideclientlist");

                DALDatabase.SetResult(currentDatabase, vCmdInsert);

                currentDatabase.AddInParameter(vCmdInsert, "infirmnumber", DbType.Int32, vInstructionStatusReportSC.NFIRMNUMBER);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vCmdInsert != null)
                {
                    vCmdInsert.Dispose();
                }
            }

            return cErrorMessage;
        }

        #endregion
    }
}
