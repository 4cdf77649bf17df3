/*
 * Updates fee descriptions. GetChangeFeesDescriptionDetails streams the current charge
 * descriptions from a cursor to the caller's reader. SaveChangeFeesDescriptionDetails passes an
 * action code and a file name to a stored procedure and returns its result text.
 */
using System;
using System.Data;
using System.Data.Common;

namespace DAL.AddOnUtility
{
    public sealed class ChangeFeesDescriptionDAL : DALBase
    {        
        #region "Constructor"
        
        public ChangeFeesDescriptionDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        #endregion

        #region "Methods"
        /// <summary>
        /// Nothing is returned; the cur_out_options rows reach the caller only through
        /// vBorrowReader.
        /// </summary>
        public void GetChangeFeesDescriptionDetails(BorrowReader vBorrowReader)
        {
            DbCommand ldbCmd = null;
            try
            {
                ldbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_getnewchargedescription");
                DALDatabase.SetResult(currentDatabase, ldbCmd);
                DALDatabase.AddCursor(currentDatabase, ldbCmd, "cur_out_options");
                DALDatabase.ExecuteReader(currentDatabase, ldbCmd, vBorrowReader, true);
                return;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (ldbCmd != null) ldbCmd.Dispose();
            }
        }

        /// <summary>
        /// Only the file name is sent; the file's contents are not read here.
        /// </summary>
        public string  SaveChangeFeesDescriptionDetails(string vCFileName, string vCUact)
        {
            string Result = string.Empty;
            DbCommand ldbCmd = null;
            try
            {
                
                ldbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_chargenew");
                DALDatabase.SetResult(currentDatabase, ldbCmd);                
                currentDatabase.AddInParameter(ldbCmd, "ICUACT", DbType.String, vCUact);
                currentDatabase.AddInParameter(ldbCmd, "ICFILENAME", DbType.String, vCFileName);
                currentDatabase.ExecuteNonQuery(ldbCmd);                               
                // Result is empty if the call fails and control reaches the return; otherwise it
                // holds the procedure's reply.
                Result = DALDatabase.GetResult(currentDatabase, ldbCmd);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (ldbCmd != null) ldbCmd.Dispose();
            }
            return Result;
        }

        #endregion
    }        
}
