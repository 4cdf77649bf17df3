/*
 * Handles importing cash and bank entries from an uploaded file for one user. Each public method
 * creates an ImportCashBankExcelDAL bound to the stored user and passes it a callback that maps
 * the reader's result sets into model lists. It then packs those lists into a ListContainer and
 * serializes it with BLLCompressor into the ServiceResponse it returns.
 * GetImportCashBankExcelDetails supplies the bank-code and series lookups. CheckImportCashBankFile
 * writes the uploaded content to a file, puts that file name on the request object, and returns
 * the checked rows. ImportCashBankExcel takes a chosen series and the same request type, and
 * returns the imported rows plus a string the DAL fills.
 */
using System.Collections.Generic;
using System.Linq;
using BelmeRa.Model.Authentication;
using DAL.File;
using BelmeRa.Model;
using static DAL.DALBase;  
using BelmeRa.Model.Import; 
using System.Data.Common;

namespace BLL.File
{
    public class ImportCashBankExcelBLL
    {
        /// <summary>
        /// The user given to the constructor; every DAL object this class creates is built with it.
        /// </summary>
        private UserSC CurrUserObj { get; set; }
        public ImportCashBankExcelBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        public ServiceResponse GetImportCashBankExcelDetails(int vFirmNumber)
        {
            ServiceResponse lcServiceResponse = null;

            ListContainer lcListContainer = new ListContainer();
            List<BANKCODELISTSC> mBANKCODELISTSC = new List<BANKCODELISTSC>();
            List<SERIESCODELISTSC> mSERIESCODELISTSC = new List<SERIESCODELISTSC>();
            

            ImportCashBankExcelDAL lcImportCashBankExcelDAL = new ImportCashBankExcelDAL(CurrUserObj);
            // The callback reads result sets in a fixed order: the first is mapped as bank codes
            // and the second, after NextResult, as cash series. A query that returns them in
            // another order would be mapped into the wrong types.
            lcImportCashBankExcelDAL.GetImportCashBankExcelDetails(vFirmNumber, vReader =>
            {

                mBANKCODELISTSC = FillBankcode(vReader, vFirmNumber);

                vReader.NextResult();
                mSERIESCODELISTSC = FillCashseries(vReader);

                vReader.NextResult();
            });


            // Both lists go in as one collection, bank codes first and series second. Either one
            // is null when its result set had no rows.
            lcListContainer.AddCollection(new object[] {mBANKCODELISTSC, mSERIESCODELISTSC});
            lcServiceResponse = BLLCompressor.Serialize(ref lcListContainer);
            return lcServiceResponse;

         }
        public ServiceResponse CheckImportCashBankFile(byte[] lcFileContent, CHECKIMPORTCASHBANKFILESC vCHECKIMPORTCASHBANKFILESC)
        {
            // The bytes are deserialized and cast with as, so content that does not deserialize to
            // a string gives null here.
            string lcFileString = Serialization.Server.Deserialize(lcFileContent) as string;            
            // CFILENAME is overwritten with the generated file's name before the DAL call, so any
            // name the caller set is replaced.
            vCHECKIMPORTCASHBANKFILESC.CFILENAME = UploadFileBLL.GenerateCSVFile(lcFileString, "joincdslxxr");
            ServiceResponse lcServiceResponse = null;

            ListContainer lcListContainer = new ListContainer();
            List<CHECKIMPORTCASHBANKFILESC> mCHECKIMPORTCASHBANKFILESC = new List<CHECKIMPORTCASHBANKFILESC>();
            List<ImportCashBankExcelSC> mImportCashBankExcelSC = new List<ImportCashBankExcelSC>();

            ImportCashBankExcelDAL lcImportCashBankExcelDAL = new ImportCashBankExcelDAL(CurrUserObj);
            lcImportCashBankExcelDAL.CheckImportCashBankFile(vCHECKIMPORTCASHBANKFILESC, vReader =>
            {
                // Only the first result set is mapped. The result is null when it has no rows.
                mImportCashBankExcelSC = FillImportCashBankFile(vReader);

                vReader.NextResult();

            });

            lcListContainer.AddCollection(new object[] { mImportCashBankExcelSC });
            lcServiceResponse = BLLCompressor.Serialize(ref lcListContainer);
            return lcServiceResponse;

        }
        public ServiceResponse ImportCashBankExcel(string vSeries,CHECKIMPORTCASHBANKFILESC vCHECKIMPORTCASHBANKFILESC)
        {
            ServiceResponse lcServiceResponse = null;
            
            string lcimportbillexcel = string.Empty;

            ListContainer lcListContainer = new ListContainer();
            List<CHECKIMPORTCASHBANKFILESC> mCHECKIMPORTCASHBANKFILESC = new List<CHECKIMPORTCASHBANKFILESC>();
            List<CBIMPORTLISTSC> mCBIMPORTLISTSC = new List<CBIMPORTLISTSC>();


            ImportCashBankExcelDAL lcImportCashBankExcelDAL = new ImportCashBankExcelDAL(CurrUserObj);
            // lcimportbillexcel is passed by ref, so whatever the DAL assigns to it is what goes
            // into the container below.
            lcImportCashBankExcelDAL.ImportCashBankExcel(vSeries, vCHECKIMPORTCASHBANKFILESC,ref lcimportbillexcel, vReader =>
            {
                mCBIMPORTLISTSC = FillCBImportList(vReader);

               
            });

            lcListContainer.AddCollection(new object[] { mCBIMPORTLISTSC });
            // Added after the row collection, so a reader of the container finds the imported rows
            // first and this string second.
            lcListContainer.Add(lcimportbillexcel);
          
            lcServiceResponse = BLLCompressor.Serialize(ref lcListContainer);
            return lcServiceResponse;


        }
        /// <summary>
        /// Maps each row of the current result set to a bank code and account name. The firm number
        /// is stamped from the argument, not read from a column.
        /// </summary>
        public static List<BANKCODELISTSC> FillBankcode(DbDataReader vDbDataReader,int vNfirmnumber)
        {

            List<BANKCODELISTSC> lcBANKCODELISTSC = new List<BANKCODELISTSC>();
            // Gives null rather than an empty list when there are no rows, so callers and the
            // serialized container must allow a null entry.
            if (!vDbDataReader.HasRows)
                return null;     
            // Cast<DbDataRecord> walks the reader forward to the end of the current result set,
            // which is why callers must call NextResult before mapping the next set.
            lcBANKCODELISTSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new BANKCODELISTSC
                {
                    CBANKCODE = ReaderHelper.GetString(dr,"CBANKCODE"),
                    CACCOUNTNAME = ReaderHelper.GetString(dr,"CACCOUNTNAME"),
                    NFIRMNUMBER = vNfirmnumber,

                    }).ToList();
            return lcBANKCODELISTSC;


        }
        /// <summary>
        /// Maps each row to a series code only. It returns null when the result set is empty.
        /// </summary>
        public static List<SERIESCODELISTSC> FillCashseries(DbDataReader vDbDataReader)
        {

            List<SERIESCODELISTSC> lcSERIESCODELISTSC = new List<SERIESCODELISTSC>();
            if (!vDbDataReader.HasRows)
                return null;
            lcSERIESCODELISTSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new SERIESCODELISTSC
            {
                CSERIESCODE = ReaderHelper.GetString(dr, "CSERIESCODE")  }).ToList();
            return lcSERIESCODELISTSC;


        }
        /// <summary>
        /// Maps each checked file row, including its date, amount, bank details and CSTATUS. It
        /// returns null when nothing came back.
        /// </summary>
        public static List<ImportCashBankExcelSC> FillImportCashBankFile(DbDataReader vDbDataReader)
        {
            List<ImportCashBankExcelSC> lcImportCashBankExcelSC = new List<ImportCashBankExcelSC>();
            if (!vDbDataReader.HasRows)
                return null;
            lcImportCashBankExcelSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new ImportCashBankExcelSC
            {
          
         DDATE=ReaderHelper.GetDateTime(dr, "DDATE"),                        
         CACCOUNTCODE =ReaderHelper.GetString(dr,"CACCOUNTCODE"),                        
         CBRANCHCODE=ReaderHelper.GetString(dr,"CBRANCHCODE"),                        
         CRPCODE=ReaderHelper.GetString(dr,"CRPCODE"),                        
         NAMOUNT=ReaderHelper.GetDouble(dr,"NAMOUNT"),                        
         CCONTRA=ReaderHelper.GetString(dr,"CCONTRA"),                        
         CFINANCIALYEAR =ReaderHelper.GetString(dr,"CFINANCIALYEAR"),                        
         CCHEQUENO=ReaderHelper.GetString(dr,"CCHEQUENO"),                        
         CDIVIDENDBANKCODE=ReaderHelper.GetString(dr,"CDIVIDENDBANKCODE"),                        
         CBANKACCOUNTNUMBER=ReaderHelper.GetString(dr,"CBANKACCOUNTNUMBER"),                        
         CBANKCODE =ReaderHelper.GetString(dr,"CBANKCODE"),                        
         CREMARK=ReaderHelper.GetString(dr,"CREMARK"),                        
         CSTATUS=ReaderHelper.GetString(dr,"CSTATUS"), 



            }).ToList();
            return lcImportCashBankExcelSC;

        }

        /// <summary>
        /// Maps each imported row to a voucher entry with separate debit and credit amounts. It
        /// returns null when there are no rows.
        /// </summary>
        private static List<CBIMPORTLISTSC> FillCBImportList(DbDataReader vDbDataReader)
        {
            List<CBIMPORTLISTSC> lcCBIMPORTLISTSC = null;
            if (!vDbDataReader.HasRows)
                return null;
            lcCBIMPORTLISTSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new CBIMPORTLISTSC
            {
              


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
            return lcCBIMPORTLISTSC;

        }

    }
}
