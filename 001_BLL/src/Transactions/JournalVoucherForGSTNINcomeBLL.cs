/*
 * Serves journal voucher data for GST income on top of JournalVoucherForGSTNINcomeDAL, with every
 * DAL call made under the UserSC passed to the constructor. Reads give the DAL a BorrowReader
 * callback whose private Fill methods map result rows into model objects. Lookup lists are packed
 * into a ListContainer and serialized by BLLCompressor, while the single voucher header and its
 * detail lines are returned as plain objects. Loading a voucher takes two steps: the series header
 * is read first and, only if it is found, its branch code drives a ledger lookup that fills the
 * account fields. Saves other than deletes first turn the file name into a CSV file before the DAL
 * stores the voucher.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;

using DAL.Transactions;
using static DAL.DALBase;
using DAL;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Transactions;

#endregion

namespace BLL.Transactions
{
    public sealed class JournalVoucherForGSTNINcomeBLL
    {
        #region Properties

        /// <summary>
        /// User context passed to each JournalVoucherForGSTNINcomeDAL created below; set once by
        /// the constructor.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        #endregion

        #region Constructor

        public JournalVoucherForGSTNINcomeBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #endregion

        #region Methods

        #region Public Methods

        public ServiceResponse GetJournalVoucherDetailsForGSTNIncome(JournalVoucherSC vJournalVoucherSC)
        {
            ServiceResponse mServiceResponse = null;

            ListContainer mListContainer = new ListContainer();
            List<SeriesSC> mSeriesSC = null;
            List<BelmeRa.Model.Masters.NarrationMasterSC> mNarrationMasterSC = null;
            List<JVBlockDateSC> mBlockDateSC = null;

            JournalVoucherForGSTNINcomeDAL mJournalVoucherForGSTNINcomeDAL = new JournalVoucherForGSTNINcomeDAL(CurrUserObj);

            // One call returns three result sets in a fixed order: series, then narrations, then
            // block dates. Each NextResult moves to the next set, so reordering these reads would
            // map rows with the wrong Fill method.
            mJournalVoucherForGSTNINcomeDAL.GetJournalVoucherDetails
            (
                vJournalVoucherSC,

                new BorrowReader
                (
                    vDbDataReader =>
                    {
                        mSeriesSC = FillSeriesSC(vDbDataReader);
                        vDbDataReader.NextResult();
                        mNarrationMasterSC = BLL.Masters.NarrationMasterBLL.FillNarrationMasterSC(vDbDataReader);
                        vDbDataReader.NextResult();
                        mBlockDateSC = FillBlockDateSC(vDbDataReader);
                    }
                )
            );
            // The container holds the series list first and the narration list second. Either
            // entry is null when its result set had no rows.
            mListContainer.AddCollection(new object[] { mSeriesSC, mNarrationMasterSC });
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);

            return mServiceResponse;
        }

        public JournalVoucherSC GetJournalVoucherDataForGSTNIncome(JournalVoucherSC vJournalVoucherSC)
        {
            JournalVoucherSC mJournalVoucherSC = null;

            JournalVoucherForGSTNINcomeDAL mJournalVoucherForGSTNINcomeDAL = new JournalVoucherForGSTNINcomeDAL(CurrUserObj);

            mJournalVoucherForGSTNINcomeDAL.GetJournalVoucherData
            (
                vJournalVoucherSC,

                new BorrowReader
                (
                    vDbDataReader =>
                    {
                        // Maps at most the header row of the series; the result is null when the
                        // query returned no rows.
                        mJournalVoucherSC = FillJournalVoucherSC(vDbDataReader);
                    }
                )
            );

            // The ledger lookup needs the branch code from the loaded header, so it runs only when
            // a header row was found. Otherwise null is returned without a second query.
            if (mJournalVoucherSC != null)
            {
                // The firm number comes from the request, but the branch code comes from the
                // header just loaded.
                mJournalVoucherForGSTNINcomeDAL.GetLedgerData
                (
                    vJournalVoucherSC.NFIRMNUMBER,
                    mJournalVoucherSC.CBRANCHCODE,

                    new BorrowReader
                    (
                        vDbDataReader =>
                        {
                            // The ledger result is read into a separate object and then merged, so
                            // the header's series fields such as voucher number and date are not
                            // overwritten.
                            JournalVoucherSC m = FillJournalVoucherAccountDetails(vDbDataReader);

                            if (m != null)
                            {
                                // Only account name, group code and DP account are copied over.
                                // The header keeps the branch code and name read from the series
                                // row.
                                mJournalVoucherSC.CACCOUNTNAME = m.CACCOUNTNAME;
                                mJournalVoucherSC.CGROUPCODE = m.CGROUPCODE;
                                mJournalVoucherSC.CDPACCOUNT = m.CDPACCOUNT;
                            }
                        }
                    )
                );
            }

            return mJournalVoucherSC;
        }

        public List<JournalVoucherDetailsSC> GetJournalVoucherOtherDetailsForGSTNIncome(JournalVoucherSC vJournalVoucherSC)
        {
            List<JournalVoucherDetailsSC> mJournalVoucherDetailsSC = null;

            JournalVoucherForGSTNINcomeDAL mJournalVoucherForGSTNINcomeDAL = new JournalVoucherForGSTNINcomeDAL(CurrUserObj);

            mJournalVoucherForGSTNINcomeDAL.GetJournalVoucherOtherDetails
            (
                vJournalVoucherSC,
                new BorrowReader
                (
                    vDbDataReader =>
                    {
                        // The list is null when there are no detail rows, and it is returned as is
                        // rather than serialized.
                        mJournalVoucherDetailsSC = FillJournalVoucherDetailsSC(vDbDataReader);
                    }
                )
            );
            return mJournalVoucherDetailsSC;
        }

        public ServiceResponse GetJVSeriesSearchFilterForGSTNIncome(JournalVoucherSC vJournalVoucherSC)
        {
            ServiceResponse mServiceResponse = null;

            ListContainer mListContainer = new ListContainer();
            List<JVFilterSC> mJVFilterSC = null;

            JournalVoucherForGSTNINcomeDAL mJournalVoucherForGSTNINcomeDAL = new JournalVoucherForGSTNINcomeDAL(CurrUserObj);

            mJournalVoucherForGSTNINcomeDAL.GetJVSeriesSearchFilter
            (
                vJournalVoucherSC,

                new BorrowReader
                (
                    vDbDataReader =>
                    {
                        mJVFilterSC = FillJVSeriesSearch(vDbDataReader);
                    }
                )
            );

            // The container carries this single filter list, which is null when nothing matched.
            mListContainer.AddCollection(new object[] { mJVFilterSC });
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);


            return mServiceResponse;
        }

        public string SaveJournalVoucherDetailsForGSTNIncome(JournalVoucherParam vJournalVoucherParam)
        {
            string mCJOURNALVOUCHER = null;
            // For any action other than "D", FILENAME is replaced by the value
            // UploadFileBLL.GenerateCSVFile returns; for "D" it reaches the DAL unchanged. The
            // comparison is ordinal and case-sensitive, so "d" takes the CSV path.
            if (vJournalVoucherParam.UACT != "D")
                vJournalVoucherParam.FILENAME = UploadFileBLL.GenerateCSVFile(vJournalVoucherParam.FILENAME);
            JournalVoucherForGSTNINcomeDAL mJournalVoucherForGSTNINcomeDAL = new JournalVoucherForGSTNINcomeDAL(CurrUserObj);
            // The DAL returns the voucher identifier as a string, and it is passed back unchanged.
            mCJOURNALVOUCHER = mJournalVoucherForGSTNINcomeDAL.SaveJournalVoucherDetails(vJournalVoucherParam);
            return mCJOURNALVOUCHER;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// AsOrdered keeps the series in reader order even though the rows are projected in
        /// parallel. The method returns null rather than an empty list when there are no rows.
        /// </summary>
        private static List<SeriesSC> FillSeriesSC(DbDataReader vDbDataReader)
        {
            List<SeriesSC> mSeriesSC = null;

            if (!vDbDataReader.HasRows)
                return null;

            mSeriesSC =
            (
                from dr in vDbDataReader.Cast<DbDataRecord>().AsParallel().AsOrdered()

                select new SeriesSC
                {
                    CBCODE = ReaderHelper.GetString(dr, "CBCODE"),
                    CBDESC = ReaderHelper.GetString(dr, "CBDESC"),
                    NDPID = ReaderHelper.GetInt64(dr, "NDPID"),
                    NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER")
                }
            )
            .ToList();

            return mSeriesSC;
        }

        private static JournalVoucherSC FillJournalVoucherAccountDetails(DbDataReader vDbDataReader)
        {
            JournalVoucherSC mJournalVoucherSC = null;

            if (!vDbDataReader.HasRows)
                return null;

            // Builds one object from the ledger result using lower-case column names for the
            // account and branch fields. The merge in GetJournalVoucherDataForGSTNIncome uses only
            // three of the five fields set here.
            mJournalVoucherSC = ReaderHelper.Single
            (
                vDbDataReader,

                dr => new JournalVoucherSC
                {
                    CACCOUNTNAME = ReaderHelper.GetString(dr, "caccountname"),
                    CBRANCHCODE = ReaderHelper.GetString(dr, "cbranchcode"),
                    CBRANCHNAME = ReaderHelper.GetString(dr, "cbranchname"),
                    CGROUPCODE = ReaderHelper.GetString(dr, "CGROUPCODE"),
                    CDPACCOUNT = ReaderHelper.GetString(dr, "CDPACCOUNT")
                }
            );

            return mJournalVoucherSC;
        }

        private static JournalVoucherSC FillJournalVoucherSC(DbDataReader vDbDataReader)
        {
            JournalVoucherSC mJournalVoucherSC = null;

            if (!vDbDataReader.HasRows)
                return null;

            // The next voucher number is the last used series number plus one; for example,
            // nlastseriesno 41 gives NVOUCHERNO 42.
            mJournalVoucherSC = ReaderHelper.Single
            (
                vDbDataReader,

                dr => new JournalVoucherSC
                {
                    CSERIESMONTH = ReaderHelper.GetString(dr, "cseriesmonth"),
                    CSERIESTYPE = ReaderHelper.GetString(dr, "cseriestype"),
                    CBRANCHCODE = ReaderHelper.GetString(dr, "cbranchcode"),
                    CBRANCHNAME = ReaderHelper.GetString(dr, "cbranchname"),
                    NVOUCHERNO = ReaderHelper.GetInt64(dr, "nlastseriesno") + 1,
                    DVOUCHERDATE = ReaderHelper.GetDateTime(dr, "dseriesdate")
                }
            );

            return mJournalVoucherSC;
        }

        private static List<JournalVoucherDetailsSC> FillJournalVoucherDetailsSC(DbDataReader vDbDataReader)
        {
            List<JournalVoucherDetailsSC> mJournalVoucherDetailsSC = null;

            if (!vDbDataReader.HasRows)
                return null;

            mJournalVoucherDetailsSC =
            (
                from dr in vDbDataReader.Cast<DbDataRecord>()

                select new JournalVoucherDetailsSC
                {
                    // DJOURNALDATE fills both DJOURNALDATE and DJVDATE, and CJOURNALVOUCHER fills
                    // both CJOURNALVOUCHER and CDOCNUMBER, so each pair starts out equal on every
                    // line.
                    CACCOUNTCODE = ReaderHelper.GetString(dr, "CACCOUNTCODE"),
                    CACCOUNTNAME = ReaderHelper.GetString(dr, "CACCOUNTNAME"),
                    CBRANCHCODE = ReaderHelper.GetString(dr, "cbranchcode"),
                    CBRANCHNAME = ReaderHelper.GetString(dr, "CBRANCHNAME"),
                    CGROUPCODE = ReaderHelper.GetString(dr, "CGROUPCODE"),
                    CJOURNALDEBITCREDIT = ReaderHelper.GetString(dr, "CJOURNALDEBITCREDIT"),
                    CJOURNALDESCRIPTION = ReaderHelper.GetString(dr, "CJOURNALDESCRIPTION"),
                    CJOURNALVOUCHER = ReaderHelper.GetString(dr, "CJOURNALVOUCHER"),
                    DJOURNALDATE = ReaderHelper.GetDateTime(dr, "DJOURNALDATE"),
                    DJVDATE = ReaderHelper.GetDateTime(dr, "DJOURNALDATE"),
                    NENTRYCODE = ReaderHelper.GetInt32(dr, "NENTRYCODE"),
                    NJOURNALCREDIT = ReaderHelper.GetDouble(dr, "NJOURNALCREDIT"),
                    NJOURNALDEBIT = ReaderHelper.GetDouble(dr, "NJOURNALDEBIT"),
                    NJOURNALORDER = ReaderHelper.GetInt32(dr, "NJOURNALORDER"),
                    CDOCNUMBER = ReaderHelper.GetString(dr, "CJOURNALVOUCHER"),
                    cALLOWINVNo = ReaderHelper.GetString(dr, "cALLOWINVNo"),
                    NINVOICENUMBER = ReaderHelper.GetInt64(dr, "NINVOICENUMBER"),
                    CDPACCOUNT = ReaderHelper.GetString(dr, "CDPACCOUNT")
                }
            )
            .ToList();

            return mJournalVoucherDetailsSC;
        }

        private static List<JVBlockDateSC> FillBlockDateSC(DbDataReader vDbDataReader)
        {
            List<JVBlockDateSC> mJVBlockDateSC = null;

            if (!vDbDataReader.HasRows)
                return null;

            mJVBlockDateSC =
            (
                from dr in vDbDataReader.Cast<DbDataRecord>()

                select new JVBlockDateSC
                {
                    // DJVDATE is read with GetNullableDateTime, unlike the other date reads in
                    // this class, so the block date model accepts a missing date.
                    NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                    DJVDATE = ReaderHelper.GetNullableDateTime(dr, "DJVDATE")
                }
            )
            .ToList();

            return mJVBlockDateSC;
        }

        private static List<JVFilterSC> FillJVSeriesSearch(DbDataReader vDbDataReader)
        {
            List<JVFilterSC> mJVFilterSC = null;

            if (!vDbDataReader.HasRows)
                return null;

            mJVFilterSC =
            (
                from dr in vDbDataReader.Cast<DbDataRecord>()
                select new JVFilterSC
                {
                    // The voucher date comes from the DJOURNALDATE column. NVOUCHERNO is read as
                    // Int32 here, while the header's voucher number is read as Int64.
                    CBCODE = ReaderHelper.GetString(dr, "CBCODE"),
                    NVOUCHERNO = ReaderHelper.GetInt32(dr, "NVOUCHERNO"),
                    DVOUCHERDATE = ReaderHelper.GetDateTime(dr, "DJOURNALDATE")
                }
            )
            .ToList();

            return mJVFilterSC;
        }

        #endregion

        #endregion
    }
}
