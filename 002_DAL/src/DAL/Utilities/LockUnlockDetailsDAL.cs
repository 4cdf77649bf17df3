/*
 * Reads and saves lock dates for a firm. The read runs
 * dpcdsl.pk_executequeryutils.sp_getlockunlock and gives the lockunlockdetails cursor to the
 * caller's BorrowReader. The save takes a LockUnlockDetailsSC and formats each of its seven dates
 * as dd/MM/yyyy text. It then runs dpcdsl.sp_lockunlock with the action code, financial year and
 * apply-to-all value, and returns the reply read back by DALDatabase.GetResult. Exceptions in both
 * methods go to DALException.SendException, and the command is disposed in finally.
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
    public sealed class LockUnlockDetailsDAL : DALBase
    {
        public LockUnlockDetailsDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }

        /// <summary>
        /// Get Lock Unlock Details
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <param name="vBorrowReader"></param>
        public void GetLockUnlockDetails(int vFirmNumber, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand commandWrapper = null;
            try
            {
                commandWrapper = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_getlockunlock");

                currentDatabase.AddInParameter(commandWrapper, "INFIRMNUMBER", DbType.Int32, vFirmNumber);
                DALDatabase.AddCursor(currentDatabase, commandWrapper, "cur_out_lockunlockdetails");
                DALDatabase.ExecuteReader(currentDatabase, commandWrapper, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (commandWrapper != null) { commandWrapper.Dispose(); }
            }
        }

        /// <summary>
        /// Save Lock Unlock Details
        /// </summary>
        /// <param name="vLockUnlockDetailsSC"></param>
        /// <returns></returns>
        
        public string SaveLockUnlockDetails(LockUnlockDetailsSC vLockUnlockDetailsSC, string vICUACT, string vICFINANCIALYEAR)
        {
            DbCommand commandWrapper = null;
            string lResultString = string.Empty;
            try
            {
                // The save runs the procedure directly, with no role check before it.
                commandWrapper = currentDatabase.GetStoredProcCommand("dpcdsl.sp_lockunlock");
                // The result parameter is registered before the inputs so GetResult can read the
                // reply after execution.
                DALDatabase.SetResult(currentDatabase, commandWrapper);

                currentDatabase.AddInParameter(commandWrapper, "INFIRMNUMBER", DbType.Int32, vLockUnlockDetailsSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(commandWrapper, "ICUACT", DbType.String, vICUACT);
                // The financial year is passed as the caller's string, unchanged.
                currentDatabase.AddInParameter(commandWrapper, "IFINANCIALYEAR", DbType.String, vICFINANCIALYEAR);
                // Each date property is nullable and read through .Value, so all seven must be set
                // before calling. The dd/MM/yyyy format puts the two-digit day first, then the
                // two-digit month and the four-digit year, all as text.
                currentDatabase.AddInParameter(commandWrapper, "IDTRANDATE", DbType.String, vLockUnlockDetailsSC.TRANSACTIONDATE.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(commandWrapper, "IDHOLDDATE", DbType.String, vLockUnlockDetailsSC.HOLDINGDATE.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(commandWrapper, "IDBILLDATE", DbType.String, vLockUnlockDetailsSC.BILLDATE.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(commandWrapper, "IDINSTDATE", DbType.String, vLockUnlockDetailsSC.INSTRUCTIONDATE.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(commandWrapper, "IDCBRECDATE", DbType.String, vLockUnlockDetailsSC.CASHBANKRECEIPTDATA.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(commandWrapper, "IDCBPAYDATE", DbType.String, vLockUnlockDetailsSC.CASHBANKPAYMENTDATA.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(commandWrapper, "IDJVDATE", DbType.String, vLockUnlockDetailsSC.JOURNALVOUCHERDATE.Value.ToString("dd/MM/yyyy"));
                // The apply-to-all value is bound as Int32 and reaches the procedure unchanged.
                currentDatabase.AddInParameter(commandWrapper, "INAPPLYTOALLDP", DbType.Int32, vLockUnlockDetailsSC.APPLYTOALLDP);

                currentDatabase.ExecuteNonQuery(commandWrapper);
                // GetResult runs after ExecuteNonQuery, once the procedure has filled the result
                // parameter.
                lResultString = DALDatabase.GetResult(currentDatabase, commandWrapper);
            }
            catch(Exception ex)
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
