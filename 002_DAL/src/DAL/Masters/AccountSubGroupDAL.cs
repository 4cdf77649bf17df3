/*
 * Saves and lists account sub-groups through two procedures in Pk_executequerymasters. The save
 * sends the user text, sub-group code and name, and returns the procedure's status text. The read
 * streams the whole sub-group list into the caller's BorrowReader. The two methods share only the
 * base class's database connection.
 */
using Model.Masters;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Data;
using System.Data.Common;


namespace DAL.Masters
{
    public sealed class AccountSubGroupDAL : DALBase
    {
        public AccountSubGroupDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }

        /// <summary>
        /// Function to Save Account SubGroup
        /// </summary>
        /// <param name="vSubGroupSC"></param>
        /// <param name="vIUACT"></param>
        /// <returns></returns>
        public string SaveAccountSubGroup(SubGroupSC vSubGroupSC, string vIUACT)
        {
            DbCommand dbCommand = null;
            string returnResult = string.Empty;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_executequerymasters.sp_saveaccountsubgroup");
                // The result slot is registered before the inputs and is read back by GetResult
                // after execution.
                DALDatabase.SetResult(currentDatabase, dbCommand);
                // The user text is bound as AnsiString, while the code and name are bound as
                // String.
                currentDatabase.AddInParameter(dbCommand, "icuact", DbType.AnsiString, vIUACT);
                currentDatabase.AddInParameter(dbCommand, "icaccountcode", DbType.String, vSubGroupSC.CSUBGROUPCODE);
                currentDatabase.AddInParameter(dbCommand, "icaccountname", DbType.String, vSubGroupSC.CSUBGROUPNAME);
                // The cursor is registered because the procedure declares it, but ExecuteNonQuery
                // never opens a reader, so its rows are not read here.
                DALDatabase.AddCursor(currentDatabase, dbCommand, "Cur_out_SubGroupdetails");
                currentDatabase.ExecuteNonQuery(dbCommand);
                returnResult = DALDatabase.GetResult(currentDatabase, dbCommand);
            }
            catch (Exception exception)
            {
                DALException.SendException(exception);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
            // This is empty when the save threw and SendException returned.
            return returnResult;
        }

        /// <summary>
        /// Function to Get Account SubGroup
        /// </summary>
        /// <param name="vBorrowReader"></param>
        public void GetAccountSubGroup(BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            try
            {
                // Unlike the save, there is no catch here. Any database error goes straight to the
                // caller, and only the disposal in finally runs.
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_executequerymasters.sp_getaccountsubgroup");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "Cur_out_SubGroupdetails");
                // No extra flag is passed, unlike the other readers in this layer.
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
        }
    }
}
