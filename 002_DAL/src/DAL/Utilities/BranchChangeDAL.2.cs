/*
 * Reads and saves branch-change data through packaged stored procedures, and each method owns one
 * DbCommand from creation to disposal. GetChangeBranchDetails and CheckInitialData pass cursors to
 * a BorrowReader and also return the procedure's "ocresult" output in a one-item list.
 * SaveBranchChangeDetails does the same after an optional role check. SaveMultiBranchChange runs
 * without a reader and returns the text from DALDatabase.GetResult. Every method sends exceptions
 * to DALException.SendException and disposes its command in finally, using the database and user
 * it gets from DALBase.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using Microsoft.Practices.EnterpriseLibrary.Data;
using BelmeRa.Model.Utilities;
using BelmeRa.Model.Authentication;
using TelraVio;
namespace DAL.Utilities
{
    public sealed class BranchChangeDAL : DALBase
    {
        public BranchChangeDAL(UserSC vCurrUserObj) :
            base(vCurrUserObj)
        {
        }

        /// <summary>
        /// The returned list is created before the try, so it is never null. It holds the
        /// "ocresult" value only when execution reaches the GetValue call, and it stays empty if an
        /// exception is sent and control returns.
        /// </summary>
        public List<string> GetChangeBranchDetails(int vFirmNumber, bool vOnload, DateTime vFromdate, DateTime vTodate, string vSingleBOID, BorrowReader vBorrowReader)
        {
            DbCommand cmdQuery = null;

            List<string> OCresult = new List<string>();
            try
            {
                cmdQuery = currentDatabase.GetStoredProcCommand(@"dpcdsl.pk_executequeryutils.sp_getbranchchange");

                currentDatabase.AddInParameter(cmdQuery, "infirmnumber", DbType.Int32, vFirmNumber);
                // The flag becomes the single letter "Y" for true and "N" for false, so an on-load
                // request sends "Y".
                currentDatabase.AddInParameter(cmdQuery, "ICONLOAD", DbType.String, vOnload ? "Y" : "N");
                currentDatabase.AddInParameter(cmdQuery, "icFromDate", DbType.String, vFromdate.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmdQuery, "icToDate", DbType.String, vTodate.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmdQuery, "icSingleBOID", DbType.String, vSingleBOID);

                DALDatabase.SetResult(currentDatabase, cmdQuery);
                DALDatabase.AddCursor(currentDatabase, cmdQuery, "cur_out_first_table");
                DALDatabase.AddCursor(currentDatabase, cmdQuery, "cur_out_second_table");
                DALDatabase.AddCursor(currentDatabase, cmdQuery, "cur_out_third_table");
                DALDatabase.ExecuteReader(currentDatabase, cmdQuery, vBorrowReader, true);
                // The "ocresult" output is read only after ExecuteReader has run the procedure and
                // handed its three cursors to the reader.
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
        
        public List<string> SaveBranchChangeDetails(BranchParamSC vBranchChange, BorrowReader vBorrowReader)
        {
            DbCommand cmdSave = null;
            List<string> strOk = new List<string>();
            try
            {
                TelraVio.ValidateConnection ValConn = new TelraVio.ValidateConnection();
                ValConn.OraConnection = currentDatabase;
                // The role check runs only for the action code "I", an exact case-sensitive match;
                // any other code, null included, goes straight to the procedure. The check sits
                // inside the try, so an exception raised while checking is passed to SendException
                // like a database failure.
                if (vBranchChange.UAct == "I")
                {
                    // checkRoles receives the role name, the logged-in user's name and 0. Any
                    // result other than the exact text "OK" is passed on through SendMessage.
                    string rolesResult = ValConn.checkRoles("CDSLBRANCHCHANGEIMP", CurrUserObj.LoginName, 0);
                    if (rolesResult != "OK")
                        DALException.SendMessage(rolesResult);
                }
                cmdSave = currentDatabase.GetStoredProcCommand(@"dpcdsl.PK_BRANCHCHANGENEW.SP_BRANCHCHANGE");

                DALDatabase.SetResult(currentDatabase, cmdSave);

                currentDatabase.AddInParameter(cmdSave, "INFIRMNUMBER", DbType.Int32, vBranchChange.INFirmNumber);
                currentDatabase.AddInParameter(cmdSave, "IMUACT", DbType.String, vBranchChange.UAct);
                currentDatabase.AddInParameter(cmdSave, "ICFILENAME", DbType.String, vBranchChange.Filename);
                currentDatabase.AddInParameter(cmdSave, "ICFILEDIRECTORY", DbType.String, vBranchChange.FileDirectory);
                currentDatabase.AddInParameter(cmdSave, "ICFINANCEYEAR", DbType.String, vBranchChange.FinancialYear);
                DALDatabase.AddCursor(currentDatabase, cmdSave, "cur_out_recorddetails");

                DALDatabase.ExecuteReader(currentDatabase, cmdSave, vBorrowReader, false);

                DALDatabase.GetResult(currentDatabase, cmdSave);
                strOk.Add(DALDatabase.GetValue(currentDatabase, cmdSave, "ocresult"));
            }
            catch (Exception exc)
            {
                DALException.SendException(exc);
            }
            finally
            {
                if (cmdSave != null) cmdSave.Dispose();
            }
            return strOk;

        }

        /// <summary>
        /// Runs the initial-data check for one firm and financial year and feeds the single
        /// multicode cursor to the reader. On success the method returns "ocresult" as the only
        /// list item.
        /// </summary>
        public List<string> CheckInitialData(int vnFirmNumber, string vcFinancialYear, BorrowReader vBorrowReader)
        {
            DbCommand cmdSave = null;
            List<string> strOk = new List<string>();
            try
            {
                cmdSave = currentDatabase.GetStoredProcCommand(@"dpcdsl.pk_branchchangenew.check_initdata");

                DALDatabase.SetResult(currentDatabase, cmdSave);

                currentDatabase.AddInParameter(cmdSave, "infirmnumber", DbType.Int32, vnFirmNumber);
                currentDatabase.AddInParameter(cmdSave, "icFinancialYear", DbType.String, vcFinancialYear);

                DALDatabase.AddCursor(currentDatabase, cmdSave, "cur_out_multicode");

                DALDatabase.ExecuteReader(currentDatabase, cmdSave, vBorrowReader, true);
                strOk.Add(DALDatabase.GetValue(currentDatabase, cmdSave, "ocresult"));
            }
            catch (Exception exc)
            {
                DALException.SendException(exc);
            }
            finally
            {
                if (cmdSave != null) cmdSave.Dispose();
            }
            return strOk;

        }

        /// <summary>
        /// Unlike the other methods, this one executes with ExecuteNonQuery and no cursor or
        /// reader. The only outcome is the string from DALDatabase.GetResult, or an empty string if
        /// an exception is sent and control returns.
        /// </summary>
        public string SaveMultiBranchChange(int vFirmNumber, string vICUAct, string vCFinancialYear, string vFileDirectory, string vCInfoString)
        {
            DbCommand cmdSave = null;
            string strOk = string.Empty;
            try
            {
                cmdSave = currentDatabase.GetStoredProcCommand(@"dpcdsl.sp_OpbalMultiBrtrf");

                DALDatabase.SetResult(currentDatabase, cmdSave);

                currentDatabase.AddInParameter(cmdSave, "inFirmnumber", DbType.Int32, vFirmNumber);
                currentDatabase.AddInParameter(cmdSave, "ICUAct", DbType.String, " ");
                currentDatabase.AddInParameter(cmdSave, "cFinancialYear", DbType.String, vCFinancialYear);
                currentDatabase.AddInParameter(cmdSave, "cFileDirectory", DbType.String, " ");
                currentDatabase.AddInParameter(cmdSave, "cInfoString", DbType.String, vCInfoString);
                currentDatabase.ExecuteNonQuery(cmdSave);

                strOk = DALDatabase.GetResult(currentDatabase, cmdSave);
                
            }
            catch (Exception exc)
            {
                DALException.SendException(exc);
            }
            finally
            {
                if (cmdSave != null) cmdSave.Dispose();
            }
            return strOk;
        }
    }


}
