/*
 * Handles client exclusion for a firm. Getexpclientlist loads a client list and three type lists
 * into a BorrowReader. Saveexcludecllist records an imported file by name for a firm and returns
 * the procedure's result text. Both call procedures in the same package, pass exceptions to
 * DALException.SendException and dispose the command in finally.
 */
#region Using Directives
using BelmeRa.Model.Masters;
using System;
using System.Data;
using System.Data.Common;
using BelmeRa.Model.Authentication;
#endregion

namespace DAL.Masters
{
    public class MilesExcludeClientDAL : DALBase
    {
        public MilesExcludeClientDAL(UserSC vCurrUserObj) : base(vCurrUserObj) { }

        #region Getexpclientlist
        public void Getexpclientlist(int vFirmNumber, BorrowReader vBorrowReader)
        {
            DbCommand oCMD = null;
            try
            {

                oCMD = currentDatabase.GetStoredProcCommand("dpcdsl.pk_expoholding.sp_getexpclientlist");
                // The firm number is the only input. The four cursors that follow come back
                // through vBorrowReader, with true passed as an extra argument to
                // DALDatabase.ExecuteReader.
                currentDatabase.AddInParameter(oCMD, "infirmnumber", DbType.Int32, vFirmNumber);
                DALDatabase.AddCursor(currentDatabase, oCMD, "cur_out_clientlist");
                DALDatabase.AddCursor(currentDatabase, oCMD, "cur_out_trantypelist");
                DALDatabase.AddCursor(currentDatabase, oCMD, "cur_out_catypelist");
                DALDatabase.AddCursor(currentDatabase, oCMD, "cur_out_cltrantype");
                DALDatabase.ExecuteReader(currentDatabase, oCMD, vBorrowReader, true);
            }
            catch (Exception exp) { DALException.SendException(exp); }
            finally
            {
                if (oCMD != null)
                    oCMD.Dispose();
            }
        }
        #endregion

        #region Saveexcludecllist      
        public string Saveexcludecllist(MilesExcludeClientSC vMilesExcludeClientSC, string vICFileName)
        {
            DbCommand oCMD = null;
            // Starts empty, so an empty string is returned if anything fails before GetResult and
            // SendException returns.
            string oResult = string.Empty;
            try
            {

                oCMD = currentDatabase.GetStoredProcCommand("dpcdsl.pk_expoholding.sp_saveexcludecllist");
                DALDatabase.SetResult(currentDatabase, oCMD);
                currentDatabase.AddInParameter(oCMD, "infirmnumber", DbType.Int32, vMilesExcludeClientSC.NFIRMNUMBER);
                // Only the file name is passed. This method neither reads the file nor sends its
                // rows.
                currentDatabase.AddInParameter(oCMD, "icimportfilename", DbType.String, vICFileName);
                currentDatabase.ExecuteNonQuery(oCMD);
                // GetResult is read after ExecuteNonQuery and before the finally block disposes
                // the command.
                oResult = DALDatabase.GetResult(currentDatabase, oCMD);
            }
            catch (Exception exp) { DALException.SendException(exp); }
            finally
            {
                if (oCMD != null)
                {
                    oCMD.Dispose();
                }
            }
            return oResult;
        }
        #endregion
    }
}
