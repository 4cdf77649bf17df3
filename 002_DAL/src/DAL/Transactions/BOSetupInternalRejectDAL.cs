/*
 * Lists the account-opening records a firm has internally rejected, saves a rejection, and checks
 * whether an internal reference number may be used. The list and the save go through the
 * pk_internalrejection package. The check runs two counting queries in turn, first against the
 * client master and then against open rejections, and packs the outcome into one integer. Results
 * reach the caller through a BorrowReader, the procedure's result message or the returned count.
 */
#region USED FOR LOANING STATUS BY INTERNAL REJECTION
#endregion
using System;
using System.Data;
using System.Data.Common;
using Model.Transactions;
using Model.Authentication;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.OracleClient;
using TelraVio;

namespace DAL.Transactions
{
    public sealed class BOSetupInternalRejectDAL : DALBase
    {
        public BOSetupInternalRejectDAL(UserSC vCurrUserObj): base(vCurrUserObj)
        {

        }

        #region GetBOInternalRejectData
        /// <summary>
        /// Fills vBorrowReader from the cur_out_clmastreject cursor for one firm.
        /// </summary>
        public void GetBOInternalRejectData(int vFirmnumber, BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_internalrejection.sp_getboreject");
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vFirmnumber);
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_clmastreject");
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
        }
        #endregion

        #region SaveBOSetupInternalReject
        /// <summary>
        /// Saves one rejection. vICUACT carries the action code, and every other value comes from
        /// the model object. vSuccessMsg stays null if execution never reaches GetResult.
        /// </summary>
        public string SaveBOInternalReject(string vICUACT,BOSetupInternalRejectSC vBOSetupInternalRejectSC)
        {
            DbCommand dbCommand = null;
            string vSuccessMsg = null;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_internalrejection.sp_boreject");
                // SetResult precedes the inputs and GetResult follows execution, both on the same
                // command.
                DALDatabase.SetResult(currentDatabase, dbCommand);
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vBOSetupInternalRejectSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCommand, "icuact", DbType.String, vICUACT);
                currentDatabase.AddInParameter(dbCommand, "icclientboid", DbType.String, vBOSetupInternalRejectSC.CCLIENTBOID);
                currentDatabase.AddInParameter(dbCommand, "inrejectioncode", DbType.Int32, vBOSetupInternalRejectSC.NREJECTIONCODE);
                currentDatabase.AddInParameter(dbCommand, "icremarks", DbType.String, vBOSetupInternalRejectSC.CREMARKS);
                currentDatabase.AddInParameter(dbCommand, "icclientname", DbType.String, vBOSetupInternalRejectSC.CCLIENTNAME);
                // When the action code is I, the transaction number is forced to 0; otherwise the
                // model's NTRANSACTION is sent. For example, action M with NTRANSACTION 17 sends
                // 17.
                currentDatabase.AddInParameter(dbCommand, "intransaction", DbType.Int32, (vICUACT == "I" ? 0 : vBOSetupInternalRejectSC.NTRANSACTION));
                currentDatabase.ExecuteNonQuery(dbCommand);
                vSuccessMsg = DALDatabase.GetResult(currentDatabase, dbCommand);
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
            return vSuccessMsg;
        }
        #endregion


        /// <summary>
        /// Returns -1 when the reference number already exists on tblclmast for the firm. Otherwise
        /// it returns the count of that firm's tblclmastreject rows whose client BO id equals the
        /// number and whose drevokeddate is null. For example, no master row plus two unrevoked
        /// rejections gives 2, and 0 means neither table holds the number. Nothing here is wrapped
        /// in try/catch, so a database error reaches the caller directly.
        /// </summary>
        public int CheckInternalRefNo(string vInternalRefNo,int vFirmNumber)
        {
            DbCommand dbCommand = null; string sql = string.Empty; int counter = 0;

            // The firm number is an int formatted into the SQL text, while the reference number is
            // bound as the :vrefno parameter.
            sql = string.Format("select count(*) as mRecords from tblclmast where tblclmast.cdpinternalreferenceno = :vrefno and tblclmast.nfirmnumber = {0}", vFirmNumber);
            using (dbCommand = currentDatabase.GetSqlStringCommand(sql))
            {
                currentDatabase.AddInParameter(dbCommand, "vrefno", DbType.AnsiStringFixedLength, vInternalRefNo);
                counter = DALDatabase.ExecuteScalarInt(currentDatabase, dbCommand);
            }
            if (counter > 0)
            {
                // Returning -1 here short-circuits, so the rejection table is never queried once
                // the master table matches.
                counter = -1;
                return counter;
            }
            else
            {
                // Revoked rejections (drevokeddate set) are not counted, so a number whose
                // rejections have all been revoked yields 0.
                sql = string.Format("Select Count(*) from tblclmastreject where tblclmastreject.cclientboid = :vrefno and tblclmastreject.nfirmnumber = {0} and tblclmastreject.drevokeddate IS NULL", vFirmNumber);
                using (dbCommand = currentDatabase.GetSqlStringCommand(sql))
                {
                    currentDatabase.AddInParameter(dbCommand, "vrefno", DbType.AnsiStringFixedLength, vInternalRefNo);
                    counter = DALDatabase.ExecuteScalarInt(currentDatabase, dbCommand);
                }
                return counter;    
            }
        }
    }
}
