/*
 * Serves the cash and bank voucher screens by passing each request to a data-access object built
 * for that call with the current user, then turning the data readers it hands back into lists and
 * objects. Each public method creates a fresh data-access instance and supplies a callback that
 * maps the reader. It reads the callback's results once the data-access call returns, so every
 * result depends on that callback having run before then. Lookups come back either as one
 * compressed response holding several collections or as plain objects and lists. Mapping helpers
 * return null, not an empty list, when a result set has no rows, and callers receive that null
 * unchanged.
 */
#region UsingDirectives

using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;
using Model.Authentication;
using Model.Masters;
using Model.Transactions;
using Model;
using BLL.Masters;
using DAL;
using DAL.DALBase;
using DAL.Transactions;
using System.Data;

#endregion UsingDirectives

namespace BLL.Transactions
{
    /// <summary>
    /// Holds no state besides the user it was built for. Every method creates a new data-access
    /// object, so nothing such as a connection or cached result carries over between calls.
    /// </summary>
    public sealed class CashBankReceiptPaymentBLL
    {
        #region Class Variables
        /// <summary>
        /// User handed to every data-access object this class creates. It is set once in the
        /// constructor and never changed afterwards.
        /// </summary>
        private UserSC CurrUserObj { get; set; }
        #endregion Class Variables

        #region Constructor
        public CashBankReceiptPaymentBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #endregion Constructor

        #region GetCashBankDetails

        /// <summary>
        /// Loads the four lookups a voucher screen needs in one round trip and returns them packed
        /// and serialized in a single response. The collections are added in the order their result
        /// sets are read, and any of them is null when its result set is empty.
        /// </summary>
        public ServiceResponse GetCashBankDetails(CashBankReceiptPaymentSC vCashBankReceiptPaymentSC)
        {
            ServiceResponse lServiceResponse = null;
            ListContainer lListContainer = new ListContainer();
            List<CashBankSC> mBankType = null;
            List<NarrationMasterSC> mNarrationMasterSC = null;
            List<SeriesSC> mSeriesSC = null;
            List<BlockDateSC> mBlockDateSC = null;
            CashBankReceiptPaymentDAL CashBankReceiptPaymentDAL = new CashBankReceiptPaymentDAL(CurrUserObj);
            // The callback reads four result sets in a fixed order: series, cash and bank
            // accounts, narrations, blocked dates. A mapper that returns early on an empty set
            // reads no rows, and NextResult still moves on to the following set, so one empty set
            // does not shift the others.
            CashBankReceiptPaymentDAL.GetCashBankDetails(vCashBankReceiptPaymentSC, delegate(DbDataReader vReader)
            {
                mSeriesSC = FillSeriesSC(vReader);
                // Dropping or reordering any NextResult call would give a later mapper the columns
                // of the wrong result set.
                vReader.NextResult();
                mBankType = FillCashBank(vReader);
                vReader.NextResult();
                mNarrationMasterSC = NarrationMasterBLL.FillNarrationMasterSC(vReader);
                vReader.NextResult();
                mBlockDateSC = FillBlockDateSC(vReader);
            });
            // The four locals are filled only if the data-access call ran the callback before
            // returning. If it did not, they are still null here and null collections are packed.
            lListContainer.AddCollection(mSeriesSC, mBankType, mNarrationMasterSC, mBlockDateSC);
            lServiceResponse = BLLCompressor.Serialize(ref lListContainer);
            return lServiceResponse;
        }

        /// <summary>
        /// Returns the existing vouchers that match the search criteria, each as series code,
        /// voucher number and voucher date. The result uses the same compressed container form as
        /// the lookup call.
        /// </summary>
        public ServiceResponse GetCBSeriesSearchFilter(CashBankReceiptPaymentSC vCashBankReceiptPaymentSC)
        {
            ServiceResponse lServiceResponse = null;
            ListContainer lListContainer = new ListContainer();
            List<CashBankReceiptPaymentFilterSC> mCBFilterSC = null;
            CashBankReceiptPaymentDAL CashBankReceiptPaymentDAL = new CashBankReceiptPaymentDAL(CurrUserObj);
            CashBankReceiptPaymentDAL.GetCBSeriesSearchFilter(vCashBankReceiptPaymentSC, delegate(DbDataReader vReader)
            {
                mCBFilterSC = FillCBSeriesSearch(vReader);
            });
            lListContainer.AddCollection(mCBFilterSC);
            lServiceResponse = BLLCompressor.Serialize(ref lListContainer);
            return lServiceResponse;
        }

