/*
 * Reads and records account freezes and unfreezes through stored procedures on the inherited
 * database handle. The read method filters by firm, client BO ID and an optional date range, and
 * streams the freeze rows plus five lookup cursors into a BorrowReader. The freeze save sends a
 * full set of freeze fields. The unfreeze save sends only a firm number and an import file name.
 * Both save methods register a result slot before execution, return the status string read
 * afterwards, dispose the command in finally, and pass exceptions to DALException.SendException.
 */
using System;
using System.Data;
using System.Data.Common;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using Microsoft.Practices.EnterpriseLibrary.Data;
using BelmeRa.Model.Masters.Client;

namespace DAL.Masters
{
    public sealed class FreezeAccountsDAL : DALBase
    {
        #region Constructor
        public FreezeAccountsDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #endregion

        #region Freeze
        /// <summary>
        /// To Get Freeze Accounts Details
        /// </summary>
        /// <param name="vFreezeAccountsSC"></param>
        /// <param name="vBorrowReader"></param>
        public void GetFreezeAccountsDetails(FreezeAccountsSC vFreezeAccountsSC, BorrowReader vBorrowReader)
        {
            // The command starts as null so the finally block disposes it only if it was created.
            DbCommand cmdGetFreezeAccountsDetails = null;

            try
            {
                cmdGetFreezeAccountsDetails = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerytransactions.sp_getclientfreezed");
                currentDatabase.AddInParameter(cmdGetFreezeAccountsDetails, "infirmnumber", System.Data.DbType.Int32, vFreezeAccountsSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(cmdGetFreezeAccountsDetails, "icclientboid", System.Data.DbType.String, vFreezeAccountsSC.CCLIENTBOID);
                // The freeze-init date serves as the lower bound and the unfreeze date as the
                // upper bound. Each is sent as day-first text, or as null when unset, so either
                // end of the range can be left open.
                currentDatabase.AddInParameter(cmdGetFreezeAccountsDetails, "icfromdate", System.Data.DbType.String, vFreezeAccountsSC.DFREEZEINITDATE == null ? null : vFreezeAccountsSC.DFREEZEINITDATE.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmdGetFreezeAccountsDetails, "ictodate", System.Data.DbType.String, vFreezeAccountsSC.DUNFREEZEDATE == null ? null : vFreezeAccountsSC.DUNFREEZEDATE.Value.ToString("dd/MM/yyyy"));
                // Six cursors are registered: the freeze details first, then the lookup sets for
                // reason, freeze-for, activation type, sub-option and initiated-by.
                DALDatabase.AddCursor(currentDatabase, cmdGetFreezeAccountsDetails, "cur_out_freezedetails");
                DALDatabase.AddCursor(currentDatabase, cmdGetFreezeAccountsDetails, "cur_out_freezereason");
                DALDatabase.AddCursor(currentDatabase, cmdGetFreezeAccountsDetails, "cur_out_freezefor");
                DALDatabase.AddCursor(currentDatabase, cmdGetFreezeAccountsDetails, "cur_out_activationtype");
                DALDatabase.AddCursor(currentDatabase, cmdGetFreezeAccountsDetails, "cur_out_suboption");
                DALDatabase.AddCursor(currentDatabase, cmdGetFreezeAccountsDetails, "cur_out_initiatedby");
                // Rows reach the caller only through vBorrowReader; the method returns nothing.
                DALDatabase.ExecuteReader(currentDatabase, cmdGetFreezeAccountsDetails, vBorrowReader, true);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmdGetFreezeAccountsDetails != null)
                    cmdGetFreezeAccountsDetails.Dispose();
            }
        }

