/*
 * Backs the transfer of financial entries to LD. Read methods gather series codes, name lists, JV
 * dates, offset accounts and multi-branch checks from a FinancialTransferToLDDAL. Save methods
 * post debit, individual-JV debit and credit transfers and return per-client status rows. Each
 * public method builds a DAL with the user given at construction and passes it a callback that
 * reads result sets strictly in sequence through private Fill helpers. It then places the version
 * or message list and the filled collections into a ListContainer that BLLCompressor.Serialize
 * turns into the ServiceResponse. Each private Fill helper returns null when its result set has no
 * rows, so some read methods swap null for an empty object before packing.
 */
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Utilities;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using ComboBoxSource = BelmeRa.Model.ComboBoxSource;

namespace BLL.Utilities
{
    public sealed class FinancialTransferToLDBLL
    {
        /// <summary>
        /// Kept from the constructor and passed to each FinancialTransferToLDDAL created below.
        /// </summary>
        private UserSC CurrUserObj { get; set; }
        public FinancialTransferToLDBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Takes the firm number as an int and the financial year as a string, the reverse of
        /// getTransferToLDDetails. It returns a container of seven items: version list, series
        /// combo source, name list, JV dates, CDSL offsets, multi-branch details and multi-branch
        /// SYS check rows.
        /// </summary>
        public ServiceResponse getTransferToCDSLDetails(int infirmnumber, string icseriestag, string icfinancialyear)
        {
            List<string> mVersiondet = new List<string>();
            List<TransfertoCDSLnamastSC> mnamast = null;
            List<TransfertoCDSLlockdetails> mlockdetails = null;
            List<TranferofCDSLOffsetSC> mcdsloffset = null;
            List<MultiBranchChangeDetailsSC> mListMultiBranchChangeDetails = null;
            List<MultiBranchSYSCheckSC> mlistSYSCheck = null;

            // The callback overwrites this empty ComboBoxSource with whatever FillComboBoxSource
            // returns; there is no null fallback here as there is in getTransferToLDDetails.
            BelmeRa.Model.ComboBoxSource micseriestag = new ComboBoxSource();

            DAL.Utilities.FinancialTransferToLDDAL mtransferToCDSl = null;
            BelmeRa.Model.ServiceResponse mlstResponse = null;
            BelmeRa.Model.ListContainer mTeleMarketingListContainer = null;

            mtransferToCDSl = new DAL.Utilities.FinancialTransferToLDDAL(CurrUserObj);
            mTeleMarketingListContainer = new ListContainer();



            // Result sets are read in a fixed order with one NextResult between each: series
            // codes, names, JV dates, offset accounts, multi-branch details, then the SYS check. A
            // set added or dropped on the DAL side misaligns every later read.
            mVersiondet = mtransferToCDSl.GetTransferTOCDSLDetails(infirmnumber, icseriestag, icfinancialyear,
                vReader =>
                {

                    #region ------------ From First Reader : micseriestag
                    // cbcode is passed for both of the first two column arguments, and
                    // nlastseriesno as the third.
                    micseriestag = BLLHelper.FillComboBoxSource(vReader, "cbcode", "cbcode", "nlastseriesno");
                    vReader.NextResult();
                    #endregion

                    #region ------------ From second Reader : mnamast
                    mnamast = Fillnamast(vReader);
                    vReader.NextResult();
                    #endregion

                    #region ------------ From third Reader : Jv date Check
                    mlockdetails = FillJVDate(vReader);
                    vReader.NextResult();
                    #endregion

                    #region ------------ From Fourth Reader : mcdsloffset
                    mcdsloffset = FillCDSLOffset(vReader);
                    vReader.NextResult();
                    #endregion

                    mListMultiBranchChangeDetails = FillMultiBranch(vReader);
                    vReader.NextResult();
                    // This is the last set read, so no NextResult follows it.
                    mlistSYSCheck = mFillMultiBranchSYSCheck(vReader);
                }
                );


            // Each value's index in this array is its index in the container; the version list
            // sits at index 0, ahead of the six collections read in the callback.
            mTeleMarketingListContainer.AddCollection(new object[] { mVersiondet, micseriestag, mnamast, mlockdetails, mcdsloffset, mListMultiBranchChangeDetails, mlistSYSCheck });

            mlstResponse = BLLCompressor.Serialize(ref mTeleMarketingListContainer);
            return mlstResponse;
        }


