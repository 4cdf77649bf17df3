/*
 * Each public method builds a BillTransactionComparisonDAL for the current user and passes it a
 * callback that receives a DbDataReader. Inside that callback, one or more result sets are read in
 * a fixed order, and each set is mapped to model objects by a private Fill method. The lists are
 * then packed, alone or in a ListContainer, and serialized with BLLCompressor.Serialize. Every
 * Fill method returns null when its result set has no rows, and each caller decides whether to
 * keep that null or replace it with an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BelmeRa.DAL.File;
using Model.Import;
using Model.Master;
using System.Data.Common;
using Model;
using BelmeRa.DAL.Master;
using DAL.File;
using RegEx = System.Text.RegularExpressions.Regex;
using DAL;
namespace BLL.File
{
    /// <summary>
    /// Holds no state besides the calling user, so one instance can serve several calls as long as
    /// they are all for that same user.
    /// </summary>
    public sealed class BillTransactionComparisonBLL
    {
        #region Private Properties

        /// <summary>
        /// The user object given to the constructor, handed unchanged to every
        /// BillTransactionComparisonDAL this class creates.
        /// </summary>
        private Model.Authentication.UserSC CurrUserObj { get; set; }

        #endregion Private Properties

        #region Constructors

        public BillTransactionComparisonBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Reads a single result set of recent imports, already sorted newest first by
        /// FillRecentImportSC, and serializes that list on its own without a ListContainer.
        /// </summary>
        public ServiceResponse GetBillAssociatedRecentData(string vFilterBy)
        {
            ServiceResponse response = null;

            List<RecentImportSC> mRecentImportSC = null;

            var objBillTransactionComparisonDAL = new BillTransactionComparisonDAL(CurrUserObj);

            // The callback runs while the reader is open, so the mapping must finish inside it;
            // FillRecentImportSC calls ToList, which reads every row before the callback returns.
            objBillTransactionComparisonDAL.GetBillAssociatedRecentData(vFilterBy, vReader =>
            {
                mRecentImportSC = FillRecentImportSC(vReader);
            });

            // A null list (result set without rows) and an empty list are both sent to
            // DALException.SendMessage with the same text.
            if (mRecentImportSC == null || mRecentImportSC.Count == 0)
                DALException.SendMessage("No Data Found");

            response = BLLCompressor.Serialize(ref mRecentImportSC);
            return response;
        }

        /// <summary>
        /// Reads three result sets in order: import statistics, then the import detail rows for the
        /// grid, then the recent-import list. Any of the three lists may still be null when it is
        /// added to the container, because no empty-list replacement is done here.
        /// </summary>
        public ServiceResponse GetBillImportDetails(int vFirmNumber, string vFileName)
        {
            ServiceResponse response = null;
            ListContainer lstContainer = new ListContainer();

            List<BillImportDetailsSC> mListBillImportDetails = null;
            List<ImportStatsSC> mListImportStatsSC = null;
            List<RecentImportSC> mRecentImportSC = null;

            var objBillTransactionComparisonDAL = new BillTransactionComparisonDAL(CurrUserObj);

            objBillTransactionComparisonDAL.GetBillImportDetails(vFirmNumber, vFileName, vReader =>
            {

                // The statistics set must be read first; the stored result sets arrive in this
                // order, and each NextResult call below moves past the set just consumed.
                mListImportStatsSC = FillImportStatsSC(vReader);

                // Without this call the grid mapping would read the statistics rows again with the
                // wrong column names.
                vReader.NextResult();

                // Fill Import Grid
                mListBillImportDetails = FillImportGrid(vReader);

                vReader.NextResult();
                mRecentImportSC = FillRecentImportSC(vReader);
            });
            // The container gets the grid list first, then the statistics, then the recent
            // imports, which is not the order in which they were read.
            lstContainer.AddCollection(mListBillImportDetails, mListImportStatsSC, mRecentImportSC);
            response = BLLCompressor.Serialize(ref lstContainer);
            return response;
        }

        /// <summary>
        /// Gives a day/month/year string for a boxed DateTime value and an empty string for
        /// anything else. A null or DBNull column value therefore becomes an empty string instead
        /// of raising an error.
        /// </summary>
        static string ReplaceNullDateTime(object vObject)
        {
            // The 'as DateTime?' cast yields null for DBNull, for null, and for any non-DateTime
            // object, so only a boxed DateTime reaches the formatting branch.
            if (vObject as DateTime? != null)
            {
                // In a custom format string the '/' is replaced by the current culture's date
                // separator, so the text can differ between machines with different regional
                // settings.
                return Model.ModelConverters.DateTime(vObject).ToString("dd/MM/yyyy");
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Reads five result sets in a fixed order: back-office rows, CDSL rows, matched rows,
        /// unmatched rows, and paired unmatched rows. Each list is guaranteed to be non-null before
        /// it goes into the container.
        /// </summary>
        public ServiceResponse GetCompareBillData(CompareBillParamSC vCompareBillParamSC)
        {
            ServiceResponse response = null;
            ListContainer lstContainer = new ListContainer();

            var objBillTransactionComparisonDAL = new BillTransactionComparisonDAL(CurrUserObj);

            // These lists start out as empty instances, but the callback overwrites each one with
            // the Fill result, so the null checks inside it are what really keep them non-null.
            List<CompareBillSC> mListBackOfficeFileSC = new List<CompareBillSC>();
            List<CompareBillSC> mListCDSLFileSC = new List<CompareBillSC>();
            List<CompareBillSC> mListTransMatchFileSC = new List<CompareBillSC>();
            List<CompareBillSC> mListTransUnmatchFileSC = new List<CompareBillSC>();
            List<UnmatchCompareBillSC> mListUnMatchCDSLFileSC = new List<UnmatchCompareBillSC>();

            // The first four sets share the CompareBillSC shape and are mapped by the same method.
            // Only the fifth set, which holds back-office and CDSL columns side by side, needs
            // FillUnmatchTransactionListSC.
            objBillTransactionComparisonDAL.GetCompareBillData(vCompareBillParamSC, vReader =>
            {
                mListBackOfficeFileSC = FillTransactionListSC(vReader);
                // FillTransactionListSC returns null for a set without rows; replacing that null
                // keeps the container positions filled with empty lists.
                if (mListBackOfficeFileSC == null) mListBackOfficeFileSC = new List<CompareBillSC>();
                vReader.NextResult();

                mListCDSLFileSC = FillTransactionListSC(vReader);
                if (mListCDSLFileSC == null) mListCDSLFileSC = new List<CompareBillSC>();
                vReader.NextResult();

                mListTransMatchFileSC = FillTransactionListSC(vReader);
                if (mListTransMatchFileSC == null) mListTransMatchFileSC = new List<CompareBillSC>();
                vReader.NextResult();

                mListTransUnmatchFileSC = FillTransactionListSC(vReader);
                if (mListTransUnmatchFileSC == null) mListTransUnmatchFileSC = new List<CompareBillSC>();
                vReader.NextResult();

                // No NextResult follows this read because it is the last set the callback
                // consumes.
                mListUnMatchCDSLFileSC = FillUnmatchTransactionListSC(vReader);
                if (mListUnMatchCDSLFileSC == null) mListUnMatchCDSLFileSC = new List<UnmatchCompareBillSC>();
            });
            // The argument order matches the read order, so each list's position in the container
            // matches its result set.
            lstContainer.AddCollection(mListBackOfficeFileSC, mListCDSLFileSC, mListTransMatchFileSC, mListTransUnmatchFileSC, mListUnMatchCDSLFileSC);
            response = BLLCompressor.Serialize(ref lstContainer);
            return response;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Maps the current result set to CompareBillSC rows, or returns null if it has no rows.
        /// The reader is left at the end of this set, and the caller advances to the next one.
        /// </summary>
        static List<CompareBillSC> FillTransactionListSC(System.Data.Common.DbDataReader vReader)
        {
            List<CompareBillSC> vListBillTransactions = null;
            if (!vReader.HasRows) return null;
            // The column names are collected once, before the rows are enumerated, so the optional
            // charge and rate columns can be checked per row without failing when a result set
            // omits them.
            var vColumns = ReaderHelper.GetColumnNames(vReader);
            // Enumerating a DbDataReader yields one DbDataRecord per row. ToList forces every row
            // to be read now, which is required because a lazy query would run only after the
            // caller had already moved on with NextResult.
            vListBillTransactions = (from dr in vReader.Cast<DbDataRecord>()
                                     select new CompareBillSC
                                     {
                                         // NCDSLCHARGES and NCDSLRATE are the only fields here
                                         // read through TryGetDouble against the column list. All
                                         // other columns are read directly, and these must exist
                                         // in every result set passed to this method.
                                         NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                                         DTRANDT = ReaderHelper.GetDateTime(dr, "DTRANDT"),
                                         CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                         NCDSLTRANSACTIONNO = ReaderHelper.GetInt64(dr, "NCDSLTRANSACTIONNO"),
                                         CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                                         CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                                         NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                                         CDRCR = ReaderHelper.GetString(dr, "CDRCR"),
                                         NCDSLCHARGES = ReaderHelper.TryGetDouble(dr, "NCDSLCHARGES", vColumns),
                                         NCDSLRATE = ReaderHelper.TryGetDouble(dr, "NCDSLRATE", vColumns),
                                         NFILETYPE = ReaderHelper.GetInt32(dr, "NFILETYPE")
                                     }).ToList();
            return vListBillTransactions;
        }

        /// <summary>
        /// Maps the paired unmatched result set, where each row carries a back-office side and a
        /// second side whose columns are prefixed with 'cdsl'. It returns null when the set has no
        /// rows.
        /// </summary>
        static List<UnmatchCompareBillSC> FillUnmatchTransactionListSC(System.Data.Common.DbDataReader vReader)
        {
            List<UnmatchCompareBillSC> vListBillTransactions = null;
            if (!vReader.HasRows) return null;
            var vColumns = ReaderHelper.GetColumnNames(vReader);
            vListBillTransactions = (from dr in vReader.Cast<DbDataRecord>()
                                     select new UnmatchCompareBillSC
                                     {
                                         // The field srno is filled from the column SrNo, and
                                         // cdslsrno from cdslSrNo; the two charge columns are the
                                         // only ones read as optional.
                                         srno = ReaderHelper.GetInt64(dr, "SrNo"),
                                         DTRANDT = ReaderHelper.GetDateTime(dr, "DTRANDT"),
                                         CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                         NCDSLTRANSACTIONNO = ReaderHelper.GetInt64(dr, "NCDSLTRANSACTIONNO"),
                                         CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                                         CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                                         NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                                         CDRCR = ReaderHelper.GetString(dr, "CDRCR"),
                                         NCDSLCHARGES = ReaderHelper.TryGetDouble(dr, "NCDSLCHARGES", vColumns),
                                         cdslsrno = ReaderHelper.GetInt64(dr, "cdslSrNo"),
                                         cdslDTRANDT = ReaderHelper.GetDateTime(dr, "cdslDTRANDT"),
                                         cdslCCLIENTBOID = ReaderHelper.GetString(dr, "cdslCCLIENTBOID"),
                                         cdslNCDSLTRANSACTIONNO = ReaderHelper.GetInt64(dr, "cdslNCDSLTRANSACTIONNO"),
                                         cdslCISINCODE = ReaderHelper.GetString(dr, "cdslCISINCODE"),
                                         cdslCISINSHORTNAME = ReaderHelper.GetString(dr, "cdslCISINSHORTNAME"),
                                         cdslNQUANTITY = ReaderHelper.GetDouble(dr, "cdslNQUANTITY"),
                                         cdslCDRCR = ReaderHelper.GetString(dr, "cdslCDRCR"),
                                         cdslNCDSLCHARGES = ReaderHelper.TryGetDouble(dr, "cdslNCDSLCHARGES", vColumns)
                                     }).ToList();
            return vListBillTransactions;
        }

        /// <summary>
        /// Maps the import detail result set for the grid, returning null when the set has no rows.
        /// </summary>
        static List<BillImportDetailsSC> FillImportGrid(System.Data.Common.DbDataReader vReader)
        {
            List<BillImportDetailsSC> vListTransaction = null;
            if (!vReader.HasRows) return null;
            // Every field reads its column directly, so each listed column must exist in the
            // result set. CRECORDSTATUS keeps "S" as it is and turns every other CSTATUS value,
            // including an empty string, into "F", so the grid only ever sees those two codes.
            vListTransaction = (from dr in vReader.Cast<DbDataRecord>()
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
                                    CFILECODE = ReaderHelper.GetString(dr, "CFILECODE"),
                                    CRECORDSTATUS = ReaderHelper.GetString(dr, "CSTATUS") == "S" ? ReaderHelper.GetString(dr, "CSTATUS") : "F",
                                    CREMARKS = ReaderHelper.GetString(dr, "CREMARKS")
                                }).ToList();
            return vListTransaction;
        }

        /// <summary>
        /// Maps the statistics result set, which can hold several rows, each with total and
        /// successful line counts for one NDPID and file code; it returns null when the set has no
        /// rows.
        /// </summary>
        static List<ImportStatsSC> FillImportStatsSC(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<ImportStatsSC> vListTransactions = null;
            if (!vDbDataReader.HasRows) return null;

            vListTransactions = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                 select new ImportStatsSC()
            {
                NDPID = ReaderHelper.GetInt32(dr, "NDPID"),
                NTOTALNOOFLINES = ReaderHelper.GetInt32(dr, "NTOTALNOOFLINES"),
                NSUCESSFULNOOFLINES = ReaderHelper.GetInt32(dr, "NSUCESSFULNOOFLINES"),
                FILECODE = ReaderHelper.GetString(dr, "CFILECODE")
            }).ToList();
            return vListTransactions;
        }

        /// <summary>
        /// Maps recent-import rows, prefixes each description with a fixed label, and formats the
        /// file date through ReplaceNullDateTime so a missing date becomes an empty string. NDPID
        /// is read directly here, so the column must be present.
        /// </summary>
        static List<RecentImportSC> FillRecentImportSC(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<RecentImportSC> vListRecentImport = null;
            if (!vDbDataReader.HasRows) return null;
            // The rows are first read into a list and then sorted by ImpExpDate, newest first.
            // OrderByDescending is a stable sort, so imports with equal dates keep the order in
            // which the reader returned them.
            vListRecentImport = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                 select new RecentImportSC()
                                 {
                                     FirmNumber = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                                     NDPID = ReaderHelper.GetInt32(dr, "NDPID"),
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
                                 }).ToList().OrderByDescending(x => x.ImpExpDate).ToList();

            return vListRecentImport;
        }

        /// <summary>
        /// Maps the same import fields as FillRecentImportSC, but keeps the reader's row order
        /// without sorting. It also reads NDPID as optional through the column list, so it accepts
        /// result sets that lack that column.
        /// </summary>
        static List<RecentImportSC> FillLatestImport(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<RecentImportSC> vListRecentImport = null;
            if (!vDbDataReader.HasRows) return null;
            // The column names are taken once, before enumeration, so that the NDPID check does
            // not have to inspect the schema again for every row.
            var vColumns = ReaderHelper.GetColumnNames(vDbDataReader);
            vListRecentImport = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                 select new RecentImportSC()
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
                                     NDPID = ReaderHelper.TryGetInt32(dr, "NDPID", vColumns)
                                 }).ToList();
            return vListRecentImport;
        }
        #endregion
    }
}
