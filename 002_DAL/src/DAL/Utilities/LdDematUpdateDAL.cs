/*
 * Updates demat data for a date range through a stored procedure and passes the resulting rows to
 * the caller. The role check runs only for action code "U"; other action codes go straight to the
 * procedure. A firm number of zero picks dpcdsl.sp_lddematupdateAll over dpcdsl.sp_lddematupdate.
 * As in the delete path, the result parameter is registered first, the cursor is read through the
 * BorrowReader callback and the reply string is returned afterwards.
 */
using System;
using System.Data;
using System.Data.Common;
using Model;
using Model.Authentication;
using Model.Reports;
using Model.Utilities;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace DAL.Utilities
{
    public sealed class LdDematUpdateDAL : DALBase
    {
        public LdDematUpdateDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }

        /// <summary>
        /// Get Update LiveDematDate
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <param name="vUact"></param>
        /// <param name="vFromDate"></param>
        /// <param name="vToDate"></param>
        /// <param name="vBorrowReader"></param>
        /// <returns></returns>
        public string UpdateLDdemat(int vFirmNumber, string vUact, string vFromDate, string vToDate, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand commandWrapper = null;
            string lResultString = string.Empty;
            try
            {
                // The validator is given currentDatabase, so the role lookup runs on the same
                // database object as the procedure.
                TelraVio.ValidateConnection lValidateConnection = new TelraVio.ValidateConnection();
                lValidateConnection.OraConnection = currentDatabase;

                // Example: vUact "U" checks UPDATELDDEMATOTHERS for the login name, and any other
                // action code skips the check entirely.
                if (vUact == "U")
                {
                    string lRetString = lValidateConnection.checkRoles("UPDATELDDEMATOTHERS", CurrUserObj.LoginName);
                    if (lRetString != "OK")
                        DALException.SendMessage(lRetString);
                }

                if (vFirmNumber == 0)
                {
                    commandWrapper = currentDatabase.GetStoredProcCommand("dpcdsl.sp_lddematupdateAll");
                }
                else
                {
                    commandWrapper = currentDatabase.GetStoredProcCommand("dpcdsl.sp_lddematupdate");
                }

                DALDatabase.SetResult(currentDatabase, commandWrapper);

                currentDatabase.AddInParameter(commandWrapper, "INFIRMNUMBER", DbType.Int32, vFirmNumber);

                currentDatabase.AddInParameter(commandWrapper, "IUACT", DbType.String, vUact);
                currentDatabase.AddInParameter(commandWrapper, "IDFROMDATE", DbType.String, vFromDate);
                currentDatabase.AddInParameter(commandWrapper, "ITODate", DbType.String, vToDate);
                // Unlike the delete path, no option or index parameters are sent, and the file
                // directory is always empty.
                currentDatabase.AddInParameter(commandWrapper, "ICFILEDIRECTORY", DbType.String, "");

                DALDatabase.AddCursor(currentDatabase, commandWrapper, "CUR_OUT_UPDATETRAN");
                DALDatabase.ExecuteReader(currentDatabase, commandWrapper, vBorrowReader);
                lResultString = DALDatabase.GetResult(currentDatabase, commandWrapper);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (commandWrapper != null) { commandWrapper.Dispose(); }
            }
            // The procedure's reply is returned, or an empty string if SendException returns
            // instead of throwing.
            return lResultString;
        }

    }
}