        /// <summary>
        /// The firm number arrives as a string and the financial year as an int. The container
        /// holds three items: series combo source, code combo source and LD offset list.
        /// </summary>
        public ServiceResponse getTransferToLDDetails(string icfirmnumber, string icseriestag, int infinancialyear)
        {
            List<FinancialTransferToLDSC> mFinancialTransferToLDSC = null;
            DAL.Utilities.FinancialTransferToLDDAL mTransferToLDDAL = null;
            BelmeRa.Model.ServiceResponse mlstResponse = null;
            BelmeRa.Model.ListContainer mListContainer = null;
            List<TransferofLDOffsetSC> mldoffset = null;

            BelmeRa.Model.ComboBoxSource mseries = new ComboBoxSource();
            BelmeRa.Model.ComboBoxSource mexcode = new ComboBoxSource();


            mTransferToLDDAL = new DAL.Utilities.FinancialTransferToLDDAL(CurrUserObj);
            mListContainer = new ListContainer();

            mTransferToLDDAL.GetTransferToLDdetails(icfirmnumber, icseriestag, infinancialyear,
                 vReader =>
                 {

                     #region ------------ From First Reader : mseries
                     mseries = BLLHelper.FillComboBoxSource(vReader, "seriescode", "seriescode", "lastseriesno");
                     // A null combo source becomes an empty ComboBoxSource, so index 0 of the
                     // container is never null; mexcode below gets no such fallback.
                     if (mseries == null)
                         mseries = new ComboBoxSource();
                     vReader.NextResult();
                     #endregion

                     #region ------------ From second Reader : mexcode
                     // This overload takes code1 and code2 as the two column names plus a false
                     // flag in place of a third column name.
                     mexcode = BLLHelper.FillComboBoxSource(vReader, "code1", "code2", false);
                     vReader.NextResult();
                     #endregion

                     #region ------------ From third Reader : mldoffset
                     // Third and last set; a null from FillLDOffset is stored as is.
                     mldoffset = FillLDOffset(vReader);
                     #endregion
                 }

                );

            mListContainer.AddCollection(new object[] { mseries, mexcode, mldoffset });

            mlstResponse = BLLCompressor.Serialize(ref mListContainer);
            return mlstResponse;
        }
        /// <summary>
        /// Reads two result sets into two FinancialTransferToLDSC lists, the first through
        /// FillCDSLJVNoDetails and the second through FillLDJVNoDetails, and packs them in that
        /// order. Null results are swapped for empty lists, so the container always holds two
        /// lists.
        /// </summary>
        public ServiceResponse GetJVDetails(int vNFirmNumber, string vCLDFirmNumber, string vCCDSLJVSeries, string vCLDJVSeries, string vCCDSLFinYear, int vNLDFinYear)
        {
            BelmeRa.Model.ServiceResponse mlstResponse = null;
            DAL.Utilities.FinancialTransferToLDDAL mTransferToLDDAL = null;
            List<FinancialTransferToLDSC> mCDSLFinTransferToLDSC = null;
            List<FinancialTransferToLDSC> mLDFinTransferToLDSC = null;
            BelmeRa.Model.ListContainer mListContainer = null;

            mListContainer = new ListContainer();
            mTransferToLDDAL = new DAL.Utilities.FinancialTransferToLDDAL(CurrUserObj);

            mTransferToLDDAL.GetJVDetails(vNFirmNumber, vCLDFirmNumber, vCCDSLJVSeries, vCLDJVSeries, vCCDSLFinYear, vNLDFinYear,
                 vReader =>
                 {

                     #region ------------ From First Reader : mCDSLFinTransferToLDSC
                     mCDSLFinTransferToLDSC = FillCDSLJVNoDetails(vReader);
                     // Replacing null keeps index 0 a list even when the first set has no rows.
                     if (mCDSLFinTransferToLDSC == null)
                         mCDSLFinTransferToLDSC = new List<FinancialTransferToLDSC>();
                     vReader.NextResult();
                     #endregion

                     #region ------------ From Second Reader : mLDFinTransferToLDSC
                     // Second and last set; no NextResult follows, and a null here also becomes an
                     // empty list.
                     mLDFinTransferToLDSC = FillLDJVNoDetails(vReader);
                     if (mLDFinTransferToLDSC == null)
                         mLDFinTransferToLDSC = new List<FinancialTransferToLDSC>();
                     #endregion


                 }

                );
            mListContainer.AddCollection(new object[] { mCDSLFinTransferToLDSC, mLDFinTransferToLDSC });
            mlstResponse = BLLCompressor.Serialize(ref mListContainer);
            return mlstResponse;
        }
        /// <summary>
        /// NDPID is read as a 64-bit value and NFIRMNUMBER as 32-bit. NLASTSERIESNO is read through
        /// GetString into LASTNUMBER, so the last series number travels as text.
        /// </summary>
        private static List<FinancialTransferToLDSC> FillCDSLJVNoDetails(DbDataReader vDbDataReader)
        {
            List<FinancialTransferToLDSC> mqueryresult = null;

            if (!vDbDataReader.HasRows)
                return mqueryresult;
            mqueryresult = vDbDataReader.Cast<DbDataRecord>().Select(dr =>
                new FinancialTransferToLDSC
                {
                    CBCODE = ReaderHelper.GetString(dr, "CBCODE"),
                    CBDESC = ReaderHelper.GetString(dr, "CBDESC"),
                    NDPID = ReaderHelper.GetInt64(dr, "NDPID"),
                    NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                    LASTNUMBER = ReaderHelper.GetString(dr, "NLASTSERIESNO")
                }).ToList();

            return mqueryresult;
        }
        /// <summary>
        /// Fills only SERIESDESC, SERIESCODE and LDLASTNUMBER of the shared FinancialTransferToLDSC
        /// type; its other fields stay at their defaults. LASTSERIESNO is read as a string here
        /// too.
        /// </summary>
        private static List<FinancialTransferToLDSC> FillLDJVNoDetails(DbDataReader vDbDataReader)
        {
            List<FinancialTransferToLDSC> mqueryresult = null;

            if (!vDbDataReader.HasRows)
                return mqueryresult;
            mqueryresult = vDbDataReader.Cast<DbDataRecord>().Select(dr =>
                new FinancialTransferToLDSC
                {
                    SERIESDESC = ReaderHelper.GetString(dr, "SERIESDESC"),
                    SERIESCODE = ReaderHelper.GetString(dr, "SERIESCODE"),
                    LDLASTNUMBER = ReaderHelper.GetString(dr, "LASTSERIESNO"),
                }).ToList();

            return mqueryresult;
        }


