/*
 * Runs the PAN cross-verification query dpcdsl.pk_lddatabasequery.sp_getpancross for a firm number
 * and an LD firm number. Its pandetails ref cursor goes to the caller's BorrowReader callback, so
 * the rows are read before the command is disposed. Exceptions go to DALException.SendException.
 */
using Model;
using Model.Authentication;
using Model.Utilities;
using System;
using System.Data;
using System.Data.Common;
namespace DAL.Utilities
{
    public sealed class PANCrossVerificationDAL : DALBase
    {
        public PANCrossVerificationDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }

        /// <summary>
        /// PAN Cross Verification
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <param name="vLDFirmNumber"></param>
        /// <param name="vBorrowReader"></param>
        public void GetPANCrossVerification(int vFirmNumber, string vLDFirmNumber, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand commandWrapper = null;
            string lResultString = string.Empty;

            try
            {
                commandWrapper = currentDatabase.GetStoredProcCommand("dpcdsl.pk_lddatabasequery.sp_getpancross");
                currentDatabase.AddInParameter(commandWrapper, "INFIRMNUMBER", DbType.Int32, vFirmNumber);
                // Both the numeric firm number and the LD firm number string are bound, whereas
                // the ISIN status read sends only the string.
                currentDatabase.AddInParameter(commandWrapper, "LDFIRMNUMBER", DbType.String, vLDFirmNumber);

                DALDatabase.AddCursor(currentDatabase, commandWrapper, "cur_out_pandetails out sys_refcursor");
                // The rows must be consumed inside the callback, because the command is disposed
                // right after this call.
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
