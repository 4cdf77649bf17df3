/*
 * Handles the removal of inactive clients named in an import file, using two procedures of
 * dpcdsl.pk_executequeryaddonutils. The get method streams two cursors to the caller's
 * BorrowReader and returns the procedure's ocresult output. The save method runs
 * sp_saveremoveiaclients for the same firm and file name and returns the result text.
 */
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using TelraVio;
using Oracle.ManagedDataAccess.Client;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace DAL.AddOnUtility
{
    public sealed class RemoveInactiveClientDAL : DALBase
    {
        public RemoveInactiveClientDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
        {
        }
        /// <summary>
        /// Returns a list that gets at most one entry: the ocresult output, read by name after the
        /// reader has run.
        /// </summary>
        public List<String> GetDataForRemoveInactiveClient(int vFirmNumber, string vICFileName, BorrowReader vBorrowReader)
        {
            DbCommand lDbCommand = null;
            List<string> lResult = new List<string>();
            try
            {
                lDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryaddonutils.sp_getremoveiaclients");
                DALDatabase.SetResult(currentDatabase, lDbCommand);
                currentDatabase.AddInParameter(lDbCommand, "infirmnumber", DbType.Int32, vFirmNumber);
                currentDatabase.AddInParameter(lDbCommand, "icimportfilename", DbType.String, vICFileName);
                // The cursors are declared in this order, cur_out_iaclientsremoved then
                // cur_out_recorddetails, and the caller's reader sees them in that sequence.
                DALDatabase.AddCursor(currentDatabase, lDbCommand, "cur_out_iaclientsremoved");
                DALDatabase.AddCursor(currentDatabase, lDbCommand, "cur_out_recorddetails");
                DALDatabase.ExecuteReader(currentDatabase, lDbCommand, vBorrowReader, true);
                // The value is added only after ExecuteReader completes. If an exception is raised
                // earlier, no entry is added.
                lResult.Add(DALDatabase.GetValue(currentDatabase, lDbCommand, "ocresult"));
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (lDbCommand != null) lDbCommand.Dispose();
            }
            return lResult;
        }
        /// <summary>
        /// Only NFIRMNUMBER is taken from the search object; the file name is passed in separately.
        /// Returns the text GetResult reads after execution.
        /// </summary>
        public string SaveRemoveInactiveClient(RemoveInactiveClientSC vRemoveInactiveClientSC, string vICFileName)
        {
            DbCommand lDbCommand = null;
            string lResult = string.Empty;
            try
            {
                lDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryaddonutils.sp_saveremoveiaclients");
                // As in the other save methods, SetResult precedes the inputs and GetResult
                // follows ExecuteNonQuery.
                DALDatabase.SetResult(currentDatabase, lDbCommand);
                currentDatabase.AddInParameter(lDbCommand, "infirmnumber", DbType.Int32, vRemoveInactiveClientSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(lDbCommand, "icimportfilename", DbType.String, vICFileName);
                currentDatabase.ExecuteNonQuery(lDbCommand);
                lResult = DALDatabase.GetResult(currentDatabase, lDbCommand);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (lDbCommand != null) lDbCommand.Dispose();
            }
            return lResult;
        }
    }
}