        /// <summary>
        /// The DAL returns the message list, and the callback turns the first result set into
        /// per-client rows of BO id, name, remarks and status. The message list is added first and
        /// the rows second; the rows are null when the set is empty.
        /// </summary>
        public ServiceResponse SaveDebitFinancialTransferToLD(FinancialTransferToLDSC vFinancialTransferToLDSC)
        {
            List<string> mMsgNo = new List<string>();
            BelmeRa.Model.ServiceResponse mlstResponse = null;
            List<FinancialTransferToLDSC> fillgrid = null;
            BelmeRa.Model.ListContainer mListContainer = null;

            mListContainer = new ListContainer();
            DAL.Utilities.FinancialTransferToLDDAL mSaveDebitFinancialTransferToLD = new DAL.Utilities.FinancialTransferToLDDAL(CurrUserObj);

            mMsgNo = mSaveDebitFinancialTransferToLD.SaveDebitFinancialTransferToLD(vFinancialTransferToLDSC,
                vReader =>
                {
                    #region fillgrid
                    fillgrid = FillGrid(vReader);

                    // This moves past the grid set; nothing after it is read.
                    vReader.NextResult();
                    #endregion
                });
            mListContainer.Add(mMsgNo);
            mListContainer.Add(fillgrid);
            mlstResponse = BLLCompressor.Serialize(ref mListContainer);
            return mlstResponse;

        }

        /// <summary>
        /// Same flow and container layout as SaveDebitFinancialTransferToLD, but it calls the DAL's
        /// individual-JV save instead.
        /// </summary>
        public ServiceResponse SaveDebitFinancialTransferToLDJVIndividual(FinancialTransferToLDSC vFinancialTransferToLDSC)
        {
            List<string> mMsgNo = new List<string>();
            List<FinancialTransferToLDSC> fillgrid = null;

            BelmeRa.Model.ServiceResponse mlstResponse = null;
            BelmeRa.Model.ListContainer mListContainer = null;
            DAL.Utilities.FinancialTransferToLDDAL mSaveDebitFinancialTransferToLD = null;

            mSaveDebitFinancialTransferToLD = new DAL.Utilities.FinancialTransferToLDDAL(CurrUserObj);
            mListContainer = new ListContainer();

            mMsgNo = mSaveDebitFinancialTransferToLD.SaveDebitFinancialTransferToLDJVIndividual(vFinancialTransferToLDSC,
                vReader =>
                {
                    #region fillgrid
                    fillgrid = FillGrid(vReader);
                    vReader.NextResult();
                    #endregion
                });
            mListContainer.Add(mMsgNo);
            mListContainer.Add(fillgrid);
            mlstResponse = BLLCompressor.Serialize(ref mListContainer);
            return mlstResponse;

        }

