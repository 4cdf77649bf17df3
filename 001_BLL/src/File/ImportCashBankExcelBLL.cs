/*
 * Serves the cash/bank voucher spreadsheet import. It loads the bank codes and cash series that
 * the screen offers, previews a checked file, and then posts the vouchers. Each public method
 * creates a DAL for the current user and passes it a callback that reads the reader's result sets
 * in a fixed order. The callback fills local lists, which are then put in a ListContainer and
 * serialised by BLLCompressor into the ServiceResponse. The order of items in the container is the
 * contract the client reads by position.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Data.Common;
using Model;


namespace BLL.File
{
    public class ImportCashBankExcelBLL
    {
        /// <summary>
        /// The user passed at construction; every DAL created here receives it.
        /// </summary>
        private Model.Authentication.UserSC CurrUserObj { get; set; }
        public ImportCashBankExcelBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        /// <summary>
        /// Returns a container holding, in order, the firm's bank codes and then the cash series
        /// codes.
        /// </summary>
        public Model.ServiceResponse GetImportCashBankExcelDetails(int vFirmNumber)
        {
            Model.ServiceResponse mServiceResponse = null;
            Model.ListContainer mListContainer = new Model.ListContainer();
            List<Model.Import.BANKCODELISTSC> mBANKCODELISTSC = new List<Model.Import.BANKCODELISTSC>();
            List<Model.Import.SERIESCODELISTSC> mSERIESCODELISTSC = new List<Model.Import.SERIESCODELISTSC>();
            DAL.File.ImportCashBankExcelDAL mImportCashBankExcelDAL = new DAL.File.ImportCashBankExcelDAL(this.CurrUserObj);
            // The DAL must return two result sets in this order, banks first and then series.
            // NextResult moves between them, so reversing the calls would map series rows as banks
            // and fail on missing columns.
            mImportCashBankExcelDAL.GetImportCashBankExcelDetails(vFirmNumber, vReader =>
            {
                // The firm number is passed in because the bank rows are stamped with it rather
                // than reading it from the result.
                mBANKCODELISTSC = FillBankcode(vReader, vFirmNumber);
                vReader.NextResult();
                mSERIESCODELISTSC = FillCashseries(vReader);
                vReader.NextResult();
            });
            // An empty result set turns the list into null through the Fill methods. If the
            // callback never runs, the empty lists created above are sent instead.
            mListContainer.AddCollection(new object[] {
                    mBANKCODELISTSC,mSERIESCODELISTSC
                });
            mServiceResponse = Utility.BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }
        /// <summary>
        /// Validates an uploaded file through the DAL and returns its rows with their CSTATUS and
        /// CREMARK, so the user can see problems before importing.
        /// </summary>
        public Model.ServiceResponse CheckImportCashBankFile(Model.Import.CHECKIMPORTCASHBANKFILESC vCHECKIMPORTCASHBANKFILESC)
        {
            Model.ServiceResponse mServiceResponse = null;
            Model.ListContainer mListContainer = new Model.ListContainer();
            List<Model.Import.CHECKIMPORTCASHBANKFILESC> mImportStatistics = new List<Model.Import.CHECKIMPORTCASHBANKFILESC>();
            List<Model.Import.ImportCashBankExcelSC> mImportCashBankExcelSC = new List<Model.Import.ImportCashBankExcelSC>();
            DAL.File.ImportCashBankExcelDAL importCashBankExcelDal = new DAL.File.ImportCashBankExcelDAL(this.CurrUserObj);
            
            // Only the first result set is mapped. The NextResult call afterwards leaves any later
            // set unread.
            importCashBankExcelDal.CheckImportCashBankFile(vCHECKIMPORTCASHBANKFILESC, vReader =>
            {
                mImportCashBankExcelSC = FillImportCashBankFile(vReader);
                vReader.NextResult();
            });
            mListContainer.AddCollection(new object[] {
                    mImportCashBankExcelSC
                });
            mServiceResponse = Utility.BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }
        /// <summary>
        /// Posts the checked file under the chosen voucher series and returns the created voucher
        /// rows together with a success summary string.
        /// </summary>
        public Model.ServiceResponse ImportCashBankExcel(string vSeries, Model.Import.CHECKIMPORTCASHBANKFILESC vCHECKIMPORTCASHBANKFILESC)
        {
            Model.ServiceResponse mServiceResponse = null;
            string mSuccessRows = string.Empty;
            Model.ListContainer mListContainer = new Model.ListContainer();
            List<Model.Import.CHECKIMPORTCASHBANKFILESC> mImportStatistics = new List<Model.Import.CHECKIMPORTCASHBANKFILESC>();
            List<Model.Import.CBIMPORTLISTSC> mCBIMPORTLISTSC = new List<Model.Import.CBIMPORTLISTSC>();
            DAL.File.ImportCashBankExcelDAL importCashBankExcelDal = new DAL.File.ImportCashBankExcelDAL(this.CurrUserObj);
            // mSuccessRows is passed by ref, so the DAL fills it while importing. It stays empty
            // if the DAL never assigns it.
            importCashBankExcelDal.ImportCashBankExcel(vSeries,vCHECKIMPORTCASHBANKFILESC, ref mSuccessRows, vReader =>
            {
                mCBIMPORTLISTSC = FillCBImportList(vReader);
            });
            mListContainer.AddCollection(new object[] {
                    mCBIMPORTLISTSC
                });
            // The string is added after the list collection, so a client reads the voucher list
            // first and the success text second.
            mListContainer.Add(mSuccessRows);
            mServiceResponse = Utility.BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }

        /// <summary>
        /// Maps bank code and account name rows. It returns null, not an empty list, when the
        /// result set has no rows, so consumers must check for null.
        /// </summary>
        public static List<Model.Import.BANKCODELISTSC> FillBankcode(System.Data.Common.DbDataReader vDbDataReader, int vNfirmnumber)
        {
            List<Model.Import.BANKCODELISTSC> mBANKCODELISTSC = new List<Model.Import.BANKCODELISTSC>();
            if (!vDbDataReader.HasRows) return null;
            mBANKCODELISTSC = (from System.Data.Common.DbDataRecord dr in vDbDataReader.Cast<System.Data.Common.DbDataRecord>() select new Model.Import.BANKCODELISTSC
            {
                CBANKCODE = ReaderHelper.GetString(dr, "CBANKCODE"),
                CACCOUNTNAME = ReaderHelper.GetString(dr, "CACCOUNTNAME"),
                NFIRMNUMBER = vNfirmnumber
            }).ToList();

            return mBANKCODELISTSC;
        }

        /// <summary>
        /// Same null-on-empty rule as FillBankcode, for the series codes only.
        /// </summary>
        public static List<Model.Import.SERIESCODELISTSC> FillCashseries(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<Model.Import.SERIESCODELISTSC> mSERIESCODELISTSC = new List<Model.Import.SERIESCODELISTSC>();
            if (!vDbDataReader.HasRows) return null;
            mSERIESCODELISTSC = (from System.Data.Common.DbDataRecord dr in vDbDataReader.Cast<System.Data.Common.DbDataRecord>() select new Model.Import.SERIESCODELISTSC
            {
                CSERIESCODE = ReaderHelper.GetString(dr, "CSERIESCODE")
            }).ToList();

            return mSERIESCODELISTSC;
        }
        /// <summary>
        /// Maps the preview rows of a checked file, one per spreadsheet line, including amount,
        /// contra, cheque and bank details and the validation status and remark. It returns null
        /// when no rows come back.
        /// </summary>
        public static List<Model.Import.ImportCashBankExcelSC> FillImportCashBankFile(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<Model.Import.ImportCashBankExcelSC> mImportCashBankExcelSC = new List<Model.Import.ImportCashBankExcelSC>();
            if (!vDbDataReader.HasRows) return null;
            mImportCashBankExcelSC = (from System.Data.Common.DbDataRecord dr in vDbDataReader.Cast<System.Data.Common.DbDataRecord>()
                                      select new Model.Import.ImportCashBankExcelSC
                                        {
                                            DDATE = ReaderHelper.GetDateTime(dr, "DDATE"),
                                            CACCOUNTCODE = ReaderHelper.GetString(dr, "CACCOUNTCODE"),
                                            CBRANCHCODE = ReaderHelper.GetString(dr, "CBRANCHCODE"),
                                            CRPCODE = ReaderHelper.GetString(dr, "CRPCODE"),
                                            NAMOUNT = ReaderHelper.GetDouble(dr, "NAMOUNT"),
                                            CCONTRA = ReaderHelper.GetString(dr, "CCONTRA"),
                                            CFINANCIALYEAR = ReaderHelper.GetString(dr, "CFINANCIALYEAR"),
                                            CCHEQUENO = ReaderHelper.GetString(dr, "CCHEQUENO"),
                                            CDIVIDENDBANKCODE = ReaderHelper.GetString(dr, "CDIVIDENDBANKCODE"),
                                            CBANKACCOUNTNUMBER = ReaderHelper.GetString(dr, "CBANKACCOUNTNUMBER"),
                                            CBANKCODE = ReaderHelper.GetString(dr, "CBANKCODE"),
                                            CREMARK = ReaderHelper.GetString(dr, "CREMARK"),
                                            CSTATUS = ReaderHelper.GetString(dr, "CSTATUS")
                                        }).ToList();
            return mImportCashBankExcelSC;
        }
        /// <summary>
        /// Maps the posted voucher lines, with separate debit and credit amounts plus a
        /// debit/credit flag, into CBIMPORTLISTSC. It returns null on an empty result.
        /// </summary>
        static List<Model.Import.CBIMPORTLISTSC> FillCBImportList(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<Model.Import.CBIMPORTLISTSC> mCBIMPORTLISTSC = null;
            if (!vDbDataReader.HasRows) return null;
            mCBIMPORTLISTSC = (from System.Data.Common.DbDataRecord dr in vDbDataReader.Cast<System.Data.Common.DbDataRecord>()
                               select new Model.Import.CBIMPORTLISTSC
                               {
                                   // NFIRMNUMBER is read as a 16-bit integer here, so the column's
                                   // type must fit Int16.
                                   NFIRMNUMBER = ReaderHelper.GetInt16(dr, "NFIRMNUMBER"),
                                   CVOUCHERNUMBER = ReaderHelper.GetString(dr, "CVOUCHERNUMBER"),
                                   DTRANSACTIONDATE = ReaderHelper.GetDateTime(dr, "DTRANSACTIONDATE"),
                                   CACCOUNTCODE = ReaderHelper.GetString(dr, "CACCOUNTCODE"),
                                   CBRANCHCODE = ReaderHelper.GetString(dr, "CBRANCHCODE"),
                                   NDEBITAMOUNT = ReaderHelper.GetDouble(dr, "NDEBITAMOUNT"),
                                   NCREDITAMOUNT = ReaderHelper.GetDouble(dr, "NCREDITAMOUNT"),
                                   CDEBITCREDIT = ReaderHelper.GetString(dr, "CDEBITCREDIT"),
                                   CCONTRAENTRY = ReaderHelper.GetString(dr, "CCONTRAENTRY"),
                                   CFINANCIALYEAR = ReaderHelper.GetString(dr, "CFINANCIALYEAR"),
                                   CCHEQUENUMBER = ReaderHelper.GetString(dr, "CCHEQUENUMBER"),
                                   CRECEIPTPAYMENT = ReaderHelper.GetString(dr, "CRECEIPTPAYMENT"),
                                   CBANKCODE = ReaderHelper.GetString(dr, "CBANKCODE"),
                                   CBANKACCOUNTNUMBER = ReaderHelper.GetString(dr, "CBANKACCOUNTNUMBER"),
                                   CENTRYDESCRIPTION = ReaderHelper.GetString(dr, "CENTRYDESCRIPTION"),
                                   CSTATUS = ReaderHelper.GetString(dr, "CSTATUS")
                               }).ToList();
            return mCBIMPORTLISTSC;
        }
    }
}
