/*
 * Runs opening-balance procedures that take old and new financial-year codes, a directory and an
 * adjustment account, and looks up balance-adjustment account data. GetExportOpeningBalance and
 * GetBalAdjAcct execute through DALDatabase.ExecuteReader so that cursors reach the caller's
 * BorrowReader. SaveExportOpeningBalance performs a role check and runs its procedure with
 * ExecuteNonQuery. Each method builds its own DbCommand and calls SetResult before adding inputs.
 * Each also sends exceptions to DALException.SendException and disposes its command in finally.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using BelmeRa.Model.Utilities;
using BelmeRa.Model.Authentication;
using TelraVio;
namespace DAL.Utilities
{
    public sealed class ExportOpeningBalanceDAL : DALBase
    {
        public ExportOpeningBalanceDAL(UserSC vCurrUserObj) :
            base(vCurrUserObj)
        {
        }

        /// <summary>
        /// Results come back two ways: cursor rows go to vBorrowReader during ExecuteReader, and
        /// the text from DALDatabase.GetResult becomes the return value. The return value stays
        /// empty if an exception is sent and control returns.
        /// </summary>
        public string GetExportOpeningBalance(int vFirmNumber, string vIUACT, string vICOLDFINYEAR, string vICDIRECTORY, string vICNEWFINYEAR, string vICBALADJACCT,BorrowReader vBorrowReader)
        {
            DbCommand cmdExportOpeningBalance = null;
            string strOk = string.Empty;

            try
            {

                cmdExportOpeningBalance = currentDatabase.GetStoredProcCommand(@"dpcdsl.sp_opbaltrf");

                DALDatabase.SetResult(currentDatabase, cmdExportOpeningBalance);

                currentDatabase.AddInParameter(cmdExportOpeningBalance, "INFIRMNUMBER", DbType.Int16, vFirmNumber);
                currentDatabase.AddInParameter(cmdExportOpeningBalance, "IUACT", DbType.String, vIUACT);
                currentDatabase.AddInParameter(cmdExportOpeningBalance, "ICOLDFINYEAR", DbType.String, vICOLDFINYEAR);
                currentDatabase.AddInParameter(cmdExportOpeningBalance, "ICDIRECTORY", DbType.String, vICDIRECTORY);
                currentDatabase.AddInParameter(cmdExportOpeningBalance, "ICNEWFINYEAR", DbType.String, vICNEWFINYEAR);
                currentDatabase.AddInParameter(cmdExportOpeningBalance, "ICBALADJACCT", DbType.String, vICBALADJACCT);

                DALDatabase.AddCursor(currentDatabase, cmdExportOpeningBalance, "cur_out_openingbal out sys_refcursor");

                DALDatabase.ExecuteReader(currentDatabase, cmdExportOpeningBalance, vBorrowReader, true);
                strOk = DALDatabase.GetResult(currentDatabase, cmdExportOpeningBalance);
            }
            catch (Exception exc)
            {
                DALException.SendException(exc);
            }
            finally
            {
                if (cmdExportOpeningBalance != null) cmdExportOpeningBalance.Dispose();
            }

            return strOk;
        }


       

        /// <summary>
        /// The financial year is not a parameter; it always comes from the logged-in user's
        /// CFINANCIALYEAR, so the lookup follows the session's year. The procedure fills four
        /// cursors for the reader.
        /// </summary>
        public List<string> GetBalAdjAcct(int vFirmNumber, BorrowReader vBorrowReader)
        {
            DbCommand cmdQuery = null;

            List<string> OCresult = new List<string>();
            try
            {
                cmdQuery = currentDatabase.GetStoredProcCommand(@"dpcdsl.pk_executequeryutils.sp_getadjestacopbaltrfnew");

                DALDatabase.SetResult(currentDatabase, cmdQuery);
                currentDatabase.AddInParameter(cmdQuery, "INFIRMNUMBER", DbType.Int16, vFirmNumber);
                currentDatabase.AddInParameter(cmdQuery, "ICFINANCYEAR", DbType.String, CurrUserObj.CFINANCIALYEAR);

                
                DALDatabase.AddCursor(currentDatabase, cmdQuery, "cur_out_first_table");
                DALDatabase.AddCursor(currentDatabase, cmdQuery, "cur_out_second_table");
                DALDatabase.AddCursor(currentDatabase, cmdQuery, "cur_out_third_table");
                DALDatabase.AddCursor(currentDatabase, cmdQuery, "cur_out_forth_table");

                DALDatabase.ExecuteReader(currentDatabase, cmdQuery, vBorrowReader, true);
                // The list is created before the try, so callers get an empty list rather than
                // null when an exception is sent and control returns.
                OCresult.Add(DALDatabase.GetValue(currentDatabase, cmdQuery, "ocresult"));

            }
            catch (Exception exc)
            {
                DALException.SendException(exc);
            }
            finally
            {
                if (cmdQuery != null) cmdQuery.Dispose();
            }

            return OCresult;
        }

        public string SaveExportOpeningBalance(int vFirmNumber, string vIUACT, string vICFILENAME, string vICDIRECTORY, string vICNEWFINYEAR, string vICBALADJACCT)
        {
            DbCommand cmdExportOpeningBalance = null;
            string strOk = string.Empty;

            try
            {
                #region Roles Checking
                // The role check for CDSLOPBALOTHERS runs before the command is created. A result
                // other than "OK" goes to SendMessage, and any exception raised there is caught by
                // this method's own catch.
                TelraVio.ValidateConnection ValConn = new TelraVio.ValidateConnection();
                ValConn.OraConnection = currentDatabase;
                string rolesResult = ValConn.checkRoles("CDSLOPBALOTHERS", CurrUserObj.LoginName, 0);
                if (rolesResult != "OK")
                {
                    DALException.SendMessage(rolesResult);
                }
                #endregion
                
                cmdExportOpeningBalance = currentDatabase.GetStoredProcCommand(@"dpcdsl.sp_opbalimpexp");

                DALDatabase.SetResult(currentDatabase, cmdExportOpeningBalance);

                currentDatabase.AddInParameter(cmdExportOpeningBalance, "infirmnumber", DbType.Int32, vFirmNumber);
                currentDatabase.AddInParameter(cmdExportOpeningBalance, "iuact", DbType.String, vIUACT);
                currentDatabase.AddInParameter(cmdExportOpeningBalance, "icfilename", DbType.String, vICFILENAME);
                currentDatabase.AddInParameter(cmdExportOpeningBalance, "icdirectory", DbType.String, vICDIRECTORY);
                currentDatabase.AddInParameter(cmdExportOpeningBalance, "icnewfinyear", DbType.String, vICNEWFINYEAR);
                currentDatabase.AddInParameter(cmdExportOpeningBalance, "icbaladjacct", DbType.String, vICBALADJACCT);

                // No cursor is declared, so ExecuteNonQuery is used, and the outcome is read
                // afterwards with GetResult.
                currentDatabase.ExecuteNonQuery(cmdExportOpeningBalance);

                strOk = DALDatabase.GetResult(currentDatabase, cmdExportOpeningBalance);
            }
            catch (Exception exc)
            {
                DALException.SendException(exc);
            }
            finally
            {
                if (cmdExportOpeningBalance != null) cmdExportOpeningBalance.Dispose();
            }

            return strOk;
        }

    }
}
