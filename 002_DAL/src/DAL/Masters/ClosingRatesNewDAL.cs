/*
 * Reads and imports closing rates keyed by a single date, and repeats the help lookup found in
 * ClosingRatesDAL.GetHelpList. GetClosingRatesNew and SaveClosingRatesNew run stored procedures on
 * the per-user currentDatabase from DALBase and hand their cursors to the caller's BorrowReader.
 * The static GetHelpList obtains its own Database for the given UserSC instead.
 * SaveClosingRatesNew also returns the procedure's ocresult text in a one-item list. Every command
 * is disposed in finally, and errors go to DALException.SendException.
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
    public sealed class ClosingRatesNewDAL : DALBase
    {
        #region  CONSTRUCTORS

        public ClosingRatesNewDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        #endregion

        #region Get

        public void GetClosingRatesNew(string vclDate, string vcIsincode, BorrowReader vBorrowReader)
        {
            DbCommand cmdGet = null;

            try
            {
                cmdGet = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerymasters.sp_marketratenew");

                // Both inputs are passed through as strings without checks or formatting. Two
                // cursors are registered after them, closing rates first and ISIN details second.
                currentDatabase.AddInParameter(cmdGet, "iccldate", DbType.String, vclDate);
                currentDatabase.AddInParameter(cmdGet, "icisincode", DbType.String, vcIsincode);                

                DALDatabase.AddCursor(currentDatabase, cmdGet, "cur_out_closingrates");
                DALDatabase.AddCursor(currentDatabase, cmdGet, "cur_out_isindetails");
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

        public List<string> SaveClosingRatesNew(ClosingParam vClosingParam, string vUact, ClosingRatesSC vClosingRatesSC,
            BorrowReader vBorrowReader)
        {
            
            var listResult = new List<string>();
            DbCommand cmdSave = null;

            try
            {
                // Only two inputs are bound to this procedure, the import file name and the
                // DFROMDATE date.
                cmdSave = currentDatabase.GetStoredProcCommand("dpcdsl.sp_marketratenew");
                DALDatabase.SetResult(currentDatabase, cmdSave);

                currentDatabase.AddInParameter(cmdSave, "icimportfilename", DbType.String, vClosingParam.FileName);
                // DFROMDATE is formatted as dd/MM/yyyy, so the ninth of January becomes 09/01
                // followed by the year; the slash follows the current culture's date separator in
                // .NET.
                currentDatabase.AddInParameter(cmdSave, "iccldate", DbType.String, vClosingRatesSC.DFROMDATE.ToString("dd/MM/yyyy"));
                

                DALDatabase.AddCursor(currentDatabase, cmdSave, "cur_out_closingrates");

                // Runs as a reader so that cur_out_closingrates feeds vBorrowReader; ocresult is
                // fetched from the command only after this call.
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


            // Has one entry on success, and none if a failure was passed to SendException and that
            // call returned.
            return listResult;
        }

        #endregion
        #region HelpList
        /// <summary>
        /// Independent of any instance: a Database for vUserSC is obtained from
        /// DALDatabase.GetDatabase, and only the command is disposed afterwards.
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
                _CDSLDatabase.AddInParameter(
                    cmdGet, "ichelpoption", DbType.String, vHelpListParamSC.SearchOption.ToString().Replace("_", " "));
                _CDSLDatabase.AddInParameter(cmdGet,
                    "ichelpstring", DbType.String, vHelpListParamSC.HelpString);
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
