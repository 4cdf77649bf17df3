/*
 * Reads and saves exchange closing rates, and serves the shared help-list lookup, through Oracle
 * stored procedures. Each instance method builds a command on the inherited currentDatabase, adds
 * input parameters and named ref-cursor outputs, and hands the command with the caller's
 * BorrowReader to DALDatabase.ExecuteReader. Rows therefore reach the caller through that reader
 * rather than as a return value. The save path also sets up a result output before its inputs and
 * reads ocresult back once the reader has run. Failures go to DALException.SendException, and each
 * command is disposed in a finally block.
 */
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data;
using Model;
using Model.Masters;
using Model.Masters.View;
using Model.Authentication;

namespace DAL.Masters
{
    public sealed class ClosingRatesDAL : DALBase
    {
        #region "constructor"
        public ClosingRatesDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj) { }
        #endregion

        #region get closing rates details
        /// <summary>
        /// Both cursors are attached to one call, closing rates first and exchanges second, so the
        /// reader sees two result sets in that order. The date bounds are sent as the caller's
        /// strings, with no formatting here. vGetExchangeList is sent as a number for the procedure
        /// to act on.
        /// </summary>
        public void GetClosingRates(int vFirmnumber, string vclDateFrom, string vclDateTo, int vExchangeID, int vGetExchangeList, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand efCmd = null;
            try
            {
                efCmd = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_executequerymasters.Sp_closingratesnew");
                currentDatabase.AddInParameter(efCmd, "infirmnumber", DbType.Int64, vFirmnumber);
                currentDatabase.AddInParameter(efCmd, "idcldatefrom", DbType.String, vclDateFrom);
                currentDatabase.AddInParameter(efCmd, "Idcldateto", DbType.String, vclDateTo);
                currentDatabase.AddInParameter(efCmd, "Inexchangeid", DbType.Int64, vExchangeID);
                currentDatabase.AddInParameter(efCmd, "Ingetexchangelist", DbType.Int64, vGetExchangeList);
                DALDatabase.AddCursor(currentDatabase, efCmd, "Cur_out_closingrates");
                DALDatabase.AddCursor(currentDatabase, efCmd, "Cur_out_exchanges");
                DALDatabase.ExecuteReader(currentDatabase, efCmd, vBorrowReader, true);
                
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (efCmd != null) efCmd.Dispose();
            }

        }

        #endregion

        #region save new closing rates
        /// <summary>
        /// Returns a list holding the procedure's ocresult value. That value is added only after
        /// the reader has finished, so an exception handled before that point leaves the list empty
        /// when control returns here.
        /// </summary>
        public List<string> SaveClosingRates(ClosingParam vClosingParam, string vUact, ClosingRatesSC vClosingRatesSC, DALBase.BorrowReader vBorrowReader)
        {
            List<string> vResult = new List<string>();
            DbCommand saveClosingDbCmd = null;
            try
            {
                saveClosingDbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.sp_clratesnew");
                // SetResult prepares the command's result output before the inputs are added. The
                // value is read back by name from the same command after execution.
                DALDatabase.SetResult(currentDatabase, saveClosingDbCmd);
                currentDatabase.AddInParameter(saveClosingDbCmd, "icuact", DbType.String, vUact);
                currentDatabase.AddInParameter(saveClosingDbCmd, "icimportfilename", DbType.String, vClosingParam.FileName);
                // The from and to dates are sent as text in day/month/four-digit-year form, so the
                // procedure receives strings, not date values.
                currentDatabase.AddInParameter(saveClosingDbCmd, "idfromdate", DbType.String, vClosingRatesSC.DFROMDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(saveClosingDbCmd, "idtodate", DbType.String, vClosingRatesSC.DTODATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(saveClosingDbCmd, "idexchangeid", DbType.Int64, vClosingRatesSC.NEXCHANGEID);
                DALDatabase.AddCursor(currentDatabase, saveClosingDbCmd, "cur_out_closingrates");
                DALDatabase.ExecuteReader(currentDatabase, saveClosingDbCmd, vBorrowReader, true);
                vResult.Add(DALDatabase.GetValue(currentDatabase, saveClosingDbCmd, "ocresult"));
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (saveClosingDbCmd != null) saveClosingDbCmd.Dispose();
            }
            return vResult;
        }
        #endregion

        #region help list
        /// <summary>
        /// Static, so it does not use any instance connection. It opens its own Database for the
        /// given user through DALDatabase.GetDatabase and leaves currentDatabase untouched.
        /// </summary>
        public static void GetHelpList(HelpListParamSC vHelpListParamSC, UserSC vUserSC, DALBase.BorrowReader vBorrowReader)
        {
            Database masterDatabase = null;
            DbCommand helpDbCmd = null;
            try
            {
                masterDatabase = DALDatabase.GetDatabase(vUserSC, true);
                helpDbCmd = masterDatabase.GetStoredProcCommand("dpcdsl.pk_help.sp_gethelp");
                masterDatabase.AddInParameter(helpDbCmd, "infirmnumber", DbType.Int32, vHelpListParamSC.FirmNumber);
                // The search option's name is sent with underscores turned into spaces, so an
                // option named A_B reaches the procedure as "A B".
                masterDatabase.AddInParameter(helpDbCmd, "ichelpoption", DbType.String, vHelpListParamSC.SearchOption.ToString().Replace("_", " "));
                masterDatabase.AddInParameter(helpDbCmd, "ichelpstring", DbType.String, vHelpListParamSC.HelpString);
                // icsqlquery is always sent empty from here.
                masterDatabase.AddInParameter(helpDbCmd, "icsqlquery", DbType.String, "");
                DALDatabase.AddCursor(masterDatabase, helpDbCmd, "chelplist");
                DALDatabase.ExecuteReader(masterDatabase, helpDbCmd, vBorrowReader);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (helpDbCmd != null) helpDbCmd.Dispose();
            }
        }
        #endregion
    }
}