        /// <summary>
        /// To Save Freeze Accounts Details
        /// </summary>
        /// <param name="vFreezeAccounts"></param>
        /// <param name="vIUACT"></param>
        /// <returns></returns>
        public string SaveFreezeAccountsDetails(FreezeAccountsSC vFreezeAccounts, string vIUACT)
        {
            // The result starts empty, so a call that fails before GetResult does not return null.
            string result = string.Empty;
            DbCommand cmdInsertUpdateFreezeAccounts = null;
            try
            {
                cmdInsertUpdateFreezeAccounts = currentDatabase.GetStoredProcCommand("dpcdsl.pk_clientfreezeunfreeze.sp_cdslfreeze");

                // SetResult is called before the parameters are bound, and GetResult reads the
                // same command after execution.
                DALDatabase.SetResult(currentDatabase, cmdInsertUpdateFreezeAccounts);

                currentDatabase.AddInParameter(cmdInsertUpdateFreezeAccounts, "infirmnumber", System.Data.DbType.Int32, vFreezeAccounts.NFIRMNUMBER);
                // The caller's action code is passed unchanged and bound as AnsiString.
                currentDatabase.AddInParameter(cmdInsertUpdateFreezeAccounts, "Icuact", System.Data.DbType.AnsiString, vIUACT);
                currentDatabase.AddInParameter(cmdInsertUpdateFreezeAccounts, "icclientboid", System.Data.DbType.String, vFreezeAccounts.CCLIENTBOID);
                // The init and activation dates are nullable and become null parameters when
                // unset.
                currentDatabase.AddInParameter(cmdInsertUpdateFreezeAccounts, "idfreezeinitdate", System.Data.DbType.String, vFreezeAccounts.DFREEZEINITDATE == null ? null : vFreezeAccounts.DFREEZEINITDATE.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmdInsertUpdateFreezeAccounts, "idfreezeactdate", System.Data.DbType.String, vFreezeAccounts.DFREEZEACTDATE == null ? null : vFreezeAccounts.DFREEZEACTDATE.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmdInsertUpdateFreezeAccounts, "icoperator", System.Data.DbType.String, vFreezeAccounts.COPERATOR);
                // The reason, freeze-for, activation type, sub-option and initiated-by codes are
                // all bound as strings, even though their parameter names begin with "in".
                currentDatabase.AddInParameter(cmdInsertUpdateFreezeAccounts, "infreezereasoncode", System.Data.DbType.String, vFreezeAccounts.CFREEZEREASONCODE);
                currentDatabase.AddInParameter(cmdInsertUpdateFreezeAccounts, "icremarks", System.Data.DbType.String, vFreezeAccounts.CREMARKS);
                currentDatabase.AddInParameter(cmdInsertUpdateFreezeAccounts, "icfreezeintrefno", System.Data.DbType.String, vFreezeAccounts.CFREEZEINTREFNO);
                currentDatabase.AddInParameter(cmdInsertUpdateFreezeAccounts, "infreezedforcode", System.Data.DbType.String, vFreezeAccounts.CFREEZEDFORCODE);
                currentDatabase.AddInParameter(cmdInsertUpdateFreezeAccounts, "infreezeacttype", System.Data.DbType.String, vFreezeAccounts.CFREEZEACTTYPE);
                currentDatabase.AddInParameter(cmdInsertUpdateFreezeAccounts, "infreezesuboption", System.Data.DbType.String, vFreezeAccounts.CFREEZESUBOPTIONCODE);
                currentDatabase.AddInParameter(cmdInsertUpdateFreezeAccounts, "infreezeinitiatedby", System.Data.DbType.String, vFreezeAccounts.CFREEZEINITIATEDBYCODE);
                // The receipt date is not nullable here, so it is always formatted and sent.
                currentDatabase.AddInParameter(cmdInsertUpdateFreezeAccounts, "iddateofreceipt", System.Data.DbType.String, vFreezeAccounts.DDATEOFRECEIPT.ToString("dd/MM/yyyy"));
                currentDatabase.ExecuteNonQuery(cmdInsertUpdateFreezeAccounts);
                result = DALDatabase.GetResult(currentDatabase, cmdInsertUpdateFreezeAccounts);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmdInsertUpdateFreezeAccounts != null)
                    cmdInsertUpdateFreezeAccounts.Dispose();
            }
            return result;
        }
        #endregion

        #region Unfreeze

        /// <summary>
        /// To Save Unfreeze Accounts Details
        /// </summary>
        /// <param name="vFreezeAccounts"></param>
        /// <returns></returns>
        public string SaveUnFreezeAccountsDetails(FreezeAccountsSC vFreezeAccounts)
        {
            // The result starts empty, so a call that fails before GetResult does not return null.
            string result = string.Empty;
            DbCommand cmdInsertUpdateFreezeAccounts = null;

            try
            {
                // Unfreezing takes only the firm number and an import file name; this method sends
                // no per-account fields.
                cmdInsertUpdateFreezeAccounts = currentDatabase.GetStoredProcCommand("dpcdsl.pk_clientfreezeunfreeze.sp_cdslunfreeze");

                DALDatabase.SetResult(currentDatabase, cmdInsertUpdateFreezeAccounts);

                currentDatabase.AddInParameter(cmdInsertUpdateFreezeAccounts, "infirmnumber", System.Data.DbType.Int32, vFreezeAccounts.NFIRMNUMBER);
                currentDatabase.AddInParameter(cmdInsertUpdateFreezeAccounts, "icimportfilename", System.Data.DbType.AnsiString, vFreezeAccounts.CFILENAME);

                currentDatabase.ExecuteNonQuery(cmdInsertUpdateFreezeAccounts);
                // The status string is the only thing returned, and it is read after execution.
                result = DALDatabase.GetResult(currentDatabase, cmdInsertUpdateFreezeAccounts);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmdInsertUpdateFreezeAccounts != null)
                    cmdInsertUpdateFreezeAccounts.Dispose();
            }
            return result;
        }
        #endregion
    }
}
