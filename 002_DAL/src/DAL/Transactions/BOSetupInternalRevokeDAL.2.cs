/*
 * Lists and saves internal revocations of BO client rejections through the
 * dpcdsl.pk_internalrejection package. GetBOInternalRevokeData passes the firm number and streams
 * the cur_out_clmastrevoke cursor to the caller's BorrowReader. SaveBOInternalRevoke first asks
 * ValidateConnection whether the logged-in user holds the CDSLINTBOREVOKE role. It then calls
 * sp_borevoke with the action code, file name and directory, and returns the text read back by
 * GetResult. Both methods dispose their command in finally and route exceptions to
 * DALException.SendException.
 */
using System;
using System.Data;
using System.Web;
using System.Data.Common;
using System.Data.SqlTypes;
using Oracle.ManagedDataAccess.Client;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Transactions;
using BelmeRa.Model.Masters;
using TelraVio;

namespace DAL.Transactions
{
    public sealed class BOSetupInternalRevokeDAL : DALBase
    {
        //--------------------------------------------------
        #region Constructors

        public BOSetupInternalRevokeDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        #endregion

        //--------------------------------------------------
        #region "Select Methods"
        public void GetBOInternalRevokeData(int vFirmnumber, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_internalrejection.sp_getborevoke");
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vFirmnumber);
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_clmastrevoke");
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);
            }
            catch (Exception exception)
            {
                DALException.SendException(exception);
            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
            }
        }
        #endregion

        #region "Modification methods"
        public string SaveBOInternalRevoke(int vFirmnumber, string vICUACT, string vFileName, string vFileDirectory)
        {
            DbCommand dbCommand = null;
            string result = null;

            try
            {
                // The role check runs on the same currentDatabase connection as the procedure call
                // and uses the login name of CurrUserObj from DALBase.
                ValidateConnection lValidateConnection = new ValidateConnection();
                lValidateConnection.OraConnection = currentDatabase;
                string retValue = lValidateConnection.checkRoles("CDSLINTBOREVOKE", CurrUserObj.LoginName, 0);
                // Any reply other than exactly "OK" is passed as the message text to
                // DALException.SendMessage, before the procedure command is built.
                if (retValue != "OK")
                    DALException.SendMessage(retValue);

                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_internalrejection.sp_borevoke");
                DALDatabase.SetResult(currentDatabase, dbCommand);
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vFirmnumber);
                currentDatabase.AddInParameter(dbCommand, "icuact", DbType.String, vICUACT);
                currentDatabase.AddInParameter(dbCommand, "icfilename", DbType.String, vFileName);
                currentDatabase.AddInParameter(dbCommand, "icfiledirectory", DbType.String, vFileDirectory);
                currentDatabase.ExecuteNonQuery(dbCommand);
                // result stays null unless this line completes.
                result = DALDatabase.GetResult(currentDatabase, dbCommand);
            }
            catch (Exception exception)
            {
                DALException.SendException(exception);
            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
            }
            return result;
        }
        #endregion
    }

}
