/*
 * Reads and saves the automatic e-mail setup for one client account. The read returns two result
 * sets, the account's automatic e-mail setting and its e-mail reports, into the caller's
 * BorrowReader. The save sends the firm, the user, the BO id and a file name and directory to one
 * procedure, and returns its status text.
 */
using Model.Masters;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Data.Common;


namespace DAL.Masters
{
    public sealed class AutoEmailMasterDAL : DALBase
    {
        public AutoEmailMasterDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }

        /// <summary>
        /// Function to Get Auto Email Master
        /// </summary>
        /// <param name="vFirmnumber"></param>
        /// <param name="vClientBOID"></param>
        /// <param name="vBorrowReader"></param>
        public void GetAutoEmailMaster(int vFirmnumber, string vClientBOID, BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            try
            {
                // The firm number and BO id select which account's setup is returned.
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_executequerymasters.Sp_getautoemail");
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", System.Data.DbType.Int32, vFirmnumber);
                currentDatabase.AddInParameter(dbCommand, "Icclientboid", System.Data.DbType.String, vClientBOID);
                // The two cursors are registered in this order, so the reader receives the setting
                // rows before the report rows.
                DALDatabase.AddCursor(currentDatabase, dbCommand, "Cur_out_setautoemail");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "Cur_out_emailreoprts");
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);
            }
            catch (Exception exception)
            {
                DALException.SendException(exception);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
        }

        /// <summary>
        /// Function to Save Auto Email Master
        /// </summary>
        /// <param name="vAutoEmailMasterSC"></param>
        /// <param name="vUact"></param>
        /// <returns></returns>
        public string SaveAutoEmailMaster(AutoEmailMasterSC vAutoEmailMasterSC, string vUact)
        {
            DbCommand dbCommand = null;
            string returnResult = string.Empty;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.SP_autoemail");
                // The result slot comes first and is read back after the non-query finishes.
                DALDatabase.SetResult(currentDatabase, dbCommand);
                currentDatabase.AddInParameter(dbCommand, "Infirmnumber", System.Data.DbType.Int32, vAutoEmailMasterSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCommand, "Icuact", System.Data.DbType.String, vUact);
                currentDatabase.AddInParameter(dbCommand, "Icclientboid", System.Data.DbType.String, vAutoEmailMasterSC.CCLIENTBOID);
                // The file name and directory are passed through exactly as the object holds them,
                // nulls included.
                currentDatabase.AddInParameter(dbCommand, "Icfilename", System.Data.DbType.String, vAutoEmailMasterSC.CFileName);
                currentDatabase.AddInParameter(dbCommand, "Icfiledirectory", System.Data.DbType.String, vAutoEmailMasterSC.CFileDirectory);
                currentDatabase.ExecuteNonQuery(dbCommand);
                returnResult = DALDatabase.GetResult(currentDatabase, dbCommand);
            }
            catch (Exception exception)
            {
                DALException.SendException(exception);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
            // This is empty when the save failed and SendException returned.
            return returnResult;
        }

    }
}
