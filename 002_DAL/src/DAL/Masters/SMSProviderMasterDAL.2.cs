/*
 * Reads and saves SMS records through stored procedures for the user passed to the base class.
 * GetSMSProviderMaster fills a caller-supplied BorrowReader from the Cur_out_smsmessages cursor.
 * SaveSMSProviderMaster takes an SMSMessageMasterSC plus an action code, writes it through
 * SP_smsdetails and returns the result string. Each method creates, uses and disposes its own
 * command.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;
namespace DAL.Masters
{
    public sealed class SMSProviderMasterDAL : DALBase
    {
        public SMSProviderMasterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #region : --------------- GETERT METHOD : --------------- :

        public void GetSMSProviderMaster(BorrowReader vBorrowReader)
        {
            DbCommand vDbCommand = null;
            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_executequerymasters.Sp_smsmessagemaster");

                // No input parameters are added, and the only output is this cursor, which the
                // next call reads into vBorrowReader.
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "Cur_out_smsmessages");

                DALDatabase.ExecuteReader(currentDatabase, vDbCommand, vBorrowReader);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                // Disposal runs on both the success and the failure path.
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
        }

        #endregion

        public string SaveSMSProviderMaster(SMSMessageMasterSC vSMSMessageMasterSC, string vUact)
        {
            string lResult = string.Empty;
            DbCommand vDbCommand = null;
            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.SP_smsdetails");
                // SetResult comes before the input parameters, and after ExecuteNonQuery,
                // GetResult reads the returned string from the same command.
                DALDatabase.SetResult(currentDatabase, vDbCommand);
                currentDatabase.AddInParameter(vDbCommand, "Infirmnumber", DbType.Int32, vSMSMessageMasterSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(vDbCommand, "Icuact", DbType.String, vUact);
                currentDatabase.AddInParameter(vDbCommand, "Insmsoutputtype", DbType.Int32, vSMSMessageMasterSC.NSMSOUTPUTTYPE);
                // Only the firm number, action code, output type and message text are sent, so no
                // other field of the model reaches the procedure.
                currentDatabase.AddInParameter(vDbCommand, "Icsmsmessage", DbType.String, vSMSMessageMasterSC.CSMSMESSAGE);

                currentDatabase.ExecuteNonQuery(vDbCommand);
                lResult = DALDatabase.GetResult(currentDatabase, vDbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
            // Returns string.Empty when SendException handled an exception without rethrowing.
            return lResult;
        }
    }
}
