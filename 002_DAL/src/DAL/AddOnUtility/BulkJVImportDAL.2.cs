/*
 * Imports journal-voucher and cash/bank files for a firm through stored procedures, and reads the
 * series choices through GetJVSeriesCombo. Both import methods first ask
 * TelraVio.ValidateConnection whether the logged-in user holds the role for that import. They then
 * pick and run a procedure, send its record cursor to the caller's BorrowReader and write the
 * procedure's status into the ref vResult. GetJVSeriesCombo only reads a cursor and reports no
 * status.
 */
using System;
using System.Data;
using System.Data.Common;
using DAL;
using BelmeRa.Model.AddOnUtility;
using BelmeRa.Model.Authentication;
using Microsoft.Practices.EnterpriseLibrary.Data;
using BelmeRa.Model;

namespace DAL.AddOnUtility
{
    public sealed class BulkJVImportDAL : DALBase
    {
        public BulkJVImportDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// Reads the series rows for a firm, option and financial year into vBorrowReader.
        /// </summary>
        public void GetJVSeriesCombo(int vFirmnumber, string vOption, string vFinYear, BorrowReader vBorrowReader)
        {
            DbCommand lDbCommand = null;
            try
            {
                lDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryaddonutils.sp_getbulkimport");
                currentDatabase.AddInParameter(lDbCommand, "infirmnumber", DbType.Int32, vFirmnumber);
                currentDatabase.AddInParameter(lDbCommand, "icoption", DbType.String, vOption);
                currentDatabase.AddInParameter(lDbCommand, "icfinyear", DbType.String, vFinYear);
                DALDatabase.AddCursor(currentDatabase, lDbCommand, "cur_out_cashbankjv");
                DALDatabase.ExecuteReader(currentDatabase, lDbCommand, vBorrowReader);
            }
            catch (Exception err)
            {
                DALException.SendException(err);
            }
            finally
            {
                if (lDbCommand != null) lDbCommand.Dispose();
            }
        }

        public void ImportJVFile(string vJVSeries, string vJVNumber, string vImportFormat, BulkJVImportParam vBulkJVImportParam, ref string vResult, BorrowReader vBorrowReader)
        {
            DbCommand lDbCommand = null;
            try
            {
                TelraVio.ValidateConnection lValidateConnection = new TelraVio.ValidateConnection();
                lValidateConnection.OraConnection = currentDatabase;
                // The role check runs on the same database object as the import, using the user's
                // login name. Any reply other than the exact text OK is passed on to SendMessage.
                string ssa = lValidateConnection.checkRoles("CDSLBULKJVDIMPORT", CurrUserObj.LoginName, 0);
                if (ssa != "OK")
                {
                    DALException.SendMessage(ssa);
                }

                // The format picks the procedure: MULTI runs sp_bulkjvimport and GSTSINGLE runs
                // sp_bulkjvGSTsingleimport. Any other value, including null, runs
                // sp_bulkjvsingleimport. The comparison is case-sensitive, so "multi" falls
                // through to the single import.
                if(vImportFormat == "MULTI")
                    lDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_cashbankjournal.sp_bulkjvimport");
                else if(vImportFormat == "GSTSINGLE")
                    lDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_cashbankjournal.sp_bulkjvGSTsingleimport");
                else
                    lDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_cashbankjournal.sp_bulkjvsingleimport");

                // One parameter list serves whichever procedure was chosen above.
                DALDatabase.SetResult(currentDatabase, lDbCommand);
                currentDatabase.AddInParameter(lDbCommand, "infirmnumber", DbType.Int32, vBulkJVImportParam.NFIRMNUMBER);
                currentDatabase.AddInParameter(lDbCommand, "icimportfilename", DbType.String, vBulkJVImportParam.CIMPORTFILENAME);
                currentDatabase.AddInParameter(lDbCommand, "ijvnumber", DbType.String, vJVNumber);
                currentDatabase.AddInParameter(lDbCommand, "ijvseries", DbType.String, vJVSeries);
                currentDatabase.AddInParameter(lDbCommand, "icfiledirectory", DbType.String, vBulkJVImportParam.CFILEDIRECTORY);
                currentDatabase.AddInParameter(lDbCommand, "icfinancialyear", DbType.String, vBulkJVImportParam.CFINYEAR);
                // The success and failure record values come from the parameter object and are
                // passed through unchanged.
                currentDatabase.AddInParameter(lDbCommand, "icsucrec", DbType.String, vBulkJVImportParam.CSUCREC);
                currentDatabase.AddInParameter(lDbCommand, "icunsucrec", DbType.String, vBulkJVImportParam.CUNSUCREC);
                DALDatabase.AddCursor(currentDatabase, lDbCommand, "cur_out_recorddetails");
                DALDatabase.ExecuteReader(currentDatabase, lDbCommand, vBorrowReader);
                // If an exception occurs before this line, vResult keeps the value the caller
                // passed in.
                vResult = DALDatabase.GetResult(currentDatabase, lDbCommand);
            }
            catch (Exception err)
            {
                DALException.SendException(err);
            }
            finally
            {
                if (lDbCommand != null) lDbCommand.Dispose();
            }
        }
        /// <summary>
        /// Imports one cash/bank file under series vSeries after checking the CDSLIMPBULKCASHBANK
        /// role. It follows the same steps as ImportJVFile but always uses one fixed procedure.
        /// </summary>
        public void ImportCashBankFile(string vSeries, BulkJVImportParam vBulkJVImportParam, ref string vResult, BorrowReader vBorrowReader)
        {
            DbCommand lDbCommand = null;
            try
            {
                TelraVio.ValidateConnection lValidateConnection = new TelraVio.ValidateConnection();
                lValidateConnection.OraConnection = currentDatabase;
                string ssa = lValidateConnection.checkRoles("CDSLIMPBULKCASHBANK", CurrUserObj.LoginName, 0);
                if (ssa != "OK")
                {
                    DALException.SendMessage(ssa);
                }

                lDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_cashbankjournal.sp_bulkcashbankimport");
                DALDatabase.SetResult(currentDatabase, lDbCommand);
                currentDatabase.AddInParameter(lDbCommand, "infirmnumber", DbType.Int32, vBulkJVImportParam.NFIRMNUMBER);
                currentDatabase.AddInParameter(lDbCommand, "icbserise", DbType.String, vSeries);
                currentDatabase.AddInParameter(lDbCommand, "icfinancialyear", DbType.String, vBulkJVImportParam.CFINYEAR);
                currentDatabase.AddInParameter(lDbCommand, "icfiledirectory", DbType.String, vBulkJVImportParam.CFILEDIRECTORY);
                currentDatabase.AddInParameter(lDbCommand, "icfilename", DbType.String, vBulkJVImportParam.CIMPORTFILENAME);
                DALDatabase.AddCursor(currentDatabase, lDbCommand, "cur_out_cashbankrecs");
                DALDatabase.ExecuteReader(currentDatabase, lDbCommand, vBorrowReader);
                // As in ImportJVFile, the status is read after the cursor has been handed to
                // vBorrowReader.
                vResult = DALDatabase.GetResult(currentDatabase, lDbCommand);
            }
            catch (Exception err)
            {
                DALException.SendException(err);
            }
            finally
            {
                if (lDbCommand != null) lDbCommand.Dispose();
            }
        }
    }
}
