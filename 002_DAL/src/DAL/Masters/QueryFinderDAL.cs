/*
 * Fetches client data through one stored procedure, called with the firm, an option, a date range,
 * a negation flag, the financial year and a flag for whether the call comes from a branch. The
 * single output cursor is streamed to the caller's BorrowReader, failures go to
 * DALException.SendException, and the command is disposed in finally.
 */
using System;
using System.Data;
using System.Data.Common;
using Model.Masters;
using Model.Authentication;
using TelraVio;
using CustomException;
using Model.Masters.Client;

namespace DAL.Masters
{
    public sealed class QueryFinderDAL : DALBase
    {
        public QueryFinderDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }

        /// <summary>
        /// Every input is read from vQueryFinderSC, and exactly one result set comes back.
        /// </summary>
        public void GetQueryFindData(QueryFinderSC vQueryFinderSC, BorrowReader vBorrowReader)
        {
            DbCommand currentDbCommand = null;
            try
            {
                //Create Command for calling stored proc
                currentDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_data.sp_getclientdata"); // Stored Procedure name
                {
                    //Add all IN Parameters
                   currentDatabase.AddInParameter(currentDbCommand, "NFIRMNUMBER", DbType.Int32, vQueryFinderSC.NFIRMNUMBER);
                    currentDatabase.AddInParameter(currentDbCommand, "ICOPTION", DbType.String, vQueryFinderSC.ICOPTION);
                    // Both dates are sent as text, with day first, then month, then a four-digit
                    // year. In a custom .NET format the slash is replaced by the current culture's
                    // date separator, so the exact text depends on the thread culture.
                    currentDatabase.AddInParameter(currentDbCommand, "ICFROMDATE", DbType.String, vQueryFinderSC.ICFROMDATE.ToString("dd/MM/yyyy"));
                    currentDatabase.AddInParameter(currentDbCommand, "ICTODATE", DbType.String, vQueryFinderSC.ICTODATE.ToString("dd/MM/yyyy"));
                    // The negation flag, the financial year and the branch flag are passed on
                    // exactly as the search object holds them.
                    currentDatabase.AddInParameter(currentDbCommand, "ICNEGATION", DbType.String, vQueryFinderSC.ICNEGATION);
                    //Add financial year
                    currentDatabase.AddInParameter(currentDbCommand, "icfinancialyear", DbType.String, vQueryFinderSC.CFINANCIALYEAR);
                    //Called from branch//
                    currentDatabase.AddInParameter(currentDbCommand, "iccalledfrombranch", DbType.String, vQueryFinderSC.CALLEDFROMBRANCH);
                    //Add all DBCursors //Add Out Cursor - Does not open reader //ADD Results- Does not open reader
                    //Add Out Params -Does not open reader
                    DALDatabase.AddCursor(currentDatabase, currentDbCommand, "cur_out_client_data out sys_refcursor");

                    //Execute DataReader / donot dipose the reader
                    DALDatabase.ExecuteReader(currentDatabase, currentDbCommand, vBorrowReader, true);
                }
            }
            catch (Exception ex)
            {
                //Send Exception
                DALException.SendException(ex);
            }
            finally
            {
                //Dispose current connection / it should know which one to close
                if (currentDbCommand != null)
                    currentDbCommand.Dispose();
            }
        }
    }
}
