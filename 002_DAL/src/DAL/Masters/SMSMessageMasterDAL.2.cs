/*
 * Reads and saves SMS message master rows through stored procedures for the user passed to the
 * base class. GetSMSMessageMaster fills the caller's BorrowReader from one output cursor.
 * SaveSMSMessageMaster sends a firm number, an action code and the message fields, then returns a
 * result string. Each method builds its own command and disposes it when done.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;
namespace DAL.Masters
{
    #region : --------------- CLASS FOR SMSMessageMaster : --------------- :

    public sealed class SMSMessageMasterDAL : DALBase
    {
        /// <summary>
        /// The user object goes to DALBase, and the inherited currentDatabase is what every method
        /// here uses.
        /// </summary>
        public SMSMessageMasterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #region : --------------- GETERT METHOD : --------------- :

        public void GetSMSMessageMaster(BorrowReader vBorrowReader)
        {
            DbCommand vDbCommand = null;
            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_executequerymasters.Sp_smsmessagemaster");

                // The procedure gets no inputs, and its rows come back only through this named
                // cursor, which ExecuteReader then reads into vBorrowReader.
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "Cur_out_smsmessages");

                DALDatabase.ExecuteReader(currentDatabase, vDbCommand, vBorrowReader);
            }
            catch (Exception ex)
            {
                // Failures are routed to DALException.SendException, and the finally block still
                // disposes the command on that path.
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
        }

        #endregion

        public string SaveSMSMessageMaster(SMSMessageMasterSC vSMSMessageMasterSC, string vUact)
        {
            string lResult = string.Empty;
            DbCommand vDbCommand = null;
            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.SP_smsdetails");
                // SetResult is applied before the inputs are added, and GetResult reads from the
                // same command after ExecuteNonQuery to produce the returned string.
                DALDatabase.SetResult(currentDatabase, vDbCommand);
                currentDatabase.AddInParameter(vDbCommand, "Infirmnumber", DbType.Int32, vSMSMessageMasterSC.NFIRMNUMBER);
                // vUact is passed through unchanged as the action code, and this method does not
                // branch on it.
                currentDatabase.AddInParameter(vDbCommand, "Icuact", DbType.String, vUact);
                currentDatabase.AddInParameter(vDbCommand, "Insmsoutputtype", DbType.Int32, vSMSMessageMasterSC.NSMSOUTPUTTYPE);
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
            // If SendException returns without throwing, lResult is still string.Empty here.
            return lResult;
        }
    }
    #endregion
}
