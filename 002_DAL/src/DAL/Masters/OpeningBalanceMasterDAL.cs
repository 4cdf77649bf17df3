/*
 * Handles opening balances for a firm and financial year. It looks up the opening date, lists
 * balances for a branch, imports balances from a named file, saves balance settings and fetches
 * the rows the opening balance transfer import works from. Rows come back through the caller's
 * reader, while the date and the import and save messages are read from the command after
 * execution. Each method builds, runs and disposes its own command and keeps no state between
 * calls.
 */
using System;
using System.Data.Common;
using DAL;
using Model.Masters;
using Model.Authentication;


namespace DAL.Masters
{
    public sealed class OpeningBalanceMasterDAL : DALBase
    {
        #region Constructor
        public OpeningBalanceMasterDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
        {
        }
        #endregion
        #region Methods

        /// <summary>
        /// Delivers the date through vOPENINGDATE, which stays the empty string if the call fails
        /// and SendException returns.
        /// </summary>
        public void GetOpeningBalanceDate(int vNFIRMNUMBER, string vCFINALCIALYEAR, out string vOPENINGDATE)
        {
            vOPENINGDATE =string.Empty;
            DbCommand vCmd = null;
            try
            {
                vCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerymasters.sp_getopeningbalDate");
                // Size 5000 is the most characters the returned date text may hold. The output
                // parameter is added before the inputs, so keep it first.
                currentDatabase.AddOutParameter(vCmd, "odate", System.Data.DbType.String, 5000);
                currentDatabase.AddInParameter(vCmd, "infirmnumber", System.Data.DbType.Int32, vNFIRMNUMBER);
                currentDatabase.AddInParameter(vCmd, "icfinancialyear", System.Data.DbType.String, vCFINALCIALYEAR);
                // ExecuteScalar's return value is discarded. The date is taken from odate, which
                // is filled only after the command has run.
                currentDatabase.ExecuteScalar(vCmd);
                vOPENINGDATE = DALDatabase.GetValue(currentDatabase, vCmd, "odate");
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
        }

        public void GetOpeningBalanceMaster(int vFirmnumber, string vBranchCode, string vFinancialyear, BorrowReader vBorrowReader)
        {
           DbCommand vCmd = null;
            try
            {
                vCmd = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_executequerymasters.Sp_getopeningbal");
                currentDatabase.AddInParameter(vCmd, "Infirmnumber", System.Data.DbType.Int32, vFirmnumber);
                currentDatabase.AddInParameter(vCmd, "Icbranchcode", System.Data.DbType.String, vBranchCode);
                currentDatabase.AddInParameter(vCmd, "Icfinancialyear", System.Data.DbType.String, vFinancialyear);

                DALDatabase.AddCursor(currentDatabase, vCmd, "Cur_out_opbal");
                DALDatabase.ExecuteReader(currentDatabase, vCmd, vBorrowReader);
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
        }

        /// <summary>
        /// Delivers two results: cursor rows go to vBorrowReader while the command runs, and the
        /// procedure's message is read into vOutResult afterwards, once execution has ended.
        /// </summary>
        public void ImportOpeningBalanceMaster(OpeningBalMstrSCParam vOpeningBalMstrSCParam, out string vOutResult, BorrowReader vBorrowReader)
        {
            vOutResult= string.Empty;
            DbCommand vCmd = null;
            try
            {
                vCmd = currentDatabase.GetStoredProcCommand("dpcdsl.Sp_impopeningbalsl");
                DALDatabase.SetResult(currentDatabase, vCmd);
                currentDatabase.AddInParameter(vCmd, "Infirmnumber", System.Data.DbType.Int32, vOpeningBalMstrSCParam.NFIRMNUMBER);
                // The date is sent as text in the custom format dd/MM/yyyy: a two-digit day, a
                // two-digit month and a four-digit year. In .NET the slash in a custom format
                // becomes the current culture's date separator, so the text varies with the
                // thread's culture.
                currentDatabase.AddInParameter(vCmd, "Idstartdate", System.Data.DbType.String, vOpeningBalMstrSCParam.DStartdate.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(vCmd, "Icfinancialyear", System.Data.DbType.String, vOpeningBalMstrSCParam.CFinancialyear);
                currentDatabase.AddInParameter(vCmd, "Ictempac", System.Data.DbType.String, vOpeningBalMstrSCParam.CTEMPACC);
                currentDatabase.AddInParameter(vCmd, "Icfilename", System.Data.DbType.String, vOpeningBalMstrSCParam.CFilename);
                // A single space is always sent as the file directory here, whereas
                // SaveOpeningBalanceMaster passes CFiledirectory from the model.
                currentDatabase.AddInParameter(vCmd, "Icfiledirectory", System.Data.DbType.String, " ");
                DALDatabase.AddCursor(currentDatabase, vCmd, "Cur_out_opbalance");
                DALDatabase.ExecuteReader(currentDatabase, vCmd, vBorrowReader,true);
                vOutResult = (DALDatabase.GetResult(currentDatabase, vCmd));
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
        }

        /// <summary>
        /// Sends the firm, financial year, file name and directory, CTally, start date and branch
        /// code. Returns the procedure's message, or the empty string it starts with if
        /// SendException returns instead of throwing.
        /// </summary>
        public string SaveOpeningBalanceMaster(OpeningBalMstrSCParam vOpeningBalMstrSCParam)
        {
            string vResult = string.Empty;
            DbCommand vCmd = null;
            try
            {
                vCmd = currentDatabase.GetStoredProcCommand("dpcdsl.sp_openingbalance");
                DALDatabase.SetResult(currentDatabase, vCmd);
                currentDatabase.AddInParameter(vCmd, "Infirmnumber", System.Data.DbType.Int32, vOpeningBalMstrSCParam.NFIRMNUMBER);
                currentDatabase.AddInParameter(vCmd, "Icfinancialyear", System.Data.DbType.String, vOpeningBalMstrSCParam.CFinancialyear);
                currentDatabase.AddInParameter(vCmd, "Icfilename", System.Data.DbType.String, vOpeningBalMstrSCParam.CFilename);
                currentDatabase.AddInParameter(vCmd, "Icfiledirectory", System.Data.DbType.String, vOpeningBalMstrSCParam.CFiledirectory);
                currentDatabase.AddInParameter(vCmd, "Ictally", System.Data.DbType.String, vOpeningBalMstrSCParam.CTally);
                // Same day-first, culture-dependent date text as in the import.
                currentDatabase.AddInParameter(vCmd, "Idstartdate", System.Data.DbType.String, vOpeningBalMstrSCParam.DStartdate.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(vCmd, "Icbranchcode", System.Data.DbType.String, vOpeningBalMstrSCParam.CBranchcode);
                currentDatabase.ExecuteNonQuery(vCmd);
                                               
                  vResult = DALDatabase.GetResult(currentDatabase, vCmd);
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
            return vResult;
        }

        /// <summary>
        /// Hands one cursor for the firm to vBorrowReader. This read takes only the firm number,
        /// with no year or branch.
        /// </summary>
        public void GetDataForImportOpBalTrans(int vFirmNumber, BorrowReader vBorrowReader)
        {
            DbCommand vCmd = null;
            try
            {
                vCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_gettempacforopbaltran");
                currentDatabase.AddInParameter(vCmd, "Infirmnumber", System.Data.DbType.Int32, vFirmNumber);

                DALDatabase.AddCursor(currentDatabase, vCmd, "cur_out_first_table");
                DALDatabase.ExecuteReader(currentDatabase, vCmd, vBorrowReader);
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
        }
        #endregion
    }
}
