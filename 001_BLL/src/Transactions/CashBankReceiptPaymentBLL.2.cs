/*
 * Business layer for cash and bank receipt and payment vouchers. Each public method builds a fresh
 * CashBankReceiptPaymentDAL for the current user and passes it a callback. The callback turns the
 * returned DbDataReader into model objects through the private Fill helpers in the Reader region.
 * Lookup data for the entry screen comes from several result sets and is packed in a fixed slot
 * order into a ListContainer, which BLLCompressor serializes into a ServiceResponse. Loading a
 * header chains two DAL calls, using the branch code from the first to query ledger details.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using BelmeRa.Model.Authentication;
using System.Data.Common;
using System.Linq;

namespace BLL.Transactions
{
    /// <summary>
    /// Holds only the calling user and no other state, so one instance can be reused for any
    /// sequence of these calls.
    /// </summary>
    public sealed class CashBankReceiptPaymentBLL
    {
        private UserSC CurrUserObj { get; set; }

        /// <summary>
        /// The user object goes to every DAL instance this class creates, so whatever is passed
        /// here is what the data layer receives.
        /// </summary>
        public CashBankReceiptPaymentBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Reads four result sets from one DAL call, in fixed order: voucher series, cash/bank
        /// accounts, narrations and block dates. NextResult must run before each later Fill;
        /// without it, that helper would read the previous set's rows with the wrong column names.
        /// </summary>
        public BelmeRa.Model.ServiceResponse GetCashBankDetails(BelmeRa.Model.Transactions.CashBankReceiptPaymentSC vCashBankReceiptPaymentSC)
        {
            BelmeRa.Model.ServiceResponse mServiceResponse = null;
            BelmeRa.Model.ListContainer mListContainer = new BelmeRa.Model.ListContainer();
            List<BelmeRa.Model.Transactions.CashBankSC> mBankType = null;
            List<BelmeRa.Model.Masters.NarrationMasterSC> mNarrationMasterSC = null;
            List<BelmeRa.Model.Transactions.SeriesSC> mSeriesSC = null;
            List<BelmeRa.Model.Transactions.BlockDateSC> mBlockDateSC = null;
            var mCashBankReceiptPaymentDAL = new DAL.Transactions.CashBankReceiptPaymentDAL(CurrUserObj);
            mCashBankReceiptPaymentDAL.GetCashBankDetails(vCashBankReceiptPaymentSC, (DbDataReader vReader) =>
            {
                mSeriesSC = FillSeriesSC(vReader);

                vReader.NextResult();
                mBankType = FillCashBank(vReader);

                vReader.NextResult();
                // The narration set is parsed by the shared static helper on NarrationMasterBLL
                // rather than a local Fill method, so the columns it expects are defined there.
                mNarrationMasterSC = BLL.Masters.NarrationMasterBLL.FillNarrationMasterSC(vReader);

                vReader.NextResult();
                mBlockDateSC = FillBlockDateSC(vReader);
            });

            // Slot order here matches the read order above: series, cash/bank, narrations, block
            // dates. A slot is null when its result set had no rows, because every Fill helper
            // returns null in that case. The null is still added, so each item keeps its position.
            mListContainer.AddCollection(new object[]
            {
                mSeriesSC,
                mBankType,
                mNarrationMasterSC,
                mBlockDateSC
            });

            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);

            return mServiceResponse;
        }

        /// <summary>
        /// Single result set: the filter list becomes the only slot of the container, or null when
        /// the search matched no rows.
        /// </summary>
        public BelmeRa.Model.ServiceResponse GetCBSeriesSearchFilter(BelmeRa.Model.Transactions.CashBankReceiptPaymentSC vCashBankReceiptPaymentSC)
        {
            BelmeRa.Model.ServiceResponse mServiceResponse = null;
            BelmeRa.Model.ListContainer mListContainer = new BelmeRa.Model.ListContainer();
            List<BelmeRa.Model.Transactions.CashBankReceiptPaymentFilterSC> mCBFilterSC = null;
            var mCashBankReceiptPaymentDAL = new DAL.Transactions.CashBankReceiptPaymentDAL(CurrUserObj);
            mCashBankReceiptPaymentDAL.GetCBSeriesSearchFilter(vCashBankReceiptPaymentSC, (DbDataReader vReader) =>
            {
                mCBFilterSC = FillCBSeriesSearch(vReader);
            });

            mListContainer.AddCollection(new object[]
            {
                mCBFilterSC
            });

            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);

            return mServiceResponse;
        }

        /// <summary>
        /// Loads the header for a new voucher of the given series. Ledger details are fetched only
        /// when a series row came back with a non-blank CBRANCHCODE.
        /// </summary>
        public BelmeRa.Model.Transactions.CashBankReceiptPaymentSC GetCashBankData(BelmeRa.Model.Transactions.CashBankReceiptPaymentSC vCashBankReceiptPaymentSC)
        {
            // Stays null when the series query returns no rows. In that case the ledger lookup
            // below is skipped and the method returns null.
            BelmeRa.Model.Transactions.CashBankReceiptPaymentSC mCashBankReceiptPaymentSC = null;
            var mCashBankReceiptPaymentDAL = new DAL.Transactions.CashBankReceiptPaymentDAL(CurrUserObj);
            mCashBankReceiptPaymentDAL.GetCashBankData(vCashBankReceiptPaymentSC, (DbDataReader vReader) =>
            {
                mCashBankReceiptPaymentSC = FillCashBankReceiptPaymentSC(vReader);
            });

            // The ledger query takes the firm number from the request and the branch code from the
            // series row just read. If the ledger returns no rows, the header keeps its series
            // values. Otherwise five fields are overwritten with ledger values, including
            // CBRANCHCODE itself.
            if (mCashBankReceiptPaymentSC != null && string.IsNullOrWhiteSpace(mCashBankReceiptPaymentSC.CBRANCHCODE) == false)
            {
                mCashBankReceiptPaymentDAL.GetLedgerData(vCashBankReceiptPaymentSC.NFIRMNUMBER, mCashBankReceiptPaymentSC.CBRANCHCODE, (DbDataReader vReader) =>
                {
                    BelmeRa.Model.Transactions.CashBankReceiptPaymentSC mCashBankReceiptPaymentSCAccDetails = FillCashBankReceiptAccountDetails(vReader);

                    if (mCashBankReceiptPaymentSCAccDetails != null)
                    {
                        mCashBankReceiptPaymentSC.CACCOUNTNAME = mCashBankReceiptPaymentSCAccDetails.CACCOUNTNAME;
                        mCashBankReceiptPaymentSC.CBRANCHCODE = mCashBankReceiptPaymentSCAccDetails.CBRANCHCODE;
                        mCashBankReceiptPaymentSC.CBRANCHNAME = mCashBankReceiptPaymentSCAccDetails.CBRANCHNAME;
                        mCashBankReceiptPaymentSC.CGROUPCODE = mCashBankReceiptPaymentSCAccDetails.CGROUPCODE;
                        mCashBankReceiptPaymentSC.CDPACCOUNT = mCashBankReceiptPaymentSCAccDetails.CDPACCOUNT;
                    }
                });
            }

            return mCashBankReceiptPaymentSC;
        }

        /// <summary>
        /// Passes firm, bank code and financial year straight to the DAL and returns the balance
        /// string it produced, without parsing or formatting it.
        /// </summary>
        public string GetLedgerBalance(int vFirmNumber, string vBankCode, string vFinancialYear)
        {
            string mBalance = string.Empty;
            var mCashBankReceiptPaymentDAL = new DAL.Transactions.CashBankReceiptPaymentDAL(CurrUserObj);
            mBalance = mCashBankReceiptPaymentDAL.GetBalance(vFirmNumber, vBankCode, vFinancialYear);
            return mBalance;
        }

        /// <summary>
        /// Returns the detail lines as a plain list rather than a serialized ServiceResponse. The
        /// result is null when the query yields no rows.
        /// </summary>
        public List<BelmeRa.Model.Transactions.CashBankReceiptPaymentAccDetailsSC> GetCashBankOtherDetails(BelmeRa.Model.Transactions.CashBankReceiptPaymentSC vCashBankReceiptPaymentSC)
        {
            List<BelmeRa.Model.Transactions.CashBankReceiptPaymentAccDetailsSC> mCashBankReceiptPaymentAccDetailsSC = null;
            var mCashBankReceiptPaymentDAL = new DAL.Transactions.CashBankReceiptPaymentDAL(CurrUserObj);
            mCashBankReceiptPaymentDAL.GetCashBankOtherDetails(vCashBankReceiptPaymentSC, (DbDataReader vReader) =>
            {
                mCashBankReceiptPaymentAccDetailsSC = FillCashBankReceiptPaymentOtherDetails(vReader);
            });
            return mCashBankReceiptPaymentAccDetailsSC;
        }

        /// <summary>
        /// The voucher number returned is whatever the DAL's save reports; nothing here alters it.
        /// </summary>
        public string SaveCashBankReceiptPayment(BelmeRa.Model.Transactions.CashBankReceiptParam vCashBankReceiptParam)
        {
            string mVoucherNumber = string.Empty;

            // For every UACT value except "D", FILENAME is replaced by what
            // UploadFileBLL.GenerateCSVFile returns for it before the save. With "D", the original
            // FILENAME reaches the DAL untouched.
            if (vCashBankReceiptParam.UACT != "D")
                vCashBankReceiptParam.FILENAME = UploadFileBLL.GenerateCSVFile(vCashBankReceiptParam.FILENAME);
            var mCashBankReceiptPaymentDAL = new DAL.Transactions.CashBankReceiptPaymentDAL(CurrUserObj);
            mVoucherNumber = mCashBankReceiptPaymentDAL.SaveCashBankReceiptPayment(vCashBankReceiptParam);

            return mVoucherNumber;
        }

        /// <summary>
        /// The list is assigned inside the DAL callback. If the callback is not invoked, the method
        /// returns null, the same result as an empty row set.
        /// </summary>
        public List<BelmeRa.Model.Transactions.AccountListSC> GetCashBankBOID(int vFirmnumber, string vCode)
        {
            List<BelmeRa.Model.Transactions.AccountListSC> mAccountList = null;
            var mCashBankReceiptPaymentDAL = new DAL.Transactions.CashBankReceiptPaymentDAL(CurrUserObj);
            mCashBankReceiptPaymentDAL.GetCashBankBOID(vFirmnumber, vCode, vReader => mAccountList = FillCashBankBOID(vReader));
            return mAccountList;
        }

        #region Reader

        /// <summary>
        /// ToList materializes every row of this set before the caller moves the reader on with
        /// NextResult. Deferring the query would leave it reading the next result set instead.
        /// </summary>
        private static List<BelmeRa.Model.Transactions.SeriesSC> FillSeriesSC(DbDataReader vDbDataReader)
        {
            List<BelmeRa.Model.Transactions.SeriesSC> mSeriesSC = null;
            if (vDbDataReader.HasRows == false)
                return null;
            mSeriesSC = vDbDataReader.AsParallel().Cast<DbDataRecord>().Select((DbDataRecord dr) => new BelmeRa.Model.Transactions.SeriesSC
            {
                CBCODE = ReaderHelper.GetString(dr, "CBCODE"),
                CBDESC = ReaderHelper.GetString(dr, "CBDESC"),
                NDPID = ReaderHelper.GetInt64(dr, "NDPID"),
                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER")

            }).ToList();

            return mSeriesSC; ;
        }

        /// <summary>
        /// Columns C1 and C2 carry the bank code and name, so this mapping depends on the query's
        /// column aliases rather than on descriptive column names.
        /// </summary>
        private static List<BelmeRa.Model.Transactions.CashBankSC> FillCashBank(DbDataReader vDbDataReader)
        {
            List<BelmeRa.Model.Transactions.CashBankSC> mCashBank = null;
            if (vDbDataReader.HasRows == false)
                return null;
            mCashBank = vDbDataReader.AsParallel().Cast<DbDataRecord>().Select((DbDataRecord dr) => new BelmeRa.Model.Transactions.CashBankSC
            {
                CBANKCODE = ReaderHelper.GetString(dr, "C1"),
                CBANKNAME = ReaderHelper.GetString(dr, "C2"),
                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                CGROUPCODE = ReaderHelper.GetString(dr, "CGROUPCODE")

            }).ToList();

            return mCashBank; ;
        }

        private static BelmeRa.Model.Transactions.CashBankReceiptPaymentSC FillCashBankReceiptPaymentSC(DbDataReader vDbDataReader)
        {
            BelmeRa.Model.Transactions.CashBankReceiptPaymentSC mCashBankReceiptPaymentSC = null;
            if (vDbDataReader.HasRows == false)
                return null;
            // NVOUCHERNO is the stored nlastseriesno plus one, proposing the next number in the
            // series: a value of 41 yields NVOUCHERNO 42. The dseriesdate column seeds both
            // DVOUCHERDATE and DSERIESDATE, and caccountname fills CBANKNAME.
            mCashBankReceiptPaymentSC = ReaderHelper.Single<BelmeRa.Model.Transactions.CashBankReceiptPaymentSC>(vDbDataReader, (DbDataRecord dr) => new BelmeRa.Model.Transactions.CashBankReceiptPaymentSC
            {
                CSERIESMONTH = ReaderHelper.GetString(dr, "cseriesmonth"),
                CSERIESTYPE = ReaderHelper.GetString(dr, "cseriestype"),
                CBRANCHCODE = ReaderHelper.GetString(dr, "cbranchcode"),
                CBRANCHNAME = ReaderHelper.GetString(dr, "cbranchname"),
                CBANKCODE = ReaderHelper.GetString(dr, "cbankcode"),
                CBANKNAME = ReaderHelper.GetString(dr, "caccountname"),
                NVOUCHERNO = ReaderHelper.GetInt64(dr, "nlastseriesno") + 1,
                DVOUCHERDATE = ReaderHelper.GetDateTime(dr, "dseriesdate"),
                DSERIESDATE = ReaderHelper.GetDateTime(dr, "dseriesdate"),
            });
            return mCashBankReceiptPaymentSC;
        }

        private static List<BelmeRa.Model.Transactions.CashBankReceiptPaymentAccDetailsSC> FillCashBankReceiptPaymentOtherDetails(DbDataReader vDbDataReader)
        {
            List<BelmeRa.Model.Transactions.CashBankReceiptPaymentAccDetailsSC> mCashBankReceiptPaymentAccDetailsSC = null;
            if (vDbDataReader.HasRows == false)
                return null;
            // Several properties read columns with other names. CACCOUNTCODE and CACCOUNTNAME fill
            // the bank code and name, while Acccode and AccName fill the account fields.
            // ccontraentry is copied into both CCONTRAENTRY and CCOLCONTRAENTRY, and
            // centrydescription becomes CNARRATION. Unlike the series and bank readers, this one
            // enumerates rows without AsParallel.
            mCashBankReceiptPaymentAccDetailsSC = vDbDataReader.Cast<DbDataRecord>().Select((DbDataRecord dr) => new BelmeRa.Model.Transactions.CashBankReceiptPaymentAccDetailsSC
            {
                CBANKCODE = ReaderHelper.GetString(dr, "CACCOUNTCODE"),
                CBANKNAME = ReaderHelper.GetString(dr, "CACCOUNTNAME"),
                CACCOUNTCODE = ReaderHelper.GetString(dr, "Acccode"),
                CACCOUNTNAME = ReaderHelper.GetString(dr, "AccName"),
                CBRANCHCODE = ReaderHelper.GetString(dr, "cbranchcode"),
                CBRANCHNAME = ReaderHelper.GetString(dr, "cbranchname"),
                CCHEQUENUMBER = ReaderHelper.GetString(dr, "cchequenumber"),
                CCONTRAENTRY = ReaderHelper.GetString(dr, "ccontraentry"),
                CCOLCONTRAENTRY = ReaderHelper.GetString(dr, "ccontraentry"),
                CCHEQUE = ReaderHelper.GetString(dr, "creceiptchequeno"),
                CDIVIDENDBANKCODE = ReaderHelper.GetString(dr, "cbankcode"),
                CDIVIDENDBANKACNO = ReaderHelper.GetString(dr, "cbankaccountnumber"),
                NDEBITAMOUNT = ReaderHelper.GetDouble(dr, "ndebitamount"),
                NCREDITAMOUNT = ReaderHelper.GetDouble(dr, "ncreditamount"),
                CNARRATION = ReaderHelper.GetString(dr, "centrydescription"),
                CDEBITCREDIT = ReaderHelper.GetString(dr, "cdrcr"),
                CPREVIOUSYEAR = ReaderHelper.GetString(dr, "CPREVIOUSYEAR"),
                NBANKRECO = ReaderHelper.GetInt32(dr, "NBANKRECO"),
                DCASHBANKDATE = ReaderHelper.GetDateTime(dr, "DCASHBANKDATE"),
                CDOCNUMBER = ReaderHelper.GetString(dr, "CVOUCHERNUMBER"),
                NAMOUNT = ReaderHelper.GetDouble(dr, "NVOUCHERAMOUNT"),
                CDPACCOUNT = ReaderHelper.GetString(dr, "CDPACCOUNT"),
                CLASTMODIFIEDBY = ReaderHelper.GetString(dr, "CLASTMODIFIEDBY")

            }).ToList();

            return mCashBankReceiptPaymentAccDetailsSC;
        }

        /// <summary>
        /// Reads only the five ledger fields that GetCashBankData copies onto the header; every
        /// other property of the returned object stays at its default.
        /// </summary>
        private static BelmeRa.Model.Transactions.CashBankReceiptPaymentSC FillCashBankReceiptAccountDetails(DbDataReader vDbDataReader)
        {
            BelmeRa.Model.Transactions.CashBankReceiptPaymentSC mCashBankReceiptPaymentSC = null;
            if (vDbDataReader.HasRows == false)
                return null;
            mCashBankReceiptPaymentSC = ReaderHelper.Single<BelmeRa.Model.Transactions.CashBankReceiptPaymentSC>(vDbDataReader, (DbDataRecord dr) => new BelmeRa.Model.Transactions.CashBankReceiptPaymentSC
            {
                CACCOUNTNAME = ReaderHelper.GetString(dr, "caccountname"),
                CBRANCHCODE = ReaderHelper.GetString(dr, "cbranchcode"),
                CBRANCHNAME = ReaderHelper.GetString(dr, "cbranchname"),
                CGROUPCODE = ReaderHelper.GetString(dr, "CGROUPCODE"),
                CDPACCOUNT = ReaderHelper.GetString(dr, "CDPACCOUNT")
            });
            return mCashBankReceiptPaymentSC;
        }

        /// <summary>
        /// Both block dates are read through the nullable getter, so a firm row can carry one date
        /// without the other.
        /// </summary>
        private static List<BelmeRa.Model.Transactions.BlockDateSC> FillBlockDateSC(DbDataReader vDbDataReader)
        {
            List<BelmeRa.Model.Transactions.BlockDateSC> mBlockDateSC = null;
            if (vDbDataReader.HasRows == false)
                return null;
            mBlockDateSC = vDbDataReader.Cast<DbDataRecord>().Select((DbDataRecord dr) => new BelmeRa.Model.Transactions.BlockDateSC
            {
                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                DCBRECDATE = ReaderHelper.GetNullableDateTime(dr, "DCBRECDATE"),
                DCBPAYDATE = ReaderHelper.GetNullableDateTime(dr, "DCBPAYDATE")

            }).ToList();

            return mBlockDateSC;
        }

        /// <summary>
        /// DCASHBANKDATE is mapped into DVOUCHERDATE, so callers see the cash/bank date under the
        /// voucher-date name.
        /// </summary>
        private static List<BelmeRa.Model.Transactions.CashBankReceiptPaymentFilterSC> FillCBSeriesSearch(DbDataReader vDbDataReader)
        {
            List<BelmeRa.Model.Transactions.CashBankReceiptPaymentFilterSC> mCBFilterSC = null;
            if (vDbDataReader.HasRows == false)
                return null;
            mCBFilterSC = vDbDataReader.Cast<DbDataRecord>().Select((DbDataRecord dr) => new BelmeRa.Model.Transactions.CashBankReceiptPaymentFilterSC
            {
                CBCODE = ReaderHelper.GetString(dr, "CBCODE"),
                NVOUCHERNO = ReaderHelper.GetInt32(dr, "NVOUCHERNO"),
                DVOUCHERDATE = ReaderHelper.GetDateTime(dr, "DCASHBANKDATE")

            }).ToList();

            return mCBFilterSC;
        }

        /// <summary>
        /// Builds one AccountListSC per row returned for the firm and code passed to
        /// GetCashBankBOID. The CCLIENTSTATUS column fills CLIENTSTATUS.
        /// </summary>
        private static List<BelmeRa.Model.Transactions.AccountListSC> FillCashBankBOID(DbDataReader vDbDataReader)
        {
            List<BelmeRa.Model.Transactions.AccountListSC> mAccountList = null;
            if (vDbDataReader.HasRows == false)
                return null;
            mAccountList = vDbDataReader.Cast<DbDataRecord>().Select((DbDataRecord dr) => new BelmeRa.Model.Transactions.AccountListSC
            {
                CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                CBRANCHCODE = ReaderHelper.GetString(dr, "CBRANCHCODE"),
                CBRANCHNAME = ReaderHelper.GetString(dr, "CBRANCHNAME"),
                CDIVIDENDBANKCODE = ReaderHelper.GetString(dr, "CDIVIDENDBANKCODE"),
                CDIVIDENDBANKACNO = ReaderHelper.GetString(dr, "CDIVIDENDBANKACNO"),
                CDPACCOUNT = ReaderHelper.GetString(dr, "CDPACCOUNT"),
                CGROUPCODE = ReaderHelper.GetString(dr, "CGROUPCODE"),
                CLIENTSTATUS = ReaderHelper.GetString(dr, "CCLIENTSTATUS"),

            }).ToList();

            return mAccountList;
        }

        #endregion
    }
}
