/*
 * Reads and saves auto-email master data for a firm through two stored procedures. Each call
 * builds its own DbCommand from the currentDatabase supplied by DALBase and disposes it in a
 * finally block. GetAutoEmailMaster sends two output cursors to a borrowed reader.
 * SaveAutoEmailMaster sends one edited record and returns the procedure's result text. Failures in
 * either method are passed to DALException.SendException.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;
using TelraVio;

namespace DAL.Masters
{
    public sealed class AutoEmailMasterDAL : DALBase
    {
        public AutoEmailMasterDAL(UserSC vCurrUserObj):base(vCurrUserObj){}

        public void GetAutoEmailMaster(int vFirmnumber, string vClientBOID, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand currentCommand = null;

            try
            {
                currentCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.Pk_executequerymasters.Sp_getautoemail");
                this.currentDatabase.AddInParameter(currentCommand, "infirmnumber", DbType.Int32, vFirmnumber);
                this.currentDatabase.AddInParameter(currentCommand, "Icclientboid", DbType.String, vClientBOID);
                // Both output cursors are bound before execution. The results go to vBorrowReader
                // instead of being returned, because the method is void.
                this.currentDatabase.AddCursor(currentCommand, "Cur_out_setautoemail");
                this.currentDatabase.AddCursor(currentCommand, "Cur_out_emailreoprts");
                this.currentDatabase.ExecuteReader(currentCommand, vBorrowReader);
            }
            catch (Exception vException)
            {
                DALException.SendException(vException);
            }
            finally
            {
                if (currentCommand != null)
                    currentCommand.Dispose();
            }
        }
        /// <summary>
        /// vUact is sent as Icuact, next to the record's firm number, client BO ID, file name and
        /// file directory. The returned string is whatever GetResult reads back, or string.Empty if
        /// the call fails and SendException returns.
        /// </summary>
        public string SaveAutoEmailMaster(AutoEmailMasterSC vAutoEmailMasterSC,string vUact)
        {

            DbCommand currentCommand = null;
            string lresult = string.Empty;

            try
            {
                currentCommand = currentDatabase.GetStoredProcCommand("dpcdsl.SP_autoemail");
                // The result slot is registered before the inputs, so that GetResult can read it
                // after ExecuteNonQuery has run.
                currentDatabase.SetResult(currentCommand);

                currentDatabase.AddInParameter(currentCommand, "Infirmnumber", DbType.Int32, vAutoEmailMasterSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(currentCommand, "Icuact", DbType.String, vUact);
                currentDatabase.AddInParameter(currentCommand, "Icclientboid", DbType.String, vAutoEmailMasterSC.CCLIENTBOID);
                currentDatabase.AddInParameter(currentCommand, "Icfilename", DbType.String, vAutoEmailMasterSC.CFileName);
                currentDatabase.AddInParameter(currentCommand, "Icfiledirectory", DbType.String, vAutoEmailMasterSC.CFileDirectory);
                currentDatabase.ExecuteNonQuery(currentCommand);

                lresult = currentDatabase.GetResult(currentCommand);

            }
            catch (Exception vException)
            {
                DALException.SendException(vException);
            }
            finally
            {
                // currentCommand is still null if GetStoredProcCommand itself threw, so it is
                // tested before Dispose.
                if (currentCommand != null) currentCommand.Dispose();
            }

            return lresult;

        }

    }
}
