/*
 * Business layer for billing-file imports and bill comparisons. Each public method builds a new
 * BillTransactionComparisonDAL with the stored user, lets it run the query, and gets a
 * DbDataReader back in a callback. Inside that callback the static Fill methods each turn one
 * result set into a typed list, and NextResult moves between sets in a fixed order that must match
 * what the DAL query returns. The lists are packed into a ListContainer, or sent alone, and passed
 * through BLLCompressor.Serialize to form the ServiceResponse. The CFILECODE value "StampDuty"
 * switches both the expected result-set layout and the column mapping.
 */
using System;
using System.Collections.Generic;
using BelmeRa.DAL.File;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Import;
using System.Linq;
using System.Data.Common;
using static DAL.DALBase;

namespace BLL.File
{
    /// <summary>
    /// Holds no state besides the calling user; every public method creates its own DAL object, so
    /// calls do not share reader or list state.
    /// </summary>
    public sealed class BillTransactionComparisonBLL
    {
        /// <summary>
        /// User context handed unchanged to every BillTransactionComparisonDAL this class creates;
        /// only the constructor sets it.
        /// </summary>
        private UserSC CurrUserObj { get; set; }
        public BillTransactionComparisonBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Reads one result set of recent billing imports filtered by vFilterBy and returns it
        /// serialized, newest first because FillRecentImportSC sorts by import date.
        /// </summary>
        public ServiceResponse GetBillAssociatedRecentData(String vFilterBy)
        {
            ServiceResponse mResult = null;
            List<RecentImportSC> mRecentImportSC = null;

            BillTransactionComparisonDAL mGenerateDAL = new BillTransactionComparisonDAL(CurrUserObj);
            mGenerateDAL.GetBillAssociatedRecentData(vFilterBy, vReader =>
            {


                mRecentImportSC = FillRecentImportSC(vReader);

            });

            // FillRecentImportSC returns null rather than an empty list for a set with no rows, so
            // the null test is the one that catches an empty import history; "No Data Found" is
            // sent through DALException.SendMessage before the list is serialized.
            if (mRecentImportSC == null || mRecentImportSC.Count == 0)
                DAL.DALException.SendMessage("No Data Found");

            mResult = BLLCompressor.Serialize(ref mRecentImportSC);

            return mResult;
        }

        /// <summary>
        /// Loads three result sets for one imported file of a firm: import statistics, the
        /// per-record detail grid, then the recent-import history.
        /// </summary>
        public ServiceResponse GetBillImportDetails(Int32 vFirmNumber, String vFileName)
        {
            ServiceResponse mResult = null;
            // One container carries all three lists so a single serialized response answers the
            // call.
            ListContainer mListContainer = new ListContainer();
            List<BillImportDetailsSC> mListBillImportDetails = null;
            List<ImportStatsSC> mListImportStatsSC = null;
            List<RecentImportSC> mRecentImportSC = null;

            BillTransactionComparisonDAL mGenerateDAL = new BillTransactionComparisonDAL(CurrUserObj);
            // The Fill calls must run in this order, because each NextResult call moves the reader
            // past the previous set and it cannot go back.
            mGenerateDAL.GetBillImportDetails(vFirmNumber, vFileName, vReader =>
            {
                // Unlike GetCompareBillData, a set with no rows is left as null here, so the
                // container can carry null entries.
                mListImportStatsSC = FillImportStatsSC(vReader);
                vReader.NextResult();
                mListBillImportDetails = FillImportGrid(vReader);
                vReader.NextResult();
                mRecentImportSC = FillRecentImportSC(vReader);


            });


            // Container order differs from read order: details first, then statistics, then recent
            // imports. Positions in this array decide where each list lands in the payload, so
            // swapping them changes its layout.
            mListContainer.AddCollection(new Object[] { mListBillImportDetails, mListImportStatsSC, mRecentImportSC });

            mResult = BLLCompressor.Serialize(ref mListContainer);

            return mResult;
        }

        /// <summary>
        /// Formats a database value as a display date or returns an empty string. The as-cast to
        /// DateTime? gives null for DBNull or any value that is not a DateTime, and those become
        /// String.Empty. A real date goes through ModelConverters.DateTime and is written day,
        /// month, year with zero padding, so day 5 of month 3 gives 05, 03 and the four-digit year.
        /// The "/" in the format is replaced by the current culture's date separator.
        /// </summary>
        static String ReplaceNullDateTime(Object vObject)
        {
            DateTime? mDate = vObject as DateTime?;
            return mDate.HasValue ? ModelConverters.DateTime(mDate).ToString("dd/MM/yyyy") : String.Empty;
        }