        /// <summary>
        /// Builds the header for a new voucher in two steps. The series query supplies the branch,
        /// bank, next voucher number and series date. If that produced a series code, a ledger
        /// query then overwrites the account name, branch, group and DP account fields. Returns
        /// null when the series query finds no row.
        /// </summary>
        public CashBankReceiptPaymentSC GetCashBankData(CashBankReceiptPaymentSC vCashBankReceiptPaymentSC)
        {
            CashBankReceiptPaymentDAL CashBankReceiptPaymentDAL = new CashBankReceiptPaymentDAL(CurrUserObj);
            BorrowReader lVReader = null;
            CashBankReceiptPaymentSC lCashBankReceiptPaymentSC = null;
            CashBankReceiptPaymentDAL.GetCashBankData(vCashBankReceiptPaymentSC, delegate(DbDataReader vReader)
            {
                lCashBankReceiptPaymentSC = FillCashBankReceiptPaymentSC(vReader);
            });

            // The ledger step needs the first step's result, so it is skipped both when no row was
            // found and when CBRANCHCODE is null or blank.
            if (lCashBankReceiptPaymentSC != null && !string.IsNullOrWhiteSpace(lCashBankReceiptPaymentSC.CBRANCHCODE))
            {
                // The firm number for the ledger lookup comes from the caller's request, while the
                // branch code is the one just read from the series query.
                CashBankReceiptPaymentDAL.GetLedgerData(vCashBankReceiptPaymentSC.NFIRMNUMBER, lCashBankReceiptPaymentSC.CBRANCHCODE, (lVReader ?? delegate(DbDataReader vReader)
                {
                    // If the ledger query has no rows, the mapper gives null and the series values
                    // stay as they are. Otherwise CBRANCHCODE and CBRANCHNAME are replaced, so the
                    // returned branch can differ from the one used for the lookup.
                    CashBankReceiptPaymentSC lCashBankReceiptPaymentSC1 = FillCashBankReceiptAccountDetails(vReader);

                    if (lCashBankReceiptPaymentSC1 != null)
                    {
                        lCashBankReceiptPaymentSC.CACCOUNTNAME = lCashBankReceiptPaymentSC1.CACCOUNTNAME;
                        lCashBankReceiptPaymentSC.CBRANCHCODE = lCashBankReceiptPaymentSC1.CBRANCHCODE;
                        lCashBankReceiptPaymentSC.CBRANCHNAME = lCashBankReceiptPaymentSC1.CBRANCHNAME;
                        lCashBankReceiptPaymentSC.CGROUPCODE = lCashBankReceiptPaymentSC1.CGROUPCODE;
                        lCashBankReceiptPaymentSC.CDPACCOUNT = lCashBankReceiptPaymentSC1.CDPACCOUNT;
                    }
                }));
            }

            return lCashBankReceiptPaymentSC;
        }

        /// <summary>
        /// Returns the balance as a string, exactly as the data layer produces it for the given
        /// firm, bank code and financial year. No parsing or rounding happens here.
        /// </summary>
        public string GetLedgerBalance(int vFirmNumber, string vBankCode, string vFinancialYear)
        {
            string lLedgerBalance = string.Empty;
            CashBankReceiptPaymentDAL CashBankReceiptPaymentDAL = new CashBankReceiptPaymentDAL(CurrUserObj);
            lLedgerBalance = CashBankReceiptPaymentDAL.GetBalance(vFirmNumber, vBankCode, vFinancialYear);
            return lLedgerBalance;
        }

