/*
 * Reads and saves market type setup through one package. The read returns three cursors for
 * exchanges, file types and market types to the caller's reader. The save sends one market type
 * with the firm number and vicuact, and returns the procedure's ocresult value wrapped in a list.
 * Commands are created per call and disposed in finally.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using DAL;
using Model.Masters;
using Model.Authentication;

namespace DAL.Masters
{
    public sealed class MarketTypeDAL : DALBase
    {
        #region Constructor
        public MarketTypeDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
        { }
        #endregion

        #region Method

        public void GetMarketTypeDetails(int vFirmNumber, DALBase.BorrowReader vBorrowReader) {

            DbCommand vCmd = null;
            try {
                vCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getmarkettype");

                // The cursors are added in this order, so a caller reading the result sets by
                // position depends on it.
                DALDatabase.AddCursor(currentDatabase, vCmd, "cur_out_exchlist");
                DALDatabase.AddCursor(currentDatabase, vCmd, "cur_out_filetype");
                DALDatabase.AddCursor(currentDatabase, vCmd, "cur_out_markettype");

                DALDatabase.ExecuteReader(currentDatabase, vCmd, vBorrowReader);
            }
            catch (Exception ex) {
                DALException.SendException(ex);
            }
            finally {
                if (vCmd != null)
                    vCmd.Dispose();            
            }
        }


        public List<string> SaveMarketTypeDetails(int vFirmNumber, string vicuact, MarketTypeSC vMarketTypeSC) {
            DbCommand vCmd = null;
            // The list starts empty and gets exactly one entry on success. If SendException
            // returns instead of throwing, the caller receives an empty list, so check Count
            // before indexing.
            List<string> listResult = new List<string>();
            try {
                vCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_savemarkettype");
                DALDatabase.SetResult(currentDatabase, vCmd);
                currentDatabase.AddInParameter(vCmd, "infirmnumber", System.Data.DbType.Int32, vFirmNumber);
                currentDatabase.AddInParameter(vCmd, "icuact", System.Data.DbType.String, vicuact);
                currentDatabase.AddInParameter(vCmd, "infiletype", System.Data.DbType.Int32, vMarketTypeSC.NFILETYPE);
                currentDatabase.AddInParameter(vCmd, "icmarketcode", System.Data.DbType.String, vMarketTypeSC.CMARKETCODE);
                currentDatabase.AddInParameter(vCmd, "icmarkettypedesc", System.Data.DbType.String, vMarketTypeSC.CMARKETTYPEDESC);
                currentDatabase.AddInParameter(vCmd, "inexchangecode", System.Data.DbType.Int32, vMarketTypeSC.NEXCHANGECODE);

                // ExecuteNonQuery opens no reader, so rows the procedure puts in this cursor are
                // never returned to the caller; only ocresult is used.
                DALDatabase.AddCursor(currentDatabase, vCmd, "cur_out_markettype");
                currentDatabase.ExecuteNonQuery(vCmd);
                // ocresult is read after the command has run, because output values exist only
                // once execution ends.
                listResult.Add(DALDatabase.GetValue(currentDatabase, vCmd, "ocresult"));
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vCmd != null)
                    vCmd.Dispose();
            }
            return listResult;
        }

        #endregion

    }
}
