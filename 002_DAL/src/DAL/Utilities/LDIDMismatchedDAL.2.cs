/*
 * Opens the LD id mismatch query for a firm, a DP id, an LD firm and a financial year, and hands
 * its single cursor to the caller's BorrowReader.
 */
using System;
using System.Data.Common;
using Oracle.ManagedDataAccess.Client;

using BelmeRa.Model.Authentication;

namespace DAL.Utilities
{
    public sealed class LDIDMismatchedDAL : DALBase
    {
        public LDIDMismatchedDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
        {
        }
        /// <summary>
        /// Inputs are bound in the procedure's order, not the method's: indpid from vDPID goes
        /// before icldfirmnumber from vLDFirmNumber. The year is declared Int16, so it must fit
        /// -32768 to 32767.
        /// </summary>
        public void GetIDMismatched(int vFirmNumber,string vLDFirmNumber,string vDPID, int vFinancialYear, BorrowReader vBorrowReader)
        {
            DbCommand vCmdObj = null;
            try
            {
                vCmdObj = currentDatabase.GetStoredProcCommand("dpcdsl.pk_lddatabasequery.sp_getldidmismatch");
                currentDatabase.AddInParameter(vCmdObj, "infirmnumber", System.Data.DbType.Int32,vFirmNumber);
                currentDatabase.AddInParameter(vCmdObj, "indpid", System.Data.DbType.String, vDPID);
                currentDatabase.AddInParameter(vCmdObj, "icldfirmnumber", System.Data.DbType.String, vLDFirmNumber);
                currentDatabase.AddInParameter(vCmdObj, "infinancialyear", System.Data.DbType.Int16, vFinancialYear);
                DALDatabase.AddCursor(currentDatabase, vCmdObj, "cur_out_ldiddetails out sys_refcursor");
                // Nothing is returned and no SetResult is registered; results reach the caller
                // only through vBorrowReader.
                DALDatabase.ExecuteReader(currentDatabase, vCmdObj, vBorrowReader, true);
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
        }
    }
    
   
}
