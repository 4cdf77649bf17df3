/*
 * Reads all rows of the NSDL DP master and saves one row. The read runs a query procedure with no
 * inputs and passes its one cursor to the caller's reader. The save copies each model field (id,
 * name, four address lines, zip code, phone and fax) into input parameters of a standalone
 * procedure. It then runs the procedure and returns the message left on the command.
 */
using System;
using System.Data.Common;
using DAL;
using Model.Masters;
using Model.Authentication;

namespace DAL.Masters
{
    public sealed class NSDLDPMasterDAL : DALBase
    {
        #region Constructor
        public NSDLDPMasterDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
        { }
        #endregion

        #region Methods

        public void GetNSDLDPMaster(DALBase.BorrowReader vBorrowReader)
        {
            DbCommand vCmd = null;
            try
            {
                vCmd = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_executequerymasters.sp_getnsdldpdetails");
                DALDatabase.AddCursor(currentDatabase, vCmd, "Cur_out_nsdldpdetails");
                // Rows reach the caller only through vBorrowReader, since the method returns
                // nothing. The command is disposed once ExecuteReader has returned or failed.
                DALDatabase.ExecuteReader(currentDatabase, vCmd, vBorrowReader);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vCmd != null)
                    vCmd.Dispose();
            }
        }

        /// <summary>
        /// Returns the message read back after execution, or the empty string it starts with when
        /// SendException returns instead of throwing.
        /// </summary>
        public string SaveNSDLDPMaster(string vUact, NSDLDPMasterSC vNSDLDPMasterSC)
        {
            string vResult = string.Empty;
            DbCommand vCmd = null;
            try
            {
                vCmd = currentDatabase.GetStoredProcCommand("dpcdsl.SP_nsdldpmaster");
                // SetResult is called before any input is added. Add new fields after it so the
                // order of the command's parameters stays the same.
                DALDatabase.SetResult(currentDatabase, vCmd);
                currentDatabase.AddInParameter(vCmd, "Icuact", System.Data.DbType.String, vUact);

                // Each field goes in as a string exactly as the model holds it, with no trimming,
                // null handling or length check in this method.
                currentDatabase.AddInParameter(vCmd, "Icdpid", System.Data.DbType.String, vNSDLDPMasterSC.CDPID);
                currentDatabase.AddInParameter(vCmd, "Icdpname", System.Data.DbType.String, vNSDLDPMasterSC.CDPNAME);
                currentDatabase.AddInParameter(vCmd, "Icdpaddress1", System.Data.DbType.String, vNSDLDPMasterSC.CDPADDRESS1);
                currentDatabase.AddInParameter(vCmd, "Icdpaddress2", System.Data.DbType.String, vNSDLDPMasterSC.CDPADDRESS2);
                currentDatabase.AddInParameter(vCmd, "Icdpaddress3", System.Data.DbType.String, vNSDLDPMasterSC.CDPADDRESS3);
                currentDatabase.AddInParameter(vCmd, "Icdpaddress4", System.Data.DbType.String, vNSDLDPMasterSC.CDPADDRESS4);
                currentDatabase.AddInParameter(vCmd, "Icdpzipcode", System.Data.DbType.String, vNSDLDPMasterSC.CDPZIPCODE);
                currentDatabase.AddInParameter(vCmd, "Icdpphone", System.Data.DbType.String, vNSDLDPMasterSC.CDPPHONE);
                currentDatabase.AddInParameter(vCmd, "Icdpfax", System.Data.DbType.String, vNSDLDPMasterSC.CDPFAX);

                currentDatabase.ExecuteNonQuery(vCmd);
                vResult = DALDatabase.GetResult(currentDatabase, vCmd);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vCmd != null)
                    vCmd.Dispose();
            }
            return vResult;
        }
        #endregion
    }
}
