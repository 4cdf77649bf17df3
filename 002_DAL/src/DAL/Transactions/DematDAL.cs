/*
 * Runs one Oracle stored procedure or SQL statement per method against the database and user that
 * the base class provides. Every method follows the same shape: build a DbCommand, bind
 * parameters, execute, pass any exception to DALException.SendException, and dispose the command
 * in finally. If SendException returns instead of throwing, the caller gets the method's starting
 * value: null, an empty string or false. The methods share no state beyond the inherited
 * connection and user, so they can be called in any order.
 */
using System;
using System.Linq;

using System.Data;
using System.Data.Common;
using Model.Transactions;

namespace DAL.Transactions
{
    /// <summary>
    /// Sealed and stateless; currentDatabase and CurrUserObj both come from DALBase.
    /// </summary>
    public sealed class DematDAL: DALBase
    {
        /// <summary>
        /// The user object given here is what GetDemat later reads the financial year and
        /// branch-login flag from.
        /// </summary>
        public DematDAL(Model.Authentication.UserSC vCurrUserObj): base(vCurrUserObj)
        {
        }

        /// <summary>
        /// Only the firm, request number and search text come from the caller; the financial year
        /// and branch-login flag are taken from the current user, so two users with the same
        /// arguments can get different rows.
        /// </summary>
        public DataSet GetDemat(int vFirmnumber,string vDRFNumber,string vSearchList)
        {
            DataSet ResultDS = null;
            DbCommand cmd = null;
            try
            {
                const string STORED_PROC_NAME = "dpcdsl.pk_executequerytransactions.sp_getdematwpf";
                cmd = currentDatabase.GetStoredProcCommand(STORED_PROC_NAME);
                DALDatabase.SetResult(currentDatabase, cmd);
                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int64, vFirmnumber);
                currentDatabase.AddInParameter(cmd, "icfinancialyear", DbType.String, CurrUserObj.CFINANCIALYEAR);
                currentDatabase.AddInParameter(cmd, "icbranchlogin", DbType.String, CurrUserObj.IsBranchLogin);
                currentDatabase.AddInParameter(cmd, "icdrfnumber", DbType.String, vDRFNumber);
                currentDatabase.AddInParameter(cmd, "icsearchlist", DbType.String, vSearchList);
                // The DataSet's tables come back in the order these cursors are added, so callers
                // that index Tables by position depend on this order.
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_first_table");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_second_table");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_isinsectype");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_documenttyp");
                ResultDS = currentDatabase.ExecuteDataSet(cmd);
            }
            catch (Exception Ex)
            {
                DALException.SendException(Ex);
            }
            finally
            {
                if (cmd != null) { cmd.Dispose(); }
            }
            return ResultDS;
        }
       
        /// <summary>
        /// Does not return the saved rows: the rows of cur_out_recorddetails are handed to
        /// vBorrowReader, and only the procedure's result string is returned. A null vDematParamSC
        /// throws inside the try and goes to SendException like any other failure.
        /// </summary>
        public string SaveDemat(string vUact, DematParamSC vDematParamSC, BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;
            string result = null;
            try
            {
                const string STORED_PROC_NAME = "dpcdsl.sp_Demat";
                cmd = currentDatabase.GetStoredProcCommand(STORED_PROC_NAME);
                DALDatabase.SetResult(currentDatabase, cmd);
                currentDatabase.AddInParameter(cmd, "Icuact", DbType.String, vUact);
                currentDatabase.AddInParameter(cmd, "Icfilename", DbType.String, vDematParamSC.ImportFileName);
                // The file directory is always sent empty; only the file name is passed through.
                currentDatabase.AddInParameter(cmd, "Icfiledir", DbType.String, "");
                currentDatabase.AddInParameter(cmd, "Icerrordate", DbType.String, vDematParamSC.ErrorDate);
                currentDatabase.AddInParameter(cmd, "Icerrorcode", DbType.String, vDematParamSC.ErrorCode);
                currentDatabase.AddInParameter(cmd, "Icerrorremark", DbType.String, vDematParamSC.ErrorRemark);
                currentDatabase.AddInParameter(cmd, "Icerrorstatus", DbType.String, vDematParamSC.ErrorStatus);
                currentDatabase.AddInParameter(cmd, "Icgenremarks", DbType.String, vDematParamSC.GeneralRemarks);
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_recorddetails");
                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader);
                // Read only after the reader has finished, because the result value is not
                // available until the command has run.
                result = DALDatabase.GetResult(currentDatabase, cmd);
            }
            catch (Exception Ex)
            {
                DALException.SendException(Ex);
            }
            finally
            {
                if (cmd != null) { cmd.Dispose(); }
            }
            return result;
        }

        /// <summary>
        /// Returns the procedure's result text. Through vParam it also hands back the ledger
        /// balance at index 0 and the client code at index 1.
        /// </summary>
        public string CheckDematDetails(int vFIRMNUMBER, string vCCLIENTBOID,string CurrYear,String vIUACT,out string[] vParam)
        {
            DbCommand cmd = null;
            string result = string.Empty;
            // Assigned before the try because an out parameter must be set on every path, so a
            // failed call leaves vParam null rather than unassigned.
            vParam = null;
            try
            {
                const string STORED_PROC_NAME = "dpcdsl.sp_checkdematdetails";
                cmd = currentDatabase.GetStoredProcCommand(STORED_PROC_NAME);
                // Each output is given a 5000-character buffer, so longer values from the
                // procedure cannot be received.
                currentDatabase.AddOutParameter(cmd, "ocresultoutchar", DbType.AnsiString, 5000);
                currentDatabase.AddOutParameter(cmd, "ocledgerbalanceoutchar", DbType.String, 5000);
                currentDatabase.AddOutParameter(cmd, "ocldclientcodeoutchar", DbType.String, 5000);
                currentDatabase.AddInParameter(cmd, "infirmnumbernumber,", DbType.Int32, vFIRMNUMBER);
                currentDatabase.AddInParameter(cmd, "icuactchar,", DbType.String, vIUACT);
                currentDatabase.AddInParameter(cmd, "icclientboidchar,", DbType.String, vCCLIENTBOID);
                currentDatabase.AddInParameter(cmd, "icurrentyearchar,", DbType.String, CurrYear);
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_clsignatureoutsys_refcursor");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_poasignatureoutsys_refcursor");

                currentDatabase.ExecuteNonQuery(cmd);
                vParam = new string[] { DALDatabase.GetValue(currentDatabase, cmd, "ocledgerbalanceoutchar"), DALDatabase.GetValue(currentDatabase, cmd, "ocldclientcodeoutchar") };
                result  = DALDatabase.GetValue(currentDatabase, cmd, "ocresultoutchar");
               
            }
            catch (Exception Ex)
            {
                DALException.SendException(Ex);
            }
            finally
            {
                if (cmd != null) { cmd.Dispose(); }
            }
            return result;
        }

        /// <summary>
        /// Calls a scalar database function instead of a procedure. Convert.ToString turns both
        /// null and DBNull into an empty string, so an empty return means no value or a failure,
        /// never null.
        /// </summary>
        public string CheckPanStatus(int vFIRMNUMBER, string vCCLIENTBOID,string vOpttion)
        {
            DbCommand cmd = null;
            string result = string.Empty;
            string lcQuery = string.Empty;
            try
            {                    
                // Parameters below are added in the same order as the placeholders, so the binding
                // is correct whether the provider binds by name or by position.
                lcQuery = "select dpcdsl.pk_bodetails.fn_checkpancarddetails(:infirmnumber, :icclientboid, :icoption) from dual";
                cmd = currentDatabase.GetSqlStringCommand(lcQuery);
                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int32, vFIRMNUMBER);
                currentDatabase.AddInParameter(cmd, "icclientboid", DbType.String, vCCLIENTBOID);
                currentDatabase.AddInParameter(cmd, "icoption", DbType.String, vOpttion);
                object loObject = currentDatabase.ExecuteScalar(cmd);
                result = Convert.ToString(loObject);
            }
            catch (Exception Ex)
            {
                DALException.SendException(Ex);
            }
            finally
            {
                if (cmd != null) { cmd.Dispose(); }
            }
            return result;
        }

        /// <summary>
        /// True when the request number is already in use for the firm in any of three tables. The
        /// tables are tried in turn, and the search stops at the first match.
        /// </summary>
        public bool CheckDRFNo(string vDRFNo, int vFirmNumber)
        {
            DbCommand cmd = null;
            bool result = false;
            string lcQuery = string.Empty;
            try
            {
                // Rejections only count while drevokeddate is null, so a revoked rejection frees
                // the number for reuse.
                lcQuery = "select count(*) from tbldematreject where nfirmnumber = :nfirmnumber and cdrfnumber = :cdrfnumber and tbldematreject.drevokeddate is null";
                cmd = currentDatabase.GetSqlStringCommand(lcQuery);
                currentDatabase.AddInParameter(cmd, "nfirmnumber", DbType.Int32, vFirmNumber);
                currentDatabase.AddInParameter(cmd, "cdrfnumber", DbType.String, vDRFNo);

                Object loObject = currentDatabase.ExecuteScalar(cmd);
                // count(*) comes back as a numeric object, and Convert.ToInt32 turns it into an
                // int for the comparison.
                int lnStatus = Convert.ToInt32(loObject);
                if(lnStatus > 0)
                    result = true;                 
                else 
                    result = false;

                // Skipped once a match is found. For example, a number with 0 active rejections
                // and 1 physical-share row gives counts 0 then 1 and returns true; the conversion
                // table is never queried.
                if (!result)
                {
                    lcQuery = "select count(*) from tblphyshare where cdrfnumber = :cdrfnumber and nfirmnumber = :nfirmnumber";
                    // Each query gets a new command with its own parameters, added here in
                    // placeholder order: number first, firm second.
                    cmd.Dispose();
                    cmd = currentDatabase.GetSqlStringCommand(lcQuery);
                    currentDatabase.AddInParameter(cmd, "cdrfnumber", DbType.String, vDRFNo);
                    currentDatabase.AddInParameter(cmd, "nfirmnumber", DbType.Int32, vFirmNumber);
                    loObject = currentDatabase.ExecuteScalar(cmd);
                    if (Convert.ToInt32(loObject) > 0)
                        result = true;
                    else
                        result = false;

                    if (!result)
                    {
                        lcQuery = "select count(*) from tblphysicaltodemat where cdrfnumber = :cdrfnumber and nfirmnumber = :nfirmnumber";
                        cmd.Dispose();
                        cmd = currentDatabase.GetSqlStringCommand(lcQuery);
                        currentDatabase.AddInParameter(cmd, "cdrfnumber", DbType.String, vDRFNo);
                        currentDatabase.AddInParameter(cmd, "nfirmnumber", DbType.Int32, vFirmNumber);
                        loObject = currentDatabase.ExecuteScalar(cmd);
                        if (Convert.ToInt32(loObject) > 0)
                            result = true;
                        else
                            result = false;
                    }
                }
            }
            catch (Exception Ex)
            {
                DALException.SendException(Ex);
            }
            finally
            {
                if (cmd != null) { cmd.Dispose(); }
            }
            // False when all three counts are 0, or when a failure is passed to SendException and
            // it returns.
            return result;
        }


    }
}