        /// <summary>
        /// Same container layout as the debit saves, with rows read through FillGridForCredit and
        /// no NextResult after them.
        /// </summary>
        public ServiceResponse SaveCreditFinancialTransferToLD(FinancialTransferToLDSC vFinancialTransferToLDSC)
        {
            List<string> mMsgNo = new List<string>();
            List<FinancialTransferToLDSC> mfillgridforCredit = null;
            BelmeRa.Model.ServiceResponse mlstResponse = null;
            BelmeRa.Model.ListContainer mListContainer = null;
            DAL.Utilities.FinancialTransferToLDDAL mSaveCreditFinancialTransferToLD = null;

            mSaveCreditFinancialTransferToLD = new DAL.Utilities.FinancialTransferToLDDAL(CurrUserObj);
            mListContainer = new ListContainer();

            mMsgNo = mSaveCreditFinancialTransferToLD.SaveCreditFinancialTransferToLD(vFinancialTransferToLDSC,
                vReader =>
                {
                    #region ------------ From First Reader : mfillgridforCredit
                    mfillgridforCredit = FillGridForCredit(vReader);

                    #endregion
                });
            mListContainer.Add(mMsgNo);
            mListContainer.Add(mfillgridforCredit);
            mlstResponse = BLLCompressor.Serialize(ref mListContainer);
            return mlstResponse;

        }


        /// <summary>
        /// Maps cnacode and cnadesc into one entry per row; null when the set has no rows.
        /// </summary>
        private static List<TransfertoCDSLnamastSC> Fillnamast(DbDataReader vDbDataReader)
        {
            List<TransfertoCDSLnamastSC> mqueryresult = null;

            if (!vDbDataReader.HasRows)
                return mqueryresult;
            mqueryresult = vDbDataReader.Cast<DbDataRecord>().Select(dr =>
                new TransfertoCDSLnamastSC
                {
                    CNACODE = ReaderHelper.GetString(dr, "cnacode"),
                    CNADESC = ReaderHelper.GetString(dr, "cnadesc"),
                }).ToList();

            return mqueryresult;
        }
        /// <summary>
        /// nfirmnumber is read as a 16-bit integer and djvdate as a DateTime into IJVDATE. Two rows
        /// give two entries; none gives null.
        /// </summary>
        private static List<TransfertoCDSLlockdetails> FillJVDate(DbDataReader vDbDataReader)
        {
            List<TransfertoCDSLlockdetails> mqueryresult = null;

            if (!vDbDataReader.HasRows)
                return mqueryresult;
            mqueryresult = vDbDataReader.Cast<DbDataRecord>().Select(dr =>
                new TransfertoCDSLlockdetails
                {
                    NFIRMNUMBER = ReaderHelper.GetInt16(dr, "nfirmnumber"),
                    IJVDATE = ReaderHelper.GetDateTime(dr, "djvdate"),
                }).ToList();

            return mqueryresult;
        }
        /// <summary>
        /// Account code and name go into the CDSL-prefixed fields, and the firm number is read as a
        /// 16-bit value.
        /// </summary>
        private static List<TranferofCDSLOffsetSC> FillCDSLOffset(DbDataReader vDbDataReader)
        {
            List<TranferofCDSLOffsetSC> mqueryresult = null;

            if (!vDbDataReader.HasRows)
                return mqueryresult;
            mqueryresult = vDbDataReader.Cast<DbDataRecord>().Select(dr =>
                new TranferofCDSLOffsetSC
                {
                    CDSLCACCCODE = ReaderHelper.GetString(dr, "caccountcode"),
                    CDSLCACCNAME = ReaderHelper.GetString(dr, "caccountname"),
                    NFIRMNUMBER = ReaderHelper.GetInt16(dr, "NFIRMNUMBER")
                }).ToList();

            return mqueryresult;
        }
        /// <summary>
        /// The LD firm number is kept as a string from the firmnumber column, and OWNCODE comes
        /// from the oowncode column.
        /// </summary>
        private static List<TransferofLDOffsetSC> FillLDOffset(DbDataReader vDbDataReader)
        {
            List<TransferofLDOffsetSC> mqueryresult = null;

            if (!vDbDataReader.HasRows)
                return mqueryresult;
            mqueryresult = vDbDataReader.Cast<DbDataRecord>().Select(dr =>
                new TransferofLDOffsetSC
                {
                    LDFIRMNUMBER = ReaderHelper.GetString(dr, "firmnumber"),
                    OWNCODE = ReaderHelper.GetString(dr, "oowncode"),
                    FIBSACCT = ReaderHelper.GetString(dr, "fibsacct")
                }).ToList();

            return mqueryresult;
        }

