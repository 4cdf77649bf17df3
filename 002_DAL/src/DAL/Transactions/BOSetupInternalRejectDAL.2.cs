/*
 * Reads and writes internal rejections of BO client records through Oracle stored procedures and
 * plain SQL, using the connection that DALBase holds as currentDatabase. Each method builds one
 * DbCommand, binds its inputs, runs it and disposes the command in a finally block, so no command
 * outlives its call. GetBOInternalRejectData streams a ref cursor into the caller's BorrowReader.
 * SaveBOInternalReject returns the text read back through the result parameter. CheckInternalRefNo
 * runs two counting queries in turn to tell whether an internal reference number is already in
 * use.
 */
using System;
using System.Data;
using System.Web;
using System.Data.Common;
using System.Data.SqlTypes;
using Oracle.ManagedDataAccess.Client;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Transactions;
using BelmeRa.Model.Masters;

namespace DAL.Transactions
{
    /// <summary>
    /// Holds no firm or record state of its own; every method takes its firm number from its
    /// arguments or from the model passed in.
    /// </summary>
    public sealed class BOSetupInternalRejectDAL : DALBase
    {
        //--------------------------------------------------
        #region Constructors

        public BOSetupInternalRejectDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        #endregion

        //--------------------------------------------------
        #region "Select Methods"
        public void GetBOInternalRejectData(int vFirmnumber, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            try
            {
                // The procedure fills the ref cursor cur_out_clmastreject, which AddCursor
                // registers so that ExecuteReader can pass its rows to vBorrowReader; the reader
                // is consumed inside this call, before the command is disposed.
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_internalrejection.sp_getboreject");
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vFirmnumber);
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_clmastreject");
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);
            }
            catch (Exception exception)
            {
                DALException.SendException(exception);
            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
            }
        }
        #endregion

        #region "Modification methods"
        public string SaveBOInternalReject(string vICUACT, BOSetupInternalRejectSC vBOSetupInternalRejectSC)
        {
            DbCommand dbCommand = null;
            string result = null;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_internalrejection.sp_boreject");
                // SetResult is applied before the inputs are bound and GetResult after
                // ExecuteNonQuery; the string read back becomes the return value, and result stays
                // null unless that line completes.
                DALDatabase.SetResult(currentDatabase, dbCommand);
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vBOSetupInternalRejectSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCommand, "icuact", DbType.String, vICUACT);
                currentDatabase.AddInParameter(dbCommand, "icclientboid", DbType.String, vBOSetupInternalRejectSC.CCLIENTBOID);
                currentDatabase.AddInParameter(dbCommand, "inrejectioncode", DbType.Int32, vBOSetupInternalRejectSC.CREJECTIONCODE);
                currentDatabase.AddInParameter(dbCommand, "icremarks", DbType.String, vBOSetupInternalRejectSC.CREMARKS);
                currentDatabase.AddInParameter(dbCommand, "icclientname", DbType.String, vBOSetupInternalRejectSC.CCLIENTNAME);
                // When vICUACT is "I" the transaction number sent is always 0; for any other
                // action code the model's NTRANSACTION is sent unchanged.
                currentDatabase.AddInParameter(dbCommand, "intransaction", DbType.Int32, (vICUACT == "I") ? 0 : vBOSetupInternalRejectSC.NTRANSACTION);
                currentDatabase.ExecuteNonQuery(dbCommand);
                result = DALDatabase.GetResult(currentDatabase, dbCommand);
            }
            catch (Exception exception)
            {
                DALException.SendException(exception);
            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
            }
            return result;
        }
        /// <summary>
        /// Returns -1 when vInternalRefNo already appears as cdpinternalreferenceno for the firm in
        /// TBLCDSLCLMAST. Otherwise it returns the count of TBLCDSLCLMASTreject rows for the same
        /// firm whose cclientboid equals that value and whose drevokeddate is null. Example: no
        /// master match and two unrevoked reject rows give 2, while a master match gives -1 without
        /// running the second query.
        /// </summary>
        public int CheckInternalRefNo(string vInternalRefNo, int vFirmNumber)
        {
            DbCommand dbCommand = null;
            string sql = string.Empty;
            int n = 0;

            // This method has no catch, so database errors propagate straight to the caller;
            // the commands are disposed in the finally block.
            sql = @"select count(*) as mRecords from TBLCDSLCLMAST where TBLCDSLCLMAST.cdpinternalreferenceno = :cinternalrefno and TBLCDSLCLMAST.nfirmnumber = :nfirmnumber";
            try
            {
                dbCommand = currentDatabase.GetSqlStringCommand(sql);
                currentDatabase.AddInParameter(dbCommand, "cinternalrefno", DbType.StringFixedLength, vInternalRefNo);
                currentDatabase.AddInParameter(dbCommand, "nfirmnumber", DbType.Int32, vFirmNumber);
                n = DALDatabase.ExecuteScalarInt(currentDatabase, dbCommand);
                if (n > 0)
                {
                    n = -1;
                    // Returning from inside try still runs the finally block, so the first command
                    // is disposed on this path too.
                    return n;
                }

                sql = @"Select Count(*) from TBLCDSLCLMASTreject where TBLCDSLCLMASTreject.cclientboid = :cclientboid and TBLCDSLCLMASTreject.nfirmnumber = :nfirmnumber and TBLCDSLCLMASTreject.drevokeddate IS NULL";
                // dbCommand is reassigned, so the first command object is disposed before that.
                dbCommand.Dispose();
                dbCommand = currentDatabase.GetSqlStringCommand(sql);
                currentDatabase.AddInParameter(dbCommand, "cclientboid", DbType.StringFixedLength, vInternalRefNo);
                currentDatabase.AddInParameter(dbCommand, "nfirmnumber", DbType.Int32, vFirmNumber);
                // A result of 0 means the value was found in neither table.
                n = DALDatabase.ExecuteScalarInt(currentDatabase, dbCommand);
            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
            }

            return n;
        }

        #endregion
    }

}