        /// <summary>
        /// Returns the account lines of one voucher as mapped below, or null when the voucher has
        /// no lines.
        /// </summary>
        public List<CashBankReceiptPaymentAccDetailsSC> GetCashBankOtherDetails(CashBankReceiptPaymentSC vCashBankReceiptPaymentSC)
        {
            CashBankReceiptPaymentDAL CashBankReceiptPaymentDAL = new CashBankReceiptPaymentDAL(CurrUserObj);
            List<CashBankReceiptPaymentAccDetailsSC> lCashBankReceiptPaymentAccDetailsSC = null;
            CashBankReceiptPaymentDAL.GetCashBankOtherDetails(vCashBankReceiptPaymentSC, delegate(DbDataReader vReader)
            {
                lCashBankReceiptPaymentAccDetailsSC = FillCashBankReceiptPaymentOtherDetails(vReader);
            });
            return lCashBankReceiptPaymentAccDetailsSC;
        }

        /// <summary>
        /// Hands the voucher to the data layer to save, edit or delete it, and returns the data
        /// layer's result string unchanged.
        /// </summary>
        public string SaveCashBankReceiptPayment(CashBankReceiptParam vCashBankReceiptParam)
        {
            string lSave = "";
            // For every action except "D", FILENAME is replaced with whatever
            // UploadFileBLL.GenerateCSVFile returns for the incoming value before saving. A delete
            // passes FILENAME through untouched. The comparison is ordinal and case-sensitive, so
            // a lowercase "d" is treated as a non-delete and the file is still generated.
            if (vCashBankReceiptParam.UACT != "D")
                vCashBankReceiptParam.FILENAME = UploadFileBLL.GenerateCSVFile(vCashBankReceiptParam.FILENAME);
            CashBankReceiptPaymentDAL CashBankReceiptPaymentDAL = new CashBankReceiptPaymentDAL(CurrUserObj);            
            lSave = CashBankReceiptPaymentDAL.SaveCashBankReceiptPayment(vCashBankReceiptParam);
            return lSave;
        }

        /// <summary>
        /// Returns the client accounts the data layer finds for the firm and code, each with its
        /// branch, dividend bank details, group and status. Returns null when nothing matches.
        /// </summary>
        public List<AccountListSC> GetCashBankBOID(int vFirmnumber, string vCode)
        {
            List<AccountListSC> lCashBankBOID = null;
            CashBankReceiptPaymentDAL CashBankReceiptPaymentDAL = new CashBankReceiptPaymentDAL(CurrUserObj);
            CashBankReceiptPaymentDAL.GetCashBankBOID(vFirmnumber, vCode, delegate(DbDataReader vReader)
            {
                lCashBankBOID = FillCashBankBOID(vReader);
            });

            return lCashBankBOID;
        }
        #endregion GetCashBankDetails

        #region Private Methods

        /// <summary>
        /// Maps the series result set to one SeriesSC per row, or returns null if the set is empty.
        /// </summary>
        private static List<SeriesSC> FillSeriesSC(DbDataReader vDbDataReader)
        {
            List<SeriesSC> lSeriesSC = null;
            // HasRows is checked first, so an empty set yields null rather than an empty list.
            // Every mapper below follows the same rule, and callers must allow for null.
            if (!vDbDataReader.HasRows)
                return null;

            lSeriesSC = (from dr in vDbDataReader.Cast<DbDataRecord>().AsParallel().AsOrdered()
                         select new SeriesSC
                         {
                             CBCODE = ReaderHelper.GetString(dr, "CBCODE"),
                             CBDESC = ReaderHelper.GetString(dr, "CBDESC"),
                             NDPID = ReaderHelper.GetInt32(dr, "NDPID"),
                             NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER")
                         }).ToList();
            return lSeriesSC;
        }        

