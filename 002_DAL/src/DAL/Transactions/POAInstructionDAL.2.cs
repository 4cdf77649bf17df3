/*
 * Wraps two stored procedure calls for POA instruction screens. One loads lookup lists and
 * instruction details for a slip. The other imports instructions from a named CSV file. Both
 * methods follow the same order: build the command from the inherited currentDatabase, register
 * the result slot, bind inputs and output cursors, stream the cursors into the caller's
 * BorrowReader, and then read the result text. Neither method returns a value, so results reach
 * the caller through the reader and, for the details call, through fields written back onto the
 * passed POAInstructionSC.
 */
using System;
using System.Data;
using System.Data.Common;
using BelmeRa.Model.Transactions;
using BelmeRa.Model.Authentication;
using Microsoft.Practices.EnterpriseLibrary.Data;


namespace DAL.Transactions
{
    /// <summary>
    /// A sealed data-access class that uses the currentDatabase and CurrUserObj members inherited
    /// from DALBase; the constructor only hands the user object to the base.
    /// </summary>
    public sealed class POAInstructionDAL : DALBase
    {
        public POAInstructionDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }


        /// <summary>
        /// Loads instruction details for one slip of a firm and streams nine cursors into
        /// vBorrowReader. After execution it copies the two output strings into
        /// vPOAInstructionSC.CPOAID and CPOANAME, so callers should read those fields only after
        /// this method returns.
        /// </summary>
        public void GetPOAINstructionDetails(POAInstructionSC vPOAInstructionSC, string vIUACT, BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            string sResult = string.Empty;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_bodetails.sp_getpoarecs");
                DALDatabase.SetResult(currentDatabase, dbCommand);
                // String output parameters need an explicit size to receive a value, and 5000
                // characters is the room given to each of these.
                currentDatabase.AddOutParameter(dbCommand, "ocpoaid", DbType.String,5000);
                currentDatabase.AddOutParameter(dbCommand, "ocpoaname", DbType.String, 5000);
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vPOAInstructionSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCommand, "icuact", DbType.String, vIUACT);
                currentDatabase.AddInParameter(dbCommand, "inslipno", DbType.Int64, vPOAInstructionSC.NSLIPNO);
                // The option is always sent as an empty string from this method.
                currentDatabase.AddInParameter(dbCommand, "icoption", DbType.String, "");
                currentDatabase.AddInParameter(dbCommand, "infiletype", DbType.Int32, vPOAInstructionSC.NFILETYPE);
                currentDatabase.AddInParameter(dbCommand, "icheckinstwise", DbType.String, vPOAInstructionSC.CCHECKINSTWISE);
                currentDatabase.AddInParameter(dbCommand, "iconmktepayin", DbType.String, vPOAInstructionSC.CONMKTEPAYIN);
                // CSLIPNO is right-padded with spaces to at least four characters, so "7" is sent
                // as "7   " and "12345" is sent unchanged; a null CSLIPNO throws here, and the
                // catch block hands that exception to DALException.
                currentDatabase.AddInParameter(dbCommand, "icslipno", DbType.String, vPOAInstructionSC.CSLIPNO.PadRight(4));
                currentDatabase.AddInParameter(dbCommand, "ictransferoption", DbType.String, vPOAInstructionSC.CTRANSFEROPTION);
                // The financial year comes from the logged-in user, not from vPOAInstructionSC.
                currentDatabase.AddInParameter(dbCommand, "icurrentyear", DbType.String, CurrUserObj.CFINANCIALYEAR);
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_inst_mode");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_exchange");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_markettype");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_transferreason");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_instpaymode");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_relationship");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_bodetails");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_instdetails");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_holding");
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader, true);
                sResult = DALDatabase.GetResult(currentDatabase, dbCommand);
                // The output parameters are read only after the reader call has run the procedure
                // and filled them.
                vPOAInstructionSC.CPOAID = DALDatabase.GetValue(currentDatabase, dbCommand, "ocpoaid");
                vPOAInstructionSC.CPOANAME = DALDatabase.GetValue(currentDatabase, dbCommand, "ocpoaname");

            }
            catch (Exception ex)
            {
                //Rethrow the exception so that the LogFactory can catch the exception
                DALException.SendException(ex);
            }
            finally
            {
                // The command is disposed whether execution succeeded or failed; the null check
                // covers a failure inside GetStoredProcCommand itself.
                if (dbCommand != null) dbCommand.Dispose();
            }
        }

        /// <summary>
        /// Imports POA instructions from the file named by vFileName for the firm, with COPTION
        /// from the SC passed as the option. The two cursors, named for the imported and the failed
        /// rows, reach the caller only through vBorrowReader.
        /// </summary>
        public void GetImportPOAInstCSV(POAInstructionSC vPOAInstructionSC, string vFileName, BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            string sResult = string.Empty;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.sp_importpoainstcsv");
                DALDatabase.SetResult(currentDatabase, dbCommand);
                // Here the firm number is bound as Int64, while GetPOAINstructionDetails binds the
                // same value as Int32.
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int64, vPOAInstructionSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCommand, "icfilename", DbType.String,vFileName);
                currentDatabase.AddInParameter(dbCommand, "icoption", DbType.String, vPOAInstructionSC.COPTION);
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_instdata");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_instfailed");
                // The last argument is false here, where the details call passes true.
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader, false );
                sResult = DALDatabase.GetResult(currentDatabase, dbCommand);

            }
            catch (Exception ex)
            {
                //Rethrow the exception so that the LogFactory can catch the exception
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
        }

    }
}