        /// <summary>
        /// Returns comparison lists for the given parameters. CFILECODE "StampDuty" yields six
        /// lists and any other value yields five. In both cases the read order and the container
        /// order below are fixed to match the DAL's result sets.
        /// </summary>
        public ServiceResponse GetCompareBillData(CompareBillParamSC vCompareBillParamSC)
        {
            ServiceResponse mResult = null;
            ListContainer mListContainer = new ListContainer();
            BillTransactionComparisonDAL mGenerateDAL = new BillTransactionComparisonDAL(CurrUserObj);
            // Every list starts empty. The branch not taken leaves its own lists unused, and the
            // null checks inside the callbacks turn empty sets back into empty lists, so no
            // container slot is null.
            List<CompareBillSC> mListBackOfficeFileSC = new List<CompareBillSC>();
            List<CompareBillSC> mListCDSLFileSC = new List<CompareBillSC>();
            List<CompareStampBillSC> mListStampDutyFileSC = new List<CompareStampBillSC>();
            List<CompareStampBillSC> mListStampCdslFileSC = new List<CompareStampBillSC>();
            List<CompareBillSC> mListTransMatchFileSC = new List<CompareBillSC>();
            List<CompareBillSC> mListTransUnmatchFileSC = new List<CompareBillSC>();
            List<CompareBillSC> mListBackOfficeOnlySC = new List<CompareBillSC>();
            List<UnmatchCompareBillSC> mListUnMatchCDSLFileSC = new List<UnmatchCompareBillSC>();


            // This is an ordinal, case-sensitive comparison, so "stampduty" or a padded value
            // takes the five-list path. FillTransactionListSC repeats the same test to pick its
            // column mapping, so the two tests must stay in step.
            if (vCompareBillParamSC.CFILECODE == "StampDuty")
            {
                // Six result sets in order: back-office records, back-office-only records, two
                // stamp-duty sets read by FillCDSLSTTransactionListSC, then matched and unmatched
                // transactions.
                mGenerateDAL.GetCompareBillData(vCompareBillParamSC, vReader =>
                {
                    mListBackOfficeFileSC = FillTransactionListSC(vReader, vCompareBillParamSC.CFILECODE);
                    if (mListBackOfficeFileSC == null)
                        mListBackOfficeFileSC = new List<CompareBillSC>();

                    // Skipping or reordering one NextResult shifts every later list onto the wrong
                    // result set.
                    vReader.NextResult();
                    mListBackOfficeOnlySC = FillTransactionListSC(vReader, vCompareBillParamSC.CFILECODE);
                    if (mListBackOfficeOnlySC == null)
                        mListBackOfficeOnlySC = new List<CompareBillSC>();

                    vReader.NextResult();
                    mListStampDutyFileSC = FillCDSLSTTransactionListSC(vReader, vCompareBillParamSC.CFILECODE);
                    if (mListStampDutyFileSC == null)
                        mListStampDutyFileSC = new List<CompareStampBillSC>();

                    vReader.NextResult();
                    mListStampCdslFileSC = FillCDSLSTTransactionListSC(vReader, vCompareBillParamSC.CFILECODE);
                    if (mListStampCdslFileSC == null)
                        mListStampCdslFileSC = new List<CompareStampBillSC>();

                    vReader.NextResult();
                    mListTransMatchFileSC = FillTransactionListSC(vReader, vCompareBillParamSC.CFILECODE);
                    if (mListTransMatchFileSC == null)
                        mListTransMatchFileSC = new List<CompareBillSC>();

                    vReader.NextResult();
                    mListTransUnmatchFileSC = FillTransactionListSC(vReader, vCompareBillParamSC.CFILECODE);
                    if (mListTransUnmatchFileSC == null)
                        mListTransUnmatchFileSC = new List<CompareBillSC>();

                });

                // This slot order is the payload layout for the stamp-duty case and equals the
                // read order above.
                mListContainer.AddCollection(new Object[] { mListBackOfficeFileSC, mListBackOfficeOnlySC, mListStampDutyFileSC, mListStampCdslFileSC, mListTransMatchFileSC, mListTransUnmatchFileSC });

            }
            else
            {
                // Five result sets in order: back-office records, CDSL file records, matched,
                // unmatched, then paired unmatched rows read by FillUnmatchTransactionListSC.
                mGenerateDAL.GetCompareBillData(vCompareBillParamSC, vReader =>
                {
                    mListBackOfficeFileSC = FillTransactionListSC(vReader, vCompareBillParamSC.CFILECODE);
                    if (mListBackOfficeFileSC == null)
                        mListBackOfficeFileSC = new List<CompareBillSC>();

                    vReader.NextResult();
                    mListCDSLFileSC = FillTransactionListSC(vReader, vCompareBillParamSC.CFILECODE);
                    if (mListCDSLFileSC == null)
                        mListCDSLFileSC = new List<CompareBillSC>();

                    vReader.NextResult();
                    mListTransMatchFileSC = FillTransactionListSC(vReader, vCompareBillParamSC.CFILECODE);
                    if (mListTransMatchFileSC == null)
                        mListTransMatchFileSC = new List<CompareBillSC>();

                    vReader.NextResult();
                    mListTransUnmatchFileSC = FillTransactionListSC(vReader, vCompareBillParamSC.CFILECODE);
                    if (mListTransUnmatchFileSC == null)
                        mListTransUnmatchFileSC = new List<CompareBillSC>();

                    vReader.NextResult();
                    mListUnMatchCDSLFileSC = FillUnmatchTransactionListSC(vReader);
                    if (mListUnMatchCDSLFileSC == null)
                        mListUnMatchCDSLFileSC = new List<UnmatchCompareBillSC>();

                });

                // Positional five-list layout for every file code other than "StampDuty".
                mListContainer.AddCollection(new Object[] { mListBackOfficeFileSC, mListCDSLFileSC, mListTransMatchFileSC, mListTransUnmatchFileSC, mListUnMatchCDSLFileSC });
            }

            // Both branches end here, so the serialized container holds six or five lists
            // depending on the branch taken.
            mResult = BLLCompressor.Serialize(ref mListContainer);

            return mResult;
        }

