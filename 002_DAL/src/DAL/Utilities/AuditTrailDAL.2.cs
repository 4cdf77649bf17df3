/*
 * Fetches audit-trail data by running a stored procedure on the current database and handing its
 * result sets to the caller's BorrowReader instead of returning them. The one method builds a
 * command and calls DALDatabase.SetResult on it. It then adds seven filter inputs and four named
 * cursors, and executes through DALDatabase.ExecuteReader. Any exception goes to
 * DALException.SendException, and the command is disposed whether or not the call succeeds.
 */
using System;
using System.Data;
using System.Data.Common;


using BelmeRa.Model.Utilities;
using BelmeRa.Model.Authentication;

using Microsoft.Practices.EnterpriseLibrary.Data;
using TelraVio;

namespace DAL.Utilities
{
    public sealed class AuditTrailDAL : DALBase
    {
        public AuditTrailDAL(UserSC vCurrUserObj) :
            base(vCurrUserObj)
        {
        }

        public void GetAuditTrail(AuditTrailStruc vAuditTrailStruc, BorrowReader vBorrowReader)
        {
            DbCommand cmdAuditQuery = null;
            string strOk = string.Empty;

            try
            {

                cmdAuditQuery = currentDatabase.GetStoredProcCommand(@"dpcdsl.pk_executequeryutils.sp_getaudittrail");

                DALDatabase.SetResult(currentDatabase, cmdAuditQuery);

                currentDatabase.AddInParameter(cmdAuditQuery, "INFIRMNUMBER", DbType.Int32, vAuditTrailStruc.NFIRMNUMBER);
                // Both dates are sent as text with a two-digit day, a two-digit month and a
                // four-digit year. The slash in the format is the current culture's date
                // separator, so the exact text follows the thread culture.
                currentDatabase.AddInParameter(cmdAuditQuery, "ICFROMDATE", DbType.String, vAuditTrailStruc.CFROMDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmdAuditQuery, "ICTODATE", DbType.String, vAuditTrailStruc.CTODATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmdAuditQuery, "ICOPTION", DbType.String, vAuditTrailStruc.COPTION);
                currentDatabase.AddInParameter(cmdAuditQuery, "ICCLIENTBOID", DbType.String, vAuditTrailStruc.CCLIENTBOID);
                currentDatabase.AddInParameter(cmdAuditQuery, "ICFINANCIALYEAR", DbType.String, vAuditTrailStruc.CFINANCIALYEAR);
                currentDatabase.AddInParameter(cmdAuditQuery, "ICROWID", DbType.String, vAuditTrailStruc.CROWID);

                DALDatabase.AddCursor(currentDatabase, cmdAuditQuery, "CUR_OUT_OPTIONS");
                DALDatabase.AddCursor(currentDatabase, cmdAuditQuery, "CUR_OUT_CLIENTS");
                DALDatabase.AddCursor(currentDatabase, cmdAuditQuery, "CUR_OUT_NEW_VALUES");
                DALDatabase.AddCursor(currentDatabase, cmdAuditQuery, "CUR_OUT_OLD_VALUES");

                DALDatabase.ExecuteReader(currentDatabase, cmdAuditQuery, vBorrowReader, true);
            }
            catch (Exception exc)
            {
                DALException.SendException(exc);
            }
            finally
            {
                // The null check covers a failure inside GetStoredProcCommand, when no command was
                // ever assigned.
                if (cmdAuditQuery != null) cmdAuditQuery.Dispose();
            }
        }
    }
}
