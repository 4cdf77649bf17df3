/*
 * Imports journal and cash-bank voucher files. GetJVSeriesCombo streams the series available for a
 * firm, option and year to fill a picker. ImportJVFile and ImportCashBankFile each check a named
 * right for the login through ValidateConnection and run an import procedure on a file in a
 * directory. They stream its record cursor to the caller and return the procedure's result through
 * the ref vResult. ValidateConnection works on the same database handle as the import.
 */
using System;
using System.Data;
using System.Data.Common;
using TelraVio;

namespace DAL.AddOnUtility
{
    public sealed class BulkJVImportDAL : DALBase
    {
        #region "Constructor"
        public BulkJVImportDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #endregion

        #region "Methods"
        /// <summary>
        /// Nothing is returned; the cur_out_cashbankjv rows reach the caller only through
        /// vBorrowReader.
        /// </summary>
        public void GetJVSeriesCombo(int vFirmnumber,string vOption,string vFinYear, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand ldbCmd = null;
            try
            {
                ldbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryaddonutils.sp_getbulkimport");
                currentDatabase.AddInParameter(ldbCmd, "infirmnumber", DbType.Int32, vFirmnumber);
                currentDatabase.AddInParameter(ldbCmd, "icoption", DbType.String, vOption);
                currentDatabase.AddInParameter(ldbCmd, "icfinyear", DbType.String, vFinYear);

                DALDatabase.AddCursor(currentDatabase, ldbCmd, "cur_out_cashbankjv");
                DALDatabase.ExecuteReader(currentDatabase, ldbCmd, vBorrowReader);
                return;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (ldbCmd != null) ldbCmd.Dispose();
            }
        }

        /// <summary>
        /// vJVSeries and vJVNumber go to the procedure as given, and vImportFormat picks the
        /// procedure. The file name, directory, year and the three record flags come from
        /// vBulkJVImportParam.
        /// </summary>
        public void ImportJVFile(string vJVSeries, string vJVNumber, string vImportFormat, Model.AddOnUtility.BulkJVImportParam vBulkJVImportParam, ref string vResult,DALBase.BorrowReader vBorrowReader)
        {
            DbCommand ldbCmd = null;
            try
            {
                // checkRoles asks whether the login holds the BULKJVDIMPORT right; any reply other
                // than OK is passed to DALException.SendMessage.
                ValidateConnection vValidateConnection = new ValidateConnection();
                vValidateConnection.OraConnection = currentDatabase;
                string lResult = vValidateConnection.checkRoles("BULKJVDIMPORT", CurrUserObj.LoginName);
                if (lResult != "OK")
                {
                    DALException.SendMessage(lResult);
                }
                // Only the exact text MULTI picks the multiline procedure. Any other value, such
                // as multi, SINGLE or null, picks the single-line one.
                if (vImportFormat == "MULTI") //Multiline format
                    ldbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_cashbankjournal.sp_bulkjvimport");
                else //single line format
                    ldbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_cashbankjournal.sp_bulkjvsingleimport");
                // SetResult is registered first so that GetResult can read it once the procedure
                // has run.
                DALDatabase.SetResult(currentDatabase, ldbCmd);
                currentDatabase.AddInParameter(ldbCmd, "infirmnumber", DbType.Int32, vBulkJVImportParam.NFIRMNUMBER);
                currentDatabase.AddInParameter(ldbCmd, "icimportfilename", DbType.String, vBulkJVImportParam.CIMPORTFILENAME);
                currentDatabase.AddInParameter(ldbCmd, "ijvnumber", DbType.String, vJVNumber);
                currentDatabase.AddInParameter(ldbCmd, "ijvseries", DbType.String, vJVSeries);
                currentDatabase.AddInParameter(ldbCmd, "icfiledirectory", DbType.String, vBulkJVImportParam.CFILEDIRECTORY);
                currentDatabase.AddInParameter(ldbCmd, "icfinancialyear", DbType.String,vBulkJVImportParam.CFINYEAR);
                currentDatabase.AddInParameter(ldbCmd, "icallrec", DbType.String, vBulkJVImportParam.CCALLREC);
                currentDatabase.AddInParameter(ldbCmd, "icsucrec", DbType.String, vBulkJVImportParam.CSUCREC);
                currentDatabase.AddInParameter(ldbCmd, "icunsucrec", DbType.String, vBulkJVImportParam.CUNSUCREC);
                // The record-details cursor is streamed to vBorrowReader before vResult is set, so
                // the callback runs before the caller sees the outcome.
                DALDatabase.AddCursor(currentDatabase, ldbCmd, "cur_out_recorddetails");
                DALDatabase.ExecuteReader(currentDatabase, ldbCmd, vBorrowReader);                
                // vResult is assigned only here, so if the call fails the caller's value is left
                // as it was.
                vResult = DALDatabase.GetResult(currentDatabase, ldbCmd);                
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (ldbCmd != null) ldbCmd.Dispose();
            }
        }

        /// <summary>
        /// Unlike ImportJVFile, this takes a single series, passes ICUACT, and has no format choice
        /// or record flags; the right it checks is IMPBULKCASHBANK.
        /// </summary>
        public void ImportCashBankFile(string vSeries, Model.AddOnUtility.BulkJVImportParam vBulkJVImportParam, ref string vResult, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand ldbCmd = null;
            try
            {
                ValidateConnection vValidateConnection = new ValidateConnection();
                vValidateConnection.OraConnection = currentDatabase;
                string lResult = vValidateConnection.checkRoles("IMPBULKCASHBANK", CurrUserObj.LoginName);
                if (lResult != "OK")
                {
                    DALException.SendMessage(lResult);
                }
                ldbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_cashbankjournal.sp_bulkcashbankimport");
                DALDatabase.SetResult(currentDatabase, ldbCmd);
                currentDatabase.AddInParameter(ldbCmd, "infirmnumber", DbType.Int32, vBulkJVImportParam.NFIRMNUMBER);
                currentDatabase.AddInParameter(ldbCmd, "iuact", DbType.String, vBulkJVImportParam.ICUACT);
                currentDatabase.AddInParameter(ldbCmd, "icbserise", DbType.String, vSeries);
                currentDatabase.AddInParameter(ldbCmd, "icfinancialyear", DbType.String, vBulkJVImportParam.CFINYEAR);
                currentDatabase.AddInParameter(ldbCmd, "icfiledirectory", DbType.String, vBulkJVImportParam.CFILEDIRECTORY);
                currentDatabase.AddInParameter(ldbCmd, "icfilename", DbType.String, vBulkJVImportParam.CIMPORTFILENAME);
                DALDatabase.AddCursor(currentDatabase, ldbCmd, "cur_out_cashbankrecs");
                DALDatabase.ExecuteReader(currentDatabase, ldbCmd, vBorrowReader);               
                // As in ImportJVFile, vResult keeps its incoming value when the call fails.
                vResult = DALDatabase.GetResult (currentDatabase, ldbCmd);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (ldbCmd != null) ldbCmd.Dispose();
            }
        }        
        #endregion
    }   
}
