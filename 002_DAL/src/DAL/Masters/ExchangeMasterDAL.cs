/*
 * Lists every exchange's short code and ID into the caller's BorrowReader, using an inline query
 * instead of a stored procedure.
 */
using System;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using DAL;
using Model.Masters;
using Model.Authentication;



namespace DAL.Masters
{
    /// <summary>
    /// Encapsulates all the technical implementation details of ExchangeMaster module for accessing data from an underlying database.
    /// </summary>
    public sealed class ExchangeMasterDAL : DALBase
    {
        /// <summary>
        /// Initializes a new instance of the ExchangeMasterDAL class.
        /// </summary>
        /// <param name="vCurrUserObj">UserSC object of current application user.</param>
        public ExchangeMasterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }

        /// <summary>
        /// Runs a plain SELECT with no parameters or filter, so every row of tblexch comes back
        /// with columns aliased cExchshortcode and nExchangeId. No cursor is added, so the reader
        /// gets the query's own result set.
        /// </summary>
        public void GetExchangeMaster(BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;

            try
            {
                cmd = currentDatabase.GetSqlStringCommand("select tblexch.cExchshortcode as cExchshortcode,tblexch.nExchangeId as nExchangeId from tblexch ");
                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader);
            }

            catch (Exception ex)
            {
                DALException.SendException(ex);
            }

            finally
            {
                if (cmd != null)
                    cmd.Dispose();
            }

        }
    }
}
