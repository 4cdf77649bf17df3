/*
 * Reads and changes security status through stored procedures in package
 * dpcdsl.pk_lddatabasequery, keyed by an LD firm number string. The read adds a ref cursor and
 * hands the open reader to the caller's BorrowReader callback through DALDatabase.ExecuteReader,
 * so the rows are consumed inside that call. The save first checks the logged-in user's role, then
 * registers the result parameter with DALDatabase.SetResult, adds the input and runs the
 * procedure. It then reads the reply back with DALDatabase.GetResult. Both methods dispose the
 * command in finally and route any exception to DALException.SendException.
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
    public sealed class IsinStatusDAL : DALBase
    {
        public IsinStatusDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }

        /// <summary>
        /// Get Isin Status Details
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <param name="vLDFirmNumber"></param>
        /// <param name="vBorrowReader"></param>

        public void GetIsinStatus(int vFirmNumber, string vLDFirmNumber, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand commandWrapper = null;
            string lResultString = string.Empty;
            try
            {
                commandWrapper = currentDatabase.GetStoredProcCommand("dpcdsl.pk_lddatabasequery.sp_getisinstatus");

                // Only the LD firm number string is sent to the procedure; the integer vFirmNumber
                // argument is not bound.
                currentDatabase.AddInParameter(commandWrapper, "ICLDFIRMNUMBER", DbType.String, vLDFirmNumber);               
                // The whole cursor specification string goes to DALDatabase.AddCursor, and the
                // reader given to the callback reads from this cursor.
                DALDatabase.AddCursor(currentDatabase, commandWrapper, "cur_out_isindetails out sys_refcursor");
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
        /// Save Isin Status Details
        /// </summary>
        /// <param name="vLDFirmNumber"></param>
        /// <returns></returns>

        public string SaveIsinStatus(string vLDFirmNumber)
        {
            DbCommand commandWrapper = null;
            string lResultString = string.Empty;
            try
            {
                // The role key ACTINACTISINOTHERS is checked for the current login name; any reply
                // other than the exact string "OK" is passed to SendMessage before the procedure
                // is prepared.
                string lRetString = new TelraVio.ValidateConnection
                 {
                     OraConnection = currentDatabase
                 }.checkRoles("ACTINACTISINOTHERS", CurrUserObj.LoginName);

                if (lRetString != "OK")
                {
                    DALException.SendMessage(lRetString);
                }

                commandWrapper = currentDatabase.GetStoredProcCommand("dpcdsl.pk_lddatabasequery.sp_setisinstatus");
                // SetResult is called on the command before the inputs are added; GetResult later
                // reads the procedure's reply from this same command.
                DALDatabase.SetResult(currentDatabase, commandWrapper);

                currentDatabase.AddInParameter(commandWrapper, "LDFIRMNUMBER", DbType.String, vLDFirmNumber);              
                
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
            // The procedure's reply is returned, or the empty initial value if SendException
            // returns control instead of throwing.
            return lResultString;
        }

    }
}
