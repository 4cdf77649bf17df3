/*
 * Runs the stored procedures behind the instruction status screens and their Excel export, using
 * the DALBase database tied to the current user. The two query methods bind criteria from a search
 * object, add one output cursor and stream its rows into the caller's BorrowReader. The export
 * method binds the same criteria plus a file name and runs the procedure without reading rows.
 * Every method creates its own command, hands any exception to DALException.SendException and
 * disposes the command in finally, so no command is shared between calls.
 */
using System;
using System.Data;
using System.Data.Common;
using BelmeRa.Model;
using TelraVio;
using Microsoft.Practices.EnterpriseLibrary.Data;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Transactions;


namespace DAL.Transactions
{
    public sealed class InstructionStatusDAL : DALBase
    {

        #region Constructor

        public InstructionStatusDAL(UserSC vCurrUserObj) : base (vCurrUserObj)
        {
        }

        #endregion


        /// <summary>
        /// Lists instruction slips for the criteria in vInstructionStatusSC. User and financial
        /// year arrive as separate arguments, not from the criteria object. The rows are not
        /// returned; they go into vBorrowReader.
        /// </summary>
        public void GetInstructionStatus(InstructionStatusSC vInstructionStatusSC, string ICUSER, string ICFINYEAR, BorrowReader vBorrowReader)
        {
            // Starts as null so that finally only disposes a command that was actually created; a
            // failure inside GetStoredProcCommand leaves it null.
            DbCommand dbCommand = null;

            try
            {


                // A status of exactly "*" selects the summary procedure and any other value the
                // per-slip procedure. Both receive the same parameters and the same cursor, so the
                // caller reads either result through one path.
                if (vInstructionStatusSC.ICINSTATUS == "*")
                    dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_inststatus.sp_instsummaryslips");
                else
                    dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_inststatus.sp_instslips");
                currentDatabase.AddInParameter(dbCommand, "NFIRMNUMBER", DbType.Int32, vInstructionStatusSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCommand, "ICOPTION", DbType.String, vInstructionStatusSC.ICOPTION);
                currentDatabase.AddInParameter(dbCommand, "ICINSTATUS", DbType.String, vInstructionStatusSC.ICINSTATUS);
                // The custom "dd/MM/yyyy" pattern is used with the current culture here, so each
                // '/' becomes that culture's date separator; the procedure receives the dates as
                // text, not as date values.
                currentDatabase.AddInParameter(dbCommand, "ICFROMDATE", DbType.String, vInstructionStatusSC.ICFROMDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(dbCommand, "ICTODATE", DbType.String, vInstructionStatusSC.ICTODATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(dbCommand, "ICPOA", DbType.String, vInstructionStatusSC.ICPOA);
                currentDatabase.AddInParameter(dbCommand, "ICUSER", DbType.String, ICUSER);
                currentDatabase.AddInParameter(dbCommand, "ICFINYEAR", DbType.String, ICFINYEAR);
                // Registers the output cursor before execution; ExecuteReader then reads from it
                // into vBorrowReader.
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_instslips out sys_refcurso");
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader, true);


            }
            catch (Exception ex)
            {
                // Any failure, including a null criteria object, ends up here; if SendException
                // returns instead of throwing, the caller gets no rows and no error.
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
        }


        /// <summary>
        /// Loads the detail rows for one slip or selection into vBorrowReader, using the separate
        /// details criteria object and no user or year arguments.
        /// </summary>
        public void GetInstructionStatusGrid(InstructionStatusDetailsSC vInstructionStatusDetailsSC,  BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;

            try
            {


                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_inststatus.sp_slipdetails");
               
                       currentDatabase.AddInParameter(dbCommand, "NFIRMNUMBER", DbType.Int32, vInstructionStatusDetailsSC.NFIRMNUMBER);
                       currentDatabase.AddInParameter(dbCommand, "ICHELPOPTION", DbType.String, vInstructionStatusDetailsSC.ICHELPOPTION);
                       // Unlike the other two methods, the from and to dates are bound without
                       // explicit dd/MM/yyyy formatting, so they reach the procedure in whatever
                       // form the criteria object holds them.
                       currentDatabase.AddInParameter(dbCommand, "ICFROMDATE", DbType.String, vInstructionStatusDetailsSC.ICFROMDATE);
                       currentDatabase.AddInParameter(dbCommand, "ICTODATE", DbType.String, vInstructionStatusDetailsSC.ICTODATE);
                       currentDatabase.AddInParameter(dbCommand, "IRECOSTATUS", DbType.String, vInstructionStatusDetailsSC.IRECOSTATUS);
                       currentDatabase.AddInParameter(dbCommand, "ISLIPNO", DbType.String, vInstructionStatusDetailsSC.ISLIPNO);

                    currentDatabase.AddInParameter(dbCommand, "ICCLIENTBOID", DbType.String, vInstructionStatusDetailsSC.ICCLIENTBOID);
                    currentDatabase.AddInParameter(dbCommand, "ICSLIPNO", DbType.String, vInstructionStatusDetailsSC.ICSLIPNO);
                    currentDatabase.AddInParameter(dbCommand, "ICALLEDFROM", DbType.String, vInstructionStatusDetailsSC.ICALLEDFROM);

                // The cursor text names a package cursor type that must match the procedure's
                // declaration, or execution fails and the error goes to SendException.
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cslipdetails out pk_slipreco.cslipdetails");
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader, true);


            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
        }


        /// <summary>
        /// Asks the database to build an export under vCEXPORTFILENAME from the same criteria as
        /// GetInstructionStatus, with the dates formatted the same way. Nothing is read back: the
        /// output, if any, is produced on the database side.
        /// </summary>
        public void ExportToExcelForInstructionStatus(InstructionStatusSC vInstructionStatusSC, string vUserName, string vFinancialYear, string vCEXPORTFILENAME)
        {
            DbCommand dbCommand = null;

            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_inststatus.sp_instslipsexcel");

                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vInstructionStatusSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCommand, "icoption", DbType.String, vInstructionStatusSC.ICOPTION);
                currentDatabase.AddInParameter(dbCommand, "icinstatus", DbType.String, vInstructionStatusSC.ICINSTATUS);
                currentDatabase.AddInParameter(dbCommand, "icfromdate", DbType.String, vInstructionStatusSC.ICFROMDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(dbCommand, "ictodate", DbType.String, vInstructionStatusSC.ICTODATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(dbCommand, "icpoa", DbType.String, vInstructionStatusSC.ICPOA);
                currentDatabase.AddInParameter(dbCommand, "icuser", DbType.String, vUserName);
                currentDatabase.AddInParameter(dbCommand, "icfinyear", DbType.String, vFinancialYear);
                currentDatabase.AddInParameter(dbCommand, "icexportfilename", DbType.String, vCEXPORTFILENAME);

                // ExecuteNonQuery is used because no cursor is registered and the procedure
                // returns no rows to this process.
                currentDatabase.ExecuteNonQuery(dbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
        }




    }

}
