/*
 * Reads and writes client-account freeze records through dpcdsl stored procedures, on the database
 * connection that DALBase sets up for the current user. The query binds firm, client BO id and an
 * optional date range, then registers six output cursors whose result sets are read into the
 * caller's BorrowReader. The freeze and unfreeze saves call DALDatabase.SetResult before execution
 * and DALDatabase.GetResult after it, and return that string. Every method disposes its command in
 * finally and passes any exception to DALException.SendException.
 */
using System;

using Model.Masters.Client;
using Model.Authentication;
using BelmeRaAccess;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using System.Data;
using TelraVio;
using System.Data.OracleClient;
using Oracle.ManagedDataAccess.Client;
using Model.Masters;

namespace DAL.Masters
{
    sealed public class FreezeAccountsDAL : DALBase
    {
        public FreezeAccountsDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
        { 
        }
        /// <summary>
        /// Returns nothing itself; all rows go into the caller-supplied vBorrowReader.
        /// </summary>
        public void GetFreezeAccountsDetails(FreezeAccountsSC vFreezeAccountsSC, BorrowReader vBorrowReader)
        {
            DbCommand lCommand = null;
            try
            {
                lCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerytransactions.sp_getclientfreezed");
                currentDatabase.AddInParameter(lCommand, "infirmnumber", DbType.Int32, (Int32)vFreezeAccountsSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(lCommand, "icclientboid", DbType.String, vFreezeAccountsSC.CCLIENTBOID);
                // A missing start date is bound as a null parameter, not as an empty string.
                // Otherwise it is formatted day-first: 5 March 2024 becomes "05/03/2024", where
                // '/' is the current culture's date separator. The end date on the next line
                // follows the same rule.
                currentDatabase.AddInParameter(lCommand, "icfromdate", DbType.String, vFreezeAccountsSC.DFREEZEINITDATE == null ? null : vFreezeAccountsSC.DFREEZEINITDATE.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(lCommand, "ictodate", DbType.String, vFreezeAccountsSC.DUNFREEZEDATE == null ? null : vFreezeAccountsSC.DUNFREEZEDATE.Value.ToString("dd/MM/yyyy"));
                // Each of the six names is an output cursor of sp_getclientfreezed, so this list
                // must stay in step with that procedure's parameters.
                DALDatabase.AddCursor(currentDatabase, lCommand, "cur_out_freezedetails");
                DALDatabase.AddCursor(currentDatabase, lCommand, "cur_out_freezereason");
                DALDatabase.AddCursor(currentDatabase, lCommand, "cur_out_freezefor");
                DALDatabase.AddCursor(currentDatabase, lCommand, "cur_out_activationtype");
                DALDatabase.AddCursor(currentDatabase, lCommand, "cur_out_suboption");
                DALDatabase.AddCursor(currentDatabase, lCommand, "cur_out_initiatedby");
                DALDatabase.ExecuteReader(currentDatabase, lCommand, vBorrowReader, true);
            }

            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                // The check covers a failure inside GetStoredProcCommand itself, where no command
                // was ever assigned.
                if (lCommand != null)
                {
                    lCommand.Dispose();
                }
            }
        }

        /// <summary>
        /// vIUACT goes to the procedure unchanged as an AnsiString; this method never inspects it.
        /// </summary>
        public String SaveFreezeAccountsDetails(FreezeAccountsSC vFreezeAccounts,String vIUACT)
        {
            string lResult = string.Empty;
            DbCommand lCommand = null;
            try
            {
                lCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_clientfreezeunfreeze.sp_cdslfreeze");
                // SetResult has to be called before ExecuteNonQuery so that GetResult has a value
                // to read back afterwards.
                DALDatabase.SetResult(currentDatabase, lCommand);
                currentDatabase.AddInParameter(lCommand, "infirmnumber", DbType.Int32, (Int32)vFreezeAccounts.NFIRMNUMBER);
                currentDatabase.AddInParameter(lCommand, "Icuact", DbType.AnsiString, vIUACT);
                currentDatabase.AddInParameter(lCommand, "icclientboid", DbType.String, vFreezeAccounts.CCLIENTBOID);
                // The nullable initiation and activation dates each bind as null when absent, or
                // as a dd/MM/yyyy string when present.
                currentDatabase.AddInParameter(lCommand, "idfreezeinitdate", DbType.String, vFreezeAccounts.DFREEZEINITDATE == null ? null:vFreezeAccounts.DFREEZEINITDATE.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(lCommand, "idfreezeactdate", DbType.String, vFreezeAccounts.DFREEZEACTDATE == null ? null : vFreezeAccounts.DFREEZEACTDATE.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(lCommand, "icoperator", DbType.String, vFreezeAccounts.COPERATOR);
                currentDatabase.AddInParameter(lCommand, "infreezereasoncode", DbType.Int32, (Int32)vFreezeAccounts.NFREEZEREASONCODE);
                currentDatabase.AddInParameter(lCommand, "icremarks", DbType.String, vFreezeAccounts.CREMARKS);
                currentDatabase.AddInParameter(lCommand, "icfreezeintrefno", DbType.String, vFreezeAccounts.CFREEZEINTREFNO);
                currentDatabase.AddInParameter(lCommand, "infreezedforcode", DbType.Int32, (Int32)vFreezeAccounts.NFREEZEDFORCODE);
                currentDatabase.AddInParameter(lCommand, "infreezeacttype", DbType.Int32, (Int32)vFreezeAccounts.NFREEZEACTTYPE);
                currentDatabase.AddInParameter(lCommand, "infreezesuboption", DbType.Int32, (Int32)vFreezeAccounts.NFREEZESUBOPTION);
                currentDatabase.AddInParameter(lCommand, "infreezeinitiatedby", DbType.Int32, (Int32)vFreezeAccounts.NFREEZEINITIATEDBY);
                // DDATEOFRECEIPT is formatted with no null branch. Nullable<DateTime> has no
                // format overload, so this is a plain date and is always sent as a string.
                currentDatabase.AddInParameter(lCommand, "iddateofreceipt", DbType.String, vFreezeAccounts.DDATEOFRECEIPT.ToString("dd/MM/yyyy"));

                currentDatabase.ExecuteNonQuery(lCommand);
                lResult = DALDatabase.GetResult(currentDatabase, lCommand);
            }

            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (lCommand != null)
                {
                    lCommand.Dispose();
                }
            }
            // If an exception occurs and SendException returns, the caller gets string.Empty.
            return lResult;
        }


        /// <summary>
        /// Only NFIRMNUMBER and CFILENAME are sent; every other field of vFreezeAccounts is ignored
        /// on this path.
        /// </summary>
        public String SaveUnFreezeAccountsDetails(FreezeAccountsSC vFreezeAccounts)
        {
            string lResult = string.Empty;
            DbCommand lCommand = null;
            try
            {
                lCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_clientfreezeunfreeze.sp_cdslunfreeze");
                DALDatabase.SetResult(currentDatabase, lCommand);
                currentDatabase.AddInParameter(lCommand, "infirmnumber", DbType.Int32, (Int32)vFreezeAccounts.NFIRMNUMBER);
                currentDatabase.AddInParameter(lCommand, "icimportfilename", DbType.AnsiString, vFreezeAccounts.CFILENAME);
                currentDatabase.ExecuteNonQuery(lCommand);
                lResult = DALDatabase.GetResult(currentDatabase, lCommand);
            }

            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (lCommand != null)
                {
                    lCommand.Dispose();
                }
            }
            return lResult;
        }
    }
}
