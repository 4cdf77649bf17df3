/*
 * Runs a stored-procedure comparison for one firm and holding date. The rows of its single result
 * cursor go to the caller's reader, and a result string is read back from the command once the
 * reader has finished.
 */
using System;
using Model;
using System.Data.Common;

namespace DAL
{
    public sealed class RecoTranHoldingDPM3DAL : DALBase
    {
        public RecoTranHoldingDPM3DAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        public string GetRecoTranHoldingDpm3(int vFirmnumber, string vCompareDate, BorrowReader vBorrowReader)
        {
            DbCommand lcDbCommand = null;

            string lcResult = string.Empty;

            try
            {
                lcDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_dpm3comparision");
                // The result slot is registered before the inputs, and GetResult reads it only
                // after ExecuteReader has run, so the string reflects the completed call.
                DALDatabase.SetResult(currentDatabase, lcDbCommand);
                currentDatabase.AddInParameter(lcDbCommand, "infirmnumber", System.Data.DbType.Int64, vFirmnumber);
                currentDatabase.AddInParameter(lcDbCommand, "idholdingdate", System.Data.DbType.String, vCompareDate);

                DALDatabase.AddCursor(currentDatabase, lcDbCommand, "cur_out_first_table");
                DALDatabase.ExecuteReader(currentDatabase, lcDbCommand,  vBorrowReader, true);

               
                lcResult = DALDatabase.GetResult(currentDatabase, lcDbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (lcDbCommand != null)
                    lcDbCommand.Dispose();
            }
            // Returns an empty string if the call failed and SendException returned.
            return lcResult;
        }
        

    }
    



}
