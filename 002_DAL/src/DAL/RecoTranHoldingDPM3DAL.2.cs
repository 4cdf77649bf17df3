/*
 * Runs the DPM3 comparison for a firm and holding date, streams cur_out_first_table to the caller,
 * and then returns the procedure's result string.
 */
using System.Data.Common;
using BelmeRa.Model.Authentication;

namespace DAL
{
    public sealed class RecoTranHoldingDPM3DAL : DALBase
    {
        public RecoTranHoldingDPM3DAL(UserSC vCurrUserObj) : base(vCurrUserObj) { }

        public string GetRecoTranHoldingDpm3(int vFirmnumber, string vCompareDate, BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;
            string dresult = string.Empty;
            try
            {
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_dpm3comparision");
                // SetResult is applied to the command before the inputs are added, and GetResult
                // is read only after ExecuteReader has run the command. The returned string is
                // empty if the run fails and SendException returns.
                DALDatabase.SetResult(currentDatabase, cmd);
                
                currentDatabase.AddInParameter(cmd, "infirmnumber", System.Data.DbType.Int64, vFirmnumber);
                currentDatabase.AddInParameter(cmd, "idholdingdate", System.Data.DbType.String, vCompareDate);

                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_first_table");
                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader, true);

                dresult = DALDatabase.GetResult(currentDatabase, cmd);
            }
            catch (System.Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }

            return dresult;
        }
    }
}
