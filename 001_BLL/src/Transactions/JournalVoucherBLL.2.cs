/*
 * Serves the journal voucher screens for the current user. It loads series and narrations, builds
 * the header for the next voucher in a series along with its ledger account, lists voucher lines,
 * searches vouchers by series, and saves vouchers. Every read creates a JournalVoucherDAL with the
 * stored user and passes a callback that maps the reader through private static Fill helpers;
 * multi-set reads call NextResult between sets in a fixed order. Some results are serialized into
 * a ServiceResponse via ListContainer and BLLCompressor, while others are returned as model
 * objects. Fill helpers return null, not empty lists, when a set has no rows.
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
using BLL.Masters;
using BelmeRa.Model.Transactions;
using BelmeRa.Model.Masters;
using BelmeRa.Model;

namespace BLL.Transactions
{
    /// <summary>
    /// Keeps no state apart from the current user; each call builds its own DAL from that user.
    /// </summary>
    public sealed class JournalVoucherBLL
    {
        #region Property

        /// <summary>
        /// The user handed to every JournalVoucherDAL this class creates; it is set once by the
        /// constructor.
        /// </summary>
        private BelmeRa.Model.Authentication.UserSC CurrUserObj { get; set; }

        #endregion

        #region Constructor

        public JournalVoucherBLL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Reads three result sets in order: series, narrations, then block dates. The container
        /// holds two entries, with series at index 0 and narrations at index 1.
        /// </summary>
        public ServiceResponse GetJournalVoucherDetails(JournalVoucherSC vJournalVoucherSC)
        {
            ServiceResponse vServiceResponse = null;
            ListContainer vListContainer = new ListContainer();
            List<SeriesSC> mSeriesSC = null;
            List<NarrationMasterSC> mNarrationMasterSC = null;
            List<JVBlockDateSC> mBlockDateSC = null;

            var objJournalVoucherDAL = new JournalVoucherDAL(CurrUserObj);

            objJournalVoucherDAL.GetJournalVoucherDetails(vJournalVoucherSC,
                                vReader =>
                                {
                                    mSeriesSC = FillSeriesSC(vReader);
                                    vReader.NextResult();

                                    // Narration rows are mapped by the public helper on
                                    // NarrationMasterBLL, so this screen shares that column
                                    // mapping. The helper must leave the reader on this set for
                                    // the NextResult below to reach the block dates.
                                    mNarrationMasterSC = NarrationMasterBLL.FillNarrationMasterSC(vReader);
                                    vReader.NextResult();

                                    mBlockDateSC = FillBlockDateSC(vReader);
                                });
            vListContainer.AddCollection(new object[] { mSeriesSC, mNarrationMasterSC});
            vServiceResponse = BLLCompressor.Serialize(ref vListContainer);

            return vServiceResponse;
        }

        /// <summary>
        /// Loads in two steps: first the series header for the request, then, only if that returned
        /// a row, the ledger account for the request's firm and the header's branch. Account name,
        /// group code and DP account from the second read are copied onto the header, while its
        /// branch and series fields stay as the first read set them. Returns null when the first
        /// read finds no rows, and in that case the ledger query is never run.
        /// </summary>
        public JournalVoucherSC GetJournalVoucherData(JournalVoucherSC vJournalVoucherSC)
        {
            JournalVoucherSC mJournalVoucherSC = null;
            var objJournalVoucherDAL = new JournalVoucherDAL(CurrUserObj);
            objJournalVoucherDAL.GetJournalVoucherData(vJournalVoucherSC,
                                                vReader =>
                                                {
                                                    mJournalVoucherSC = FillJournalVoucherSC(vReader);
                                                });
            if (mJournalVoucherSC != null)
            {
                // The firm number comes from the request but the branch code comes from the loaded
                // header, so the ledger lookup follows the series' branch.
                objJournalVoucherDAL.GetLedgerData(vJournalVoucherSC.NFIRMNUMBER, mJournalVoucherSC.CBRANCHCODE,
                                                    vReader =>
                                                    {
                                                        var journalVoucherSC = FillJournalVoucherAccountDetails(vReader);
                                                        // When the ledger set is empty, the three account
                                                        // fields on the header are left untouched.
                                                        if (journalVoucherSC != null)
                                                        {
                                                            mJournalVoucherSC.CACCOUNTNAME = journalVoucherSC.CACCOUNTNAME;
                                                            mJournalVoucherSC.CGROUPCODE = journalVoucherSC.CGROUPCODE;
                                                            mJournalVoucherSC.CDPACCOUNT = journalVoucherSC.CDPACCOUNT;
                                                        }
                                                    });
            }
            return mJournalVoucherSC;
        }

        /// <summary>
        /// Returns the voucher's line items as a plain list, or null when there are no rows;
        /// nothing is serialized here.
        /// </summary>
        public List<JournalVoucherDetailsSC> GetJournalVoucherOtherDetails(JournalVoucherSC vJournalVoucherSC)
        {
            List<JournalVoucherDetailsSC> mJournalVoucherDetailsSC = null;
            var objJournalVoucherDAL = new JournalVoucherDAL(CurrUserObj);
            objJournalVoucherDAL.GetJournalVoucherOtherDetails(vJournalVoucherSC,
                                                                vReader =>
                                                                {
                                                                    mJournalVoucherDetailsSC = FillJournalVoucherDetailsSC(vReader);
                                                                });
            return mJournalVoucherDetailsSC;
        }

        /// <summary>
        /// Returns the search results for the JV series filter as the only entry of a serialized
        /// container; that entry is null when nothing matches.
        /// </summary>
        public ServiceResponse GetJVSeriesSearchFilter(JournalVoucherSC vJournalVoucherSC)
        {
            ServiceResponse vServiceResponse = null;
            ListContainer vListContainer = new ListContainer();
            List<JVFilterSC> mJVFilterSC = null;

            var objJournalVoucherDAL = new JournalVoucherDAL(CurrUserObj);

            objJournalVoucherDAL.GetJVSeriesSearchFilter(vJournalVoucherSC,vReader =>
                                                                {
                                                                    mJVFilterSC = FillJVSeriesSearch(vReader);
                                                                });
            vListContainer.AddCollection(new object[] { mJVFilterSC });
            vServiceResponse = BLLCompressor.Serialize(ref vListContainer);

            return vServiceResponse;
        }

        /// <summary>
        /// Unless UACT is exactly "D", FILENAME is replaced by whatever
        /// UploadFileBLL.GenerateCSVFile returns for it before the DAL save. A null UACT or any
        /// other code also takes that path, while on "D" the file name reaches the DAL unchanged.
        /// The DAL's message is returned as is.
        /// </summary>
        public string SaveJournalVoucherDetails(JournalVoucherParam vJournalVoucherParam)
        {
            string vMessage = null;

            if (vJournalVoucherParam.UACT != "D")
                vJournalVoucherParam.FILENAME = UploadFileBLL.GenerateCSVFile(vJournalVoucherParam.FILENAME);

            var objJournalVoucherDAL = new JournalVoucherDAL(CurrUserObj);
            vMessage = objJournalVoucherDAL.SaveJournalVoucherDetails(vJournalVoucherParam);
            return vMessage;
        }
        #endregion

        #region Private Method

        /// <summary>
        /// AsOrdered keeps the reader's row order in this parallel pipeline, so the series list
        /// comes back in the database's order.
        /// </summary>
        private static List<SeriesSC> FillSeriesSC(DbDataReader vDbDataReader)
        {
            List<SeriesSC> mSeriesSC = null;
            // An empty set returns null before the parallel query is built.
            if (!vDbDataReader.HasRows)
                return null;
            mSeriesSC = vDbDataReader.Cast<DbDataRecord>().AsParallel().AsOrdered()
                                                    .Select(dr => new SeriesSC
                                                    {
                                                        CBCODE = ReaderHelper.GetString(dr, "CBCODE"),
                                                        CBDESC = ReaderHelper.GetString(dr, "CBDESC"),
                                                        NDPID = ReaderHelper.GetInt64(dr, "NDPID"),
                                                        NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER")
                                                    }).ToList();
            return mSeriesSC;
        }

        /// <summary>
        /// Maps a ledger account lookup into a JournalVoucherSC via the reader's Single helper.
        /// Five fields are filled, and GetJournalVoucherData copies three of them onto its header.
        /// </summary>
        private static JournalVoucherSC FillJournalVoucherAccountDetails(DbDataReader vDbDataReader)
        {
            JournalVoucherSC mJournalVoucherSC = null;
            if (!vDbDataReader.HasRows)
                return null;
            mJournalVoucherSC = vDbDataReader.Single(dr => new JournalVoucherSC
            {
                CACCOUNTNAME = ReaderHelper.GetString(dr,"caccountname"),
                CBRANCHCODE = ReaderHelper.GetString(dr,"cbranchcode"),
                CBRANCHNAME = ReaderHelper.GetString(dr,"cbranchname"),
                CGROUPCODE = ReaderHelper.GetString(dr,"CGROUPCODE"),
                CDPACCOUNT = ReaderHelper.GetString(dr,"CDPACCOUNT")
            });
            return mJournalVoucherSC;
        }

        /// <summary>
        /// Builds the header for the next voucher in a series. NVOUCHERNO is the stored last number
        /// plus one: for example, an nlastseriesno of 41 gives voucher 42. DVOUCHERDATE takes the
        /// series date. Returns null on an empty set.
        /// </summary>
        private static JournalVoucherSC FillJournalVoucherSC(DbDataReader vDbDataReader)
        {
            JournalVoucherSC mJournalVoucherSC = null;
            if (!vDbDataReader.HasRows)
                return null;
            mJournalVoucherSC = vDbDataReader.Single(dr => new JournalVoucherSC
            {
                CSERIESMONTH = ReaderHelper.GetString(dr,"cseriesmonth"),
                CSERIESTYPE = ReaderHelper.GetString(dr,"cseriestype"),
                CBRANCHCODE = ReaderHelper.GetString(dr,"cbranchcode"),
                CBRANCHNAME = ReaderHelper.GetString(dr, "cbranchname"),
                NVOUCHERNO = ReaderHelper.GetInt64(dr, "nlastseriesno") + 1,
                DVOUCHERDATE = ReaderHelper.GetDateTime(dr, "dseriesdate")
            });
            return mJournalVoucherSC;
        }

        /// <summary>
        /// Maps voucher lines, where some columns feed two properties. DJOURNALDATE fills both
        /// DJOURNALDATE and DJVDATE, and CJOURNALVOUCHER fills both CJOURNALVOUCHER and CDOCNUMBER.
        /// Returns null on an empty set.
        /// </summary>
        private static List<JournalVoucherDetailsSC> FillJournalVoucherDetailsSC(DbDataReader vDbDataReader)
        {
            List<JournalVoucherDetailsSC> mJournalVoucherDetailsSC = null;
            if (!vDbDataReader.HasRows)
                return null;
            mJournalVoucherDetailsSC = vDbDataReader.Cast<DbDataRecord>()
                                                    .Select(dr => new JournalVoucherDetailsSC
                                                    {
                                                        CACCOUNTCODE = ReaderHelper.GetString(dr,"CACCOUNTCODE"),
                                                        CACCOUNTNAME = ReaderHelper.GetString(dr,"CACCOUNTNAME"),
                                                        CBRANCHCODE = ReaderHelper.GetString(dr,"cbranchcode"),
                                                        CBRANCHNAME = ReaderHelper.GetString(dr,"CBRANCHNAME"),
                                                        CGROUPCODE = ReaderHelper.GetString(dr,"CGROUPCODE"),
                                                        CJOURNALDEBITCREDIT = ReaderHelper.GetString(dr,"CJOURNALDEBITCREDIT"),
                                                        CJOURNALDESCRIPTION = ReaderHelper.GetString(dr,"CJOURNALDESCRIPTION"),
                                                        CJOURNALVOUCHER = ReaderHelper.GetString(dr,"CJOURNALVOUCHER"),
                                                        DJOURNALDATE = ReaderHelper.GetDateTime(dr,"DJOURNALDATE"),
                                                        DJVDATE = ReaderHelper.GetDateTime(dr,"DJOURNALDATE"),
                                                        NENTRYCODE = ReaderHelper.GetInt32(dr,"NENTRYCODE"),
                                                        NJOURNALCREDIT = ReaderHelper.GetDouble(dr,"NJOURNALCREDIT"),
                                                        NJOURNALDEBIT = ReaderHelper.GetDouble(dr,"NJOURNALDEBIT"),
                                                        NJOURNALORDER = ReaderHelper.GetInt32(dr,"NJOURNALORDER"),
                                                        CDOCNUMBER = ReaderHelper.GetString(dr, "CJOURNALVOUCHER"),
                                                        cALLOWINVNo = ReaderHelper.GetString(dr, "cALLOWINVNo"),
                                                        NINVOICENUMBER = ReaderHelper.GetInt64(dr,"NINVOICENUMBER"),
                                                        CDPACCOUNT = ReaderHelper.GetString(dr, "CDPACCOUNT"),
                                                        DINVOICEDATE = ReaderHelper.GetDateTime(dr, "DINVOICEDATE"),
                                                        CINVOICENUMBER = ReaderHelper.GetString(dr, "CINVOICENUMBER")
                                                    }).ToList();
            return mJournalVoucherDetailsSC;
        }

        /// <summary>
        /// Maps block dates per firm. DJVDATE is read with the nullable helper, unlike the other
        /// dates in this class, so a row can arrive without a date.
        /// </summary>
        private static List<JVBlockDateSC> FillBlockDateSC(DbDataReader vDbDataReader)
        {
            List<JVBlockDateSC> mJVBlockDateSC = null;
            if (!vDbDataReader.HasRows)
                return null;
            mJVBlockDateSC = vDbDataReader.Cast<DbDataRecord>()
                                                    .Select(dr => new JVBlockDateSC
                                                    {
                                                        NFIRMNUMBER = ReaderHelper.GetInt32(dr,"NFIRMNUMBER"),
                                                        DJVDATE = ReaderHelper.GetNullableDateTime(dr,"DJVDATE")
                                                    }).ToList();
            return mJVBlockDateSC;
        }

        /// <summary>
        /// Maps search hits carrying the series code, the voucher number and the journal date (as
        /// DVOUCHERDATE). The voucher number is read as Int32 here, while FillJournalVoucherSC
        /// computes it from an Int64. Returns null when nothing matches.
        /// </summary>
        private static List<JVFilterSC> FillJVSeriesSearch(DbDataReader vDbDataReader)
        {
            List<JVFilterSC> mJVFilterSC = null;
            if (!vDbDataReader.HasRows)
                return null;
            mJVFilterSC = vDbDataReader.Cast<DbDataRecord>().Select(
                                                        dr => new JVFilterSC
                                                        {
                                                            CBCODE = ReaderHelper.GetString(dr, "CBCODE"),
                                                            NVOUCHERNO = ReaderHelper.GetInt32(dr, "NVOUCHERNO"),
                                                            DVOUCHERDATE = ReaderHelper.GetDateTime(dr, "DJOURNALDATE")
                                                        }).ToList();
            return mJVFilterSC;
        }

        #endregion
    }
}
