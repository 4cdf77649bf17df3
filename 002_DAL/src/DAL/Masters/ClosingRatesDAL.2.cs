/*
 * Fetches and imports closing-rate data and serves a generic help lookup. Each method builds one
 * stored-procedure command, binds its inputs, registers output cursors by name and runs it through
 * DALDatabase. GetClosingRates and SaveClosingRates use the per-user currentDatabase from DALBase.
 * The static GetHelpList obtains its own Database from the given UserSC, so it needs no instance.
 * Results reach the caller through the BorrowReader passed in, and the save also returns a list
 * holding the ocresult text. Every command is disposed in a finally block, and failures are handed
 * to DALException.SendException.
 */
#region USING DIRECTIVES
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters.View;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TelraVio;
#endregion

namespace DAL.Masters
{
    public sealed class ClosingRatesDAL : DALBase
    {
        #region  CONSTRUCTORS

        public ClosingRatesDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        #endregion

        #region Get

        public void GetClosingRates(string vclDateFrom, string vclDateTo, int vExchangeID, int vGetExchangeList, BorrowReader vBorrowReader)
        {
            DbCommand cmdGet = null;

            try
            {
                cmdGet = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_executequerymasters.Sp_closingratesnew");

                // The from and to dates are passed as strings exactly as received, with no parsing
                // or formatting here; SaveClosingRates, by contrast, formats its dates itself.
                currentDatabase.AddInParameter(cmdGet, "idcldatefrom", DbType.String, vclDateFrom);
                currentDatabase.AddInParameter(cmdGet, "Idcldateto", DbType.String, vclDateTo);
                currentDatabase.AddInParameter(cmdGet, "Inexchangeid", DbType.Int64, vExchangeID);
                currentDatabase.AddInParameter(cmdGet, "Ingetexchangelist", DbType.Int64, vGetExchangeList);

                // Two cursors are registered, closing rates first and exchanges second;
                // vExchangeID and vGetExchangeList are both widened to 64-bit values when bound.
                DALDatabase.AddCursor(currentDatabase, cmdGet, "Cur_out_closingrates");
                DALDatabase.AddCursor(currentDatabase, cmdGet, "Cur_out_exchanges");
                DALDatabase.ExecuteReader(currentDatabase, cmdGet, vBorrowReader, true);
            }
            catch (Exception exp)
            {
                DALException.SendException(exp);
            }
            finally
            {
                if (cmdGet != null)
                    cmdGet.Dispose();
            }
        }

        #endregion

        #region Save

        public List<string> SaveClosingRates(ClosingParam vClosingParam, string vUact, ClosingRatesSC vClosingRatesSC,
            BorrowReader vBorrowReader)
        {
            
            var listResult = new List<string>();
            DbCommand cmdSave = null;

            try
            {
                cmdSave = currentDatabase.GetStoredProcCommand("dpcdsl.sp_clratesnew");

                DALDatabase.SetResult(currentDatabase, cmdSave);

                currentDatabase.AddInParameter(cmdSave, "icuact", DbType.String, vUact);
                currentDatabase.AddInParameter(cmdSave, "icimportfilename", DbType.String, vClosingParam.FileName);
                // Both dates use the custom pattern dd/MM/yyyy, so the fifth of March becomes
                // 05/03 followed by the four-digit year; in .NET a slash in a custom pattern is
                // replaced by the current culture's date separator.
                currentDatabase.AddInParameter(cmdSave, "idfromdate", DbType.String, vClosingRatesSC.DFROMDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmdSave, "idtodate", DbType.String, vClosingRatesSC.DTODATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmdSave, "idexchangeid", DbType.Int64, vClosingRatesSC.CEXCHANGEID);

                // The save runs as a reader rather than through ExecuteNonQuery, so the
                // cur_out_closingrates rows go to vBorrowReader, and ocresult is read from the
                // command only after that call.
                DALDatabase.AddCursor(currentDatabase, cmdSave, "cur_out_closingrates");

                DALDatabase.ExecuteReader(currentDatabase, cmdSave, vBorrowReader, true);

                listResult.Add(DALDatabase.GetValue(currentDatabase,cmdSave,"ocresult"));

            }
            catch (Exception exp)
            {
                DALException.SendException(exp);
            }
            finally
            {
                if (cmdSave != null)
                    cmdSave.Dispose();
            }


            // Holds exactly one entry after a successful run, and stays empty if a failure reaches
            // SendException and that call returns.
            return listResult;
        }

        #endregion
        #region HelpList
        /// <summary>
        /// Static, so it can be called without a ClosingRatesDAL. It obtains a Database for vUserSC
        /// from DALDatabase.GetDatabase and disposes only the command, not that Database object.
        /// </summary>
        public static void GetHelpList(HelpListParamSC vHelpListParamSC, UserSC vUserSC, DALBase.BorrowReader vBorrowReader)
        {

            Database _CDSLDatabase = null;
            DbCommand cmdGet = null;

            try
            {
                _CDSLDatabase = DALDatabase.GetDatabase(vUserSC, true);
                cmdGet = _CDSLDatabase.GetStoredProcCommand("dpcdsl.pk_help.sp_gethelp");

                _CDSLDatabase.AddInParameter(
                    cmdGet, "infirmnumber", DbType.Int32, vHelpListParamSC.FirmNumber);
                // The search option's string form has its underscores turned into spaces, so a
                // value printing as First_Name is sent as First Name.
                _CDSLDatabase.AddInParameter(
                    cmdGet, "ichelpoption", DbType.String, vHelpListParamSC.SearchOption.ToString().Replace("_", " "));
                _CDSLDatabase.AddInParameter(cmdGet,
                    "ichelpstring", DbType.String, vHelpListParamSC.HelpString);
                // icsqlquery is always sent as an empty string.
                _CDSLDatabase.AddInParameter(
                    cmdGet, "icsqlquery", DbType.String, "");

                DALDatabase.AddCursor(_CDSLDatabase, cmdGet, "chelplist");

                DALDatabase.ExecuteReader(_CDSLDatabase, cmdGet, vBorrowReader);
            }
            catch (Exception exp)
            {
                DALException.SendException(exp);
            }
            finally
            {
                if (cmdGet != null)
                    cmdGet.Dispose();
            }
        }
        #endregion
    }
}
