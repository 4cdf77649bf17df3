/*
 * Reads, inserts and deletes rows of TblErrorLog through the currentDatabase and CurrUserObj that
 * DALBase supplies for the given user. Each method builds a SQL text command with :1..:n
 * placeholders, adds values in the same order, runs it and disposes the command in finally. Any
 * failure passes through DALException.SendException, which always throws for a real exception, so
 * callers see a CustomException rather than a false or null result. IsConnOpen separately checks
 * that an OleDb connection named ErrorLog in the configuration can be opened.
 */
using Model;
using Model.Authentication;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Linq;

namespace DAL
{
    public sealed class ErrorDAL : DALBase
    {
        public ErrorDAL(UserSC vCurrUserObj) : base(vCurrUserObj) { }
        
        /// <summary>
        ///To Retrieve details about the Failed Operations/ErrorLog
        /// </summary>
        /// <returns> Return DataSet</returns>
        public DataSet ViewErrorLog(string UserName)
        {
            DataSet ErrorDataset = null;
            DbCommand vCommand = null;
            string Qry = string.Empty;
            try
            {
                // Selects one user's rows, oldest first.
                Qry = "Select * From TblErrorLog where cUserID = :1 order by dErrDateTime";
                vCommand = currentDatabase.GetSqlStringCommand(Qry);
                currentDatabase.AddInParameter(vCommand, "UserName", DbType.String, UserName);
                // With one argument this is the library's Database.ExecuteDataSet, so the tables
                // are not renamed.
                ErrorDataset = currentDatabase.ExecuteDataSet(vCommand);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vCommand != null)
                    vCommand.Dispose();
            }

            return ErrorDataset;
        }

        /// <summary>
        /// Returns true when at least one row was inserted.
        /// </summary>
        public bool AddErrorLog(ErrorSC vErrorSC)
        {

            DbCommand vCommand = null;
            bool vStatus = false;
            string Qry = string.Empty;

            try
            {
                Qry = @"Insert into TblErrorLog (ErrID,UserID,ErrDateTime,ErrorStage,FunctionName,UserErrMsg,Exceptions,MailingStatus,Remarks) 
                    values(:1,:2,:3,:4,:5,:6,:7,:8,:9)";

                vCommand = currentDatabase.GetSqlStringCommand(Qry);
                currentDatabase.AddInParameter(vCommand, "@ErrID", DbType.String, vErrorSC.ErrID);
                // The user column is filled from the signed-in user, not from vErrorSC.
                currentDatabase.AddInParameter(vCommand, "@UserID", DbType.String, CurrUserObj.LoginName);
                // Only the date part of the stamp is taken, which drops the time of day before
                // binding.
                currentDatabase.AddInParameter(vCommand, "@ErrDateTime", DbType.String, vErrorSC.DTStamp.Date);
                // A missing stage defaults to "Database", and a missing remark defaults to "N/A".
                currentDatabase.AddInParameter(vCommand, "@ErrorStage", DbType.String, vErrorSC.ErrorStage ?? "Database");
                currentDatabase.AddInParameter(vCommand, "@FunctionName", DbType.String, vErrorSC.ErrFunction);
                currentDatabase.AddInParameter(vCommand, "@UserErrMsg", DbType.String, vErrorSC.ErrMsg);
                currentDatabase.AddInParameter(vCommand, "@Exception", DbType.String, vErrorSC.InnerException);
                currentDatabase.AddInParameter(vCommand, "@MailingStatus", DbType.String, vErrorSC.MailingStat);
                currentDatabase.AddInParameter(vCommand, "@Remarks", DbType.String, vErrorSC.Remark ?? "N/A");

                int vResult = currentDatabase.ExecuteNonQuery(vCommand);

                if (vResult > 0)
                {
                    vStatus = true;
                }

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vCommand != null)
                    vCommand.Dispose();
            }

            return vStatus;
        }


        /// <summary>
        ///To Delete records from Errorlog on the basis of selection
        /// </summary>
        /// <param name="vListOfErrId">List of Error ID</param>
        /// <returns> Return string message</returns>
        public string DeleteErrorLog(string vListOfErrId)
        {
            DbCommand vCommand = null;
            string ResMsg = string.Empty;
            string Qry = string.Empty;
            try
            {
                // Splits a comma list and binds one placeholder per id, trimming spaces and single
                // quotes. For example, "'A1', 'B2'" gives "in (:1,:2)" bound to A1 and B2. Null or
                // empty input yields one empty id, which Oracle treats as null and so matches no
                // row.
                string[] vIds = (vListOfErrId ?? string.Empty).Split(',');
                string[] vPlaceholders = new string[vIds.Length];
                for (int i = 0; i < vIds.Length; i++)
                    vPlaceholders[i] = ":" + (i + 1);
                Qry = string.Format("Delete from TblErrorLog where ID in ({0})", string.Join(",", vPlaceholders));
                vCommand = currentDatabase.GetSqlStringCommand(Qry);
                for (int i = 0; i < vIds.Length; i++)
                    currentDatabase.AddInParameter(vCommand, "ID" + i, DbType.String, vIds[i].Trim().Trim('\''));
                currentDatabase.ExecuteNonQuery(vCommand);
                // Set after any successful execution, even when no row matched.
                ResMsg = "Deleted Successfully";

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vCommand != null)
                    vCommand.Dispose();
            }          
            return ResMsg;
        }

        /// <summary>
        /// Opening the object connection
        /// </summary>
        /// <param name="vCon">OledbConnection</param>
        private void ConnOpen(ref OleDbConnection vCon)
        {
            // A closed connection is opened; in any other state it is closed and reopened, so a
            // broken connection is restarted.
            if (vCon.State == ConnectionState.Closed)
            {
                vCon.Open();
            }
            else
            {
                vCon.Close();
                vCon.Open();
            }
        }

        /// <summary>
        /// Returns true when the connection opens. Any failure, including a missing ErrorLog entry
        /// in the configuration, gives false.
        /// </summary>
        public bool IsConnOpen()
        {
            try
            {
                OleDbConnection ErrorLogConn = new OleDbConnection(ConfigurationManager.ConnectionStrings["ErrorLog"].ConnectionString);

                ConnOpen(ref ErrorLogConn);
                ErrorLogConn.Dispose();

                return true;
            }
            catch
            {
                return false;
            }
        }

    }
}
