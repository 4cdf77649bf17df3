/*
 * Reads and updates restricted outward ids for a firm. GetRestrictOutwardDetails opens the cursor
 * of sp_getrestoutid for the caller's BorrowReader. SaveRestrictOutwardDetails checks
 * CDSLRESTRICTOUTIDOTHERS for the current login. It then runs sp_ldrestrictupdate with a file
 * directory and an import file name and returns the text GetResult reads back.
 */
using System;
using System.Data.Common;


using BelmeRa.Model.Authentication;
using TelraVio;
namespace DAL.Utilities
{
    public sealed class LDRestrictOutwardsDetailsDAL : DALBase
    {
        public LDRestrictOutwardsDetailsDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
        {
        }

        public void GetRestrictOutwardDetails(int vFirmNumber, BorrowReader vBorrowReader)
        {
            DbCommand vCmdObj = null;
            try
            {
                //Passing the cursor name as it is as getting the error(cursor number within ref cursor is outside the legal range) with "cur_out_restrictedid out sys_refcursor" (since dynamic query).
                vCmdObj = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_getrestoutid");
                // INFIRMNUMBER is Int32 here but Int16 in the save below, so the save accepts a
                // narrower firm-number range.
                currentDatabase.AddInParameter(vCmdObj, "INFIRMNUMBER", System.Data.DbType.Int32, vFirmNumber);
                DALDatabase.AddCursor(currentDatabase, vCmdObj, "cur_out_restrictedid");
                DALDatabase.ExecuteReader(currentDatabase, vCmdObj, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vCmdObj != null)
                    vCmdObj.Dispose();
            }
        }

        /// <summary>
        /// vICImportantFileName feeds icimportfilename, and both file arguments are passed through
        /// as given, with no check in this method.
        /// </summary>
        public String SaveRestrictOutwardDetails(int vFirmNumber, String vICUACT, String vICFileDirectory,String vICImportantFileName)
        {
            DbCommand vCmdObj = null;
            string vResultString = string.Empty;
            try
            {
                ValidateConnection vValCon = new ValidateConnection();
                vValCon.OraConnection = currentDatabase;
                string vResult = vValCon.checkRoles("CDSLRESTRICTOUTIDOTHERS", CurrUserObj.LoginName, 0);
                if (vResult != "OK")
                    DALException.SendMessage(vResult);


                vCmdObj = currentDatabase.GetStoredProcCommand("dpcdsl.sp_ldrestrictupdate");
                DALDatabase.SetResult(currentDatabase, vCmdObj);
                currentDatabase.AddInParameter(vCmdObj, "INFIRMNUMBER", System.Data.DbType.Int16, vFirmNumber);
                currentDatabase.AddInParameter(vCmdObj, "ICUACT", System.Data.DbType.String, vICUACT);
                currentDatabase.AddInParameter(vCmdObj, "ICFILEDIRECTORY", System.Data.DbType.String, vICFileDirectory);
                currentDatabase.AddInParameter(vCmdObj, "icimportfilename", System.Data.DbType.String, vICImportantFileName);
                // No cursor is registered, so the procedure runs as a non-query and its output
                // comes only from GetResult.
                currentDatabase.ExecuteNonQuery(vCmdObj);
                vResultString = DALDatabase.GetResult(currentDatabase, vCmdObj);
           }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vCmdObj != null)
                    vCmdObj.Dispose();
            }
            // string.Empty if the call failed before GetResult and SendException returned.
            return vResultString;
        }
    }
}
