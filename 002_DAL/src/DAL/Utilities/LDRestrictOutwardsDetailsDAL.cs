/*
 * Reads and updates restricted outward identifiers for a firm. The read runs
 * dpcdsl.pk_executequeryutils.sp_getrestoutid and passes the restrictedid cursor to the caller's
 * BorrowReader. The save first checks the RESTRICTOUTIDOTHERS role for the logged-in user. It then
 * runs dpcdsl.sp_ldrestrictupdate with the action code, file directory and import file name, and
 * returns the reply that DALDatabase.GetResult reads back. Both methods dispose the command in
 * finally and route exceptions to DALException.SendException.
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
    public sealed class LDRestrictOutwardsDetailsDAL : DALBase
    {
        public LDRestrictOutwardsDetailsDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }

        /// <summary>
        /// Get Restricted Outwards Details
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <param name="vBorrowReader"></param>
        public void GetRestrictOutwardDetails(int vFirmNumber, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand commandWrapper = null;
            try
            {
                commandWrapper = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_getrestoutid");

                currentDatabase.AddInParameter(commandWrapper, "INFIRMNUMBER", DbType.Int32, vFirmNumber);
                // The cursor name is given bare, without the out sys_refcursor suffix that the LD
                // query readers use.
                DALDatabase.AddCursor(currentDatabase, commandWrapper, "cur_out_restrictedid");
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
        /// Save Restricted Outwards Details
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <param name="vICUACT"></param>
        /// <param name="vICFileDirectory"></param>
        /// <returns></returns>
        public string SaveRestrictOutwardDetails(int vFirmNumber, string vICUACT, string vICFileDirectory,string vICImportantFileName)
        {
            DbCommand commandWrapper = null;
            string lResultString = string.Empty;
            try
            {
                string lRetString = new TelraVio.ValidateConnection
                {
                    OraConnection = currentDatabase
                }.checkRoles("RESTRICTOUTIDOTHERS", CurrUserObj.LoginName);

                // Any reply other than exactly "OK" is passed to SendMessage before the procedure
                // is prepared.
                if (lRetString != "OK")
                {
                    DALException.SendMessage(lRetString);
                }
                commandWrapper = currentDatabase.GetStoredProcCommand("dpcdsl.sp_ldrestrictupdate");
                // SetResult precedes the inputs so the reply can be read from the command after
                // execution.
                DALDatabase.SetResult(currentDatabase, commandWrapper);

                // The firm number is typed Int16 here, so it has to lie within -32768..32767; for
                // example 105 fits.
                currentDatabase.AddInParameter(commandWrapper, "INFIRMNUMBER", DbType.Int16, vFirmNumber);
                currentDatabase.AddInParameter(commandWrapper, "ICUACT", DbType.String, vICUACT);
                currentDatabase.AddInParameter(commandWrapper, "ICFILEDIRECTORY", DbType.String, vICFileDirectory);
                // The caller's vICImportantFileName is bound to the procedure's icimportfilename
                // parameter.
                currentDatabase.AddInParameter(commandWrapper, "icimportfilename", DbType.String, vICImportantFileName);
                
                currentDatabase.ExecuteNonQuery(commandWrapper);
                // The reply is read after ExecuteNonQuery, once the procedure has filled the
                // result parameter.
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
