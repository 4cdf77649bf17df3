/*
 * Loads and saves inward account-opening requests for a participant by handing work to
 * ClientAccountOpeningInwardDAL, built fresh for each call with the user given to the constructor.
 * On load, the DAL runs the query and calls back with a reader holding five result sets. The
 * static fill helpers turn those sets into fees, title and phone lookups, the processing record
 * and the bank voucher details. Those objects, plus two values the DAL returns directly, are
 * packed in a fixed order into a ListContainer and serialized into one ServiceResponse. Saving
 * passes the request and an action string straight to the DAL.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;
using System.Web;
using Ionic.Zip;
using DAL.DALBase;
using DAL.Transactions;
using Model;
using Model.Transactions;
using Model.Authentication;

namespace BLL.Transactions
{
    public sealed class ClientAccountOpeningInwardBLL
    {
        #region properties

        /// <summary>
        /// User context handed to every DAL object this class creates; set only by the constructor,
        /// so one instance always works for one user.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        #endregion properties
        #region constructors

        public ClientAccountOpeningInwardBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #endregion constructors

        public ServiceResponse GetInwardClientDetails(InwardTransactionProcessingSC vInwardTransactionProcessingSC)
        {
            ServiceResponse mServiceResponse = null;
            string mCashBankVoucherNo = string.Empty;
            InwardTransactionProcessingSC mInwardClientDetails = null;
            InwardTransactionProcessingSC mInwardTransactionProcessingSC = null;
            ListContainer mListContainer = null;
            List<InwardTransactionFeesSC> mInwardTransactionFeesSC = null;
            // The title and phone lists start as empty sources, so they are never null in the
            // response even if the reader callback never runs; every other result stays null in
            // that case.
            ComboBoxSource mTitleList = new ComboBoxSource();
            InwardBankDetailsSC mInwardBankDetailsSC = null;
            ComboBoxSource mPhoneIndicator = new ComboBoxSource();
            mListContainer = new ListContainer();
            // The callback reads result sets strictly in sequence: fees, titles, phone types,
            // processing record, bank details. Each NextResult moves to the following set, so if
            // the DAL's query changes the order or count of its sets, data lands in the wrong
            // objects.
            BorrowReader mBorrowReader = new BorrowReader(delegate(DbDataReader vReader)
            {
                // The fee list is fully materialized inside the fill helper, so the rows are read
                // before NextResult moves the reader on.
                mInwardTransactionFeesSC = FillInwardTransactionFeesSC(vReader);
                vReader.NextResult();
                mTitleList = BLLHelper.FillComboBoxSource(vReader, "CDESC", "CCATDESC", false);
                vReader.NextResult();
                mPhoneIndicator = BLLHelper.FillComboBoxSource(vReader, "CTELDESCRIPTION", "CDESC", false);
                vReader.NextResult();
                mInwardTransactionProcessingSC = FillInwardTransactionProcessingSC(vReader);
                vReader.NextResult();
                mInwardBankDetailsSC = FillInwardBankDetailsSC(vReader);
            });
            // Besides running the callback, the DAL fills the client details and the cash-bank
            // voucher number through out parameters; these are not read from the reader.
            new ClientAccountOpeningInwardDAL(CurrUserObj).GetInwardClientDetails(vInwardTransactionProcessingSC, out mInwardClientDetails, out mCashBankVoucherNo, mBorrowReader);
            // Slot order is fixed: 0 client details, 1 voucher number, 2 fees, 3 titles, 4
            // processing record, 5 bank details, 6 phone types. Phone types sit last even though
            // they are read third, so anything reading slots by position depends on exactly this
            // layout.
            mListContainer.AddCollection(new object[] { mInwardClientDetails, mCashBankVoucherNo,mInwardTransactionFeesSC,mTitleList, mInwardTransactionProcessingSC, mInwardBankDetailsSC,mPhoneIndicator });
            mServiceResponse = BLLCompressor.Serialize<ListContainer>(ref mListContainer);
            return mServiceResponse;
        }

        /// <summary>
        /// Passes the request and action string to the DAL unchanged and returns whatever string
        /// the DAL gives back; no checks are made here.
        /// </summary>
        public  string  SaveInwardClientDetails(InwardTransactionProcessingSC vInwardTransactionProcessingSC,string vIUAct)
        {
            string mResult = string.Empty;
            mResult = new ClientAccountOpeningInwardDAL(CurrUserObj).SaveInwardClientDetails(vInwardTransactionProcessingSC , vIUAct);
            return mResult;
        }


        /// <summary>
        /// Returns null, not an empty list, when the current result set has no rows. ToList forces
        /// every row to be read now, while the reader still points at this set.
        /// </summary>
        static List<InwardTransactionFeesSC> FillInwardTransactionFeesSC(DbDataReader vDbDataReader)
        {
            List<InwardTransactionFeesSC> mInwardTransactionFeesSC = null;
            if (!vDbDataReader.HasRows) return null;

            mInwardTransactionFeesSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                    select new InwardTransactionFeesSC
                    {
                        NFEESCODE = ReaderHelper.GetInt32(dr, "NFEESCODE"),
                        CFEESDESCRIPTION = ReaderHelper.GetString(dr, "CFEESDESCRIPTION"),
                        NFIXEDAMOUNT = ReaderHelper.GetDouble(dr, "NFIXEDAMOUNT"),                      
                        NMINIMUM = ReaderHelper.GetDouble(dr, "NMINIMUM"),
                        NMAXIMUM = ReaderHelper.GetDouble(dr, "NMAXIMUM"),
                        NPERCENTAGE = ReaderHelper.GetDouble(dr, "NPERCENTAGE"),
                        DFROMDATE = ReaderHelper.GetDateTime(dr,"DFROMDATE" ),
                        DTODATE = ReaderHelper.GetDateTime(dr, "DTODATE"),
                        
                    }).ToList();
            return mInwardTransactionFeesSC;
        }

        /// <summary>
        /// Builds a single processing record from the current result set through
        /// ReaderHelper.Single; returns null when the set has no rows.
        /// </summary>
        static InwardTransactionProcessingSC FillInwardTransactionProcessingSC(DbDataReader vDbDataReader)
        {
            InwardTransactionProcessingSC mInwardTransactionProcessingSC = null;
            if (!vDbDataReader.HasRows) return null;

            mInwardTransactionProcessingSC = ReaderHelper.Single<InwardTransactionProcessingSC>(vDbDataReader, dr =>
                                               new InwardTransactionProcessingSC
                                               {
                                                   NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                                                  CCLIENTBOID  = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                                   CDPINTERNALREFERENCENO = ReaderHelper.GetString(dr, "CDPINTERNALREFERENCENO"),
                                                   DRECEIPTDATE = ReaderHelper.GetDateTime(dr, "DRECEIPTDATE"),
                                                   CCLIENTFIRSTNAME = ReaderHelper.GetString(dr, "CCLIENTFIRSTNAME"),
                                                   CCLIENTMIDDLENAME = ReaderHelper.GetString(dr, "CCLIENTMIDDLENAME"),
                                                   CCLIENTLASTNAME = ReaderHelper.GetString(dr, "CCLIENTLASTNAME"),
                                                   CTITLE = ReaderHelper.GetString(dr, "CTITLE"),
                                                   CADDRESSLINE1 = ReaderHelper.GetString(dr, "CADDRESSLINE1"),
                                                   CADDRESSLINE2 = ReaderHelper.GetString(dr, "CADDRESSLINE2"),
                                                   CADDRESSLINE3 = ReaderHelper.GetString(dr, "CADDRESSLINE3"),
                                                   CCITY = ReaderHelper.GetString(dr, "CCITY"),
                                                   CSTATE = ReaderHelper.GetString(dr, "CSTATE"), 
                                                   CCOUNTRY = ReaderHelper.GetString(dr, "CCOUNTRY"), 
                                                   CPINCODE = ReaderHelper.GetString(dr, "CPINCODE"), 
                                                   CTELINDICATOR = ReaderHelper.GetString(dr, "CTELINDICATOR"), 
                                                   CTELEPHONENO = ReaderHelper.GetString(dr, "CTELEPHONENO"),
                                                   CFAXNO = ReaderHelper.GetString(dr, "CFAXNO"),
                                                   CEMAILADDRESS = ReaderHelper.GetString(dr, "CEMAILADDRESS"),
                                                   CMAKER = ReaderHelper.GetString(dr, "CMAKER"),
                                                   CSTATUSFLAG = ReaderHelper.GetString(dr, "CSTATUSFLAG")                                                     
                                               });    
             return mInwardTransactionProcessingSC;
        }

        /// <summary>
        /// Builds one bank voucher record; null when the set is empty. COLDJOURNALVOUCHER and
        /// COLDCASHBANKVOUCHER are read from the same columns as CJOURNALVOUCHER and
        /// CCASHBANKVOUCHER, so each old and current pair starts out equal. CBSERIES is filled from
        /// a column named CCBSERIES.
        /// </summary>
        static InwardBankDetailsSC FillInwardBankDetailsSC(DbDataReader vDbDataReader)
        {
            InwardBankDetailsSC mInwardBankDetailsSC = null;
            if (!vDbDataReader.HasRows) return null;

            mInwardBankDetailsSC = ReaderHelper.Single<InwardBankDetailsSC>(vDbDataReader, dr =>
                                    new InwardBankDetailsSC
                                             {
                                                 NOPAMT = ReaderHelper.GetDouble(dr, "NOPAMT"),
                                                 NSERVICETAXI = ReaderHelper.GetDouble(dr, "NSERVICETAXI"),
                                                 NSERVICETAXII = ReaderHelper.GetDouble(dr, "NSERVICETAXII"),
                                                 NSERVICETAXIII = ReaderHelper.GetDouble(dr, "NSERVICETAXIII"),
                                                 NSERVICETAXIV = ReaderHelper.GetDouble(dr, "NSERVICETAXIV"),
                                                 CJOURNALVOUCHER = ReaderHelper.GetString(dr, "CJOURNALVOUCHER"),
                                                 CCASHBANKVOUCHER = ReaderHelper.GetString(dr, "CCASHBANKVOUCHER"),
                                                 CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                                 CCHECKER = ReaderHelper.GetString(dr, "CCHECKER"),
                                                 CJVSTATUSFLAG = ReaderHelper.GetString(dr, "CJVSTATUSFLAG"),
                                                 NFEESCODE = ReaderHelper.GetInt32(dr, "NFEESCODE"),
                                                 NDEBITAMOUNT = ReaderHelper.GetDouble(dr, "NDEBITAMOUNT"),
                                                 NCREDITAMOUNT = ReaderHelper.GetDouble(dr, "NCREDITAMOUNT"),
                                                 CDEBITCREDIT = ReaderHelper.GetString(dr, "CDEBITCREDIT"),
                                                 CRECEIPTCHEQUENO = ReaderHelper.GetString(dr, "CRECEIPTCHEQUENO"),
                                                 CBANKCODE = ReaderHelper.GetString(dr, "CBANKCODE"),
                                                 CBANKACCOUNTNUMBER = ReaderHelper.GetString(dr, "CBANKACCOUNTNUMBER"),
                                                 CENTRYDESCRIPTION = ReaderHelper.GetString(dr, "CENTRYDESCRIPTION"),
                                                 CBSERIES = ReaderHelper.GetString(dr, "CCBSERIES"),
                                                 CJVSERIES = ReaderHelper.GetString(dr, "CJVSERIES"),
                                                 CFinancialyear = ReaderHelper.GetString(dr, "CFinancialyear"),
                                                 COLDJOURNALVOUCHER = ReaderHelper.GetString(dr, "CJOURNALVOUCHER"),
                                                 COLDCASHBANKVOUCHER = ReaderHelper.GetString(dr, "CCASHBANKVOUCHER"),
                                            });
            return mInwardBankDetailsSC;
        }


    }

}