        /// <summary>
        /// Maps cash and bank accounts. The code and name are read from columns C1 and C2, so the
        /// query must keep those column aliases or both fields come back unfilled.
        /// </summary>
        private static List<CashBankSC> FillCashBank(DbDataReader vDbDataReader)
        {
            List<CashBankSC> lCashBank = null;
            if (!vDbDataReader.HasRows)
                return null;

            lCashBank = (from dr in vDbDataReader.Cast<DbDataRecord>().AsParallel().AsOrdered()
                         select new CashBankSC
                         {
                             CBANKCODE = ReaderHelper.GetString(dr, "C1"),
                             CBANKNAME = ReaderHelper.GetString(dr, "C2"),
                             NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                             CGROUPCODE = ReaderHelper.GetString(dr, "CGROUPCODE")
                         }).ToList();
            return lCashBank;
        }

        /// <summary>
        /// Maps the row from the first step of GetCashBankData into a new voucher header, or
        /// returns null when there is no row.
        /// </summary>
        private static CashBankReceiptPaymentSC FillCashBankReceiptPaymentSC(DbDataReader vDbDataReader)
        {
            CashBankReceiptPaymentSC lCashBankReceiptPaymentSC = null;
            if (!vDbDataReader.HasRows)
                return null;
            // NVOUCHERNO is the series' last used number plus one, so a series whose last voucher
            // was 41 proposes 42. DVOUCHERDATE and DSERIESDATE both take dseriesdate, so a new
            // voucher starts on the series date. CBANKNAME is read from caccountname.
            lCashBankReceiptPaymentSC = vDbDataReader.Single(dr => new CashBankReceiptPaymentSC
            {
                CSERIESMONTH = ReaderHelper.GetString(dr, "cseriesmonth"),
                CSERIESTYPE = ReaderHelper.GetString(dr, "cseriestype"),
                CBRANCHCODE = ReaderHelper.GetString(dr, "cbranchcode"),
                CBRANCHNAME = ReaderHelper.GetString(dr, "cbranchname"),
                CBANKCODE = ReaderHelper.GetString(dr, "cbankcode"),
                CBANKNAME = ReaderHelper.GetString(dr, "caccountname"),
                NVOUCHERNO = ReaderHelper.GetInt32(dr, "nlastseriesno") + 1,
                DVOUCHERDATE = ReaderHelper.GetDateTime(dr, "dseriesdate"),
                DSERIESDATE = ReaderHelper.GetDateTime(dr, "dseriesdate")
            });

            return lCashBankReceiptPaymentSC;
        }

        /// <summary>
        /// Maps each voucher line for GetCashBankOtherDetails. Several fields come from differently
        /// named columns. CBANKCODE and CBANKNAME come from CACCOUNTCODE and CACCOUNTNAME, while
        /// CACCOUNTCODE and CACCOUNTNAME come from Acccode and AccName. CDIVIDENDBANKCODE comes
        /// from cbankcode.
        /// </summary>
        private static List<CashBankReceiptPaymentAccDetailsSC> FillCashBankReceiptPaymentOtherDetails(DbDataReader vDbDataReader)
        {
            List<CashBankReceiptPaymentAccDetailsSC> lCashBankReceiptPaymentAccDetailsSC = null;
            if (!vDbDataReader.HasRows)
                return null;

            lCashBankReceiptPaymentAccDetailsSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                                   select new CashBankReceiptPaymentAccDetailsSC
                                                   {
                                                       // CCONTRAENTRY and CCOLCONTRAENTRY both read the
                                                       // same ccontraentry column, so they start out equal.
                                                       // CDOCNUMBER and NAMOUNT take the voucher's number
                                                       // and total amount from each row.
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
            return lCashBankReceiptPaymentAccDetailsSC;
        }

        /// <summary>
        /// Maps the single ledger row used by GetCashBankData. Only the five fields that the caller
        /// copies onto the header are set.
        /// </summary>
        private static CashBankReceiptPaymentSC FillCashBankReceiptAccountDetails(DbDataReader vDbDataReader)
        {
            CashBankReceiptPaymentSC lCashBankReceiptPaymentSC = null;

            if (!vDbDataReader.HasRows)
                return null;

            // Returns null through the HasRows check above when the ledger has no row. The caller
            // then keeps its own values.
            lCashBankReceiptPaymentSC = vDbDataReader.Single(dr => new CashBankReceiptPaymentSC
            {
                CACCOUNTNAME = ReaderHelper.GetString(dr, "caccountname"),
                CBRANCHCODE = ReaderHelper.GetString(dr, "cbranchcode"),
                CBRANCHNAME = ReaderHelper.GetString(dr, "cbranchname"),
                CGROUPCODE = ReaderHelper.GetString(dr, "CGROUPCODE"),
                CDPACCOUNT = ReaderHelper.GetString(dr, "CDPACCOUNT")
            });

            return lCashBankReceiptPaymentSC;
        }

        /// <summary>
        /// Maps the blocked dates for each firm. The screen loads these together with the series,
        /// accounts and narrations.
        /// </summary>
        private static List<BlockDateSC> FillBlockDateSC(DbDataReader vDbDataReader)
        {
            List<BlockDateSC> lBlockDateSC = null;
            if (!vDbDataReader.HasRows)
                return null;

            lBlockDateSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                            select new BlockDateSC
                             {
                                 // Both dates are read as nullable, so a firm with no date in a
                                 // column gets null rather than a default date.
                                 NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                                 DCBRECDATE = ReaderHelper.GetNullableDateTime(dr, "DCBRECDATE"),
                                 DCBPAYDATE = ReaderHelper.GetNullableDateTime(dr, "DCBPAYDATE")
                             }).ToList();
            return lBlockDateSC;
        }