        /// <summary>
        /// Reads the same four columns as FillGridForCredit; the two differ only in which save
        /// methods call them.
        /// </summary>
        private static List<FinancialTransferToLDSC> FillGrid(DbDataReader vDbDataReader)
        {
            List<FinancialTransferToLDSC> mlistqueryresult = null;

            if (!vDbDataReader.HasRows)
                return mlistqueryresult;
            mlistqueryresult = vDbDataReader.Cast<DbDataRecord>().Select(dr =>
                new FinancialTransferToLDSC
                {
                    CCLIENTBOID = ReaderHelper.GetString(dr, "cclientboid"),
                    CCLIENTNAME = ReaderHelper.GetString(dr, "cclientname"),
                    CREMARKS = ReaderHelper.GetString(dr, "cremarks"),
                    CSTATUS = ReaderHelper.GetString(dr, "cstatus"),
                }).ToList();

            return mlistqueryresult;
        }
        private static List<FinancialTransferToLDSC> FillGridForCredit(DbDataReader vDbDataReader)
        {
            List<FinancialTransferToLDSC> mlistqueryresult = null;

            if (!vDbDataReader.HasRows)
                return mlistqueryresult;
            mlistqueryresult = vDbDataReader.Cast<DbDataRecord>().Select(dr =>
                new FinancialTransferToLDSC
                {
                    CCLIENTBOID = ReaderHelper.GetString(dr, "cclientboid"),
                    CCLIENTNAME = ReaderHelper.GetString(dr, "cclientname"),
                    CREMARKS = ReaderHelper.GetString(dr, "cremarks"),
                    CSTATUS = ReaderHelper.GetString(dr, "cstatus"),
                }).ToList();

            return mlistqueryresult;
        }

        /// <summary>
        /// Unlike the multi-branch reader in ExportOpeningBalanceBLL, this one also reads
        /// NFIRMNUMBER as a 32-bit value. CACCOUNTNAME still comes from the CCLIENTNAME column.
        /// </summary>
        private static List<MultiBranchChangeDetailsSC> FillMultiBranch(DbDataReader vDbDataReader)
        {
            List<MultiBranchChangeDetailsSC> mlistqueryresult = null;
            if (!vDbDataReader.HasRows)
                return mlistqueryresult;
            mlistqueryresult = vDbDataReader.Cast<DbDataRecord>().Select(dr =>
                new MultiBranchChangeDetailsSC
                {
                    NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                    CBRANCHCODE = ReaderHelper.GetString(dr, "CBRANCHCODE"),
                    CACCOUNTCODE = ReaderHelper.GetString(dr, "CACCOUNTCODE"),
                    CACCOUNTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                    NDEBITAMT = ReaderHelper.GetDouble(dr, "NLEDGERDEBITAMT"),
                    NCREDITAMT = ReaderHelper.GetDouble(dr, "NLEDGERCREDITAMT")

                }).ToList();
            return mlistqueryresult;
        }

        /// <summary>
        /// Keeps only the firm number and account code of each row; null when the set has no rows.
        /// </summary>
        private static List<MultiBranchSYSCheckSC> mFillMultiBranchSYSCheck(DbDataReader vDbDataReader)
        {
            List<MultiBranchSYSCheckSC> mlistqueryresult = null;
            if (!vDbDataReader.HasRows)
                return mlistqueryresult;
            mlistqueryresult = vDbDataReader.Cast<DbDataRecord>().Select(dr =>
                new MultiBranchSYSCheckSC
                {
                    NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                    CACCOUNTCODE = ReaderHelper.GetString(dr, "CACCOUNTCODE"),

                }).ToList();
            return mlistqueryresult;
        }



    }
}
