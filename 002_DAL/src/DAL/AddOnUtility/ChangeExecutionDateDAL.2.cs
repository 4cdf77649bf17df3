/*
 * Lists rows whose execution date can be changed, and applies a new execution date.
 * GetChangeExeDate reads the cur_out_instdetails cursor into the caller's BorrowReader.
 * SaveChangeExeDate first checks the CDSLCHGEXECDATEOTHERS role for the logged-in user and only
 * then runs dpcdsl.sp_changeexecdate, returning its status text.
 */
using System;
using System.Data;
using System.Data.Common;
using DAL;
using BelmeRa.Model.AddOnUtility;
using BelmeRa.Model.Authentication;
using TelraVio;

namespace DAL.AddOnUtility
{
    public sealed class ChangeExecutionDateDAL : DALBase
    {
        public ChangeExecutionDateDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// Filters by firm, vAllDP, an option and an execution date string passed as given. The
        /// firm number is bound as DbType.Int16, a type that cannot hold values above 32767.
        /// </summary>
        public void GetChangeExeDate(int vFirmNumber, string vAllDP, string vICOption, string ICExeDate, BorrowReader vBorrowReader)
        {
            DbCommand lDbCommand = null;
            try
            {
                lDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryaddonutils.sp_getchgexecdate");
                currentDatabase.AddInParameter(lDbCommand, "NFIRMNUMBER", DbType.Int16, vFirmNumber);
                currentDatabase.AddInParameter(lDbCommand, "INALLDP", DbType.String, vAllDP);
                currentDatabase.AddInParameter(lDbCommand, "ICOPTION", DbType.String, vICOption);
                currentDatabase.AddInParameter(lDbCommand, "ICEXEDATE", DbType.String, ICExeDate);
                DALDatabase.AddCursor(currentDatabase, lDbCommand, "cur_out_instdetails out sys_refcursor");
                DALDatabase.ExecuteReader(currentDatabase, lDbCommand, vBorrowReader, true);
            }
            catch (Exception err)
            {
                DALException.SendException(err);
            }
            finally
            {
                if (lDbCommand != null) lDbCommand.Dispose();
            }
        }

        public string SaveChangeExeDate(int vFirmNumber, string vICUAct, string ICOption, string IDDateOfIssue, string IDExeDate, string IMultiDP)
        {
            DbCommand lDbCommand = null;
            string vResult = String.Empty;
            try
            {
                //Check access rights
                ValidateConnection lValidateConnection = new ValidateConnection();
                lValidateConnection.OraConnection = currentDatabase;
                string checkStatus = lValidateConnection.checkRoles("CDSLCHGEXECDATEOTHERS", CurrUserObj.LoginName, 0);
                if(checkStatus != "OK")
                {
                    DALException.SendMessage(checkStatus);
                    // When SendMessage returns, the method returns ERROR without creating or
                    // running the procedure. The finally block still runs and finds no command to
                    // dispose.
                    return "ERROR";
                }

                // The dates and IMultiDP are passed as strings exactly as given, so the caller
                // sets their format.
                lDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.sp_changeexecdate");
                DALDatabase.SetResult(currentDatabase, lDbCommand);
                currentDatabase.AddInParameter(lDbCommand, "INFIRMNUMBER", DbType.Int16, vFirmNumber);
                currentDatabase.AddInParameter(lDbCommand, "ICUAct", DbType.String, vICUAct);
                currentDatabase.AddInParameter(lDbCommand, "ICOption", DbType.String, ICOption);
                currentDatabase.AddInParameter(lDbCommand, "IDDateOfIssue", DbType.String, IDDateOfIssue);
                currentDatabase.AddInParameter(lDbCommand, "IDExeDate", DbType.String, IDExeDate);
                currentDatabase.AddInParameter(lDbCommand, "IMultiDP", DbType.String, IMultiDP);
                currentDatabase.ExecuteNonQuery(lDbCommand);
                // The status is read only after ExecuteNonQuery has run.
                vResult = DALDatabase.GetResult(currentDatabase, lDbCommand);
            }
            catch (Exception err)
            {
                DALException.SendException(err);
            }
            finally
            {
                if (lDbCommand != null) lDbCommand.Dispose();
            }
            return vResult;
        }
    }
}
