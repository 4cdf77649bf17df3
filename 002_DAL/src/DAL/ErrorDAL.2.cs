/*
 * Reads, inserts and deletes rows of the TBLCDSLERRORLOG table through the database object
 * inherited from DALBase, and separately checks whether an OLE DB connection named ErrorLog can be
 * opened. Each query method builds an SQL text command with numbered placeholders, adds its
 * parameters in the same order as those placeholders, and runs it. Any exception is handed to
 * DALException.SendException, which throws it again as a CustomException. The command is disposed
 * in finally.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Data;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using System.Data;
using System.Data.OleDb;
using System.Configuration;
using BelmeRa.DAL;

namespace DAL
{
    /// <summary>
    /// The UserSC given to the constructor is passed to DALBase; currentDatabase and CurrUserObj
    /// used below come from that base class.
    /// </summary>
    public sealed class ErrorDAL : DALBase
    {

        public ErrorDAL(UserSC vCurrUserObj) : base(vCurrUserObj) { }


        public DataSet ViewErrorLog(string UserName)
        {
            DataSet Ds = null;


            System.Data.Common.DbCommand DbCmd = null;


            string strQry = string.Empty;

            try
            {
                // Returns the user's error rows oldest first; the one value added below fills
                // placeholder :1.
                strQry = "Select * From TBLCDSLERRORLOG where cUserID = :1 order by dErrDateTime";
                DbCmd = currentDatabase.GetSqlStringCommand(strQry);
                currentDatabase.AddInParameter(DbCmd, "@UserID", DbType.String, UserName);
                Ds = currentDatabase.ExecuteDataSet(DbCmd);
            }
            catch (Exception ex)
            {

                DALException.SendException(ex);
            }
            finally { if (DbCmd != null) DbCmd.Dispose(); }

            // Reached only after a successful query, since SendException throws for every non-null
            // exception.
            return Ds;
        }

        public bool AddErrorLog(ErrorSC vErrorSC)
        {
            System.Data.Common.DbCommand DbCmd = null;
            bool result = false;
            string strQry = string.Empty;

            try
            {
                strQry = @"Insert into TBLCDSLERRORLOG (ErrID,UserID,ErrDateTime,ErrorStage,FunctionName,UserErrMsg,Exceptions,MailingStatus,Remarks) 
                    values(:1,:2,:3,:4,:5,:6,:7,:8,:9)";

                DbCmd = currentDatabase.GetSqlStringCommand(strQry);
                currentDatabase.AddInParameter(DbCmd, "@ErrID", DbType.String, vErrorSC.ErrID);
                // The user column is taken from the logged-in user, not from vErrorSC.
                currentDatabase.AddInParameter(DbCmd, "@UserID", DbType.String, CurrUserObj.LoginName);
                // Date drops the time of day, so a stamp of 14:35 on some day is stored as
                // midnight of that day.
                currentDatabase.AddInParameter(DbCmd, "@ErrDateTime", DbType.String, vErrorSC.DTStamp.Date);
                currentDatabase.AddInParameter(DbCmd, "@ErrorStage", DbType.String, vErrorSC.ErrorStage ?? "Database");
                currentDatabase.AddInParameter(DbCmd, "@FunctionName", DbType.String, vErrorSC.ErrFunction);
                currentDatabase.AddInParameter(DbCmd, "@UserErrMsg", DbType.String, vErrorSC.ErrMsg);
                currentDatabase.AddInParameter(DbCmd, "@Exception", DbType.String, vErrorSC.InnerException);
                currentDatabase.AddInParameter(DbCmd, "@MailingStatus", DbType.String, vErrorSC.MailingStat);
                currentDatabase.AddInParameter(DbCmd, "@Remarks", DbType.String, vErrorSC.Remark ?? "N/A");
                // The method reports true only when at least one row was inserted.
                int reslt = currentDatabase.ExecuteNonQuery(DbCmd);
                if (reslt > 0)
                {
                    result = true;
                }
            }
            catch (Exception ex)
            {

                DALException.SendException(ex);
            }
            finally { if (DbCmd != null) DbCmd.Dispose(); }

            return result;
        }

        public string DeleteErrorLog(string vListOfErrId)
        {
            System.Data.Common.DbCommand DbCmd = null;
            string strResult = string.Empty;
            string strQry = string.Empty;

            try
            {
                // Each id gets its own placeholder; for example "'5', 7" splits into "'5'" and "
                // 7", giving "in (:1,:2)" bound to 5 and 7 after spaces and quotes are trimmed.
                string[] ids = (vListOfErrId ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                string[] placeholders = new string[ids.Length];
                for (int i = 0; i < ids.Length; i++)
                    placeholders[i] = ":" + (i + 1);
                strQry = string.Format("Delete from TBLCDSLERRORLOG where ID in ({0})", string.Join(",", placeholders));
                DbCmd = currentDatabase.GetSqlStringCommand(strQry);
                for (int i = 0; i < ids.Length; i++)
                    currentDatabase.AddInParameter(DbCmd, "@ID" + (i + 1), DbType.String, ids[i].Trim().Trim('\'').Trim());
                currentDatabase.ExecuteNonQuery(DbCmd);
                // This text is returned however many rows matched, including none.
                strResult = "Deleted Successfully";
            }
            catch (Exception ex)
            {

                DALException.SendException(ex);
            }
            finally { if (DbCmd != null) DbCmd.Dispose(); }
            return strResult;
        }

        /// <summary>
        /// Leaves the connection freshly opened: a closed one is opened, and one in any other state
        /// is closed and then opened again.
        /// </summary>
        private void ConnOpen(ref OleDbConnection vCon)
        {
            if (vCon.State == ConnectionState.Closed)
                vCon.Open();
            else { vCon.Close(); vCon.Open(); }
        }

        public bool IsConnOpen()
        {
            try
            {
                // A missing ErrorLog entry or a failed open ends in the catch and gives false
                // instead of an exception.
                OleDbConnection vCon = new OleDbConnection(ConfigurationManager.ConnectionStrings["ErrorLog"].ConnectionString);
                ConnOpen(ref vCon);
                vCon.Dispose();

                return true;
            }
            catch
            {
                return false;
            }

        }


    }
}