        /// <summary>
        /// Maps one result set to CompareBillSC rows, choosing the columns by vCFILECODE, and
        /// returns null when the set has no rows. ToList reads every row at once. This matters
        /// because the caller calls NextResult straight afterwards, and a deferred query would only
        /// be enumerated later, against a different set.
        /// </summary>
        static List<CompareBillSC> FillTransactionListSC(DbDataReader vReader, String vCFILECODE)
        {
            if (!vReader.HasRows)
                return null;

            // Column names are collected once per result set and passed to the TryGet reads below.
            var mColumns = ReaderHelper.GetColumnNames(vReader);


            if (vCFILECODE == "StampDuty")
            {
                // Stamp-duty mapping. The transaction date comes from the dtransactiondate column.
                // Consideration and stamp-duty amounts are read once per side from the NBACK and
                // NCDSL columns, with their rates. Quantity, debit/credit and file type are left
                // unset.
                return (from DbDataRecord dr in vReader
                        select new CompareBillSC
                        {
                            NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                            DTRANDT = ReaderHelper.GetDateTime(dr, "dtransactiondate"),
                            CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                            NCDSLTRANSACTIONNO = ReaderHelper.GetInt64(dr, "NCDSLTRANSACTIONNO"),
                            CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                            CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                            CCOUNTERSETTLEMENTID = ReaderHelper.GetString(dr, "CCOUNTERSETTLEMENTID"),
                            NCDSLTRADENO = ReaderHelper.GetInt64(dr, "NCDSLTRADENO"),
                            CTRANSACTIONSTATUSCODE = ReaderHelper.GetString(dr, "CTRANSACTIONSTATUSCODE"),
                            CTRANSACTIONCODE = ReaderHelper.GetString(dr, "CTRANSACTIONCODE"),
                            NFEESCODE = ReaderHelper.GetInt16(dr, "NFEESCODE"),
                            NCONSIDERATIONAMT = ReaderHelper.GetDouble(dr, "NCONSIDERATIONAMT"),
                            CTRANSACTIONBILLED = ReaderHelper.GetString(dr, "CTRANSACTIONBILLED"),
                            cnewfeesdescription = ReaderHelper.GetString(dr, "cnewfeesdescription"),
                            CTRANTYPE = ReaderHelper.GetString(dr, "CTRANTYPE"),

                            NBACKCONDAMT = ReaderHelper.GetDouble(dr, "NBACKCONDAMT"),
                            NCDSLCONDAMT = ReaderHelper.GetDouble(dr, "NCDSLCONDAMT"),
                            NBACKSTAMPDUTY = ReaderHelper.GetDouble(dr, "NBACKSTAMPDUTY"),
                            NCDSLSTAMDUTY = ReaderHelper.GetDouble(dr, "NCDSLSTAMDUTY"),
                            NBACKSTPERT = ReaderHelper.GetDouble(dr, "NBACKSTPERT"),
                            NSTAMPDUTYRATE = ReaderHelper.GetDouble(dr, "NSTAMPDUTYRATE")


                        }).ToList();
            }
            else
            {
                // Default mapping. NCDSLCHARGES, NCDSLRATE and NFEESCODE go through TryGet with
                // the column list gathered above, and the other fields use plain Get calls.
                return (from DbDataRecord dr in vReader
                        select new CompareBillSC
                        {
                            NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                            DTRANDT = ReaderHelper.GetDateTime(dr, "DTRANDT"),
                            CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                            NCDSLTRANSACTIONNO = ReaderHelper.GetInt64(dr, "NCDSLTRANSACTIONNO"),
                            CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                            CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                            NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                            CDRCR = ReaderHelper.GetString(dr, "CDRCR"),
                            NCDSLCHARGES = ReaderHelper.TryGetDouble(dr, "NCDSLCHARGES", mColumns),
                            NCDSLRATE = ReaderHelper.TryGetDouble(dr, "NCDSLRATE", mColumns),
                            NFILETYPE = ReaderHelper.GetInt32(dr, "NFILETYPE"),

                            NFEESCODE = ReaderHelper.TryGetInt32(dr, "NFEESCODE", mColumns),



                        }).ToList();
            }
  

        }
        