        /// <summary>
        /// Maps voucher search results into the filter list returned by GetCBSeriesSearchFilter.
        /// </summary>
        private static List<CashBankReceiptPaymentFilterSC> FillCBSeriesSearch(DbDataReader vDbDataReader)
        {
            List<CashBankReceiptPaymentFilterSC> lCBFilterSC = null;
            if (!vDbDataReader.HasRows)
                return null;

            lCBFilterSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                           select new CashBankReceiptPaymentFilterSC
                             {
                                 // DVOUCHERDATE is read from the DCASHBANKDATE column, not from a
                                 // voucher-date column.
                                 CBCODE = ReaderHelper.GetString(dr, "CBCODE"),
                                 NVOUCHERNO =  ReaderHelper.GetInt32(dr, "NVOUCHERNO"),
                                 DVOUCHERDATE = ReaderHelper.GetDateTime(dr, "DCASHBANKDATE")
                             }).ToList();
            return lCBFilterSC;
        }

        /// <summary>
        /// Maps client accounts for GetCashBankBOID, one AccountListSC per row.
        /// </summary>
        private static List<AccountListSC> FillCashBankBOID(DbDataReader vDbDataReader)
        {
            List<AccountListSC> lAccountsList = null;
            if (!vDbDataReader.HasRows)
                return null;

            lAccountsList = (from dr in vDbDataReader.Cast<DbDataRecord>()
                         select new AccountListSC
                         {
                             // CLIENTSTATUS is read from the CCLIENTSTATUS column. The other
                             // fields use columns with the same name as the property.
                             CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                             CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                             CBRANCHCODE = ReaderHelper.GetString(dr, "CBRANCHCODE"),
                             CBRANCHNAME = ReaderHelper.GetString(dr, "CBRANCHNAME"),
                             CDIVIDENDBANKCODE = ReaderHelper.GetString(dr, "CDIVIDENDBANKCODE"),
                             CDIVIDENDBANKACNO = ReaderHelper.GetString(dr, "CDIVIDENDBANKACNO"),
                             CDPACCOUNT = ReaderHelper.GetString(dr, "CDPACCOUNT"),
                             CGROUPCODE = ReaderHelper.GetString(dr, "CGROUPCODE"),
                             CLIENTSTATUS = ReaderHelper.GetString(dr, "CCLIENTSTATUS")
                         }).ToList();
            return lAccountsList;
        }

        #endregion Private Methods
    }
}
