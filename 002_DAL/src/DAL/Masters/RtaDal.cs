/*
 * Fetches the details of one entry by its numeric id through a stored procedure that opens two ref
 * cursors, Cur_out_rtamain and Cur_out_isin. DALDatabase.ExecuteReader passes these to the
 * caller's BorrowReader, and the command is disposed in a finally block whether or not the call
 * succeeds.
 */
using System;
using System.Data.Common;
using Oracle.ManagedDataAccess.Client;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Common;
using Model.Authentication;
using Model;
using Model.Masters;

namespace DAL.Masters
{
    public sealed class RTADAL : DALBase
    {
        public RTADAL(UserSC vCurrUserObj):base(vCurrUserObj)
        {}

        /// <summary>
        /// Nothing is returned directly: rows arrive in vBorrowReader, and any exception is passed
        /// to DALException.SendException instead of being handled here.
        /// </summary>
        public void GetRTADetails(int vNRTAID, BorrowReader vBorrowReader)
        {
            DbCommand lobjDBCommand = null;
            try
            {
                lobjDBCommand = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_executequerymasters.sp_viewrtadetails");
                currentDatabase.AddInParameter(lobjDBCommand, "inrtaid", DbType.Int32, vNRTAID);
                DALDatabase.AddCursor(currentDatabase, lobjDBCommand, "Cur_out_rtamain");
                DALDatabase.AddCursor(currentDatabase, lobjDBCommand, "Cur_out_isin");
                DALDatabase.ExecuteReader(currentDatabase, lobjDBCommand, vBorrowReader);
            }
            catch (Exception objException)
            {
                DALException.SendException(objException);
            }
            finally
            {
                if (lobjDBCommand != null)
                    lobjDBCommand.Dispose();
            }
        }
    }
}