        /// <summary>
        /// Maps a stamp-duty result set to CompareStampBillSC rows carrying quantity,
        /// consideration, stamp duty and rate, and returns null for a set with no rows. The mapping
        /// is the same for any file code.
        /// </summary>
        static List<CompareStampBillSC> FillCDSLSTTransactionListSC(DbDataReader vReader, String vCFILECODE)
        {
            if (!vReader.HasRows)
                return null;

            var mColumns = ReaderHelper.GetColumnNames(vReader);


            return (from DbDataRecord dr in vReader
                    select new CompareStampBillSC
                    {
                        NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                        DTRANDATE = ReaderHelper.GetDateTime(dr, "DTRANDATE"),
                        CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                        NCDSLTRANSACTIONNO = ReaderHelper.GetInt64(dr, "NCDSLTRANSACTIONNO"),
                        CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                        CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                        NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                        CTRANTYPE = ReaderHelper.GetString(dr, "CTRANTYPE"),
                        NCONSIDERATIONAMT = ReaderHelper.GetDouble(dr, "NCONSIDERATIONAMT"),
                        NSTAMPDUTY = ReaderHelper.GetDouble(dr, "NSTAMPDUTY"),
                        NSTAMPDUTYRATE = ReaderHelper.GetDouble(dr, "NSTAMPDUTYRATE")


                    }).ToList();

        }
        /// <summary>
        /// Maps the paired unmatched set. Each row holds one record's fields plus a second group
        /// read from cdsl-prefixed columns, each group with its own serial number (SrNo and
        /// cdslSrNo). It returns null when the set has no rows.
        /// </summary>
        static List<UnmatchCompareBillSC> FillUnmatchTransactionListSC(DbDataReader vReader)
        {
            if (!vReader.HasRows)
                return null;

            var mColumns = ReaderHelper.GetColumnNames(vReader);

            return (from DbDataRecord dr in vReader
                    select new UnmatchCompareBillSC
                    {
                        srno = ReaderHelper.GetInt64(dr, "SrNo"),
                        DTRANDT = ReaderHelper.GetDateTime(dr, "DTRANDT"),
                        CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                        NCDSLTRANSACTIONNO = ReaderHelper.GetInt64(dr, "NCDSLTRANSACTIONNO"),
                        CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                        CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                       NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                        CDRCR = ReaderHelper.GetString(dr, "CDRCR"),

                       NCDSLCHARGES = ReaderHelper.TryGetDouble(dr, "NCDSLCHARGES", mColumns),
                       NCDSLRATE = ReaderHelper.TryGetDouble(dr, "NCDSLRATE", mColumns),

                        NFEESCODE = ReaderHelper.TryGetInt32(dr, "NFEESCODE", mColumns),
                        cdslsrno = ReaderHelper.GetInt64(dr, "cdslSrNo"),
                        cdslDTRANDT = ReaderHelper.GetDateTime(dr, "cdslDTRANDT"),
                        cdslCCLIENTBOID = ReaderHelper.GetString(dr, "cdslCCLIENTBOID"),
                        cdslNCDSLTRANSACTIONNO = ReaderHelper.GetInt64(dr, "cdslNCDSLTRANSACTIONNO"),
                        cdslCISINCODE = ReaderHelper.GetString(dr, "cdslCISINCODE"),
                        cdslCISINSHORTNAME = ReaderHelper.GetString(dr, "cdslCISINSHORTNAME"),
                        cdslNQUANTITY = ReaderHelper.GetDouble(dr, "cdslNQUANTITY"),
                        cdslCDRCR = ReaderHelper.GetString(dr, "cdslCDRCR"),

                        cdslNCDSLCHARGES = ReaderHelper.TryGetDouble(dr, "cdslNCDSLCHARGES", mColumns),
                        cdslNCDSLRATE = ReaderHelper.TryGetDouble(dr, "CDSLRATE", mColumns),



                    }).ToList();

        }

