/*
 * Reads and saves a firm's lock and unlock date settings through two stored procedures on the
 * connection held by DALBase. GetLockUnlockDetails streams the current settings into a
 * BorrowReader supplied by the caller, through a ref cursor. SaveLockUnlockDetails sends the
 * edited dates and returns the procedure's result text. Both methods build one command, pass any
 * exception to DALException.SendException and dispose the command in finally.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using System.Data.Common;
using BelmeRa.Model.Utilities;
using BelmeRa.Model;
using BelmeRa.Model.Reports;
using BelmeRa.Model.Authentication;

namespace DAL.Utilities
{
    public sealed class LockUnlockDetailsDAL : DALBase
    {
        public LockUnlockDetailsDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {

        }


        public void GetLockUnlockDetails(int vFirmNumber, BorrowReader vBorrowReader)
        {

            DbCommand command = null;

            try
            {
                command = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_getlockunlock");

                currentDatabase.AddInParameter(command, "INFIRMNUMBER", DbType.Int32, vFirmNumber);

                // The cursor is registered before execution so the procedure can open it and
                // ExecuteReader can hand its rows to vBorrowReader.
                DALDatabase.AddCursor(currentDatabase, command, "cur_out_lockunlockdetails");

                DALDatabase.ExecuteReader(currentDatabase, command, vBorrowReader, true);
            }
            catch (Exception vException)
            {
                DALException.SendException(vException);
            }
            finally
            {
                if (command != null) command.Dispose();
                
            }
        }




        public string SaveLockUnlockDetails(LockUnlockDetailsSC vLockUnlockDetailsSC, string vICUACT, string vICFINANCIALYEAR)
        {
            DbCommand command = null;
           

            string output = string.Empty;
            try
            {
                command = currentDatabase.GetStoredProcCommand("dpcdsl.sp_lockunlock");

                // SetResult is called on this command before the inputs are added, and GetResult
                // reads the result back from the same command after ExecuteNonQuery.
                DALDatabase.SetResult(currentDatabase, command);

                currentDatabase.AddInParameter(command, "INFIRMNUMBER", DbType.Int32, vLockUnlockDetailsSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(command, "ICUACT", DbType.String,vICUACT );
                currentDatabase.AddInParameter(command, "IFINANCIALYEAR", DbType.String, vICFINANCIALYEAR);
                // Every date is sent as a dd/MM/yyyy string, so 5 March 2024 becomes "05/03/2024".
                // Each of the seven nullable dates must have a value. Calling .Value on an empty
                // one throws before the procedure runs, and the catch passes that exception to
                // SendException.
                currentDatabase.AddInParameter(command, "IDTRANDATE", DbType.String, vLockUnlockDetailsSC.TRANSACTIONDATE.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(command, "IDHOLDDATE", DbType.String, vLockUnlockDetailsSC.HOLDINGDATE.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(command, "IDBILLDATE", DbType.String, vLockUnlockDetailsSC.BILLDATE.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(command, "IDINSTDATE", DbType.String, vLockUnlockDetailsSC.INSTRUCTIONDATE.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(command, "IDCBRECDATE", DbType.String, vLockUnlockDetailsSC.CASHBANKRECEIPTDATA.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(command, "IDCBPAYDATE", DbType.String, vLockUnlockDetailsSC.CASHBANKPAYMENTDATA.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(command, "IDJVDATE", DbType.String, vLockUnlockDetailsSC.JOURNALVOUCHERDATE.Value.ToString("dd/MM/yyyy"));           
                currentDatabase.AddInParameter(command, "INAPPLYTOALLDP", DbType.Int32, vLockUnlockDetailsSC.APPLYTOALLDP);

                currentDatabase.ExecuteNonQuery(command);

                output = DALDatabase.GetResult(currentDatabase, command);
            }
            catch (Exception vException)
            {
                DALException.SendException(vException);
            }
            finally
            {
                if (command != null) command.Dispose();
               
            }

            // If an exception was caught and SendException returns, output is still the empty
            // string set above.
            return output;
        }
    }
}
