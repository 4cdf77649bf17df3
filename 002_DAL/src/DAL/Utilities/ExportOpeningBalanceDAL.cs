/*
 * Carries opening balances into a new financial year through dpcdsl stored procedures.
 * GetBalAdjAcct loads the adjustment account choices for the user's current financial year.
 * GetExportOpeningBalance runs the transfer, streams its cursor to a BorrowReader and returns a
 * result text. SaveExportOpeningBalance first checks the OPBALOTHERS role, then runs the
 * import/export procedure and returns its result text. Every method builds its command on the
 * shared currentDatabase, passes failures to DALException.SendException and disposes the command
 * in finally.
 */
using DAL;
using Model;
using Model.Authentication;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace DAL.Utilities
{
    public sealed class ExportOpeningBalanceDAL : DALBase
    {
        public ExportOpeningBalanceDAL(UserSC vCurrUserObj) : base(vCurrUserObj) { }

        /// <summary>
        /// Returns the transfer's result text and also hands the opening balance rows to
        /// vBorrowReader; the result is empty if the call fails and the catch returns.
        /// </summary>
        public string GetExportOpeningBalance(int vFirmNumber, string vIUACT, string vICOLDFINYEAR,
                                     string vICDIRECTORY, string vICNEWFINYEAR, string vICBALADJACCT,  BorrowReader vBorrowReader)
        {
            #region Declaration
            DbCommand cmd = null;
            string VGetResult = string.Empty;
            #endregion
            try
            {
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.sp_opbaltrf");
                DALDatabase.SetResult(currentDatabase, cmd);
                // The parameter is declared Int16 here, so the firm number must lie between -32768
                // and 32767 to fit it.
                currentDatabase.AddInParameter(cmd, "INFIRMNUMBER", DbType.Int16, vFirmNumber);
                currentDatabase.AddInParameter(cmd, "IUACT", DbType.String, vIUACT);
                currentDatabase.AddInParameter(cmd, "ICOLDFINYEAR", DbType.String, vICOLDFINYEAR);
                currentDatabase.AddInParameter(cmd, "ICDIRECTORY", DbType.String, vICDIRECTORY);
                currentDatabase.AddInParameter(cmd, "ICNEWFINYEAR", DbType.String, vICNEWFINYEAR);
                currentDatabase.AddInParameter(cmd, "ICBALADJACCT", DbType.String, vICBALADJACCT);
                 DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_openingbal out sys_refcursor");
                // GetResult is read only after the reader has been executed, from the same command
                // that SetResult prepared.
                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader, true);
                VGetResult = DALDatabase.GetResult(currentDatabase, cmd);
            }
            catch (Exception Ex)
            {
                DALException.SendException(Ex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
            }
            return VGetResult;
        }
        /// <summary>
        /// Always returns a list. It holds one element, the procedure's output value ocresult, or
        /// it is empty if the call fails before that value is added.
        /// </summary>
        public List<string> GetBalAdjAcct(int vFirmNumber,   BorrowReader vBorrowReader)
        {
            #region Declaration
            DbCommand cmd = null;
            List<string> List = new List<string>();
            #endregion
            try
            {
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_getadjestacopbaltrfnew");
                DALDatabase.SetResult(currentDatabase, cmd);
                currentDatabase.AddInParameter(cmd, "INFIRMNUMBER", DbType.Int16, vFirmNumber);
                // The financial year comes from the logged-in user object rather than from a
                // parameter.
                currentDatabase.AddInParameter(cmd, "ICFINANCYEAR", DbType.String,  CurrUserObj.CFINANCIALYEAR);
                // Four cursors are registered in order; their rows reach the caller through
                // vBorrowReader.
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_first_table");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_second_table");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_third_table");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_forth_table");
                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader,true);
                // The "ocresult" output is read after execution, and only when no exception was
                // raised earlier.
                List.Add(DALDatabase.GetValue(currentDatabase, cmd, "ocresult"));
            }
            catch (Exception Ex)
            {
                DALException.SendException(Ex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
            }
            return List;
        }
        /// <summary>
        /// Runs the opening balance import/export with no cursor and returns the procedure's result
        /// text; the result is empty if the call fails and the catch returns.
        /// </summary>
        public string SaveExportOpeningBalance(int vFirmNumber, string vIUACT, string vICFILENAME, string vICDIRECTORY, string vICNEWFINYEAR, string vICBALADJACCT)
        {
            #region Declaration
            DbCommand cmd = null;
            string VGetResult = string.Empty;
            #endregion
            try
            {
                TelraVio.ValidateConnection objValidateConnection = new TelraVio.ValidateConnection();
                objValidateConnection.OraConnection = currentDatabase;
                // The role check runs for the current login on the same currentDatabase before any
                // command is built.
                string vchkRolevalogResult = objValidateConnection.checkRoles("OPBALOTHERS", CurrUserObj.LoginName);
                if (vchkRolevalogResult != "OK")
                {
                    DALException.SendMessage(vchkRolevalogResult);
                }
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.sp_opbalimpexp");
                DALDatabase.SetResult(currentDatabase, cmd);
                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int32, vFirmNumber);
                currentDatabase.AddInParameter(cmd, "iuact", DbType.String, vIUACT);
                currentDatabase.AddInParameter(cmd, "icfilename", DbType.String, vICFILENAME);
                currentDatabase.AddInParameter(cmd, "icdirectory", DbType.String, vICDIRECTORY);
                currentDatabase.AddInParameter(cmd, "icnewfinyear", DbType.String, vICNEWFINYEAR);
                currentDatabase.AddInParameter(cmd, "icbaladjacct", DbType.String, vICBALADJACCT);
                
                // ExecuteNonQuery fits here because the procedure returns only its result text,
                // which GetResult reads on the next line.
                currentDatabase.ExecuteNonQuery(cmd);
                VGetResult = DALDatabase.GetResult(currentDatabase, cmd);
            }
            catch (Exception Ex)
            {
                DALException.SendException(Ex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
            }
            return VGetResult;
        }
    }
}
