/*
 * Calls the same SMS message lookup and save procedures as SMSMessageMasterDAL, with the same
 * cursor name, parameter names and types, so both classes read and write the same data. The get
 * method hands the message cursor to the caller's BorrowReader. The save method returns the result
 * text read after the procedure runs, and each command is disposed in a finally block.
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
    public sealed class SMSProviderMasterDAL : DALBase
    {
        public SMSProviderMasterDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
        {

        }
        
        
        /// <summary>
        /// Only the Cur_out_smsmessages cursor is bound, so no value from the caller filters what
        /// the procedure returns.
        /// </summary>
        public void GetSMSProviderMaster(BorrowReader vBorrowReader)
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
        /// Takes an SMSMessageMasterSC, whose NFIRMNUMBER, NSMSOUTPUTTYPE and CSMSMESSAGE map one
        /// to one onto Infirmnumber, Insmsoutputtype and Icsmsmessage, with vUact sent as Icuact.
        /// The result stays empty unless execution completes.
        /// </summary>
        public string SaveSMSProviderMaster(SMSMessageMasterSC vSMSMessageMasterSC, string vUact)
        {
            
            string lstrSaveIsInList = string.Empty;

            DbCommand lobjDBCommand = null;
            try
            {
                lobjDBCommand = currentDatabase.GetStoredProcCommand("dpcdsl.SP_smsdetails");
                // SetResult is applied before the input parameters, and GetResult is read only
                // after ExecuteNonQuery, because the value is set by running the procedure.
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
                // The command is still null if GetStoredProcCommand failed, so only a created
                // command is disposed.
                if (lobjDBCommand != null)
                    lobjDBCommand.Dispose();
            }
            return lstrSaveIsInList;
        }
    }
}
