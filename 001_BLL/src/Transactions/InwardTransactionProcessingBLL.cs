/*
 * Loads and saves inward client instructions by wrapping InwardTransactionProcessingDAL. Each
 * method builds a new DAL with the stored user. The two load methods hand the DAL a delegate that
 * reads several result sets from one DbDataReader in a fixed order. Each result set goes to a
 * private Fill helper, and the results are packed into a ListContainer that BLLCompressor
 * serializes into a ServiceResponse. Saving passes the instruction straight to the DAL and returns
 * the DAL's string unchanged. Every Fill helper returns null, not an empty list or object, when
 * its result set has no rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using BLL;
using Model;
using Model.Transactions;
using DAL.Transactions;
using DAL.DALBase;
using System.Data.SqlClient;

namespace BLL.Transactions
{
    public sealed class InwardTransactionProcessingBLL
    {
        #region Private Properties
        /// <summary>
        /// The only state the class holds. It is set once in the constructor and passed to every
        /// DAL instance the public methods create.
        /// </summary>
        private Model.Authentication.UserSC CurrUserObj { get; set; }
        #endregion

        #region Constructor

        public InwardTransactionProcessingBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #endregion

        #region Public Methods


        /// <summary>
        /// The DAL returns an instruction object and a string through the two ref arguments and
        /// also calls the delegate with a reader. The delegate expects four result sets in this
        /// order: fee schedule rows, receipt modes, instruction header, then bank and voucher
        /// details. The captured locals are filled only if the DAL invokes the delegate. Otherwise
        /// they keep their initial values: nulls, and an empty ComboBoxSource for the receipt
        /// modes.
        /// </summary>
        public ServiceResponse GetInwardTransactionProcessingDetails(InwardTransactionProcessingSC vInwardTransactionProcessingSC)
        {

            ServiceResponse lServiceResponse = null;
            string mString = "";
            InwardTransactionProcessingSC InwardTransactionProcessingSC = null;
            ListContainer lListContainer = new ListContainer();
            List<InwardTransactionFeesSC> mInwardTransactionFeesSC = null;
            ComboBoxSource mModeOfReceivedList = new ComboBoxSource();
            InwardTransactionProcessingSC mInwardTransactionProcessingSC = null;
            InwardBankDetailsSC mInwardBankDetailsSC = null;

            // A fresh DAL per call, so no reader or connection state is shared between calls on
            // this object.
            InwardTransactionProcessingDAL bLInwardTransactionProcessing = new InwardTransactionProcessingDAL(CurrUserObj);
            bLInwardTransactionProcessing.GetInwardTransactionProcessingDetails(vInwardTransactionProcessingSC, ref InwardTransactionProcessingSC, ref mString,
        delegate(DbDataReader vReader)
                {
                    mInwardTransactionFeesSC = InwardTransactionProcessingBLL.FillInwardTransactionFeesSC(vReader);

                    // Each NextResult moves the reader to the next result set. Without it, the
                    // next Fill helper would read the previous set's rows and look for columns
                    // that set does not have.
                    vReader.NextResult();
                    // Receipt modes become combo items with CINSTMODEDESC as the display text and
                    // NINSTMODE as the value. The same NINSTMODE column later fills the
                    // instruction's NRECEIVEMODE, so a loaded instruction's mode lines up with one
                    // of these items.
                    mModeOfReceivedList = BLLHelper.FillComboBoxSource(vReader, "CINSTMODEDESC", "NINSTMODE", false);

                    vReader.NextResult();
                    mInwardTransactionProcessingSC = InwardTransactionProcessingBLL.FillInwardTransactionProcessingSC(vReader);

                    vReader.NextResult();
                    mInwardBankDetailsSC = InwardTransactionProcessingBLL.FillInwardBankDetailsSC(vReader);
                });
            // Keep this argument order in step with whatever reads the container, since the
            // collections are added in exactly this sequence. Any of them may be null when its
            // result set was empty.
            lListContainer.AddCollection(InwardTransactionProcessingSC, mString, mInwardTransactionFeesSC, mModeOfReceivedList, mInwardTransactionProcessingSC, mInwardBankDetailsSC);
            lServiceResponse = BLLCompressor.Serialize(ref lListContainer);
            return lServiceResponse;
        }
        /// <summary>
        /// Reads three result sets in a fixed order: journal-voucher series, then cash-bank series,
        /// then bank series. Unlike the details load, nothing comes back through ref arguments, so
        /// the container holds only these three lists.
        /// </summary>
        public ServiceResponse GetCBAndJVSeriesDetails(InwardTransactionProcessingSC vInwardTransactionProcessingSC)
        {
            ServiceResponse lServiceResponse = null;
            ListContainer lListContainer = new ListContainer();

            List<InwardJVSeriesSC> mJvSeriesDetail = null;
            List<InwardCashBankSC> mCBSeriesDetail = null;
            List<InwardCashBankSC> mBankDetails = null;
            InwardTransactionProcessingDAL bLInwardTransactionProcessing = new InwardTransactionProcessingDAL(CurrUserObj);
            bLInwardTransactionProcessing.GetCBAndJVSeriesDetails(vInwardTransactionProcessingSC,
        delegate(DbDataReader vReader)
                {
                    mJvSeriesDetail = InwardTransactionProcessingBLL.FillInwardJVSeriesSC(vReader);

                    vReader.NextResult();
                    // The cash-bank and bank lists use the same InwardCashBankSC type but fill
                    // different columns. Fields a helper does not read keep their default values.
                    mCBSeriesDetail = InwardTransactionProcessingBLL.FillCBSeriesDetails(vReader);

                    vReader.NextResult();
                    mBankDetails = InwardTransactionProcessingBLL.FillBankSeriesDetails(vReader);

                });
            lListContainer.AddCollection(mJvSeriesDetail, mCBSeriesDetail, mBankDetails);
            lServiceResponse = BLLCompressor.Serialize(ref lListContainer);
            return lServiceResponse;
        }

        /// <summary>
        /// No checks are made here. The instruction and the vIUAct flag go to the DAL as given, and
        /// its result string is returned as is; this class does not interpret it.
        /// </summary>
        public string SaveInwardTransactionProcessingDetails(InwardTransactionProcessingSC vInwardTransactionProcessingSC, string vIUAct)
        {

            string lResult = string.Empty;
            InwardTransactionProcessingDAL bLInwardTransactionProcessing = new InwardTransactionProcessingDAL(CurrUserObj);
            lResult = bLInwardTransactionProcessing.SaveInwardTransactionProcessingDetails(vInwardTransactionProcessingSC, vIUAct);
            return lResult;
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// Maps every row of the current result set into a fee entry with its fixed amount,
        /// minimum, maximum, percentage and validity dates. ToList reads all rows at once, before
        /// the calling delegate moves to the next result set; a deferred query would enumerate
        /// after NextResult and read the wrong set.
        /// </summary>
        private static List<InwardTransactionFeesSC> FillInwardTransactionFeesSC(DbDataReader vDbDataReader)
        {
            List<InwardTransactionFeesSC> InwardTransactionFeesSC = null;

            // HasRows applies only to the current result set, so an empty fee set yields null even
            // when later sets have rows.
            if (vDbDataReader.HasRows == false)
                return null;


            InwardTransactionFeesSC = (from DbDataRecord dr in vDbDataReader
                                       select new InwardTransactionFeesSC
                                       {

                                           NFEESCODE = ReaderHelper.GetInt32(dr, "NFEESCODE"),
                                           CFEESDESCRIPTION = ReaderHelper.GetString(dr, "CFEESDESCRIPTION"),
                                           NFIXEDAMOUNT = ReaderHelper.GetDouble(dr, "NFIXEDAMOUNT"),
                                           NMINIMUM = ReaderHelper.GetDouble(dr, "NMINIMUM"),
                                           NMAXIMUM = ReaderHelper.GetDouble(dr, "NMAXIMUM"),
                                           NPERCENTAGE = ReaderHelper.GetDouble(dr, "NPERCENTAGE"),
                                           DFROMDATE = ReaderHelper.GetDateTime(dr, "DFROMDATE"),
                                           DTODATE = ReaderHelper.GetDateTime(dr, "DTODATE")

                                       }).ToList();
            return InwardTransactionFeesSC;

        }

        /// <summary>
        /// Builds one instruction object through ReaderHelper.Single. Several properties take their
        /// value from a column with a different name: NOOFINSTRUCTION from NNOOFINSTRUCTIONS,
        /// COPERATOR from CAUTHORISEDBY, NRECEIVEMODE from NINSTMODE (read as Int16), and
        /// DRECEIVEDDATE from DDATEOFISSUE.
        /// </summary>
        private static InwardTransactionProcessingSC FillInwardTransactionProcessingSC(DbDataReader vDbDataReader)
        {
            InwardTransactionProcessingSC InwardTransactionProcessingSC = null;

            if (vDbDataReader.HasRows == false)
                return null;


            InwardTransactionProcessingSC = ReaderHelper.Single(vDbDataReader, dr => new InwardTransactionProcessingSC
            {

                NSERIALNO = ReaderHelper.GetInt32(dr, "NSERIALNO"),
                NOOFINSTRUCTION = ReaderHelper.GetInt32(dr, "NNOOFINSTRUCTIONS"),
                NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                CLOGINOPERATOR = ReaderHelper.GetString(dr, "CLOGINOPERATOR"),
                COPERATOR = ReaderHelper.GetString(dr, "CAUTHORISEDBY"),
                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                NINSTRUCTIONTYPE = ReaderHelper.GetInt32(dr, "NINSTRUCTIONTYPE"),
                NRECEIVEMODE = ReaderHelper.GetInt16(dr, "NINSTMODE"),
                DRECEIVEDDATE = ReaderHelper.GetDateTime(dr, "DDATEOFISSUE")

            });
            return InwardTransactionProcessingSC;

        }

        /// <summary>
        /// Builds one bank and voucher object through ReaderHelper.Single. It holds the base
        /// amount, four service-tax parts, the voucher numbers and series, and the bank, cheque and
        /// client identifiers. NDEBITAMOUNT and NCREDITAMOUNT are read as Int32, while the other
        /// amounts are read as Double.
        /// </summary>
        private static InwardBankDetailsSC FillInwardBankDetailsSC(DbDataReader vDbDataReader)
        {

            InwardBankDetailsSC mInwardBankDetailsSC = null;

            if (vDbDataReader.HasRows == false)
                return null;


            mInwardBankDetailsSC = ReaderHelper.Single(vDbDataReader, dr => new InwardBankDetailsSC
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
                COLDCASHBANKVOUCHER = ReaderHelper.GetString(dr, "CCASHBANKVOUCHER")

            });
            return mInwardBankDetailsSC;

        }

        /// <summary>
        /// Maps the journal-voucher series rows. Each row has a series code, month, type, date,
        /// last used number and branch.
        /// </summary>
        private static List<InwardJVSeriesSC> FillInwardJVSeriesSC(DbDataReader vDbDataReader)
        {
            List<InwardJVSeriesSC> mInwardJVSeriesSC = null;

            if (vDbDataReader.HasRows == false)
                return null;


            mInwardJVSeriesSC = (from DbDataRecord dr in vDbDataReader
                                 select new InwardJVSeriesSC
                                 {

                                     CSERIESCODE = ReaderHelper.GetString(dr, "CSERIESCODE"),
                                     CSERIESCODEDESC = ReaderHelper.GetString(dr, "CSERIESCODEA"),
                                     CSERIESMONTH = ReaderHelper.GetString(dr, "CSERIESMONTH"),
                                     CSERIESTYPE = ReaderHelper.GetString(dr, "CSERIESTYPE"),
                                     DSERIESDATE = ReaderHelper.GetDateTime(dr, "DSERIESDATE"),
                                     NLASTSERIESNO = ReaderHelper.GetInt32(dr, "NLASTSERIESNO"),
                                     CBRANCHCODE = ReaderHelper.GetString(dr, "CBRANCHCODE"),
                                     CBRANCHNAME = ReaderHelper.GetString(dr, "CBRANCHNAME")


                                 }).ToList();
            return mInwardJVSeriesSC;

        }

        /// <summary>
        /// Maps the cash-bank series rows into InwardCashBankSC, filling the series month, type,
        /// date, last number and branch fields.
        /// </summary>
        private static List<InwardCashBankSC> FillCBSeriesDetails(DbDataReader vDbDataReader)
        {
            List<InwardCashBankSC> mInwardCashBankSC = null;

            if (vDbDataReader.HasRows == false)
                return null;


            mInwardCashBankSC = (from DbDataRecord dr in vDbDataReader
                                 select new InwardCashBankSC
                                 {

                                     // The bank code and name come from the columns C1 and C2.
                                     // This helper and FillBankSeriesDetails both read these same
                                     // two columns.
                                     CBANKCODE = ReaderHelper.GetString(dr, "C1"),
                                     CBANKNAME = ReaderHelper.GetString(dr, "C2"),
                                     CSERIESMONTH = ReaderHelper.GetString(dr, "CSERIESMONTH"),
                                     CSERIESTYPE = ReaderHelper.GetString(dr, "CSERIESTYPE"),
                                     DSERIESDATE = ReaderHelper.GetDateTime(dr, "DSERIESDATE"),
                                     NLASTSERIESNO = ReaderHelper.GetInt32(dr, "NLASTSERIESNO"),
                                     CBRANCHCODE = ReaderHelper.GetString(dr, "CBRANCHCODE"),
                                     CBRANCHNAME = ReaderHelper.GetString(dr, "CBRANCHNAME")
                                 }).ToList();
            return mInwardCashBankSC;

        }
        /// <summary>
        /// Maps bank rows with account name, group code and ledger balance. NLEDGERBALANCE is read
        /// as Int32, and the series fields that FillCBSeriesDetails fills are left at their
        /// defaults here.
        /// </summary>
        private static List<InwardCashBankSC> FillBankSeriesDetails(DbDataReader vDbDataReader)
        {
            List<InwardCashBankSC> mInwardCashBankSC = null;

            if (vDbDataReader.HasRows == false)
                return null;


            mInwardCashBankSC = (from DbDataRecord dr in vDbDataReader
                                 select new InwardCashBankSC
                                 {
                                     CBANKCODE = ReaderHelper.GetString(dr, "C1"),
                                     CBANKNAME = ReaderHelper.GetString(dr, "C2"),
                                     CACCOUNTNAME = ReaderHelper.GetString(dr, "CACCOUNTNAME"),
                                     CGROUPCODE = ReaderHelper.GetString(dr, "CGROUPCODE"),
                                     NLEDGERBALANCE = ReaderHelper.GetInt32(dr, "NLEDGERBALANCE"),
                                 }).ToList();
            return mInwardCashBankSC;

        }
        #endregion
    }
}
