/*
 * Changes the execution dates of instructions in two steps. GetChangeExeDate streams the
 * instructions that match a firm, DP choice, option and execution date to the caller's reader.
 * SaveChangeExeDate checks that the login holds the CHGEXECDATEOTHERS right, then applies a new
 * execution date through a stored procedure.
 */
using System;
using System.Data;
using System.Data.Common;
using TelraVio;

namespace DAL.AddOnUtility
{
    public sealed class ChangeExecutionDateDAL : DALBase
    {
        #region "Constructor"        
        public ChangeExecutionDateDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #endregion

        #region "Methods"
        /// <summary>
        /// Dates and flags are sent as text exactly as given. Nothing is returned; rows reach the
        /// caller only through vBorrowReader.
        /// </summary>
        public void GetChangeExeDate(int vFirmNumber, string vAllDP, string vICOption, string ICExeDate, BorrowReader vBorrowReader)
        {
            DbCommand ldbCmd = null;
            try
            {
                ldbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryaddonutils.sp_getchgexecdate");
                currentDatabase.AddInParameter(ldbCmd, "NFIRMNUMBER", DbType.Int16, vFirmNumber);
                currentDatabase.AddInParameter(ldbCmd, "INALLDP", DbType.String, vAllDP);
                currentDatabase.AddInParameter(ldbCmd, "ICOPTION", DbType.String, vICOption);
                currentDatabase.AddInParameter(ldbCmd, "ICEXEDATE", DbType.String, ICExeDate);
                DALDatabase.AddCursor(currentDatabase, ldbCmd, "cur_out_instdetails out sys_refcursor");
                DALDatabase.ExecuteReader(currentDatabase, ldbCmd, vBorrowReader,true);
                return;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (ldbCmd != null) ldbCmd.Dispose();
            }
        }

        /// <summary>
        /// Returns ERROR when the right check fails; otherwise returns the procedure's result text.
        /// </summary>
        public string SaveChangeExeDate(int vFirmNumber, string vICUAct, string ICOption, string IDDateOfIssue, string IDExeDate, string IMultiDP)
        {
            DbCommand ldbCmd = null;
            string Result = string.Empty;
            try
            {               
                TelraVio.ValidateConnection vValidateConnection = new TelraVio.ValidateConnection();
                vValidateConnection.OraConnection = currentDatabase;
                string lResult = vValidateConnection.checkRoles("CHGEXECDATEOTHERS", CurrUserObj.LoginName);
                // Any reply other than OK is passed to DALException.SendMessage, and the method
                // returns ERROR before any date is changed.
                if (lResult != "OK")
                {
                    DALException.SendMessage(lResult);
                    return "ERROR";
                }

                ldbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.sp_changeexecdate");
                DALDatabase.SetResult(currentDatabase, ldbCmd);                
                currentDatabase.AddInParameter(ldbCmd, "INFIRMNUMBER", DbType.Int16, vFirmNumber);
                currentDatabase.AddInParameter(ldbCmd, "ICUAct", DbType.String, vICUAct);
                currentDatabase.AddInParameter(ldbCmd, "ICOption", DbType.String, ICOption);
                // The issue and new execution dates are passed as unchanged strings; no parsing
                // happens here.
                currentDatabase.AddInParameter(ldbCmd, "IDDateOfIssue", DbType.String, IDDateOfIssue);
                currentDatabase.AddInParameter(ldbCmd, "IDExeDate", DbType.String, IDExeDate);
                currentDatabase.AddInParameter(ldbCmd, "IMultiDP", DbType.String, IMultiDP);
                currentDatabase.ExecuteNonQuery(ldbCmd);
                // The result is read after ExecuteNonQuery; an empty string comes back if the call
                // fails and control reaches the return.
                Result = DALDatabase.GetResult(currentDatabase, ldbCmd);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (ldbCmd != null) ldbCmd.Dispose();
            }
            return Result;
        }
        #endregion
    }    
}
