/*
 * Compares an imported file with depository records for one firm through a stored procedure. The
 * record-detail cursor goes to the caller's reader, and the procedure's result string comes back
 * wrapped in a list.
 */
using System;
using System.Collections.Generic;
using DAL;

namespace BelmeRa.DAL.File
{
    public sealed class TransHistoryCompareDP57DAL : DALBase
    {
        public TransHistoryCompareDP57DAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        public List<string> GetTransHistoryCompareDP57(int vFirmNumber, string vImportFileName, BorrowReader vBorrowReader)
        {
            System.Data.Common.DbCommand lcDbCommand = null;

            var ltData = new List<string>();
            try
            {
                lcDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_compareholding.spcomparedp57");
                DALDatabase.SetResult(currentDatabase, lcDbCommand);
                // Declares a 64-bit output that the procedure fills with its success count, sized
                // 100. Here the firm number is sent as Int32, not as Int64 as in the other
                // comparisons.
                currentDatabase.AddOutParameter(lcDbCommand, "onsuccessrecs", System.Data.DbType.Int64, 100);
                currentDatabase.AddInParameter(lcDbCommand, "infirmnumber", System.Data.DbType.Int32, vFirmNumber);
                currentDatabase.AddInParameter(lcDbCommand, "icimportfilename", System.Data.DbType.String, vImportFileName);

                DALDatabase.AddCursor(currentDatabase, lcDbCommand, "cur_out_recorddetails");
                DALDatabase.ExecuteReader(currentDatabase, lcDbCommand, vBorrowReader, true);

                // When the call succeeds the list holds exactly one entry, the result string read
                // after the reader finished. After a failure that SendException lets through, the
                // list is empty.
                ltData.Add(DALDatabase.GetResult(currentDatabase, lcDbCommand));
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
            return ltData;
        }
    }
}
