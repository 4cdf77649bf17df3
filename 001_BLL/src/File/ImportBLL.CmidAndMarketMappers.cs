/*
 * Turns the rows of an open DbDataReader into typed import staging records, one private static
 * mapper per record kind. Each mapper checks HasRows, enumerates the reader as DbDataRecord items
 * and reads every column by name through ReaderHelper into a new object per row. ToList then
 * collects the objects. When the reader has no rows a mapper returns null rather than an empty
 * list, so callers must null-check. Enumeration moves the forward-only reader to its end, so each
 * reader can be mapped once, and the caller must pass it before its first row has been read.
 * FillRecentImportSC sorts its list newest first, and FillLatestImport builds a single object
 * instead of a list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BelmeRa.DAL.File;
using BelmeRa.Model.Import;

namespace BLL.File

{
    /// <summary>
    /// Business Logic for Import
    /// </summary>
    /// 
    public sealed partial class ImportBLL
    {
        /// <summary>
        /// Clearing member records of the foreign database
        /// </summary>
        /// <param name="vDbDataReader"></param>
        /// <returns></returns>
        /// 
        private static List<TempCMIDSC> FillCMIDdpa7SC(System.Data.Common.DbDataReader vDbDataReader)
        {
            // Starts as null and stays null when the reader is empty, so an empty result comes
            // back as null and never as an empty list.
            List<TempCMIDSC> TempCMIDDetails = null;


            // This guard is what turns an empty result into null. Without it the
            // Cast/Select/ToList chain would still run and return an empty list.
            if (vDbDataReader.HasRows)
            {
                // Select is lazy. ToList forces every row to be read here, while the reader is
                // still open and positioned. Left deferred, the query would read only when the
                // caller enumerates, possibly after the reader is closed. The int column NEXCHID
                // is stored as text in CEXCHID, so an exchange id of 1 becomes "1".
                TempCMIDDetails = vDbDataReader.Cast<System.Data.Common.DbDataRecord>().Select(dr => new TempCMIDSC
                {
                    //Details

                    CEXCHID = ReaderHelper.GetInt32(dr, "NEXCHID").ToString(),
                    NCHSID = ReaderHelper.GetInt32(dr, "NCHSID"),
                    CCMID = ReaderHelper.GetString(dr, "CCMID"),
                    CCMNAME = ReaderHelper.GetString(dr, "CCMNAME"),
                    CMPRINCIPLEACCOUNT = ReaderHelper.GetString(dr, "CMPRINCIPLEACCOUNT"),
                    CUNIFIEDSETTACCOUNT = ReaderHelper.GetString(dr, "CUNIFIEDSETTACCOUNT"),
                    CCISAACCOUNT = ReaderHelper.GetString(dr, "CCISAACCOUNT"),
                    CEARLYPAYINACCOUNT = ReaderHelper.GetString(dr, "CEARLYPAYINACCOUNT"),

                    //Common Meta
                    CRECORDSTATUS = ReaderHelper.GetString(dr, "CRECORDSTATUS"),
                    CREMARKS = ReaderHelper.GetString(dr, "CREMARKS")

                }).ToList();
            }

            // Returns either null or a list with one element per row, in the order the reader
            // delivered them.
            return TempCMIDDetails;
        }

        /// <summary>
        /// Uses the same column-to-property mapping as FillCMIDdpa7SC, but builds TempCMIDdpa7SC
        /// objects, whereas FillCMIDdpa7SC returns TempCMIDSC. The two methods are not
        /// interchangeable for callers that expect a specific list type.
        /// </summary>
        private static List<TempCMIDdpa7SC> FillCMIDdpa72SC(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<TempCMIDdpa7SC> TempCMIDDetails = null;


            if (vDbDataReader.HasRows)
            {
                // The NEXCHID to CEXCHID string conversion and the account columns match the other
                // clearing member mappers field for field. A column added to one mapper needs the
                // same change in the others to keep the records aligned.
                TempCMIDDetails = vDbDataReader.Cast<System.Data.Common.DbDataRecord>().Select(dr => new TempCMIDdpa7SC
                {
                    //Details

                    CEXCHID = ReaderHelper.GetInt32(dr, "NEXCHID").ToString(),
                    NCHSID = ReaderHelper.GetInt32(dr, "NCHSID"),
                    CCMID = ReaderHelper.GetString(dr, "CCMID"),
                    CCMNAME = ReaderHelper.GetString(dr, "CCMNAME"),
                    CMPRINCIPLEACCOUNT = ReaderHelper.GetString(dr, "CMPRINCIPLEACCOUNT"),
                    CUNIFIEDSETTACCOUNT = ReaderHelper.GetString(dr, "CUNIFIEDSETTACCOUNT"),
                     CCISAACCOUNT = ReaderHelper.GetString(dr, "CCISAACCOUNT"),
                    CEARLYPAYINACCOUNT = ReaderHelper.GetString(dr, "CEARLYPAYINACCOUNT"),

                    //Common Meta
                    CRECORDSTATUS = ReaderHelper.GetString(dr, "CRECORDSTATUS"),
                    CREMARKS = ReaderHelper.GetString(dr, "CREMARKS")


                }).ToList();
            }

            return TempCMIDDetails;
        }

        /// <summary>
        /// To fetch Cmid From CDSL database
        /// </summary>
        /// <param name="vDbDataReader"></param>
        /// <returns></returns>
        private static List<TempCMIDSC> FillCMIDcd11SC(System.Data.Common.DbDataReader vDbDataReader)
        {
            // Builds the same TempCMIDSC type as FillCMIDdpa7SC from the same column names.
            // Readers from either source therefore produce lists a caller can handle the same way.
            List<TempCMIDSC> TempCMIDDetails = null;


            if (vDbDataReader.HasRows)
            {
                // Expects the reader to expose NEXCHID, NCHSID and the account columns under these
                // exact names. A renamed column in the source query breaks the mapping here, not
                // in the caller.
                TempCMIDDetails = vDbDataReader.Cast<System.Data.Common.DbDataRecord>().Select(dr => new TempCMIDSC
                {
                    //Details
                    CEXCHID = ReaderHelper.GetInt32(dr, "NEXCHID").ToString(),
                    NCHSID = ReaderHelper.GetInt32(dr, "NCHSID"),
                    CCMID = ReaderHelper.GetString(dr, "CCMID"),
                    CCMNAME = ReaderHelper.GetString(dr, "CCMNAME"),
                    CMPRINCIPLEACCOUNT = ReaderHelper.GetString(dr, "CMPRINCIPLEACCOUNT"),
                    CUNIFIEDSETTACCOUNT = ReaderHelper.GetString(dr, "CUNIFIEDSETTACCOUNT"),
                    CCISAACCOUNT = ReaderHelper.GetString(dr, "CCISAACCOUNT"),
                    CEARLYPAYINACCOUNT = ReaderHelper.GetString(dr, "CEARLYPAYINACCOUNT"),

                    //Common Meta
                    CRECORDSTATUS = ReaderHelper.GetString(dr, "CRECORDSTATUS"),
                    CREMARKS = ReaderHelper.GetString(dr, "CREMARKS")

                }).ToList();
            }

            return TempCMIDDetails;
        }

        /// <summary>
        /// BSDA records of the foreign database
        /// </summary>
        /// <param name="vDbDataReader"></param>
        /// <returns></returns>
        private static List<TempBsdaSC> FillBsdaSC(System.Data.Common.DbDataReader vDbDataReader)
        {
            // Null on an empty reader, like the other mappers.
            List<TempBsdaSC> TempWorkOrderDetails = null;

            if (vDbDataReader.HasRows)
            {
                // Unlike the other mappers, CRECORDSTATUS is filled from the column CSTATUS, not
                // from a CRECORDSTATUS column. DBSDADATE is kept as a string exactly as the reader
                // returns it, with no date parsing.
                TempWorkOrderDetails = vDbDataReader.Cast<System.Data.Common.DbDataRecord>().Select(dr => new TempBsdaSC
                {
                    //Details
                    CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                    CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                    CCLIENTPAN = ReaderHelper.GetString(dr, "CCLIENTPAN"), //PAN Number of HOLDER
                    CBSDAFLAG = ReaderHelper.GetString(dr, "CBSDAFLAG"),
                    DBSDADATE = ReaderHelper.GetString(dr, "DBSDADATE"),

                    //Common Meta
                    CRECORDSTATUS = ReaderHelper.GetString(dr, "CSTATUS"),
                    CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),

                }).ToList();
            }

            return TempWorkOrderDetails;
        }

        /// <summary>
        /// For fetching temp POA from folder 
        /// </summary>
        /// <param name="vDbDataReader"></param>
        /// <returns></returns>
        private static List<TempPOALinkSC> FillTempPOALinkSC(System.Data.Common.DbDataReader vDbDataReader)
        {
            // Runs before the HasRows check, so the column analysis happens even when the result
            // is empty and the method returns null.
            DAL.Analyser.AnalyseColumnNames(vDbDataReader);

            List<TempPOALinkSC> TempWorkOrderDetails = null;

            if (vDbDataReader.HasRows)
            {
                // NHOLDER is the only numeric field. All POA dates (effective from/to, setup) are
                // read as strings, so any date validation or comparison is left to later code.
                TempWorkOrderDetails = vDbDataReader.Cast<System.Data.Common.DbDataRecord>().Select(dr => new TempPOALinkSC
                {
                    //Details
                    CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                    NHOLDER = ReaderHelper.GetInt32(dr, "NHOLDER"),
                    CPOAID = ReaderHelper.GetString(dr, "CPOAID"),
                    CMASTERPOAID = ReaderHelper.GetString(dr, "CMASTERPOAID"),
                    CPOAOPERATE = ReaderHelper.GetString(dr, "CPOAOPERATE"),
                    CPOATYPE = ReaderHelper.GetString(dr, "CPOATYPE"),
                    CPOAEFFECTIVEFROM = ReaderHelper.GetString(dr, "CPOAEFFECTIVEFROM"),
                    CPOAEFFECTIVETO = ReaderHelper.GetString(dr, "CPOAEFFECTIVETO"),
                    CPOAREMARKS = ReaderHelper.GetString(dr, "CPOAREMARKS"),
                    CPOASETUPDATE = ReaderHelper.GetString(dr, "CPOASETUPDATE"),
                    CPOASTATUS = ReaderHelper.GetString(dr, "CPOASTATUS"),

                    //Common Meta
                    CRECORDSTATUS = ReaderHelper.GetString(dr, "CRECORDSTATUS"),
                    CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),

                }).ToList();
            }

            return TempWorkOrderDetails;
        }

        /// <summary>
        /// For fetching temp POA from folder 
        /// </summary>
        /// <param name="vDbDataReader"></param>
        /// <returns></returns>
        private static List<TempNewPOALinkSC> FillTempNewPOALinkSC(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<TempNewPOALinkSC> TempWorkOrderDetails = null;

            if (vDbDataReader.HasRows)
            {
                // Here DPOADATE is read as a DateTime, unlike the string-typed POA dates in
                // FillTempPOALinkSC. A column that cannot be read as a date therefore affects this
                // mapper differently.
                TempWorkOrderDetails = vDbDataReader.Cast<System.Data.Common.DbDataRecord>().Select(dr => new TempNewPOALinkSC
                {
                    //Details
                    CPOAID = ReaderHelper.GetString(dr, "CPOAID"),
                    CPOANAME = ReaderHelper.GetString(dr, "CPOANAME"),
                    DPOADATE = ReaderHelper.GetDateTime(dr, "DPOADATE"),
                    CPOATYPE = ReaderHelper.GetString(dr, "CPOATYPE"),

                    //Common Meta
                    CRECORDSTATUS = ReaderHelper.GetString(dr, "CRECORDSTATUS"),
                    CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),

                }).ToList();
            }

            return TempWorkOrderDetails;
        }

        /// <summary>
        /// For fetching temp ISIN Sector from folder 
        /// </summary>
        /// <param name="vDbDataReader"></param>
        /// <returns></returns>
        private static List<TempISINSectorSC> FillISINSectorDetailsSC(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<TempISINSectorSC> TempWorkOrderDetails = null;

            if (vDbDataReader.HasRows)
            {
                // CSECURITYCODE is read as Int32 even though the property keeps the C prefix of
                // the text columns. No CREMARKS column is mapped for sector records.
                TempWorkOrderDetails = vDbDataReader.Cast<System.Data.Common.DbDataRecord>().Select(dr => new TempISINSectorSC
                {
                    //Details
                    CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                    CSECURITYCODE = ReaderHelper.GetInt32(dr, "CSECURITYCODE"),
                    CINDUSTRY = ReaderHelper.GetString(dr, "CINDUSTRY"),
                    CSECURITYID = ReaderHelper.GetString(dr, "CSECURITYID"),
                    CISSUERNAME = ReaderHelper.GetString(dr, "CISSUERNAME"),
                    CSECURITYNAME = ReaderHelper.GetString(dr, "CSECURITYNAME"),
                    CSTATUS = ReaderHelper.GetString(dr, "CSTATUS"),
                    CRECORDSTATUS = ReaderHelper.GetString(dr, "CRECORDSTATUS"),

                }).ToList();
            }

            return TempWorkOrderDetails;
        }

        /// <summary>
        /// For fetching temp Closing Rates from folder 
        /// </summary>
        /// <param name="vDbDataReader"></param>
        /// <returns></returns>
        private static List<TempClosingRatesSC> FillClosingDetailsSC(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<TempClosingRatesSC> TempWorkOrderDetails = null;

            if (vDbDataReader.HasRows)
            {
                // Remarks come from a column spelled CRemarks here, not CREMARKS. NCLOSINGRATE is
                // read as a double.
                TempWorkOrderDetails = vDbDataReader.Cast<System.Data.Common.DbDataRecord>().Select(dr => new TempClosingRatesSC
                {
                    //Details
                    CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                    CEXCHANGE = ReaderHelper.GetString(dr, "CEXCHANGE"),
                    CISINNAME = ReaderHelper.GetString(dr, "CISINNAME"),
                    CRECORDSTATUS = ReaderHelper.GetString(dr, "CRECORDSTATUS"),
                    NCLOSINGRATE = ReaderHelper.GetDouble(dr, "NCLOSINGRATE"),
                    CREMARKS = ReaderHelper.GetString(dr, "CRemarks"),

                }).ToList();
            }

            return TempWorkOrderDetails;
        }

        /// <summary>
        /// For fetching temp Exchange Rates from folder 
        /// </summary>
        /// <param name="vDbDataReader"></param>
        /// <returns></returns>
        private static List<TempExchangeSC> FillExchangeDetailsSC(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<TempExchangeSC> TempWorkOrderDetails = null;

            if (vDbDataReader.HasRows)
            {
                // Reads CRemarks with the same spelling as the closing rate mapper.
                // NCLEARINGHOUSEID is the only integer field. CEXCHANGEID stays text.
                TempWorkOrderDetails = vDbDataReader.Cast<System.Data.Common.DbDataRecord>().Select(dr => new TempExchangeSC
                {
                    //Details
                    CEMAILID = ReaderHelper.GetString(dr, "CEMAILID"),
                    CEXCHNAME = ReaderHelper.GetString(dr, "CEXCHNAME"),
                    CCLEARINGHOUSENAME = ReaderHelper.GetString(dr, "CCLEARINGHOUSENAME"),
                    CRECORDSTATUS = ReaderHelper.GetString(dr, "CRECORDSTATUS"),
                    NCLEARINGHOUSEID = ReaderHelper.GetInt32(dr, "NCLEARINGHOUSEID"),
                    CEXCHANGEID = ReaderHelper.GetString(dr, "CEXCHANGEID"),
                    CREMARKS = ReaderHelper.GetString(dr, "CRemarks"),

                }).ToList();
            }

            return TempWorkOrderDetails;
        }

        /// <summary>
        /// For fetching temp Settlement Rates from folder 
        /// </summary>
        /// <param name="vDbDataReader"></param>
        /// <returns></returns>
        private static List<TempSettlementSC> FillSettlementDetailsSC(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<TempSettlementSC> TempWorkOrderDetails = null;

            if (vDbDataReader.HasRows)
            {
                // Every settlement date (earmark, start/end trade, settlement start and
                // settlement) is kept as a string. NAUCSETIDRECCOUNT and NSETTLEMENTTYPE are read
                // as Int32.
                TempWorkOrderDetails = vDbDataReader.Cast<System.Data.Common.DbDataRecord>().Select(dr => new TempSettlementSC
                {
                    //Details
                    CAUCSETID = ReaderHelper.GetString(dr, "CAUCSETID"),
                    CRECORDSTATUS = ReaderHelper.GetString(dr, "CRECORDSTATUS"),
                    CSETTLEMENTID = ReaderHelper.GetString(dr, "CSETTLEMENTID"),
                    DEARMARKDATE = ReaderHelper.GetString(dr, "DEARMARKDATE"),
                    DENDTRADEDATE = ReaderHelper.GetString(dr, "DENDTRADEDATE"),
                    DSETTLEMENTDATE = ReaderHelper.GetString(dr, "DSETTLEMENTDATE"),
                    DSETTLEMENTSTARTDATE = ReaderHelper.GetString(dr, "DSETTLEMENTSTARTDATE"),
                    DSTARTTRADEDATE = ReaderHelper.GetString(dr, "DSTARTTRADEDATE"),
                    NAUCSETIDRECCOUNT = ReaderHelper.GetInt32(dr, "NAUCSETIDRECCOUNT"),
                    CEXCHANGEID = ReaderHelper.GetString(dr, "CEXCHANGEID"),
                    NSETTLEMENTTYPE = ReaderHelper.GetInt32(dr, "NSETTLEMENTTYPE"),
                    CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),

                }).ToList();
            }

            return TempWorkOrderDetails;
        }

        /// <summary>
        /// For fetching recent imports, newest first
        /// </summary>
        /// <param name="vDbDataReader"></param>
        /// <returns></returns>
        private static List<RecentImportSC> FillRecentImportSC(System.Data.Common.DbDataReader vDbDataReader)
        {
            // Null when no imports are recorded. Otherwise the list is re-ordered before it is
            // returned.
            List<RecentImportSC> TempWorkOrderDetails = null;

            if (vDbDataReader.HasRows)
            {
                // NDPID is read from a column named in lower case, ndpid. FileDate bypasses
                // ReaderHelper: the raw indexer value of DFILEDATE, which can be DBNull, is handed
                // to ReplaceNullDateTime. FileDateFrom stays a string.
                TempWorkOrderDetails = vDbDataReader.Cast<System.Data.Common.DbDataRecord>().Select(dr => new RecentImportSC
                {
                    //Details
                    FirmNumber = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                    NDPID = ReaderHelper.GetInt32(dr, "ndpid"),
                    FileDescription = ReaderHelper.GetString(dr, "CFILEDESCRIPTION"),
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


                }).ToList();

                // Sorts by ImpExpDate only. ImpExpTime is a separate string and plays no part in
                // the key. OrderByDescending is a stable sort, so imports with equal dates keep
                // the reader's relative order. Example: dates of day 1, day 3, day 2 come out as
                // day 3, day 2, day 1.
                TempWorkOrderDetails = TempWorkOrderDetails.OrderByDescending(x => x.ImpExpDate).ToList();
            }

            return TempWorkOrderDetails;
        }

        /// <summary>
        /// For fetching the latest import
        /// </summary>
        /// <param name="vDbDataReader"></param>
        /// <returns></returns>
        private static RecentImportSC FillLatestImport(System.Data.Common.DbDataReader vDbDataReader)
        {
            // Filled only when rows exist, then passed to TryGetInt32 for the NDPID column.
            string[] mColumns;

            // Stays null when the reader has no rows, which callers can test to see whether any
            // import exists.
            RecentImportSC isFound = null;

            if (vDbDataReader.HasRows)
            {
                // The column names are collected before any row is mapped. NDPID alone is read
                // through TryGetInt32 with that list, unlike the fixed reads of every other
                // column.
                mColumns = ReaderHelper.GetColumnNames(vDbDataReader);
                // Builds one RecentImportSC through ReaderHelper.Single with the same mapping as
                // FillRecentImportSC, except for NDPID. No sort is applied here, so which import
                // counts as latest rests on the order the query returns and on how Single picks
                // its row.
                isFound = ReaderHelper.Single(vDbDataReader, dr => new RecentImportSC
                {

                    FirmNumber = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                    FileDescription = ReaderHelper.GetString(dr, "CFILEDESCRIPTION"),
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
                    NDPID = ReaderHelper.TryGetInt32(dr, "NDPID", mColumns),
                });
            }

            // Null when the reader is empty, otherwise the single mapped import.
            return isFound;
        }
        /// <summary>
        /// Maps on-market instructions, keyed by CCLIENTBOID and NSERIALNO as the comments mark.
        /// CREMARKS is filled from the CSTATUS column, not a remarks column. NQUANTITY is a double
        /// and DINSTDATE a DateTime. CCMID is mapped only in this instruction mapper.
        /// </summary>
        private static List<TempInstructionSC> FillOnMarketSC(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<TempInstructionSC> TempInstructionDetails = null;

            if (vDbDataReader.HasRows)
            {
                // The CCLIENTBOID and NSERIALNO pair is read first, as the identifying fields of
                // each instruction. NSERIALNO is read as Int64.
                TempInstructionDetails = vDbDataReader.Cast<System.Data.Common.DbDataRecord>().Select(dr => new TempInstructionSC
                {
                    //KEY
                    CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                    NSERIALNO = ReaderHelper.GetInt64(dr, "NSERIALNO"),

                    //Details
                    CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                    CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                    CRECORDSTATUS = ReaderHelper.GetString(dr, "CRECORDSTATUS"),
                    CREMARKS = ReaderHelper.GetString(dr, "CSTATUS"), //To be used for meta status
                    DINSTDATE = ReaderHelper.GetDateTime(dr, "DINSTDATE"),
                    CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                    NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                    CCMID = ReaderHelper.GetString(dr, "CCMID"),

                }).ToList();
            }

            return TempInstructionDetails;
        }

        /// <summary>
        /// Returns the same TempInstructionSC type as FillOnMarketSC but maps CCOUNTERBOID instead
        /// of CCMID. Fields not read here keep their defaults on every off-market record.
        /// </summary>
        private static List<TempInstructionSC> FillOffMarketSC(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<TempInstructionSC> TempInstructionDetails = null;

            if (vDbDataReader.HasRows)
            {
                // CREMARKS again comes from CSTATUS, so all three instruction mappers carry the
                // status value in the remarks property.
                TempInstructionDetails = vDbDataReader.Cast<System.Data.Common.DbDataRecord>().Select(dr => new TempInstructionSC
                {
                    //Details
                    CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                    CCOUNTERBOID = ReaderHelper.GetString(dr, "CCOUNTERBOID"),
                    CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                    CRECORDSTATUS = ReaderHelper.GetString(dr, "CRECORDSTATUS"),
                    CREMARKS = ReaderHelper.GetString(dr, "CSTATUS"), //To be used for meta status

                    DINSTDATE = ReaderHelper.GetDateTime(dr, "DINSTDATE"),
                    CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                    NSERIALNO = ReaderHelper.GetInt64(dr, "NSERIALNO"),
                    CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                    NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                }).ToList();
            }

            return TempInstructionDetails;
        }
        /// <summary>
        /// Interdepository instructions add CCOUNTERCLID and CCOUNTERDPID, the counterparty fields,
        /// and leave CCMID and CCOUNTERBOID unset.
        /// </summary>
        private static List<TempInstructionSC> FillInterdepositorySC(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<TempInstructionSC> TempInstructionDetails = null;

            if (vDbDataReader.HasRows)
            {
                // The shared fields (client, ISIN, quantity, date and serial number) are read with
                // the same types as in the other instruction mappers, so the resulting lists can
                // be processed together.
                TempInstructionDetails = vDbDataReader.Cast<System.Data.Common.DbDataRecord>().Select(dr => new TempInstructionSC
                {
                    //Details
                    CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                    CCOUNTERCLID = ReaderHelper.GetString(dr, "CCOUNTERCLID"),
                    CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                    CRECORDSTATUS = ReaderHelper.GetString(dr, "CRECORDSTATUS"),
                    CREMARKS = ReaderHelper.GetString(dr, "CSTATUS"), //To be used for meta status

                    DINSTDATE = ReaderHelper.GetDateTime(dr, "DINSTDATE"),
                    CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                    NSERIALNO = ReaderHelper.GetInt64(dr, "NSERIALNO"),
                    CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                    NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                    CCOUNTERDPID = ReaderHelper.GetString(dr, "CCOUNTERDPID"),
                }).ToList();
            }

            // Null when the reader has no rows, matching every other mapper in this class.
            return TempInstructionDetails;
        }
    }
}
