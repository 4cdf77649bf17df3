/*
 * Loads, searches and saves journal vouchers by pairing JournalVoucherDAL queries with static Fill
 * methods that turn each DbDataReader result set into model objects. The DAL runs the query and
 * calls back with the open reader, so each mapping runs inside that callback and its result is
 * captured in a local that the method then returns or packs. Lists for screen setup and series
 * search go into a ListContainer and come back as a ServiceResponse from BLLCompressor.Serialize,
 * while the voucher header and its entry lines are returned as objects. Every public method builds
 * its own DAL from the user supplied at construction, and every Fill method returns null, not an
 * empty list, when its result set has no rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using BLL.Masters;
using DAL.DALBase;
using DAL.Transactions;
using Model;
using Model.Authentication;
using Model.Masters;
using Model.Transactions;
using System.Data.SqlClient;


namespace BLL.Transactions
{
    /// <summary>
    /// Journal Voucher entry
    /// </summary>
    public sealed class JournalVoucherBLL
    {
        #region Constructors And Destructor
        /// <summary>
        /// Initializes a new instance of the <see cref="JournalVoucherBLL"/> class.
        /// </summary>
        /// <param name="vCurrUserObj">The v curr user obj.</param>
        public JournalVoucherBLL(UserSC vCurrUserObj)
        {
            // The user given here is passed to every JournalVoucherDAL this instance creates, so
            // all queries and saves run for that same user.
            CurrUserObj = vCurrUserObj;
        }
        #endregion //Constructors And Destructor
        #region Private Members
        /// <summary>
        /// Backing field for CurrUserObj; only the constructor sets it.
        /// </summary>
        private UserSC csh;
        #endregion //Private Members
        #region Public Properties

        /// <summary>
        /// Gets or sets the curr user obj.
        /// </summary>
        /// <value>The curr user obj.</value>
        private UserSC CurrUserObj
        {
            get { return csh; }
            set { csh = value; }
        }

        #endregion //Public Properties

        #region GetJournalVoucherDetails
        /// <summary>
        /// Gets the JournalVoucher  Details.
        /// </summary>
        /// <param name="vJournalVoucherSC">The Journalvoucher SC.</param>
        /// <returns>ServiceResponse</returns>
        public ServiceResponse GetJournalVoucherDetails(JournalVoucherSC vJournalVoucherSC)
        {
            ServiceResponse response = null;
            ListContainer JournalVoucherDetails = new ListContainer();

            List<SeriesSC> mSeriesSC = null;
            List<NarrationMasterSC> mNarrationMasterSC = null;
            List<JVBlockDateSC> mBlockDateSC = null;


            JournalVoucherDAL mJournalVoucherDAL = new JournalVoucherDAL(CurrUserObj);

            // The callback reads three result sets in a fixed order (series, then narrations, then
            // block dates) and calls NextResult between them, so the order here must match the
            // order the DAL query returns them or the fillers will look for columns that are not
            // there.
            mJournalVoucherDAL.GetJournalVoucherDetails(vJournalVoucherSC, delegate(DbDataReader vReader)
            {
                mSeriesSC = FillSeriesSC(vReader);
                vReader.NextResult();
                // Narration rows are mapped by NarrationMasterBLL's shared filler rather than a
                // local one.
                mNarrationMasterSC = NarrationMasterBLL.FillNarrationMasterSC(vReader);
                vReader.NextResult();
                mBlockDateSC = FillBlockDateSC(vReader);
            });

            // The series list goes into the container before the narration list, then the block-date
            // list, and any of them may be null when its result set had no rows.
            JournalVoucherDetails.AddCollection(mSeriesSC, mNarrationMasterSC, mBlockDateSC);
            // The container is passed by reference to the serializer, and the resulting
            // ServiceResponse is what the caller receives.
            response = BLLCompressor.Serialize(ref JournalVoucherDetails);

            return response;
        }
        #endregion //GetJournalVoucherDetails
        #region GetJournalVoucherData
        /// <summary>
        /// Gets the Journalvoucher Data.
        /// </summary>
        /// <param name="vJournalVoucherSC">The Journalvoucher SC.</param>
        /// <returns>JournalVoucherSC</returns>
        public JournalVoucherSC GetJournalVoucherData(JournalVoucherSC vJournalVoucherSC)
        {
            JournalVoucherDAL mJournalVoucherDAL = new JournalVoucherDAL(CurrUserObj);

            JournalVoucherSC mJournalVoucherSC = null;

            // The first query yields the header for the next voucher; it stays null when no series
            // row matched.
            mJournalVoucherDAL.GetJournalVoucherData(vJournalVoucherSC, delegate(DbDataReader mReader)
            {
                mJournalVoucherSC = FillJournalVoucherSC(mReader);
            });

            // The ledger lookup runs only when a header was found, and it combines the firm number
            // from the request with the branch code read from the loaded header.
            if (mJournalVoucherSC != null)
            {
                mJournalVoucherDAL.GetLedgerData(vJournalVoucherSC.NFIRMNUMBER, mJournalVoucherSC.CBRANCHCODE, (vReader) =>
                {
                    // Only account name, group code and DP account are copied over, so the branch
                    // code and name already on the header are kept even though the ledger row also
                    // carries branch fields; when the ledger query has no rows the header is
                    // returned without account data.
                    JournalVoucherSC mResultSC = FillJournalVoucherAccountDetails(vReader);
                    if (mResultSC != null)
                    {
                        mJournalVoucherSC.CACCOUNTNAME = mResultSC.CACCOUNTNAME;
                        mJournalVoucherSC.CGROUPCODE = mResultSC.CGROUPCODE;
                        mJournalVoucherSC.CDPACCOUNT = mResultSC.CDPACCOUNT;
                    }
                });

            }

            return mJournalVoucherSC;
        }
        #endregion //GetJournalVoucherData

        #region GetJournalVoucherOtherDetails

        /// <summary>
        /// Gets the Journalvoucher Other Details.
        /// </summary>
        /// <param name="vJournalVoucherSC">The Journalvoucher SC.</param>
        /// <returns>List&lt;JournalVoucherDetailsSC&gt;</returns>
        public List<JournalVoucherDetailsSC> GetJournalVoucherOtherDetails(JournalVoucherSC vJournalVoucherSC)
        {
            JournalVoucherDAL mJournalVoucherDAL = new JournalVoucherDAL(CurrUserObj);

            List<JournalVoucherDetailsSC> mJournalVoucherDetailsSC = null;

            // The entry lines come back as null, not an empty list, when the voucher has no lines.
            mJournalVoucherDAL.GetJournalVoucherOtherDetails(vJournalVoucherSC, delegate(DbDataReader vReader)
            {
                mJournalVoucherDetailsSC = FillJournalVoucherDetailsSC(vReader);
            });

            return mJournalVoucherDetailsSC;
        }
        #endregion //GetJournalVoucherOtherDetails
        #region GetJVSeriesSearchFilter
        /// <summary>
        /// Gets the JVSeriesSearchFilter  Details.
        /// </summary>
        /// <param name="vJournalVoucherSC">The Journalvoucher SC.</param>
        /// <returns>ServiceResponse</returns>
        public ServiceResponse GetJVSeriesSearchFilter(JournalVoucherSC vJournalVoucherSC)
        {
            ServiceResponse response = null;
            ListContainer SeriesSearch = new ListContainer();

            List<JVFilterSC> mJVFilterSC = null;

            JournalVoucherDAL mJournalVoucherDAL = new JournalVoucherDAL(CurrUserObj);

            // Search results are packed and serialized the same way as the screen details, as a
            // single list of series code, voucher number and date rows.
            mJournalVoucherDAL.GetJVSeriesSearchFilter(vJournalVoucherSC, delegate(DbDataReader vReader)
            {
                mJVFilterSC = FillJVSeriesSearch(vReader);
            });

            SeriesSearch.AddCollection(mJVFilterSC);
            response = BLLCompressor.Serialize(ref SeriesSearch);

            return response;
        }
        #endregion //GetJVSeriesSearchFilter
        #region SaveJournalVoucherDetails
        /// <summary>
        /// Saves the Journalvoucher Details.
        /// </summary>
        /// <param name="vJournalVoucherParam"></param>
        /// <returns>string</returns>
        public string SaveJournalVoucherDetails(JournalVoucherParam vJournalVoucherParam)
        {
            string response = null;

            // Every action other than "D" replaces FILENAME with the value returned by
            // UploadFileBLL.GenerateCSVFile before saving, while a delete passes FILENAME through
            // unchanged; the comparison is exact and case-sensitive, so "d" is not treated as a
            // delete.
            if (vJournalVoucherParam.UACT != "D")
                vJournalVoucherParam.FILENAME = UploadFileBLL.GenerateCSVFile(vJournalVoucherParam.FILENAME);
            JournalVoucherDAL mJournalVoucherDAL = new JournalVoucherDAL(CurrUserObj);
            // Whatever string the DAL returns is passed straight back to the caller.
            response = mJournalVoucherDAL.SaveJournalVoucherDetails(vJournalVoucherParam);

            return response;
        }

        #endregion //SaveJournalVoucherDetails

        #region FillSeriesSC
        /// <summary>
        /// Fill_s the series SC.
        /// </summary>
        /// <param name="vDbDataReader">The v db data reader.</param>
        /// <returns>List&lt;SeriesSC&gt;.</returns>
        private static List<SeriesSC> FillSeriesSC(DbDataReader vDbDataReader)
        {
            List<SeriesSC> mSeriesSC = null;

            // The no-rows check makes the result null rather than an empty list, and callers treat
            // null as "no series".
            if (!vDbDataReader.HasRows)
                return null;

            // Each row becomes a series entry with its code, description, DP id and firm number.
            mSeriesSC = (from DbDataRecord dr in vDbDataReader.AsParallel()
                         select new SeriesSC
                         {
                             CBCODE = ReaderHelper.GetString(dr, "CBCODE"),
                             CBDESC = ReaderHelper.GetString(dr, "CBDESC"),
                             NDPID = ReaderHelper.GetInt32(dr, "NDPID"),
                             NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER")
                         }).ToList();

            return mSeriesSC;
        }
        #endregion //FillSeriesSC

        #region FillJournalVoucherAccountDetails
        /// <summary>
        /// Fill_s the journal voucher SC.
        /// </summary>
        /// <param name="vDbDataReader">The v db data reader.</param>
        /// <returns>JournalVoucherSC.</returns>
        private static JournalVoucherSC FillJournalVoucherAccountDetails(DbDataReader vDbDataReader)
        {
            JournalVoucherSC mJournalVoucherSC = null;
            if (!vDbDataReader.HasRows)
                return null;

            // Maps the ledger row into a JournalVoucherSC through ReaderHelper.Single; only the
            // account, branch, group and DP account fields are filled.
            mJournalVoucherSC = ReaderHelper.Single<JournalVoucherSC>(vDbDataReader, (dr) => new JournalVoucherSC
            {
                CACCOUNTNAME = ReaderHelper.GetString(dr, "caccountname"),
                CBRANCHCODE = ReaderHelper.GetString(dr, "cbranchcode"),
                CBRANCHNAME = ReaderHelper.GetString(dr, "cbranchname"),
                CGROUPCODE = ReaderHelper.GetString(dr, "CGROUPCODE"),
                CDPACCOUNT = ReaderHelper.GetString(dr, "CDPACCOUNT")
            });
            return mJournalVoucherSC;

        }
        #endregion //FillJournalVoucherAccountDetails
        #region FillJournalVoucherSC
        /// <summary>
        /// Fill_s the journal voucher SC.
        /// </summary>
        /// <param name="vDbDataReader">The v db data reader.</param>
        /// <returns>JournalVoucherSC.</returns>
        private static JournalVoucherSC FillJournalVoucherSC(DbDataReader vDbDataReader)
        {
            JournalVoucherSC mJournalVoucherSC = null;
            if (!vDbDataReader.HasRows)
                return null;

            // The proposed voucher number is the series' last used number plus one (nlastseriesno
            // 41 gives NVOUCHERNO 42), and the voucher date is taken from the series date column.
            mJournalVoucherSC = ReaderHelper.Single<JournalVoucherSC>(vDbDataReader, (dr) => new JournalVoucherSC
            {
                CSERIESMONTH = ReaderHelper.GetString(dr, "cseriesmonth"),
                CSERIESTYPE = ReaderHelper.GetString(dr, "cseriestype"),
                CBRANCHCODE = ReaderHelper.GetString(dr, "cbranchcode"),
                CBRANCHNAME = ReaderHelper.GetString(dr, "cbranchname"),
                NVOUCHERNO = ReaderHelper.GetInt32(dr, "nlastseriesno") + 1,
                DVOUCHERDATE = ReaderHelper.GetDateTime(dr, "dseriesdate")
            });
            return mJournalVoucherSC;

        }
        #endregion //FillJournalVoucherSC
        #region FillJournalVoucherDetailsSC
        /// <summary>
        /// Fill_s the journal voucher details SC.
        /// </summary>
        /// <param name="vDbDataReader">The v db data reader.</param>
        /// <returns>List&lt;JournalVoucherDetailsSC&gt;.</returns>
        private static List<JournalVoucherDetailsSC> FillJournalVoucherDetailsSC(DbDataReader vDbDataReader)
        {
            List<JournalVoucherDetailsSC> mJournalVoucherSC = null;
            if (!vDbDataReader.HasRows)
                return null;

            // Both DJOURNALDATE and DJVDATE are read from the DJOURNALDATE column, and CDOCNUMBER
            // repeats the CJOURNALVOUCHER value, so each pair always holds the same value when
            // loaded.
            mJournalVoucherSC = (from DbDataRecord dr in vDbDataReader
                                 select new JournalVoucherDetailsSC
                                 {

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

                                 }).ToList();
            return mJournalVoucherSC;
        }
        #endregion //FillJournalVoucherDetailsSC
        #region FillBlockDateSC
        /// <summary>
        /// Fill_s the Branch SC.
        /// </summary>
        /// <param name="vDbDataReader">The v db data reader.</param>
        /// <returns>List&lt;JVBlockDateSC&gt;.</returns>
        private static List<JVBlockDateSC> FillBlockDateSC(DbDataReader vDbDataReader)
        {
            List<JVBlockDateSC> mBranchSC = null;

            if (!vDbDataReader.HasRows)
                return null;

            mBranchSC = (from DbDataRecord dr in vDbDataReader
                         select new JVBlockDateSC
                         {
                             // DJVDATE is read as a nullable date, so a block-date row may carry
                             // no date.
                             NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                             DJVDATE = ReaderHelper.GetNullableDateTime(dr, "DJVDATE"),
                         }).ToList();
            return mBranchSC;
        }
        #endregion //FillBlockDateSC
        #region FillJVSeriesSearch
        /// <summary>
        /// Fill_s the Branch SC.
        /// </summary>
        /// <param name="vDbDataReader">The v db data reader.</param>
        /// <returns>List&lt;JVFilterSC&gt;.</returns>
        private static List<JVFilterSC> FillJVSeriesSearch(DbDataReader vDbDataReader)
        {
            List<JVFilterSC> mBranchSC = null;

            if (!vDbDataReader.HasRows)
                return null;

            mBranchSC = (from DbDataRecord dr in vDbDataReader
                         select new JVFilterSC
                         {
                             // The search row's DVOUCHERDATE comes from the DJOURNALDATE column,
                             // not from a voucher date column.
                             CBCODE = ReaderHelper.GetString(dr, "CBCODE"),
                             NVOUCHERNO = ReaderHelper.GetInt32(dr, "NVOUCHERNO"),
                             DVOUCHERDATE = ReaderHelper.GetDateTime(dr, "DJOURNALDATE")
                         }).ToList();
            return mBranchSC;
        }
        #endregion //FillJVSeriesSearch
    }
}
