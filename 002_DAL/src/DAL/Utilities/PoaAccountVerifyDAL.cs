/*
 * Verifies and updates power-of-attorney records on the LD side for a firm. Both methods first
 * call DataDAL.checkLdConnection with a four-character year code cut from the financial-year
 * string. On any answer other than "OK", the read passes a fixed message to SendMessage, and the
 * update returns that answer to its caller. The read runs sp_getldpoadetails with dd/MM/yyyy dates
 * and hands two ref cursors to the caller's BorrowReader. The update runs sp_ldpoaupdate with the
 * action code and import file location, and returns the procedure's reply.
 */
using Model;
using Model.Authentication;
using Model.Utilities;
using System;
using System.Data;
using System.Data.Common;
using DAL.AuthSetup;
using DAL.Authentication;

namespace DAL.Utilities
{
    public sealed class PoaAccountVerifyDAL : DALBase
    {
        public PoaAccountVerifyDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }

        /// <summary>
        /// POA Account Verify
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <param name="vLdFirmnumber"></param>
        /// <param name="vcDpId"></param>
        /// <param name="vcCurFinYear"></param>
        /// <param name="vFromDate"></param>
        /// <param name="vToDate"></param>
        /// <param name="vcClientStatus"></param>
        /// <param name="vBorrowReader"></param>
        public void GetPoaAccountVerify(int vFirmNumber, string vLdFirmnumber, string vcDpId, string vcCurFinYear, DateTime vFromDate, DateTime vToDate,string vcClientStatus, DALBase.BorrowReader vBorrowReader)
        {
            string lResultString = string.Empty;
            DataDAL objUtilityDAL = new DataDAL(CurrUserObj);
            // Characters 2-3 and 7-8 of the year string form the code, so the string needs at
            // least nine characters. For example, "2023-2024" gives "23" + "24" = "2324".
            string lcOut = objUtilityDAL.checkLdConnection(vFirmNumber, vcCurFinYear.Substring(2, 2) + vcCurFinYear.Substring(7, 2));

            if (lcOut != "OK")
            {
                // The connection check sits outside the try block, so its exceptions are not
                // routed to SendException by this method.
                DALException.SendMessage("Ld Connection Not Found");

            }

            DbCommand commandWrapper = null;
            string lResultMessage = string.Empty;

            try
            {
                commandWrapper = currentDatabase.GetStoredProcCommand("dpcdsl.pk_lddatabasequery.sp_getldpoadetails");
                currentDatabase.AddInParameter(commandWrapper, "INFIRMNUMBER", DbType.Int32, vFirmNumber);
                currentDatabase.AddInParameter(commandWrapper, "ICLDFIRMNUMBER", DbType.String, vLdFirmnumber);
                currentDatabase.AddInParameter(commandWrapper, "ICDPID", DbType.String, vcDpId);
                // Both dates are bound as DbType.String, so they are formatted as dd/MM/yyyy text
                // first.
                currentDatabase.AddInParameter(commandWrapper, "ICFROMDATE", DbType.String, vFromDate.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(commandWrapper, "ICTODATE", DbType.String, vToDate.ToString("dd/MM/yyyy"));
                // The client status filter is passed as the caller's string, unchanged.
                currentDatabase.AddInParameter(commandWrapper, "icclientstatus", DbType.String, vcClientStatus);

                // Two cursors are registered in this order: client POA status, then LD client
                // details. The callback receives the reader for the command that carries both.
                DALDatabase.AddCursor(currentDatabase, commandWrapper, "cur_out_clientpoastatus");
                DALDatabase.AddCursor(currentDatabase, commandWrapper, "cur_out_ldclientdetails");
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
        /// Update LD POA Code
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <param name="vUact"></param>
        /// <param name="vFileDirectory"></param>
        /// <param name="vFileName"></param>
        /// <param name="vLdFirmNumber"></param>
        /// <param name="vcCurFinYear"></param>
        /// <returns></returns>
        public string UpdateLdPoaCode(int vFirmNumber, string vUact, string vFileDirectory, string vFileName, string vLdFirmNumber, string vcCurFinYear)
        {
            DataDAL objUtilityDAL = new DataDAL(CurrUserObj);
            string lResultString = string.Empty;
            // This builds the same year code as the read; for example "2023-2024" gives "2324",
            // and Convert.ToString leaves the joined string as it is.
            string lcOut = objUtilityDAL.checkLdConnection(vFirmNumber, Convert.ToString(vcCurFinYear.Substring(2, 2) + vcCurFinYear.Substring(7, 2)));
            if (lcOut != "OK")
            {
                // A failed check returns the check's own answer to the caller, and the update
                // procedure is not run.
                return lcOut;
            }
            DbCommand commandWrapper = null;
            string lResultMessage = string.Empty;

            try
            {
                commandWrapper = currentDatabase.GetStoredProcCommand("dpcdsl.pk_lddatabasequery.sp_ldpoaupdate");
                // The result parameter is registered before the inputs so the reply can be read
                // after ExecuteNonQuery.
                DALDatabase.SetResult(currentDatabase, commandWrapper);
                currentDatabase.AddInParameter(commandWrapper, "INFIRMNUMBER", DbType.Int32, vFirmNumber);
                currentDatabase.AddInParameter(commandWrapper, "ICUACT", DbType.String, vUact);
                currentDatabase.AddInParameter(commandWrapper, "ICFILEDIRECTORY", DbType.String, vFileDirectory);
                currentDatabase.AddInParameter(commandWrapper, "ICIMPORTFILENAME", DbType.String, vFileName);
                currentDatabase.AddInParameter(commandWrapper, "icldfirmnumber", DbType.String, vLdFirmNumber);
            
                currentDatabase.ExecuteNonQuery(commandWrapper);
                lResultString = DALDatabase.GetResult(currentDatabase, commandWrapper);
             
            }
            catch (Exception ex)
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
