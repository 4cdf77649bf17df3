/*
 * Fetches the AMC list for a caller. GetAMCDetails builds a stored-procedure command and registers
 * one output cursor. The rows go to the supplied BorrowReader callback, failures go to
 * DALException, and the command is disposed in finally.
 */
using System;
using System.Data.Common;



namespace DAL.AddOnUtility.AddOnOptions
{
    public sealed class AMCDetailsDAL : DALBase
    {
        public AMCDetailsDAL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }
        public void GetAMCDetails(DALBase.BorrowReader vBorrowReader)
        {
            DbCommand vCurrtComm = null;
            string verrmsg = string.Empty;

            try
            {
                vCurrtComm = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryaddonutils.sp_getamclist");
                // Unlike the flag queries, no result parameter is set and no input parameters are
                // added. The cursor descriptor string is passed through to AddCursor exactly as
                // written.
                DALDatabase.AddCursor(currentDatabase, vCurrtComm, "cur_out_amclist out sys_refcursor");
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
