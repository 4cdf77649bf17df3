/*
 * Reads and saves market type records through two procedures in one package. GetMarketTypeDetails
 * registers three output cursors and delivers them into a BorrowReader. SaveMarketTypeDetails
 * sends one MarketTypeSC as input parameters and returns the procedure's result text as a list.
 * Each method builds its own command on currentDatabase, passes exceptions to
 * DALException.SendException and disposes the command in finally.
 */
#region Using Directives
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using BelmeRa.Model.Masters;
using BelmeRa.Model.Authentication;
#endregion
namespace DAL.Masters
{
    public sealed class MarketTypeDAL : DALBase
    {
        public MarketTypeDAL(UserSC vCurrUserObj) : base(vCurrUserObj) { }

        #region GetMarketTypeDetails
        public void GetMarketTypeDetails(int vFirmNumber, BorrowReader vBorrowReader)
        {
            DbCommand oCMD = null;
            try
            {
                oCMD = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getmarkettype");
                // No input parameter is added; the procedure receives only these three cursors, in
                // this order, before DALDatabase.ExecuteReader fills vBorrowReader.
                DALDatabase.AddCursor(currentDatabase, oCMD, "cur_out_exchlist");
                DALDatabase.AddCursor(currentDatabase, oCMD, "cur_out_filetype");
                DALDatabase.AddCursor(currentDatabase, oCMD, "cur_out_markettype");
                DALDatabase.ExecuteReader(currentDatabase, oCMD, vBorrowReader);
            }
            catch (Exception exp) { DALException.SendException(exp); }
            finally
            {
                if (oCMD != null)
                    oCMD.Dispose();
            }
        }
        #endregion

        #region SaveMarketTypeDetails
        public List<string> SaveMarketTypeDetails(int vFirmNumber, string vicuact, MarketTypeSC vMarketTypeSC)
        {
            DbCommand oCMD = null;
            // Created before the try, so a list is returned on every path. If an exception is
            // passed to SendException and that call returns, the list comes back with no entry.
            List<string> oResult = new List<string>();
            try
            {
                oCMD = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_savemarkettype");
                // SetResult is applied to the new command before any input parameter is added, the
                // same order the other save methods use.
                DALDatabase.SetResult(currentDatabase, oCMD);
                currentDatabase.AddInParameter(oCMD, "infiletype", DbType.Int32, vMarketTypeSC.NFILETYPE);
                currentDatabase.AddInParameter(oCMD, "icmarketcode", DbType.String, vMarketTypeSC.CMARKETCODE);
                currentDatabase.AddInParameter(oCMD, "icmarkettypedesc", DbType.String, vMarketTypeSC.CMARKETTYPEDESC);                
                currentDatabase.AddInParameter(oCMD, "icexchangecode", DbType.String, vMarketTypeSC.CEXCHANGECODE);
                currentDatabase.AddInParameter(oCMD, "inexchangecode", DbType.Int32, vMarketTypeSC.NEXCHANGECODE);
                currentDatabase.AddInParameter(oCMD, "icsegmentcode", DbType.String, vMarketTypeSC.CSEGMENTCODE);
                currentDatabase.AddInParameter(oCMD, "icmarkettype", DbType.String, vMarketTypeSC.CMARKETTYPE);
                DALDatabase.AddCursor(currentDatabase, oCMD, "cur_out_markettype");
                currentDatabase.ExecuteNonQuery(oCMD);
                // The outcome is read by the name "ocresult" with GetValue rather than through
                // GetResult. It is added as the list's single entry after ExecuteNonQuery and
                // before the finally block disposes the command.
                oResult.Add(DALDatabase.GetValue(currentDatabase, oCMD, "ocresult"));
            }
            catch (Exception exp) { DALException.SendException(exp); }
            finally
            {
                if (oCMD != null)
                    oCMD.Dispose();
            }

            return oResult;
        }
        #endregion
    }
}
