/*
 * Lists settlements by running one query procedure that takes no inputs and streaming its single
 * cursor into the caller's BorrowReader. The command is disposed in finally whether or not the
 * call succeeds.
 */
using System;
using System.Data.Common;
using Oracle.ManagedDataAccess.Client;
using Microsoft.Practices.EnterpriseLibrary.Data;
using DAL;
using Model;
using Model.AddOnUtility;
using Model.Authentication;


namespace DAL.AddOnUtility
{
    /// <summary>
    /// Data access layer for Settlement Details.
    /// </summary>
    public sealed class SettlementDetailsDAL : DALBase
    {
        #region Constructor
        public SettlementDetailsDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }
        #endregion

        #region Public Methods

        /// <summary>
        /// There is no filter: every row the procedure's cursor returns reaches vBorrowReader, and
        /// nothing is returned to the caller directly.
        /// </summary>
        public void GetSettlementDetails(BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            string s1 = string.Empty;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryaddonutils.sp_getsettlements");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cursor cur_out_settlements");
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
        }
        #endregion
    }
}
