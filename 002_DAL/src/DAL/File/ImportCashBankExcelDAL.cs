/*
 * Reads the ledger codes needed for a cash/bank spreadsheet import, checks the uploaded file, then
 * bulk-imports it, each step through one stored procedure. GetImportCashBankExcelDetails and
 * CheckImportCashBankFile hand their cursors to the caller's BorrowReader and return nothing.
 * ImportCashBankExcel does the same and also passes a status back through its ref string. The
 * check and import methods share the firm number and file settings carried in
 * CHECKIMPORTCASHBANKFILESC.
 */
using System;
using System.Data;
using System.Data.Common;

namespace DAL.File
{
    /// <summary>
    /// Summary description for ImportCashBankExcelDAL
    /// </summary>
    public sealed class ImportCashBankExcelDAL : DALBase
    {
        #region Constructor

        public ImportCashBankExcelDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        #endregion

        #region Public Functions

        /// <summary>
        /// Results reach the caller only through vBorrowReader, and the method returns nothing.
        /// </summary>
        public void GetImportCashBankExcelDetails(Int32 vFirmNumber, DALBase.BorrowReader vBorrowReader)
        {
            using (DbCommand mDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_BODataImport.sp_getimportcashbankdata"))
            {
                try
                {
                    currentDatabase.AddInParameter(mDbCommand, "infirmnumber", DbType.Int16, vFirmNumber);
                    // The financial year comes from the logged-in user, not from a parameter.
                    currentDatabase.AddInParameter(mDbCommand, "icfinyear", DbType.String, CurrUserObj.CFINANCIALYEAR);

                    // The two cursors are registered in this order, codes first and series second,
                    // before the reader is opened.
                    DALDatabase.AddCursor(currentDatabase, mDbCommand, "cur_out_cashbankcode");
                    DALDatabase.AddCursor(currentDatabase, mDbCommand, "cur_out_cashbankseries");
                    DALDatabase.ExecuteReader(currentDatabase, mDbCommand, vBorrowReader, true);
                }
                catch (System.Exception ex)
                {
                    //Throw the exception
                    DALException.SendException(ex);
                }
            }
        }

        /// <summary>
        /// Checks the uploaded file against the chosen code and series, and the rows come back
        /// through the single cur_out_cashbankexpfile cursor.
        /// </summary>
        public void CheckImportCashBankFile(Model.Import.CHECKIMPORTCASHBANKFILESC vCHECKIMPORTCASHBANKFILESC, DALBase.BorrowReader vBorrowReader)
        {
            using (DbCommand mDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_BODataImport.sp_checkimportcashbankfile"))
            {
                try
                {
                    currentDatabase.AddInParameter(mDbCommand, "infirmnumber", DbType.Int16, vCHECKIMPORTCASHBANKFILESC.NFIRMNUMBER);
                    currentDatabase.AddInParameter(mDbCommand, "indpid", DbType.Int16, vCHECKIMPORTCASHBANKFILESC.NDPID);
                    // Here the financial year is the user's, while ImportCashBankExcel takes
                    // CFINYEAR from the model, so the two can differ if the model holds another
                    // year.
                    currentDatabase.AddInParameter(mDbCommand, "icfinyear", DbType.String, CurrUserObj.CFINANCIALYEAR);
                    currentDatabase.AddInParameter(mDbCommand, "iccbcode", DbType.String, vCHECKIMPORTCASHBANKFILESC.CCBCODE);
                    currentDatabase.AddInParameter(mDbCommand, "iccbseries", DbType.String, vCHECKIMPORTCASHBANKFILESC.CCBSERIES);
                    currentDatabase.AddInParameter(mDbCommand, "icfilename", DbType.String, vCHECKIMPORTCASHBANKFILESC.CFILENAME);

                    DALDatabase.AddCursor(currentDatabase, mDbCommand, "cur_out_cashbankexpfile");
                    DALDatabase.ExecuteReader(currentDatabase, mDbCommand, vBorrowReader, true);
                }
                catch (System.Exception ex)
                {
                    //Throw the exception
                    DALException.SendException(ex);
                }
            }
        }

        /// <summary>
        /// The series arrives as vSeries rather than from the model's CCBSERIES.
        /// </summary>
        public void ImportCashBankExcel(String vSeries, Model.Import.CHECKIMPORTCASHBANKFILESC vCHECKIMPORTCASHBANKFILESC, ref string vResult, DALBase.BorrowReader vBorrowReader)
        {
            using (DbCommand mDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_CashBankJournal.sp_bulkCashBankImport"))
            {
                try
                {
                    // SetResult is called before the inputs are added, and vResult is read only
                    // after the reader has been handed to vBorrowReader.
                    DALDatabase.SetResult(currentDatabase, mDbCommand);
                    currentDatabase.AddInParameter(mDbCommand, "infirmnumber", DbType.Int32, vCHECKIMPORTCASHBANKFILESC.NFIRMNUMBER);
                    currentDatabase.AddInParameter(mDbCommand, "iuact", DbType.String, vCHECKIMPORTCASHBANKFILESC.ICUACT);
                    currentDatabase.AddInParameter(mDbCommand, "icbserise", DbType.String, vSeries);
                    currentDatabase.AddInParameter(mDbCommand, "icfinancialyear", DbType.String, vCHECKIMPORTCASHBANKFILESC.CFINYEAR);
                    currentDatabase.AddInParameter(mDbCommand, "icfiledirectory", DbType.String, vCHECKIMPORTCASHBANKFILESC.CFILEDIRECTORY);
                    // The file name is always IMPCBEXCEL.CSV inside CFILEDIRECTORY, and the
                    // model's CFILENAME is not used here.
                    currentDatabase.AddInParameter(mDbCommand, "icfilename", DbType.String, "IMPCBEXCEL.CSV");

                    DALDatabase.AddCursor(currentDatabase, mDbCommand, "cur_out_recorddetails");
                    DALDatabase.ExecuteReader(currentDatabase, mDbCommand, vBorrowReader);
                    // Because vResult is passed by ref, the caller's earlier value is kept if an
                    // exception occurs before this assignment.
                    vResult = DALDatabase.GetResult(currentDatabase, mDbCommand);
                }
                catch (System.Exception ex)
                {
                    //Throw the exception
                    DALException.SendException(ex);
                }
            }
        }

        #endregion
    }
}
