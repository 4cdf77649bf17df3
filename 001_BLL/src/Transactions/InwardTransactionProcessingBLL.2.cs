/*
 * Loads and saves inward transaction processing data for the current user by delegating to
 * InwardTransactionProcessingDAL and turning its multi-result readers into model objects. The two
 * read methods pass a callback that consumes the reader's result sets in a fixed order. Each set
 * is mapped by a private static Fill helper. The results are then packed by position into a
 * ListContainer and serialized with BLLCompressor into a ServiceResponse. Saving hands the model
 * and an action code straight to the DAL and returns its message. Every Fill helper returns null
 * rather than an empty list when its result set has no rows, so those nulls travel into the
 * container.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Web;

using DAL.Transactions;
using static DAL.DALBase;
using BelmeRa.Model.Transactions;
using BelmeRa.Model;

namespace BLL.Transactions
{
    /// <summary>
    /// Holds only the current user, and each public method builds a fresh DAL with that user, so
    /// one instance can serve several calls.
    /// </summary>
    public sealed class InwardTransactionProcessingBLL
    {
        #region Property

        /// <summary>
        /// The user passed to every InwardTransactionProcessingDAL this class creates; it is set
        /// once by the constructor.
        /// </summary>
        private BelmeRa.Model.Authentication.UserSC CurrUserObj { get; set; }

        #endregion
        #region Constructor

        public InwardTransactionProcessingBLL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
        {
            // Not checked for null here; the value is handed on unchanged to each DAL.
            this.CurrUserObj = vCurrUserObj;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Gathers everything needed to show one inward transaction. Two values come back through
        /// the DAL's out parameters and four result sets are read through the callback, and all six
        /// are returned as one serialized container.
        /// </summary>
        public ServiceResponse GetInwardTransactionProcessingDetails(InwardTransactionProcessingSC vInwardTransactionProcessingSC)
        {
            ServiceResponse vServiceResponse = null;
            string mLogin = string.Empty;
            InwardTransactionProcessingSC mInwardTransactionSC = null;
            InwardTransactionProcessingSC mInwardTransactionProcessingSC = null;
            InwardBankDetailsSC mInwardBankDetailsSC = null;

            ListContainer vListContainer = new ListContainer();
            List<InwardTransactionFeesSC> mInwardTransactionFeesSC = null;
            // The combo list starts as an empty ComboBoxSource, while the other locals start as
            // null; any of them keeps its starting value if the callback does not assign it.
            BelmeRa.Model.ComboBoxSource mModeOfReceivedList = new BelmeRa.Model.ComboBoxSource();

            var objInwardTransactionProcessingDAL = new InwardTransactionProcessingDAL(CurrUserObj);
            // The callback must read the result sets in the order the DAL's query returns them:
            // fees, receive modes, the processing header, then bank details. Each NextResult moves
            // to the next set, so dropping or reordering one call maps the wrong columns into the
            // wrong model.
            objInwardTransactionProcessingDAL.GetInwardTransactionProcessingDetails(vInwardTransactionProcessingSC, out mInwardTransactionSC, out mLogin,
                                vReader =>
                                {
                                    mInwardTransactionFeesSC = FillInwardTransactionFeesSC(vReader);
                                    vReader.NextResult();

                                    // Builds the mode-of-receipt list with CINSTMODEDESC as the
                                    // display text and NINSTMODE as the value.
                                    mModeOfReceivedList = BLLHelper.FillComboBoxSource(vReader, "CINSTMODEDESC", "NINSTMODE", false);
                                    vReader.NextResult();

                                    mInwardTransactionProcessingSC = FillInwardTransactionProcessingSC(vReader);
                                    vReader.NextResult();

                                    // This is the last result set, so no NextResult follows it.
                                    mInwardBankDetailsSC= FillInwardBankDetailsSC(vReader);
                                });
            // Entries are stored by position in this order: transaction, login, fees, modes,
            // processing details, bank details. Anything unpacking the response indexes by this
            // order, and inserting or reordering an entry shifts every later index.
            vListContainer.AddCollection(new object[] { mInwardTransactionSC, mLogin, mInwardTransactionFeesSC, mModeOfReceivedList, mInwardTransactionProcessingSC, mInwardBankDetailsSC });
            vServiceResponse = BLLCompressor.Serialize(ref vListContainer);
            return vServiceResponse;
        }

        /// <summary>
        /// Loads the voucher series choices for an inward transaction. Journal voucher series,
        /// cash/bank series and bank accounts are read from three result sets in that order and
        /// returned serialized.
        /// </summary>
        public ServiceResponse GetCBAndJVSeriesDetails(InwardTransactionProcessingSC vInwardTransactionProcessingSC)
        {
            ServiceResponse vServiceResponse = null;
            List<InwardJVSeriesSC> mJvSeriesDetail = null;
            List<InwardCashBankSC> mCBSeriesDetail = null;
            List<InwardCashBankSC> mBankDetails = null;

            ListContainer vListContainer = new ListContainer();
            var objInwardTransactionProcessingDAL = new InwardTransactionProcessingDAL(CurrUserObj);
            objInwardTransactionProcessingDAL.GetCBAndJVSeriesDetails(vInwardTransactionProcessingSC,
                                                                vReader =>
                                                                {
                                                                    mJvSeriesDetail = FillInwardJVSeriesSC(vReader);
                                                                    vReader.NextResult();

                                                                    // The second and third sets both map into
                                                                    // InwardCashBankSC but with different columns, so
                                                                    // each needs its own Fill helper.
                                                                    mCBSeriesDetail = FillCBSeriesDetails(vReader);
                                                                    vReader.NextResult();

                                                                    mBankDetails = FillBankSeriesDetails(vReader);
                                                                });
            // Three entries by position: JV series, CB series, then bank details; any of them is
            // null when its set had no rows.
            vListContainer.AddCollection(new object[] { mJvSeriesDetail, mCBSeriesDetail, mBankDetails });
            vServiceResponse = BLLCompressor.Serialize(ref vListContainer);
            return vServiceResponse;
        }

        /// <summary>
        /// Passes the model and the vIUAct action code straight to the DAL and returns its message
        /// unchanged; nothing is validated at this layer.
        /// </summary>
        public string SaveInwardTransactionProcessingDetails(InwardTransactionProcessingSC vInwardTransactionProcessingSC, string vIUAct)
        {
            string vMessage = string.Empty;
            var objInwardTransactionProcessingDAL = new InwardTransactionProcessingDAL(CurrUserObj);
            vMessage = objInwardTransactionProcessingDAL.SaveInwardTransactionProcessingDetails(vInwardTransactionProcessingSC, vIUAct);
            return vMessage;
        }

        #endregion
        #region Private Method

        /// <summary>
        /// Maps every row of the fee result set to an InwardTransactionFeesSC, including the fixed
        /// amount, min/max, percentage and validity dates. Returns null, not an empty list, when
        /// the set has no rows, so "no fees" reaches the container as null.
        /// </summary>
        private static List<InwardTransactionFeesSC> FillInwardTransactionFeesSC(DbDataReader vDbDataReader)
        {
            List<InwardTransactionFeesSC> mInwardTransactionFeesSC = null;
            if (!vDbDataReader.HasRows)
                return null;
            mInwardTransactionFeesSC = vDbDataReader.Cast<DbDataRecord>()
                                                   .Select(dr => new InwardTransactionFeesSC
                                                   {                                                      
                                                       NFEESCODE = ReaderHelper.GetInt32(dr, "NFEESCODE"),
                                                       CFEESDESCRIPTION = ReaderHelper.GetString(dr, "CFEESDESCRIPTION"),
                                                       NFIXEDAMOUNT = ReaderHelper.GetDouble(dr,"NFIXEDAMOUNT"),
                                                       NMINIMUM = ReaderHelper.GetDouble(dr,"NMINIMUM"),
                                                       NMAXIMUM = ReaderHelper.GetDouble(dr,"NMAXIMUM"),
                                                       NPERCENTAGE= ReaderHelper.GetDouble(dr,"NPERCENTAGE"),
                                                       DFROMDATE = ReaderHelper.GetDateTime(dr,"DFROMDATE"),
                                                       DTODATE = ReaderHelper.GetDateTime(dr,"DTODATE")
                                                   }).ToList();
            return mInwardTransactionFeesSC;
        }

        /// <summary>
        /// Maps the processing header through the reader's Single helper. Several columns differ
        /// from the property names: NNOOFINSTRUCTIONS fills NOOFINSTRUCTION, CAUTHORISEDBY fills
        /// COPERATOR, NINSTMODE (read as Int16) fills NRECEIVEMODE, and DDATEOFISSUE fills
        /// DRECEIVEDDATE. Returns null when the set is empty.
        /// </summary>
        private static InwardTransactionProcessingSC FillInwardTransactionProcessingSC(DbDataReader vDbDataReader)
        {
            InwardTransactionProcessingSC mInwardTransactionProcessingSC = null;
            if (!vDbDataReader.HasRows)
                return null;
            mInwardTransactionProcessingSC = vDbDataReader.Single(dr => new InwardTransactionProcessingSC
            {                
               NSERIALNO = ReaderHelper.GetInt32(dr,"NSERIALNO"),
               NOOFINSTRUCTION = ReaderHelper.GetInt32(dr,"NNOOFINSTRUCTIONS"),
               NQUANTITY = ReaderHelper.GetDouble(dr,"NQUANTITY"),
               CLOGINOPERATOR = ReaderHelper.GetString(dr,"CLOGINOPERATOR"),
               COPERATOR = ReaderHelper.GetString(dr,"CAUTHORISEDBY"),
               NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
               NINSTRUCTIONTYPE = ReaderHelper.GetInt32(dr,"NINSTRUCTIONTYPE"),
               NRECEIVEMODE = ReaderHelper.GetInt16(dr,"NINSTMODE"),
               DRECEIVEDDATE = ReaderHelper.GetDateTime(dr,"DDATEOFISSUE")

            });
            return mInwardTransactionProcessingSC;
        }

        /// <summary>
        /// Maps bank, tax and voucher details into one InwardBankDetailsSC through the reader's
        /// Single helper, and returns null when the set is empty.
        /// </summary>
        private static InwardBankDetailsSC FillInwardBankDetailsSC(DbDataReader vDbDataReader)
        {
            InwardBankDetailsSC mInwardBankDetailsSC = null;
            if (!vDbDataReader.HasRows)
                return null;
            // CJOURNALVOUCHER and CCASHBANKVOUCHER each fill two properties, so COLDJOURNALVOUCHER
            // and COLDCASHBANKVOUCHER start equal to the current voucher numbers. The CBSERIES
            // property is read from the CCBSERIES column.
            mInwardBankDetailsSC = vDbDataReader.Single(dr => new InwardBankDetailsSC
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
        /// Maps JV series rows. The description comes from the CSERIESCODEA column, and
        /// NLASTSERIESNO is read as a 64-bit number. Returns null on an empty set.
        /// </summary>
        private static List<InwardJVSeriesSC> FillInwardJVSeriesSC(DbDataReader vDbDataReader)
        {
            List<InwardJVSeriesSC> mInwardJVSeriesSC = null;
            if (!vDbDataReader.HasRows)
                return null;
            mInwardJVSeriesSC = vDbDataReader.Cast<DbDataRecord>()
                                                   .Select(dr => new InwardJVSeriesSC
                                                   {
                                                       CSERIESCODE = ReaderHelper.GetString(dr, "CSERIESCODE"),
                                                       CSERIESCODEDESC = ReaderHelper.GetString(dr, "CSERIESCODEA"),
                                                       CSERIESMONTH = ReaderHelper.GetString(dr, "CSERIESMONTH"),
                                                       CSERIESTYPE = ReaderHelper.GetString(dr, "CSERIESTYPE"),
                                                       DSERIESDATE = ReaderHelper.GetDateTime(dr, "DSERIESDATE"),
                                                       NLASTSERIESNO = ReaderHelper.GetInt64(dr, "NLASTSERIESNO"),
                                                       CBRANCHCODE = ReaderHelper.GetString(dr, "CBRANCHCODE"),
                                                       CBRANCHNAME = ReaderHelper.GetString(dr,"CBRANCHNAME"),
                                                   }).ToList();
            return mInwardJVSeriesSC;
        }

        /// <summary>
        /// Maps cash/bank series rows. Bank code and name come from the generic columns C1 and C2,
        /// so the query must keep those aliases or both fields will not map.
        /// </summary>
        private static List<InwardCashBankSC> FillCBSeriesDetails(DbDataReader vDbDataReader)
        {
            List<InwardCashBankSC> mInwardCashBankSC = null;
            if (!vDbDataReader.HasRows)
                return null;
            mInwardCashBankSC = vDbDataReader.Cast<DbDataRecord>()
                                                   .Select(dr => new InwardCashBankSC
                                                   {
                                                       CBANKCODE = ReaderHelper.GetString(dr, "C1"),
                                                       CBANKNAME = ReaderHelper.GetString(dr,"C2"),
                                                       CSERIESMONTH = ReaderHelper.GetString(dr, "CSERIESMONTH"),
                                                       CSERIESTYPE = ReaderHelper.GetString(dr, "CSERIESTYPE"),
                                                       DSERIESDATE = ReaderHelper.GetDateTime(dr, "DSERIESDATE"),
                                                       NLASTSERIESNO = ReaderHelper.GetInt64(dr, "NLASTSERIESNO"),
                                                       CBRANCHCODE = ReaderHelper.GetString(dr,"CBRANCHCODE"),
                                                       CBRANCHNAME = ReaderHelper.GetString(dr,"CBRANCHNAME"),
                                                   }).ToList();
            return mInwardCashBankSC;
        }

        /// <summary>
        /// Maps bank account rows using the same C1/C2 aliases for code and name, plus account
        /// name, group code and ledger balance. Returns null on an empty set.
        /// </summary>
        private static List<InwardCashBankSC> FillBankSeriesDetails(DbDataReader vDbDataReader)
        {
            List<InwardCashBankSC> mInwardCashBankSC = null;
            if (!vDbDataReader.HasRows)
                return null;
            mInwardCashBankSC = vDbDataReader.Cast<DbDataRecord>()
                                                   .Select(dr => new InwardCashBankSC
                                                   {
                                                       CBANKCODE = ReaderHelper.GetString(dr, "C1"),
                                                       CBANKNAME = ReaderHelper.GetString(dr, "C2"),
                                                       CACCOUNTNAME = ReaderHelper.GetString(dr,"CACCOUNTNAME"),
                                                       CGROUPCODE = ReaderHelper.GetString(dr, "CGROUPCODE"),
                                                       NLEDGERBALANCE = ReaderHelper.GetDouble(dr, "NLEDGERBALANCE"),
                                                   }).ToList();
            return mInwardCashBankSC;
        }

        #endregion
    }
}
