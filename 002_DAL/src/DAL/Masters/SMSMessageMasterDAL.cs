/*
 * Reads and saves SMS message texts. GetSMSMessageMaster binds no filter and passes the
 * procedure's single message cursor to a BorrowReader. SaveSMSMessageMaster sends the firm number,
 * action code, output type and message text to the save procedure and returns the result text it
 * reads back after execution. Each command is disposed in a finally block.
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
    public sealed class SMSMessageMasterDAL : DALBase
    {
        public SMSMessageMasterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {

        }


        /// <summary>
        /// Only the output cursor is bound, so no value from the caller shapes the query.
        /// </summary>
        public void GetSMSMessageMaster(BorrowReader vBorrowReader)
        {
            DbCommand lobjDBCommand = null;
            try
            {
                lobjDBCommand = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_executequerymasters.Sp_smsmessagemaster");
                DALDatabase.AddCursor(currentDatabase, lobjDBCommand, "Cur_out_smsmessages");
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

        /// <summary>
        /// The object comes first and the action code second. The firm number, output type and
        /// message are taken from vSMSMessageMasterSC without checks, and the returned text stays
        /// empty unless GetResult runs after a completed ExecuteNonQuery.
        /// </summary>
        public string SaveSMSMessageMaster(SMSMessageMasterSC vSMSMessageMasterSC, string vUact)
        {
            string lstrSaveIsInList = string.Empty;

            DbCommand lobjDBCommand = null;
            try
            {
                lobjDBCommand = currentDatabase.GetStoredProcCommand("dpcdsl.SP_smsdetails");
                // SetResult is applied before the inputs, and GetResult is read only after
                // execution, when the procedure has set the result.
                DALDatabase.SetResult(currentDatabase, lobjDBCommand);
                currentDatabase.AddInParameter(lobjDBCommand, "Infirmnumber", DbType.Int32, vSMSMessageMasterSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(lobjDBCommand, "Icuact", DbType.String, vUact);
                currentDatabase.AddInParameter(lobjDBCommand, "Insmsoutputtype", DbType.Int32, vSMSMessageMasterSC.NSMSOUTPUTTYPE);
                currentDatabase.AddInParameter(lobjDBCommand, "Icsmsmessage", DbType.String, vSMSMessageMasterSC.CSMSMESSAGE);

                currentDatabase.ExecuteNonQuery(lobjDBCommand);
                lstrSaveIsInList = DALDatabase.GetResult(currentDatabase, lobjDBCommand);
            }
            catch (Exception lobjException)
            {
                DALException.SendException(lobjException);
            }
            finally
            {
                if (lobjDBCommand != null)
                    lobjDBCommand.Dispose();
            }
            return lstrSaveIsInList;
        }
    }
}
