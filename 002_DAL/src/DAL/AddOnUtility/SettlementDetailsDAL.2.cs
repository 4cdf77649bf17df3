/*
 * Fetches the list of settlements. GetSettlementDetails builds a stored-procedure command with a
 * single output cursor and no inputs, then passes the rows to the caller's BorrowReader. Any
 * exception goes to DALException, and the command is disposed in finally.
 */
using System;
using System.Data.Common;
using BelmeRa.Model.AddOnUtility;

namespace DAL.AddOnUtility
{
    public sealed class SettlementDetailsDAL : DALBase
    {
        public SettlementDetailsDAL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }
        public void GetSettlementDetails(DALBase.BorrowReader vBorrowReader)
        {
            DbCommand vCurrtComm = null;
            string verrmsg = string.Empty;

            try
            {
                vCurrtComm = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryaddonutils.sp_getsettlements");
                // This cursor descriptor begins with "cursor", a different form from the AMC
                // query's descriptor, and AddCursor receives it exactly as written.
                DALDatabase.AddCursor(currentDatabase, vCurrtComm, "cursor cur_out_settlements");
                DALDatabase.ExecuteReader(currentDatabase, vCurrtComm, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vCurrtComm != null)
                    vCurrtComm.Dispose();
            }
        }
    }
}
