/*
 * Fetches the full record of one issuer by its numeric id. It binds three cursors, named for the
 * issuer master, issuer details and ISIN details, and hands them to the caller's reader. The
 * command is built and run in one call, then disposed in the finally block whether the run
 * succeeds or fails.
 */
using System;
using System.Data.Common;
using DAL;
using Model.Masters;
using Model.Authentication;

namespace DAL.Masters
{
    public sealed class IssuerMasterDAL : DALBase
    {
        #region Constructor
        public IssuerMasterDAL(UserSC vCurrUserObj): base(vCurrUserObj)
        {  }
        #endregion

        #region Methods

        public void GetIssuerDetails(long vNISSUERID, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand vCmd = null;
            try
            {
                vCmd = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_executequerymasters.Sp_getissuerdetails");
                currentDatabase.AddInParameter(vCmd, "inissuerid", System.Data.DbType.Int64, vNISSUERID);
                // The cursors are added in this order, so code that reads the result sets by
                // position depends on it.
                DALDatabase.AddCursor(currentDatabase, vCmd, "Cur_out_issuermaster");
                DALDatabase.AddCursor(currentDatabase, vCmd, "Cur_out_issuerdetails");
                DALDatabase.AddCursor(currentDatabase, vCmd, "cur_out_isindetails");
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
        #endregion
    }
}
