/*
 * Reads the exchange list with one fixed SQL query on TBLCDSLEXCH, returning each row's short code
 * and exchange id through the caller's BorrowReader. Failures go to DALException.SendException,
 * and the command is disposed in finally.
 */
using System;
using System.Data.Common;

namespace DAL.Masters
{
    public sealed class ExchangeMasterDAL : DALBase
    {
        public ExchangeMasterDAL(BelmeRa.Model.Authentication.UserSC vCurrUserObj) : base(vCurrUserObj) { }

        //To Get All Exchange Master
        public void GetExchangeMaster(BorrowReader vBorrowReader)
        {
            DbCommand currentCommand = null;
            try
            {
                // The query has no WHERE clause and binds no parameters, so every row of the table
                // is returned.
                string vQuery = "select TBLCDSLEXCH.cExchshortcode as cExchshortcode,TBLCDSLEXCH.nExchangeId as nExchangeId from TBLCDSLEXCH ";
                currentCommand = currentDatabase.GetSqlStringCommand(vQuery);
                
                DALDatabase.ExecuteReader(currentDatabase, currentCommand, vBorrowReader);
            }
            catch (Exception dbEx)
            {
                DALException.SendException(dbEx);
            }
            finally
            {
                if (currentCommand != null) currentCommand.Dispose();
            }
        }
    }
}
