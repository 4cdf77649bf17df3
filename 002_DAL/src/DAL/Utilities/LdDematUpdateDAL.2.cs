/*
 * Runs an LD demat update for one firm or for all firms, returning the procedure's result text and
 * leaving its cursor with the caller's BorrowReader. A role check gates only the "U" action. The
 * firm number then picks the procedure, and both procedures get the same five inputs and the
 * CUR_OUT_UPDATETRAN cursor.
 */
using System;
using System.Data.Common;
using Oracle.ManagedDataAccess.Client;

using BelmeRa.Model.Authentication;
using TelraVio;
namespace DAL.Utilities
{
    public sealed class LdDematUpdateDAL : DALBase
    {
        public LdDematUpdateDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
        {
        }

        public string UpdateLDdemat(int vFirmNumber, string vUact, string vFromDate, string vToDate, BorrowReader vBorrowReader)
        {
            DbCommand vCmdObj = null;
            string vResultString = string.Empty;
            try
            {
                ValidateConnection vValCon = new ValidateConnection();
                vValCon.OraConnection = currentDatabase;
                // Only a vUact of exactly "U" checks CDSLUPDATELDDEMATOTHERS; any other action,
                // including null or "u", goes straight on to the procedure.
                if (vUact == "U")
                {
                    string vResult = vValCon.checkRoles("CDSLUPDATELDDEMATOTHERS", CurrUserObj.LoginName, 0);
                    if (vResult != "OK")
                        DALException.SendMessage(vResult);
                }

                // 0 selects sp_lddematupdateAll and, for example, 15 selects sp_lddematupdate;
                // INFIRMNUMBER is still bound as 0 in the All case.
                if (vFirmNumber == 0)
                {
                    vCmdObj = currentDatabase.GetStoredProcCommand("dpcdsl.sp_lddematupdateAll");
                }
                else
                {
                    vCmdObj = currentDatabase.GetStoredProcCommand("dpcdsl.sp_lddematupdate");
                }
                DALDatabase.SetResult(currentDatabase, vCmdObj);
                currentDatabase.AddInParameter(vCmdObj, "INFIRMNUMBER", System.Data.DbType.Int32, vFirmNumber);
                currentDatabase.AddInParameter(vCmdObj, "IUACT", System.Data.DbType.String, vUact);
                currentDatabase.AddInParameter(vCmdObj, "IDFROMDATE", System.Data.DbType.String, vFromDate);
                currentDatabase.AddInParameter(vCmdObj, "ITODate", System.Data.DbType.String, vToDate);
                // ICFILEDIRECTORY is a fixed literal, as in LdDematDeleteDAL.
                currentDatabase.AddInParameter(vCmdObj, "ICFILEDIRECTORY", System.Data.DbType.String, "");
                DALDatabase.AddCursor(currentDatabase, vCmdObj, "CUR_OUT_UPDATETRAN");
                DALDatabase.ExecuteReader(currentDatabase, vCmdObj, vBorrowReader);
                vResultString = DALDatabase.GetResult(currentDatabase, vCmdObj);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vCmdObj != null)
                    vCmdObj.Dispose();
            }
            // string.Empty if the call failed before GetResult and SendException returned.
            return vResultString;
        }
    }
}