        /// <summary>
        /// Maps the detail grid of one import and returns null when the set is empty. Each row
        /// carries the main fields plus counterpart fields read from the CTO and NTO columns.
        /// </summary>
        static List<BillImportDetailsSC> FillImportGrid(DbDataReader vReader)
        {
            if (!vReader.HasRows)
                return null;

            // CRECORDSTATUS reduces CSTATUS to two values: "S" stays "S", and anything else, such
            // as "E" or an empty value, becomes "F".
            return (from DbDataRecord dr in vReader
                    select new BillImportDetailsSC
                    {
                        DEXECUTIONDATE = ReaderHelper.GetDateTime(dr, "DEXECUTIONDATE"),
                        CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                        CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                        CCMID = ReaderHelper.GetString(dr, "CCMID"),
                        NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                        CDRCR = ReaderHelper.GetString(dr, "CDRCR"),
                        NCLOSINGRATE = ReaderHelper.GetDouble(dr, "NCLOSINGRATE"),
                        NTRANSACTIONVALUE = ReaderHelper.GetDouble(dr, "NTRANSACTIONVALUE"),
                        CSETTLENO = ReaderHelper.GetString(dr, "CSETTLENO"),
                        CRECORDSTATUS = ReaderHelper.GetString(dr, "CSTATUS") == "S" ? ReaderHelper.GetString(dr, "CSTATUS") : "F",
                        CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
                        NPRODUCTNO = ReaderHelper.GetInt32(dr, "NPRODUCTNO"),
                        NNOOFDAYS = ReaderHelper.GetInt32(dr, "NNOOFDAYS"),
                        NCDSLCHARGE = ReaderHelper.GetDouble(dr, "NCDSLCHARGE"),
                        NBILLAMOUNT = ReaderHelper.GetDouble(dr, "NBILLAMOUNT"),

                        NCOUNTERBOPRODNO = ReaderHelper.GetInt32(dr, "NCOUNTERBOPRODNO"),
                        CTOBOID = ReaderHelper.GetString(dr, "CTOBOID"),
                        CTOCMID = ReaderHelper.GetString(dr, "CTOCMID"),
                        CTOSETTLEMENTNO = ReaderHelper.GetString(dr, "CTOSETTLEMENTNO"),
                        NCDSLTRANSACTIONNO = ReaderHelper.GetInt32(dr, "NCDSLTRANSACTIONNO"),

                        NTOCDSLCHARGE = ReaderHelper.GetDouble(dr, "NTOCDSLCHARGE"),
                        NTOBILLAMOUNT = ReaderHelper.GetDouble(dr, "NTOBILLAMOUNT"),
                        CFILECODE = ReaderHelper.GetString(dr, "CFILECODE")


                    }).ToList();



        }

        /// <summary>
        /// Maps import statistics (total and successful line counts per NDPID, with CFILECODE
        /// stored as FILECODE) and returns null when the set is empty.
        /// </summary>
        static List<ImportStatsSC> FillImportStatsSC(DbDataReader vDbDataReader)
        {
            if (!vDbDataReader.HasRows)
                return null;

            return (from DbDataRecord dr in vDbDataReader
                    select new ImportStatsSC
                    {
                        NDPID = ReaderHelper.GetInt64(dr, "NDPID"),
                        NTOTALNOOFLINES = ReaderHelper.GetInt32(dr, "NTOTALNOOFLINES"),
                        NSUCESSFULNOOFLINES = ReaderHelper.GetInt32(dr, "NSUCESSFULNOOFLINES"),
                        FILECODE = ReaderHelper.GetString(dr, "CFILECODE")
                    }).ToList();
        }

