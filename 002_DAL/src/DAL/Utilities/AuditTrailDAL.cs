/*
 * Fetches audit-trail records for a firm through dpcdsl.pk_executequeryutils.sp_getaudittrail.
 * GetAuditTrail takes its filters from an AuditTrailStruc: a from/to date range, option, client
 * BOID, financial year and row id. It passes four cursors, named for options, clients, new values
 * and old values, to the caller's BorrowReader. Nothing is returned; failures go to
 * DALException.SendException and the command is disposed in finally.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlTypes;

using Model;
using Model.Authentication;
using Model.Utilities;

namespace DAL.Utilities
{
    /// <summary>
    /// Summary description for AuditTrailDAL.
    /// </summary>
    public sealed class AuditTrailDAL : DALBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public AuditTrailDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        public void GetAuditTrail(AuditTrailStruc vAuditTrailStruc, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand dbCmd = null;
            string result = string.Empty;

            try
            {
                dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_getaudittrail");
                DALDatabase.SetResult(currentDatabase, dbCmd);
                currentDatabase.AddInParameter(dbCmd, "INFIRMNUMBER", DbType.Int32, vAuditTrailStruc.NFIRMNUMBER);
                // Both dates travel as dd/MM/yyyy text, day first, so the ninth day of the twelfth
                // month is sent as 09/12 followed by the four-digit year.
                currentDatabase.AddInParameter(dbCmd, "ICFROMDATE", DbType.String, vAuditTrailStruc.CFROMDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(dbCmd, "ICTODATE", DbType.String, vAuditTrailStruc.CTODATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(dbCmd, "ICOPTION", DbType.String, vAuditTrailStruc.COPTION);
                currentDatabase.AddInParameter(dbCmd, "ICCLIENTBOID", DbType.String, vAuditTrailStruc.CCLIENTBOID);
                currentDatabase.AddInParameter(dbCmd, "ICFINANCIALYEAR", DbType.String, vAuditTrailStruc.CFINANCIALYEAR);
                currentDatabase.AddInParameter(dbCmd, "ICROWID", DbType.String, vAuditTrailStruc.CROWID);
                // The four cursors follow the seven inputs, and the reader receives them in this
                // order, with old values after new values.
                DALDatabase.AddCursor(currentDatabase, dbCmd, "CUR_OUT_OPTIONS");
                DALDatabase.AddCursor(currentDatabase, dbCmd, "CUR_OUT_CLIENTS");
                DALDatabase.AddCursor(currentDatabase, dbCmd, "CUR_OUT_NEW_VALUES");
                DALDatabase.AddCursor(currentDatabase, dbCmd, "CUR_OUT_OLD_VALUES");
                DALDatabase.ExecuteReader(currentDatabase, dbCmd, vBorrowReader, true);
                
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCmd != null)
                    dbCmd.Dispose();
            }
        }
    }
}
