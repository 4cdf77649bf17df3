/*
 * Loads everything the power-of-attorney instruction screen needs for one slip in a single call to
 * sp_getpoarecs. Nine cursors of lookup lists, BO details, instruction details and holdings go to
 * the caller's BorrowReader. The POA id and name come back as output parameters and are written
 * onto the passed POAInstructionSC. The financial year is taken from the current user, not from
 * the request.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;

using Model;
using Model.Transactions;

namespace DAL.Transactions
{
    public sealed class POAInstructionDAL: DALBase
    {
        public POAInstructionDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        /// <summary>
        /// Fills vBorrowReader and changes vPOAInstructionSC in place; nothing is returned. The
        /// option input is always an empty string.
        /// </summary>
        public void GetPOAINstructionDetails(POAInstructionSC vPOAInstructionSC, string vIUACT, BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            string cResult = string.Empty;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_bodetails.sp_getpoarecs");
                DALDatabase.SetResult(currentDatabase, dbCommand);

                currentDatabase.AddOutParameter(dbCommand, "ocpoaid", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommand, "ocpoaname", DbType.String, 5000);

                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vPOAInstructionSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCommand, "icuact", DbType.String, vIUACT);
                currentDatabase.AddInParameter(dbCommand, "inslipno", DbType.Int64, vPOAInstructionSC.NSLIPNO);
                currentDatabase.AddInParameter(dbCommand, "icoption", DbType.String, "");
                currentDatabase.AddInParameter(dbCommand, "infiletype", DbType.Int32, vPOAInstructionSC.NFILETYPE);
                currentDatabase.AddInParameter(dbCommand, "icheckinstwise", DbType.String, vPOAInstructionSC.CCHECKINSTWISE);
                currentDatabase.AddInParameter(dbCommand, "iconmktepayin", DbType.String, vPOAInstructionSC.CONMKTEPAYIN);
                // PadRight(4) pads the text slip number with trailing spaces to at least four
                // characters, so 12 becomes 12 followed by two spaces; longer values pass
                // unchanged. A null CSLIPNO throws before the command runs.
                currentDatabase.AddInParameter(dbCommand, "icslipno", DbType.String, vPOAInstructionSC.CSLIPNO.PadRight(4));
                currentDatabase.AddInParameter(dbCommand, "ictransferoption", DbType.String, vPOAInstructionSC.CTRANSFEROPTION);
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
                cResult = DALDatabase.GetResult(currentDatabase, dbCommand);
                // The output values are read only after ExecuteReader has run the procedure, and
                // they overwrite whatever CPOAID and CPOANAME held before.
                vPOAInstructionSC.CPOAID = DALDatabase.GetValue(currentDatabase, dbCommand, "ocpoaid");
                vPOAInstructionSC.CPOANAME = DALDatabase.GetValue(currentDatabase, dbCommand, "ocpoaname");
            }
            catch (Exception vEx)
            {
                DAL.DALException.SendException(vEx);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();

            }
        }
    }
}
