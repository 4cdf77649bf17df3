/*
 * Deletes demat data for a date range through a stored procedure and streams the affected rows
 * back. A firm number of zero selects dpcdsl.sp_lddematDeleteAll instead of the per-firm
 * dpcdsl.sp_lddematDelete, and both receive the same parameter list. The result parameter is
 * registered first. The cursor rows go to the caller's BorrowReader while the reader is open, and
 * the reply string is read only after that callback has run.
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
    public sealed class LdDematDeleteDAL : DALBase
    {
        public LdDematDeleteDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }

        /// <summary>
        /// Get Delete LiveDematDate
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <param name="vUact"></param>
        /// <param name="vFromDate"></param>
        /// <param name="vToDate"></param>
        /// <param name="vBorrowReader"></param>
        /// <returns></returns>
        public string DeleteLDdemat(int vFirmNumber,string vUact,string vFromDate,string vToDate,string vOption,int vSelectedIndex, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand commandWrapper = null;
            string lResultString = string.Empty;
            try
            {
                // Example: vFirmNumber 0 runs the all-firms procedure, while 12 runs the per-firm
                // one with INFIRMNUMBER set to 12.
                if (vFirmNumber == 0)
                {
                  commandWrapper = currentDatabase.GetStoredProcCommand("dpcdsl.sp_lddematDeleteAll");
                }
                else
                {
                    commandWrapper = currentDatabase.GetStoredProcCommand("dpcdsl.sp_lddematDelete");
                }
                
                DALDatabase.SetResult(currentDatabase, commandWrapper);

                currentDatabase.AddInParameter(commandWrapper, "INFIRMNUMBER", DbType.Int32, vFirmNumber);

                currentDatabase.AddInParameter(commandWrapper, "IUACT", DbType.String, vUact);
                // The from and to dates are sent as the strings the caller supplies, with no
                // parsing or formatting here.
                currentDatabase.AddInParameter(commandWrapper, "IDFROMDATE", DbType.String, vFromDate);
                currentDatabase.AddInParameter(commandWrapper, "ITODate", DbType.String, vToDate);             
                // The file directory is always sent as an empty string.
                currentDatabase.AddInParameter(commandWrapper, "ICFILEDIRECTORY", DbType.String, "");
                currentDatabase.AddInParameter(commandWrapper, "ICOPTION", DbType.String, vOption);
                // vSelectedIndex is an int but is bound with DbType.String under the name ICINDEX.
                currentDatabase.AddInParameter(commandWrapper, "ICINDEX", DbType.String, vSelectedIndex);

                DALDatabase.AddCursor(currentDatabase, commandWrapper, "CUR_OUT_UPDATETRAN");
                DALDatabase.ExecuteReader(currentDatabase, commandWrapper, vBorrowReader);
                // GetResult runs after ExecuteReader, so the reply is read once the callback has
                // finished with the cursor.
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
            return lResultString;
        }

    }
}
