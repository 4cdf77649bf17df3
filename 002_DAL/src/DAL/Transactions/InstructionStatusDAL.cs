/*
 * Reads and exports instruction slip status through Oracle stored procedures in the
 * dpcdsl.pk_inststatus package. Each method builds a stored-procedure command on the inherited
 * currentDatabase and adds input parameters whose names must match the procedure's arguments. It
 * then either streams a ref cursor into the caller's BorrowReader or runs the procedure for its
 * effect only. GetInstructionStatus and ExportToExcelForInstructionStatus take the same search
 * criteria, the export adding a file name. GetInstructionStatusGrid filters by slip number, client
 * BO ID, dates and reconciliation status. Every method passes failures to
 * DALException.SendException and disposes its command in finally.
 */
using System;
using System.Data;
using System.Data.Common;
using Model;
using Model.Masters;
using Model.Authentication;
using Model.Transactions;

namespace DAL.Transactions
{
    /// <summary>
    /// This class Provides database opertaion related to Instruction Status window.
    /// </summary>
    public sealed class InstructionStatusDAL : DALBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="vCurrUserObj">UserSC</param>
        public InstructionStatusDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// This method gets Instruction Status.
        /// </summary>
        /// <param name="?">InstructionStatusSC</param>
        public void GetInstructionStatus(InstructionStatusSC vInstructionStatusSC, string ICUSER, string ICFINYEAR, BorrowReader vBorrowReader)
        {
            // Declared outside try and set to null so the finally block can tell whether a command
            // was ever created, since GetStoredProcCommand can fail before the assignment.
            DbCommand lvDbCommand = null;
            try
            {
                lvDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_inststatus.sp_instslips");
                
                currentDatabase.AddInParameter(lvDbCommand, "NFIRMNUMBER", DbType.Int32, vInstructionStatusSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(lvDbCommand, "ICOPTION", DbType.String, vInstructionStatusSC.ICOPTION);
                currentDatabase.AddInParameter(lvDbCommand, "ICINSTATUS", DbType.String, vInstructionStatusSC.ICINSTATUS);
                // Dates reach the procedure as text, not as DbType.Date. The '/' in the pattern is
                // the current culture's date separator, so with a slash culture day 5 of month 3
                // becomes 05/03/ followed by the four-digit year.
                currentDatabase.AddInParameter(lvDbCommand, "ICFROMDATE", DbType.String, vInstructionStatusSC.ICFROMDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(lvDbCommand, "ICTODATE", DbType.String, vInstructionStatusSC.ICTODATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(lvDbCommand, "ICPOA", DbType.String, vInstructionStatusSC.ICPOA);
                // User name and financial year come from the caller rather than from the criteria
                // object and are passed unchanged.
                currentDatabase.AddInParameter(lvDbCommand, "ICUSER", DbType.String, ICUSER);
                currentDatabase.AddInParameter(lvDbCommand, "ICFINYEAR", DbType.String, ICFINYEAR);
                // The cursor declaration text is handed to DALDatabase.AddCursor, and the rows
                // that cursor yields are what ExecuteReader feeds into vBorrowReader.
                DALDatabase.AddCursor(currentDatabase, lvDbCommand, "cur_out_instslips out sys_refcurso");

                // Results come back through vBorrowReader instead of a return value, so the caller
                // reads rows from the object it passed in.
                DALDatabase.ExecuteReader(currentDatabase, lvDbCommand, vBorrowReader, true);
            }
            catch (Exception lvExp)
            {
                DALException.SendException(lvExp);
            }
            finally
            {
                if (lvDbCommand != null)
                    lvDbCommand.Dispose();
            }
        }

        /// <summary>
        /// This method gets Instruction Status grid.
        /// </summary>
        /// <param name="?">InstructionStatusDetailsSC</param>
        public void GetInstructionStatusGrid(InstructionStatusDetailsSC vInstructionStatusDetailsSC, BorrowReader vBorrowReader)
        {
            DbCommand lvDbCommand = null;
            try
            {
                lvDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_inststatus.sp_slipdetails");

                currentDatabase.AddInParameter(lvDbCommand, "NFIRMNUMBER", DbType.Int32, vInstructionStatusDetailsSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(lvDbCommand, "ICHELPOPTION", DbType.String, vInstructionStatusDetailsSC.ICHELPOPTION);
                // Unlike GetInstructionStatus, the date criteria are passed as held on the
                // criteria object, with no dd/MM/yyyy formatting here.
                currentDatabase.AddInParameter(lvDbCommand, "ICFROMDATE", DbType.String, vInstructionStatusDetailsSC.ICFROMDATE);
                currentDatabase.AddInParameter(lvDbCommand, "ICTODATE", DbType.String, vInstructionStatusDetailsSC.ICTODATE);
                currentDatabase.AddInParameter(lvDbCommand, "IRECOSTATUS", DbType.String, vInstructionStatusDetailsSC.IRECOSTATUS);
                currentDatabase.AddInParameter(lvDbCommand, "ISLIPNO", DbType.String, vInstructionStatusDetailsSC.ISLIPNO);
                currentDatabase.AddInParameter(lvDbCommand, "ICCLIENTBOID", DbType.String, vInstructionStatusDetailsSC.ICCLIENTBOID);
                currentDatabase.AddInParameter(lvDbCommand, "ICSLIPNO", DbType.String, vInstructionStatusDetailsSC.ICSLIPNO);
                currentDatabase.AddInParameter(lvDbCommand, "ICALLEDFROM", DbType.String, vInstructionStatusDetailsSC.ICALLEDFROM);
                
                // This cursor is declared with a type from the pk_slipreco package, although the
                // procedure itself is in pk_inststatus.
                DALDatabase.AddCursor(currentDatabase, lvDbCommand, "cslipdetails out pk_slipreco.cslipdetails");

                DALDatabase.ExecuteReader(currentDatabase, lvDbCommand, vBorrowReader, true);
            }
            catch (Exception lvExp)
            {
                DALException.SendException(lvExp);
            }
            finally
            {
                if (lvDbCommand != null)
                    lvDbCommand.Dispose();
            }
        }

        /// <summary>
        /// This method exports Instruction Status to an Excel file.
        /// </summary>
        /// <param name="?">InstructionStatusSC</param>
        public void ExportToExcelForInstructionStatus(InstructionStatusSC vInstructionStatusSC, string vUserName, string vFinancialYear, string vCEXPORTFILENAME)
        {
            DbCommand lvDbCommand = null;
            try
            {
                lvDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_inststatus.sp_instslipsexcel");

                // These parameter names are lower case with i and ic prefixes, unlike those sent
                // to sp_instslips, and each must still match the export procedure's argument name.
                currentDatabase.AddInParameter(lvDbCommand, "infirmnumber", DbType.Int32, vInstructionStatusSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(lvDbCommand, "icoption", DbType.String, vInstructionStatusSC.ICOPTION);
                currentDatabase.AddInParameter(lvDbCommand, "icinstatus", DbType.String, vInstructionStatusSC.ICINSTATUS);
                currentDatabase.AddInParameter(lvDbCommand, "icfromdate", DbType.String, vInstructionStatusSC.ICFROMDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(lvDbCommand, "ictodate", DbType.String, vInstructionStatusSC.ICTODATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(lvDbCommand, "icpoa", DbType.String, vInstructionStatusSC.ICPOA);
                currentDatabase.AddInParameter(lvDbCommand, "icuser", DbType.String, vUserName);
                currentDatabase.AddInParameter(lvDbCommand, "icfinyear", DbType.String, vFinancialYear);
                // The file name is only handed to the procedure, and this method opens or writes
                // no file itself.
                currentDatabase.AddInParameter(lvDbCommand, "icexportfilename", DbType.String, vCEXPORTFILENAME);

                // Run for its effect only: no cursor is added and nothing is read back, so nothing
                // is returned to the caller.
                currentDatabase.ExecuteNonQuery(lvDbCommand);
            }
            catch (Exception lvExp)
            {
                DALException.SendException(lvExp);
            }
            finally
            {
                if (lvDbCommand != null)
                    lvDbCommand.Dispose();
            }
        }
    }
}
