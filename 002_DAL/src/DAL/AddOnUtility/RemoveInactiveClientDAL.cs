/*
 * Handles removal of the inactive clients named in an import file for a firm.
 * GetDataForRemoveInactiveClient sends the firm and file name, and it streams two cursors, the
 * clients to remove and the record details, into the caller's BorrowReader. It returns a list that
 * holds the procedure's ocresult. SaveRemoveInactiveClient then sends the firm and file name to
 * the save procedure and returns its result text. Both calls identify the data by firm number and
 * import file name only.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data;
using Model.Authentication;
using BelmeRa.DAL;

namespace DAL.AddOnUtility
{
    public sealed class RemoveInactiveClientDAL: DALBase
    {
        public RemoveInactiveClientDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        public List<string> GetDataForRemoveInactiveClient(int vFirmNumber, string vICFileName, BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            List<string> vResult = new List<string>();
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryaddonutils.sp_getremoveiaclients");
                DALDatabase.SetResult(currentDatabase, dbCommand);

                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vFirmNumber);
                currentDatabase.AddInParameter(dbCommand, "icimportfilename", DbType.String, vICFileName);

                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_iaclientsremoved");
                // Both cursors come from one execution, so the removal list and the record details
                // describe the same file.
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_recorddetails"); 

                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader, true);
                // After a successful run the list holds exactly one entry, the ocresult text; it
                // is empty if an earlier step failed.
                vResult.Add(DALDatabase.GetValue(currentDatabase, dbCommand, "ocresult"));
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
            return vResult;
        }

        public string SaveRemoveInactiveClient(Model.RemoveInactiveClientSC vRemoveInactiveClientSC, string vICFileName)
        {
            DbCommand dbCommand = null;
            string vRetValue = string.Empty;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryaddonutils.sp_saveremoveiaclients");
                DALDatabase.SetResult(currentDatabase, dbCommand);

                // Only NFIRMNUMBER is taken from the parameter object; the file name arrives as a
                // separate argument.
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vRemoveInactiveClientSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCommand, "icimportfilename", DbType.String, vICFileName);


                currentDatabase.ExecuteNonQuery(dbCommand);
                vRetValue = DALDatabase.GetResult(currentDatabase, dbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
            }
            // Still string.Empty unless the procedure ran and GetResult completed.
            return vRetValue;
        }
    }
}
