/*
 * Reads the AMC list for the add-on options by running one stored procedure and passing its cursor
 * rows to the caller's BorrowReader. The method returns nothing, so the callback is its only
 * output.
 */
using System;
using System.Data.Common;

namespace DAL.AddOnUtility.AddOnOptions
{
    public sealed class AMCDetailsDAL : DALBase
    {
        #region "Constructor"        
        public AMCDetailsDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #endregion
        #region "Methods"
        public void GetAMCDetails(BorrowReader vBorrowReader)
        {
            DbCommand ldbCmd = null;
            string cacheKey = string.Empty;
            try
            {                
                ldbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryaddonutils.sp_getamclist");
                DALDatabase.AddCursor(currentDatabase, ldbCmd, "cur_out_amclist out sys_refcursor");
                DALDatabase.ExecuteReader(currentDatabase, ldbCmd, vBorrowReader,true);
                return;
            }
            catch (Exception ex)
            {
                // On failure the error goes to DALException, and the finally block still disposes
                // the command.
                DALException.SendException(ex);
            }
            finally
            {
                if (ldbCmd != null) ldbCmd.Dispose();
            }
        }
        #endregion
    }    
}
