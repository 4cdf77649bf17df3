/*
 * Reads and applies account branch changes for a firm. GetChangeBranchDetails queries
 * sp_getbranchchange with a load flag, a date range and a single BOID, and sends three cursors to
 * the BorrowReader. CheckInitialData reads a multicode cursor for a financial year.
 * SaveBranchChangeDetails runs SP_BRANCHCHANGE after a role check for import actions. These three
 * reader-based methods return a one-item list holding the ocresult output, read after the reader
 * call. SaveMultiBranchChange calls sp_OpbalMultiBrtrf with an info string and returns the
 * GetResult string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

using Model;
using Model.Authentication;
using Model.Utilities;


namespace DAL.Utilities
{
    /// <summary>
    /// Summary description for BranchChangeDAL.
    /// </summary>
    public sealed class BranchChangeDAL : DALBase
    {
        public BranchChangeDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// Returns a list with one entry, the ocresult output. If an exception occurs and
        /// SendException returns, the list comes back empty instead.
        /// </summary>
        public List<string> GetChangeBranchDetails(int vFirmNumber, bool vOnload, DateTime vFromdate, DateTime vTodate, string vSingleBOID, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand dbCmd = null;
            List<string> lstResult = new List<string>();

            try
            {
                dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_getbranchchange");

                currentDatabase.AddInParameter(dbCmd, "infirmnumber", DbType.Int32, vFirmNumber);
                // The bool is sent as text: Y for true and N for false.
                currentDatabase.AddInParameter(dbCmd, "ICONLOAD", DbType.String, vOnload ? "Y" : "N");
                currentDatabase.AddInParameter(dbCmd, "icFromDate", DbType.String, vFromdate.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(dbCmd, "icToDate", DbType.String, vTodate.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(dbCmd, "icSingleBOID", DbType.String, vSingleBOID);

                DALDatabase.SetResult(currentDatabase, dbCmd);

                DALDatabase.AddCursor(currentDatabase, dbCmd, "cur_out_first_table");
                DALDatabase.AddCursor(currentDatabase, dbCmd, "cur_out_second_table");
                DALDatabase.AddCursor(currentDatabase, dbCmd, "cur_out_third_table");

                DALDatabase.ExecuteReader(currentDatabase, dbCmd, vBorrowReader, true);

                // ocresult is read only after ExecuteReader has run, because the output value is
                // set by the call.
                lstResult.Add(DALDatabase.GetValue(currentDatabase, dbCmd, "ocresult"));
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCmd != null)
                    dbCmd.Dispose();
            }

            return lstResult;
        }

        /// <summary>
        /// Here the role check sits inside the try block, so a failure in ValidateConnection or
        /// SendMessage goes through DALException.SendException, unlike the pledge-release verify
        /// save.
        /// </summary>
        public List<string> SaveBranchChangeDetails(BranchParamSC vBranchChange, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand dbCmd = null;
            List<string> lstResult = new List<string>();
            try
            {
                TelraVio.ValidateConnection vc = new TelraVio.ValidateConnection();
                vc.OraConnection = currentDatabase;

                // Only the action code I, compared case-sensitively, triggers the BRANCHCHANGEIMP
                // role check; any other UAct skips it.
                if (vBranchChange.UAct == "I")
                {

                    string bytePresence =vc.checkRoles("BRANCHCHANGEIMP", CurrUserObj.LoginName);
                    // Any answer other than the exact text OK is passed to
                    // DALException.SendMessage as the message.
                    if (bytePresence != "OK")
                    {
                        DALException.SendMessage(bytePresence);
                    }
                }

                dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.PK_BRANCHCHANGENEW.SP_BRANCHCHANGE");

                DALDatabase.SetResult(currentDatabase, dbCmd);

                currentDatabase.AddInParameter(dbCmd, "INFIRMNUMBER", DbType.Int32, vBranchChange.INFirmNumber);
                currentDatabase.AddInParameter(dbCmd, "IMUACT", DbType.String, vBranchChange.UAct);
                currentDatabase.AddInParameter(dbCmd, "ICFILENAME", DbType.String, vBranchChange.Filename);
                currentDatabase.AddInParameter(dbCmd, "ICFILEDIRECTORY", DbType.String, vBranchChange.FileDirectory);
                currentDatabase.AddInParameter(dbCmd, "ICFINANCEYEAR", DbType.String, vBranchChange.FinancialYear);

                DALDatabase.AddCursor(currentDatabase, dbCmd, "cur_out_recorddetails");
                // This is the only call in the document that passes false to ExecuteReader.
                DALDatabase.ExecuteReader(currentDatabase, dbCmd, vBorrowReader, false);
                // The string returned by GetResult is not kept; the caller receives ocresult
                // through the list instead.
                DALDatabase.GetResult(currentDatabase, dbCmd);
                lstResult.Add(DALDatabase.GetValue(currentDatabase, dbCmd, "ocresult"));
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCmd != null)
                    dbCmd.Dispose();
            }

            return lstResult;
        }
        
        /// <summary>
        /// Sends the cur_out_multicode rows to vBorrowReader. Returns a one-item list holding
        /// ocresult, or an empty list when the call fails and SendException returns.
        /// </summary>
        public List<string> CheckInitialData(int vnFirmNumber, string vcFinancialYear, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand dbCmd = null;
            List<string> lstResult = new List<string>();
            try
            {
                dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_branchchangenew.check_initdata");

                DALDatabase.SetResult(currentDatabase, dbCmd);

                currentDatabase.AddInParameter(dbCmd, "infirmnumber", DbType.Int32, vnFirmNumber);
                currentDatabase.AddInParameter(dbCmd, "icFinancialYear", DbType.String, vcFinancialYear);

                DALDatabase.AddCursor(currentDatabase, dbCmd, "cur_out_multicode");

                DALDatabase.ExecuteReader(currentDatabase, dbCmd, vBorrowReader, true);

                lstResult.Add(DALDatabase.GetValue(currentDatabase, dbCmd, "ocresult"));
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCmd != null)
                    dbCmd.Dispose();
            }

            return lstResult;
        }
        
        /// <summary>
        /// Unlike the other methods in this class, this one uses ExecuteNonQuery, reads no cursor
        /// and returns the GetResult string rather than a list.
        /// </summary>
        public string SaveMultiBranchChange(int vFirmNumber, string vICUAct, string vCFinancialYear, string vFileDirectory, string vCInfoString)
        {
            DbCommand dbCmd = null;
            string result = string.Empty;

            try
            {
                dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.sp_OpbalMultiBrtrf");
                DALDatabase.SetResult(currentDatabase, dbCmd);

                currentDatabase.AddInParameter(dbCmd, "inFirmnumber", DbType.Int32, vFirmNumber);
                currentDatabase.AddInParameter(dbCmd, "ICUAct", DbType.String, " ");
                currentDatabase.AddInParameter(dbCmd, "cFinancialYear", DbType.String, vCFinancialYear);
                currentDatabase.AddInParameter(dbCmd, "cFileDirectory", DbType.String, " ");
                // vCInfoString is passed whole, and any structure inside it is left to the
                // procedure.
                currentDatabase.AddInParameter(dbCmd, "cInfoString", DbType.String, vCInfoString);

                currentDatabase.ExecuteNonQuery(dbCmd);

                result = DALDatabase.GetResult(currentDatabase, dbCmd);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCmd != null)
                    dbCmd.Dispose();
            }

            // string.Empty here means either that the call failed and SendException did not throw,
            // or that the procedure's result was empty.
            return result;
        }
    }
}
