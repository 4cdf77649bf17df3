/*
 * Handles revoking instructions. GetInstructionRevokeDetails and GetTotalSlipDetails send their
 * filters to procedures and pass the results into the caller's BorrowReader. ValidateSlipNo counts
 * matching serial rows with direct SQL and returns the count. SaveInstructionRevoke first checks
 * the current user's role through TelraVio.ValidateConnection, then runs the revoke procedure for
 * a file and returns its result text. Only the save path performs a role check, and each method
 * creates and disposes its own command.
 */
using System;
using System.Data;
using System.Data.Common;
using TelraVio;

using BelmeRa.DAL;
using BelmeRa.Model;
using BelmeRa.Model.Transactions;
using BelmeRa.Model.Authentication;

namespace DAL.Transactions
{
    public sealed class InstructionRevokeDAL : DALBase
    {
        public InstructionRevokeDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// Lists instructions for the firm and file type through the single cur_out_instrevoke
        /// cursor into vBorrowReader.
        /// </summary>
        public void GetInstructionRevokeDetails(int vFirmnumber, int vFiletype, BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;

            try
            {

                cmd = currentDatabase.GetStoredProcCommand("DPCDSL.PK_INTERNALREJECTION.sp_getinstrevoke");
              
                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int32, vFirmnumber);
                currentDatabase.AddInParameter(cmd, "infiletype", DbType.Int32, vFiletype);

                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_instrevoke");

                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
        }

        /// <summary>
        /// The slip is identified by both its numeric serial and its text slip number, and the
        /// totals arrive through the cur_total_slips cursor.
        /// </summary>
        public void GetTotalSlipDetails(int vFirmnumber, long vSlipNo, string vSlipNoChar, int vFiletype, BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;

            try
            {
                cmd = currentDatabase.GetStoredProcCommand("DPCDSL.PK_INTERNALREJECTION.sp_getsliptotal");

                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int32, vFirmnumber);
                currentDatabase.AddInParameter(cmd, "infiletype", DbType.Int32, vFiletype);
                currentDatabase.AddInParameter(cmd, "inserialno", DbType.Int64, vSlipNo);
                currentDatabase.AddInParameter(cmd, "icslipno", DbType.String, vSlipNoChar);
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_total_slips");

                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
        }

        /// <summary>
        /// Returns how many TBLCDSLSERIAL rows match the firm, numeric serial and text slip number,
        /// so 0 means no such slip. It also returns 0 if SendException returns instead of throwing.
        /// </summary>
        public int ValidateSlipNo(int vFirmnumber, long vNewSlipNo, string vSlipNoChar)
        {
            int x = 0;
            DbCommand cmd = null;

            try
            {
                // The firm and numeric serial are formatted into the SQL text, while the text slip
                // number is bound separately as the :cslipno parameter.
                cmd = currentDatabase.GetSqlStringCommand(string.Format(@"select count(*) from TBLCDSLSERIAL where TBLCDSLSERIAL.nfirmnumber={0} and TBLCDSLSERIAL.nserialno={1} and TBLCDSLSERIAL.cslipno=:cslipno", vFirmnumber, vNewSlipNo));
                // A null slip text is sent as DBNull.Value. In SQL a comparison with NULL is never
                // true, so the count is then 0 even when the numeric serial exists.
                currentDatabase.AddInParameter(cmd, "cslipno", DbType.String, (object)vSlipNoChar ?? DBNull.Value);

                x = DALDatabase.ExecuteScalarInt(currentDatabase, cmd);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
            return x;
        }

        /// <summary>
        /// Checks the user's role before calling the revoke procedure with the firm, action code,
        /// file type and file name. It returns the procedure's result text, or null if an exception
        /// is handed to SendException and control returns.
        /// </summary>
        public string SaveInstructionRevoke(InstructionRevokeParamSC vInstructionRevokeParamSC)
        {
            DbCommand Cmd = null;
            string value = null;
            try
            {                
                //Added for validating roles
                TelraVio.ValidateConnection val = new TelraVio.ValidateConnection();
                // The role check runs on currentDatabase using the form key and the current login
                // name. Any reply other than "OK" is passed, with its text, to
                // DALException.SendMessage. If that throws, the catch below hands the exception to
                // SendException and the revoke procedure never runs.
                val.OraConnection = this.currentDatabase;
                string chkform = val.checkRoles("CDSLINTSLIPREVOKE", this.CurrUserObj.LoginName, 0);
                if (chkform != "OK") DALException.SendMessage(chkform);  
              
                Cmd = currentDatabase.GetStoredProcCommand("DPCDSL.PK_INTERNALREJECTION.sp_instructionrevoke");

                DALDatabase.SetResult(currentDatabase, Cmd);

                currentDatabase.AddInParameter(Cmd, "infirmnumber", DbType.Int32, vInstructionRevokeParamSC.FirmNumber);
                currentDatabase.AddInParameter(Cmd, "icuact", DbType.String, vInstructionRevokeParamSC.ICUACT);
                currentDatabase.AddInParameter(Cmd, "infiletype", DbType.Int32, vInstructionRevokeParamSC.FileType);
                currentDatabase.AddInParameter(Cmd, "icfilename", DbType.String, vInstructionRevokeParamSC.FileName);
                // The file directory is always sent as an empty string, so only FileName
                // identifies the file.
                currentDatabase.AddInParameter(Cmd, "icfiledirectory", DbType.String, "");

                currentDatabase.ExecuteNonQuery(Cmd);
                // The result is read after ExecuteNonQuery, through the result that SetResult
                // prepared on the command.
                value = DALDatabase.GetResult(currentDatabase, Cmd);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (Cmd != null) Cmd.Dispose();
            }
            return value;
        }
    }
}
