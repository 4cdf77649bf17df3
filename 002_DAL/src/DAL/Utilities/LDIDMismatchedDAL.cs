/*
 * Lists identifier mismatches for a firm, depository participant ID, LD firm number and financial
 * year. It runs dpcdsl.pk_lddatabasequery.sp_getldidmismatch and passes its ref cursor to the
 * caller's BorrowReader callback. The command is disposed in finally, and exceptions go to
 * DALException.SendException.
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
    public sealed class LDIDMismatchedDAL : DALBase
    {
        public LDIDMismatchedDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }

       

        /// <summary>
        /// Get ID Mismatched Details
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <param name="vDPID"></param>
        /// <param name="vBorrowReader"></param>
        public void GetIDMismatched(int vFirmNumber, string vLDFirmNumber, string vDPID, int vFinancialYear, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand commandWrapper = null;
            string lResultString = string.Empty;
            try
            {
                commandWrapper = currentDatabase.GetStoredProcCommand("dpcdsl.pk_lddatabasequery.sp_getldidmismatch");
                currentDatabase.AddInParameter(commandWrapper, "infirmnumber", DbType.Int32, vFirmNumber);
                currentDatabase.AddInParameter(commandWrapper, "indpid", DbType.String, vDPID);
                currentDatabase.AddInParameter(commandWrapper, "icldfirmnumber", DbType.String, vLDFirmNumber);
                // The financial year is bound as Int16, so the int argument has to lie within
                // -32768..32767; for example 2023 fits.
                currentDatabase.AddInParameter(commandWrapper, "infinancialyear", DbType.Int16, vFinancialYear);
                DALDatabase.AddCursor(currentDatabase, commandWrapper, "cur_out_ldiddetails out sys_refcursor");
                // The rows are available only inside the callback, since the command is disposed
                // as soon as this call returns.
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
    }
}
