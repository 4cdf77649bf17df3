/*
 * Runs a holding comparison procedure for a firm and an import file name, streams its
 * record-details cursor into the caller's BorrowReader, and returns the procedure's result message
 * in a list. The command gets a result parameter, an Int64 output parameter, two inputs and one
 * cursor. It is executed once and disposed in finally, and exceptions go to
 * DALException.SendException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using DAL;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Import;

namespace BelmeRa.DAL.File

{
    public sealed class TransHistoryCompareDP57DAL : DALBase
    {
        #region Constructor

        public TransHistoryCompareDP57DAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        #endregion

        #region Public Functions

        /// <summary>
        /// Store Procedure Name=DPCDSL.pk_compareholding.spcomparedp57:
        /// Transaction History Correction for DPID 57
        /// </summary>
        /// <returns></returns>
        /// 
        public List<string> GetTransHistoryCompareDP57(int vFirmNumber, string vImportFileName, BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            List<string> lcErrMsg = new List<string>();
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_compareholding.spcomparedp57");

                //output Parameter
                DALDatabase.SetResult(currentDatabase, dbCommand);
                currentDatabase.AddOutParameter(dbCommand, "onsuccessrecs", DbType.Int64, 100);

                //Input Parameter
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vFirmNumber);
                currentDatabase.AddInParameter(dbCommand, "icimportfilename", DbType.String, vImportFileName);

                //Output Parameter
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_recorddetails");

                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader,true);
                // The result is read after ExecuteReader so that the procedure has filled it. On
                // success the list holds exactly this one message. It stays empty if an earlier
                // exception reaches SendException and SendException returns.
                lcErrMsg.Add(DALDatabase.GetResult(currentDatabase, dbCommand));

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
            return lcErrMsg;
        }

        #endregion
    }
}