        /// <summary>
        /// Maps import-history rows and returns them newest first by ImpExpDate. A set with no rows
        /// gives null, so this method never returns an empty list.
        /// </summary>
        static List<RecentImportSC> FillRecentImportSC(DbDataReader vDbDataReader)
        {
            if (!vDbDataReader.HasRows)
                return null;

            // FileDescription gets a fixed "Import Billing File : " prefix. FileDate is read raw
            // through the indexer, so ReplaceNullDateTime sees DBNull and returns an empty string.
            var mResult = (from DbDataRecord dr in vDbDataReader
                           select new RecentImportSC
                           {
                               FirmNumber = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                               NDPID = ReaderHelper.GetInt64(dr, "NDPID"),
                               FileDescription = "Import Billing File : " + ReaderHelper.GetString(dr, "CFILEDESCRIPTION"),
                               FileName = ReaderHelper.GetString(dr, "CFILENAME"),
                               FileType = ReaderHelper.GetString(dr, "CFILETYPE"),
                               FileDir = ReaderHelper.GetString(dr, "CFILEDIR"),
                               UserName = ReaderHelper.GetString(dr, "CUSERNAME"),
                               ImpExpDate = ReaderHelper.GetDateTime(dr, "CIMPEXPDATE"),
                               ImpExpTime = ReaderHelper.GetString(dr, "CIMPEXPTIME"),
                               NoOfRecords = ReaderHelper.GetInt64(dr, "NNOOFRECORDS"),
                               Option = ReaderHelper.GetString(dr, "COPTION"),
                               ImpExpStatus = ReaderHelper.GetString(dr, "CIMPEXPSTATUS"),
                               FileCode = ReaderHelper.GetString(dr, "CFILECODE"),
                               FileDate = ReplaceNullDateTime(dr["DFILEDATE"]),

                               FileDateFrom = ReaderHelper.GetString(dr, "DFILEDATEFROM"),
                               FileTime = ReaderHelper.GetString(dr, "CFILETIME")

                           }).ToList();
            // OrderByDescending is a stable sort, so rows with equal ImpExpDate keep their reader
            // order; a row imported on day 5 comes before one from day 1.
            return mResult.OrderByDescending(x => x.ImpExpDate).ToList();

        }


        /// <summary>
        /// Uses the same mapping as FillRecentImportSC, except that NDPID is read through
        /// TryGetInt64 with the column list gathered here, and the rows keep reader order instead
        /// of being sorted. It returns null when the set has no rows.
        /// </summary>
        static List<RecentImportSC> FillLatestImport(DbDataReader vDbDataReader)
        {
            if (!vDbDataReader.HasRows)
                return null;

            var mColumns = ReaderHelper.GetColumnNames(vDbDataReader);


            return (from DbDataRecord dr in vDbDataReader
                    select new RecentImportSC
                    {
                        FirmNumber = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                        FileDescription = "Import Billing File : " + ReaderHelper.GetString(dr, "CFILEDESCRIPTION"),
                        FileName = ReaderHelper.GetString(dr, "CFILENAME"),
                        FileType = ReaderHelper.GetString(dr, "CFILETYPE"),
                        FileDir = ReaderHelper.GetString(dr, "CFILEDIR"),
                        UserName = ReaderHelper.GetString(dr, "CUSERNAME"),
                        ImpExpDate = ReaderHelper.GetDateTime(dr, "CIMPEXPDATE"),
                        ImpExpTime = ReaderHelper.GetString(dr, "CIMPEXPTIME"),
                        NoOfRecords = ReaderHelper.GetInt64(dr, "NNOOFRECORDS"),
                        Option = ReaderHelper.GetString(dr, "COPTION"),
                        ImpExpStatus = ReaderHelper.GetString(dr, "CIMPEXPSTATUS"),
                        FileCode = ReaderHelper.GetString(dr, "CFILECODE"),
                        FileDate = ReplaceNullDateTime(dr["DFILEDATE"]),

                        FileDateFrom = ReaderHelper.GetString(dr, "DFILEDATEFROM"),
                        FileTime = ReaderHelper.GetString(dr, "CFILETIME"),
                        

                        NDPID = ReaderHelper.TryGetInt64(dr, "NDPID", mColumns)

                    }).ToList();


        }


    }
}
