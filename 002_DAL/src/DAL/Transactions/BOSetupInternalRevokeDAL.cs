/*
 * Lists a firm's internal rejections that can be revoked and applies a revoke, both through the
 * pk_internalrejection package. The read fills a caller's BorrowReader from one cursor. The save
 * first checks the current login against the IREOTHERSBOFORM role. It then passes the firm, action
 * code, file name and directory to the procedure and returns the procedure's result message.
 */
#region USED FOR LOANING STATUS BY INTERNAL REVOKE
#endregion
using System;
using System.Data;
using System.Data.Common;
using Model.Transactions;
using Model.Authentication;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.OracleClient;
using TelraVio;

namespace DAL.Transactions
{
    public sealed class BOSetupInternalRevokeDAL : DALBase
    {
        public BOSetupInternalRevokeDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {

        }

        #region GetBOInternalRevokeData
        /// <summary>
        /// Fills vBorrowReader from the cur_out_clmastrevoke cursor for the given firm.
        /// </summary>
        public void GetBOInternalRevokeData(int vFirmnumber, BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_internalrejection.sp_getborevoke");
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vFirmnumber);
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_clmastrevoke");
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
        }
        #endregion

        #region SaveBOSetupInternalRevoke
        /// <summary>
        /// Returns the message GetResult reads after the procedure runs. vSuccessMsg stays null if
        /// execution never gets that far.
        /// </summary>
        public string SaveBOInternalRevoke(int vFirmnumber, string vICUACT, string vFileName, string vFileDirectory)
        {
            DbCommand dbCommand = null;
            string vSuccessMsg = null;
            try
            {
                //Validation of role which is going to execute records
                ValidateConnection vObj = new ValidateConnection();
                vObj.OraConnection = currentDatabase;
                string errMessage;
                // The role check runs before any command is built. A reply other than OK is passed
                // to DALException.SendMessage.
                errMessage = vObj.checkRoles("IREOTHERSBOFORM", CurrUserObj.LoginName);
                if (errMessage != "OK") DALException.SendMessage(errMessage);
                
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_internalrejection.sp_borevoke");
                // SetResult precedes the inputs and GetResult follows execution, both on the same
                // command, so they must not be split across commands.
                DALDatabase.SetResult(currentDatabase, dbCommand);
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vFirmnumber);
                currentDatabase.AddInParameter(dbCommand, "icuact", DbType.String, vICUACT);
                currentDatabase.AddInParameter(dbCommand, "icfilename", DbType.String, vFileName);
                currentDatabase.AddInParameter(dbCommand, "icfiledirectory", DbType.String, vFileDirectory);
                currentDatabase.ExecuteNonQuery(dbCommand);
                vSuccessMsg = DALDatabase.GetResult(currentDatabase, dbCommand);
            }
            catch (Exception e)
            {
                // Failures go to DALException.SendException; the finally block still disposes the
                // command.
                DALException.SendException(e);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
            return vSuccessMsg;
        }
        #endregion
    }
}
