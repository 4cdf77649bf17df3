/*
 * Supports importing cash and bank entries from a CSV file through three stored procedure calls,
 * each of which fills a caller-supplied BorrowReader. GetImportCashBankExcelDetails loads the
 * cash/bank codes and series for the firm and the user's financial year. CheckImportCashBankFile
 * asks the database to check a chosen code, series and file name. ImportCashBankExcel runs the
 * bulk import and returns its result through a ref string. None of these methods performs a role
 * check, and the class holds no state beyond what DALBase provides.
 */
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using BelmeRa.Model;
using BelmeRa.Model.Utilities;
using BelmeRa.Model.Authentication;
using Microsoft.Practices.EnterpriseLibrary.Data;
using BelmeRa.Model.Import;


namespace DAL.File
{
    public sealed class ImportCashBankExcelDAL : DALBase
    {
        #region constructor

        public ImportCashBankExcelDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        #endregion constructor

        /// <summary>
        ///GetCashBankDetails
        /// </summary>
        public void GetImportCashBankExcelDetails(int vFirmNumber, BorrowReader vBorrowReader)
        {
            DbCommand _cmd = null;
            try
            {
                _cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_bodataimport.sp_getimportcashbankdata");
                currentDatabase.AddInParameter(_cmd, "infirmnumber", DbType.Int16, vFirmNumber);
                // The financial year comes from the logged-in user rather than from a parameter,
                // so the results follow whichever year that user has selected.
                currentDatabase.AddInParameter(_cmd, "icfinyear", DbType.String, CurrUserObj.CFINANCIALYEAR);
                // Two cursors are registered in this order, codes first and series second.
                DALDatabase.AddCursor(currentDatabase, _cmd, "cur_out_cashbankcode");
                DALDatabase.AddCursor(currentDatabase, _cmd, "cur_out_cashbankseries");


                // Rows are delivered straight into vBorrowReader; the method itself returns
                // nothing.
                DALDatabase.ExecuteReader(currentDatabase, _cmd, vBorrowReader, true);
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (_cmd != null) _cmd.Dispose();
            }
        }

        /// <summary>
        ///CheckImportCashBankFile
        /// </summary>
        public void CheckImportCashBankFile(CHECKIMPORTCASHBANKFILESC vCHECKIMPORTCASHBANKFILESC, BorrowReader vBorrowReader)
        {
            DbCommand _cmd = null;
            try
            {
                _cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_bodataimport.sp_checkimportcashbankfile");
                currentDatabase.AddInParameter(_cmd, "infirmnumber", DbType.Int16, vCHECKIMPORTCASHBANKFILESC.NFIRMNUMBER);
                currentDatabase.AddInParameter(_cmd, "indpid", DbType.Int16, vCHECKIMPORTCASHBANKFILESC.NDPID);
                // As in the details lookup, the financial year is taken from CurrUserObj rather
                // than from the input object.
                currentDatabase.AddInParameter(_cmd, "icfinyear", DbType.String, CurrUserObj.CFINANCIALYEAR);
                currentDatabase.AddInParameter(_cmd, "iccbcode", DbType.String, vCHECKIMPORTCASHBANKFILESC.CCBCODE);
                currentDatabase.AddInParameter(_cmd, "iccbseries", DbType.String, vCHECKIMPORTCASHBANKFILESC.CCBSERIES);
                currentDatabase.AddInParameter(_cmd, "icfilename", DbType.String, vCHECKIMPORTCASHBANKFILESC.CFILENAME);

                // Only one cursor is registered here, so the reader receives a single result set.
                DALDatabase.AddCursor(currentDatabase, _cmd, "cur_out_cashbankexpfile");


                DALDatabase.ExecuteReader(currentDatabase, _cmd, vBorrowReader, true);
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (_cmd != null) _cmd.Dispose();
            }
        }

        /// <summary>
        ///  Cash / Bank Import
        /// </summary>
        public void ImportCashBankExcel(string vSeries, CHECKIMPORTCASHBANKFILESC vCHECKIMPORTCASHBANKFILESC, ref string vResult, BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;
            try
            {
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_cashbankjournal.sp_bulkcashbankimport");
                DALDatabase.SetResult(currentDatabase, cmd);
                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int32, vCHECKIMPORTCASHBANKFILESC.NFIRMNUMBER);
                // The series comes from the separate vSeries argument, not from CCBSERIES on the
                // input object. The financial year here is the input's CFINYEAR rather than the
                // user's.
                currentDatabase.AddInParameter(cmd, "icbserise", DbType.String, vSeries);
                currentDatabase.AddInParameter(cmd, "icfinancialyear", DbType.String, vCHECKIMPORTCASHBANKFILESC.CFINYEAR);
                currentDatabase.AddInParameter(cmd, "icfiledirectory", DbType.String, vCHECKIMPORTCASHBANKFILESC.CFILEDIRECTORY);
                // The file name is fixed to "IMPCBEXCEL.CSV", so CFILENAME on the input object
                // plays no part in this call.
                currentDatabase.AddInParameter(cmd, "icfilename", DbType.String, "IMPCBEXCEL.CSV");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_recorddetails");
                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader);
                // vResult is assigned only after ExecuteReader returns, so on the exception path
                // it keeps the value the caller passed in.
                vResult = DALDatabase.GetResult(currentDatabase, cmd);

            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                // Disposal in finally covers both the success path and the exception path.
                if (cmd != null) cmd.Dispose();
            }
        }

    }
}
