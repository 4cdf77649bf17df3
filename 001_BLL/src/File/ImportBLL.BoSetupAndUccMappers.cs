/*
 * Maps rows from DbDataReader result sets into lists of import-response and display objects for
 * ImportBLL, and saves client CAS mode charges from an uploaded file. Every Fill method is a
 * private static mapper that returns null when the reader has no rows. Otherwise it walks the
 * reader once through Cast<DbDataRecord>, builds one object per record with ReaderHelper and
 * materializes the result with ToList. Column names come either from table-constant classes or
 * from string literals, and several mappers rename columns as they copy, such as a message column
 * into CREMARKS or a status column into CRECORDSTATUS. SaveClCASModeCharges is the only public
 * method: it deserializes a file path, builds a CSV file from it and passes that to the data layer
 * with the current user object.
 */
namespace BLL.File
{
    using DAL.File;
    using BelmeRa.Model.Authentication;
    using BelmeRa.Model.Export;
    using BelmeRa.Model.Import;
    using System.IO;
    using ImportsDAL = DAL.File;
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Linq;
    /// <summary>
    /// To handle Import process
    /// </summary>
    public sealed partial class ImportBLL
    {
        /// <summary>
        ///  Fill opBoSetup
        /// </summary>
        /// <param name="vDbDataReader">DataReader for opBoSetup</param>
        /// <returns>List of TempImportDP59SC</returns>
        private static List<TempImportDP59SC> FillImportBoSetup(DbDataReader vDbDataReader)
        {
            // Returns null rather than an empty list when the result set is empty, so callers must
            // test for null before iterating.
            if (!vDbDataReader.HasRows) return null;

            // Cast<DbDataRecord> moves the reader forward one record at a time, and ToList forces
            // the whole read here, so the reader is consumed once this method returns and cannot
            // be mapped again.
            var opBoSetup = (from dr
                               in vDbDataReader.Cast<DbDataRecord>()
                             select new TempImportDP59SC
                             {
                                 // The message column lands in CREMARKS and the upload-status
                                 // column in CRECORDSTATUS, so the property names differ from the
                                 // source columns.
                                 CDPINTERNALREFERENCENO = ReaderHelper.GetString(dr, TempImportDP59Table.CDPINTERNALREFERENCENO),
                                 CCLIENTBOID = ReaderHelper.GetString(dr, TempImportDP59Table.CCLIENTBOID),
                                 CCLIENTNAME = ReaderHelper.GetString(dr, TempImportDP59Table.CCLIENTNAME),
                                 CREMARKS = ReaderHelper.GetString(dr, TempImportDP59Table.CMESSAGE),
                                 CRECORDSTATUS = ReaderHelper.GetString(dr, TempImportDP59Table.CUPLOADSTATUS),

                             }).ToList<TempImportDP59SC>();
            return opBoSetup;
        }
        /// <summary>
        ///  Fill ImportBoSetupResponseHarmonizedSC
        /// </summary>
        /// <param name="vDbDataReader">DataReader for ImportBoSetupResponseHarmonizedSC</param>
        /// <returns>List of ImportBoSetupResponseHarmonizedSC</returns>
        private static List<ImportBoSetupResponseHarmonizedSC> FillImportBoSetupResponseHarmonized(DbDataReader vDbDataReader)
        {
            // As with the other mappers, an empty reader gives null, not an empty list.
            if (!vDbDataReader.HasRows) return null;

            // Builds one ImportBoSetupResponseHarmonizedSC per record, in the order the reader
            // returns them.
            var opBsdaResponse = (from dr
                                     in vDbDataReader.Cast<DbDataRecord>()
                                  select new ImportBoSetupResponseHarmonizedSC
                                  {
                                      // Every field is copied one-to-one from the harmonized table
                                      // constants; only the record and line numbers are read with
                                      // GetInt16, the rest as strings.
                                      CCLNTID = ReaderHelper.GetString(dr, ImportBoSetupResponseHarmonizedTable.CCLNTID),
                                      CINTLREFNB = ReaderHelper.GetString(dr, ImportBoSetupResponseHarmonizedTable.CINTLREFNB),
                                      NRCRDNB = ReaderHelper.GetInt16(dr, ImportBoSetupResponseHarmonizedTable.NRCRDNB),
                                      NLINENB = ReaderHelper.GetInt16(dr, ImportBoSetupResponseHarmonizedTable.NLINENB),
                                      CSTATUS = ReaderHelper.GetString(dr, ImportBoSetupResponseHarmonizedTable.CSTATUS),
                                      CERRCD = ReaderHelper.GetString(dr, ImportBoSetupResponseHarmonizedTable.CERRCD),
                                      CERRDESC = ReaderHelper.GetString(dr, ImportBoSetupResponseHarmonizedTable.CERRDESC)
                                  }).ToList<ImportBoSetupResponseHarmonizedSC>();
            return opBsdaResponse;
        }

        /// <summary>
        ///  Fill ImportBsdaResponse
        /// </summary>
        /// <param name="vDbDataReader">DataReader for ImportBsdaResponse</param>
        /// <returns>List of TempBSDAResponseDPI5</returns>
        private static List<TempBSDAResponseDPI5> FillImportBSDAResponseDPI5(DbDataReader vDbDataReader)
        {
            // An empty result set returns null before the column names are read.
            if (!vDbDataReader.HasRows) return null;

            // The column names are read before enumeration so that TryGetString can check
            // CRECORDSTATUS and CUPLOADSTATUS against the columns this result set actually
            // returned.
            string[] mColumns = ReaderHelper.GetColumnNames(vDbDataReader);

            var DPI5 = (from dr
                                     in vDbDataReader.Cast<DbDataRecord>()
                        select new TempBSDAResponseDPI5
                        {
                            // CMESSAGE carries two parts joined by '~': CREMARKS gets the text
                            // before the first '~' and CClientSTATUS gets the text after it. For
                            // "ABC~XYZ" that gives "ABC" and "XYZ". With no '~', IndexOf returns
                            // -1, the substring starts at 0, and both fields hold the whole
                            // message. The message is fetched from the record three times for each
                            // row.
                            CDPINTERNALREFERENCENO = ReaderHelper.GetString(dr, TempBSDAResponseDPI5Table.CDPINTERNALREFERENCENO),
                            CCLIENTBOID = ReaderHelper.GetString(dr, TempBSDAResponseDPI5Table.CCLIENTBOID),
                            CCLIENTNAME = ReaderHelper.GetString(dr, TempBSDAResponseDPI5Table.CCLIENTNAME),
                            CREMARKS = ReaderHelper.GetString(dr, TempBSDAResponseDPI5Table.CMESSAGE).Split('~')[0],
                            CClientSTATUS = ReaderHelper.GetString(dr, TempBSDAResponseDPI5Table.CMESSAGE).Substring(ReaderHelper.GetString(dr, TempBSDAResponseDPI5Table.CMESSAGE).IndexOf("~") + 1),
                            CRECORDSTATUS = ReaderHelper.TryGetString(dr, TempBSDAResponseDPI5Table.CRECORDSTATUS, mColumns),
                            CUPLOADSTATUS = ReaderHelper.TryGetString(dr, TempBSDAResponseDPI5Table.CUPLOADSTATUS, mColumns)
                        }).ToList();
            return DPI5;
        }
        /// <summary>
        ///  Fill ImportBOCloseResponse
        /// </summary>
        /// <param name="vDbDataReader">DataReader for ImportBOCloseResponse</param>
        /// <returns>List of TempBOCloseResponseI1</returns>
        private static List<TempBOCloseResponseI1> FillImportBOCloseResponseDPI1(DbDataReader vDbDataReader)
        {
            if (!vDbDataReader.HasRows) return null;

            List<TempBOCloseResponseI1> opBsdaResponse = null; ;
            string[] mColumns = ReaderHelper.GetColumnNames(vDbDataReader);

            opBsdaResponse = (from dr
                                     in vDbDataReader.Cast<DbDataRecord>()
                              select new TempBOCloseResponseI1
                              {
                                  // As in the DP59 mapper, CMESSAGE becomes CREMARKS and
                                  // CUPLOADSTATUS becomes CRECORDSTATUS.
                                  CDPINTERNALREFERENCENO = ReaderHelper.GetString(dr, TempBOCloseResponseI1Table.CDPINTERNALREFERENCENO),
                                  CCLIENTBOID = ReaderHelper.GetString(dr, TempBOCloseResponseI1Table.CCLIENTBOID),
                                  CCLIENTNAME = ReaderHelper.GetString(dr, TempBOCloseResponseI1Table.CCLIENTNAME),
                                  CREMARKS = ReaderHelper.GetString(dr, TempBOCloseResponseI1Table.CMESSAGE),
                                  CRECORDSTATUS = ReaderHelper.GetString(dr, TempBOCloseResponseI1Table.CUPLOADSTATUS)
                              }).ToList<TempBOCloseResponseI1>();
            return opBsdaResponse;
        }

        /// <summary>
        ///  Fill ImportInstaBOID Response
        /// </summary>
        /// <param name="vDbDataReader">DataReader for InstaBOID</param>
        /// <returns>List of ImportInstaBOID</returns>
        private static List<ImportInstaBOID> FillImportInstaBOID(DbDataReader vDbDataReader)
        {
            // Null on an empty reader, so callers must check before use.
            if (!vDbDataReader.HasRows) return null;

            List<ImportInstaBOID> opResponse = null; ;
            opResponse = (from dr
                         in vDbDataReader.Cast<DbDataRecord>()
                          select new ImportInstaBOID
                          {
                              // Columns here are named by string literals rather than table
                              // constants, so they must match what the query returns. The
                              // NFIRMNUMBER column fills NFIRNUMBER, and CSTATUS fills
                              // CRECORDSTATUS.
                              NFIRNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                              CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                              CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
                              CRECORDSTATUS = ReaderHelper.GetString(dr, "CSTATUS")
                          }).ToList<ImportInstaBOID>();
            return opResponse;
        }


        /// <summary>
        /// Maps nil-holding rows (client BO id and name, ISIN code and short name, quantity) for
        /// display; it returns null on an empty reader.
        /// </summary>
        private static List<DisplayNillHoldingsSC> FillDisplayNillHolding(DbDataReader vDbDataReader)
        {
            if (!vDbDataReader.HasRows) return null;

            List<DisplayNillHoldingsSC> opResponse = null; ;
            opResponse = (from dr
                         in vDbDataReader.Cast<DbDataRecord>()
                          select new DisplayNillHoldingsSC
                          {
                              // Quantity is read as a double here, while the DPE6 freeze mapper
                              // reads its quantity as Int64.
                              CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                              CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                              CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                              CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                              NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY")
                          }).ToList<DisplayNillHoldingsSC>();
            return opResponse;
        }

        /// <summary>
        /// Maps fresh-holding rows for display, adding the firm number and a holding-type
        /// description to the client and ISIN fields; it returns null when the reader is empty.
        /// </summary>
        private static List<DisplayFreshHoldingsSC> FillDisplayFreshHolding(DbDataReader vDbDataReader)
        {
            if (!vDbDataReader.HasRows) return null;

            List<DisplayFreshHoldingsSC> opResponse = null; ;
            opResponse = (from dr
                         in vDbDataReader.Cast<DbDataRecord>()
                          select new DisplayFreshHoldingsSC
                          {
                              // NHOLDINGQTY is read as a double, and the literal column names must
                              // match the query's output.
                              NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                              CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                              CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                              CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                              CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                              NHOLDINGQTY = ReaderHelper.GetDouble(dr, "NHOLDINGQTY"),
                              CHOLDINGTYPEDESCRIPTION = ReaderHelper.GetString(dr, "CHOLDINGTYPEDESCRIPTION")
                          }).ToList<DisplayFreshHoldingsSC>();
            return opResponse;
        }


        /// <summary>
        /// Maps credit-transaction display rows, which also carry the counter BO id, and returns
        /// null on an empty reader.
        /// </summary>
        private static List<DisplayCreadittransactionSC> FillDisplayCreadittransaction(DbDataReader vDbDataReader)
        {
            if (!vDbDataReader.HasRows) return null;

            List<DisplayCreadittransactionSC> opResponse = null; ;
            opResponse = (from dr
                         in vDbDataReader.Cast<DbDataRecord>()
                          select new DisplayCreadittransactionSC
                          {
                              // The CLDCLIENTCODE column is stored in the CLDCLIENTCODD property,
                              // so the names differ between query and object.
                              CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                              CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                              CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                              CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                              NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                              CCOUNTERBOID=ReaderHelper.GetString(dr, "CCOUNTERBOID"),
                              CLDCLIENTCODD = ReaderHelper.GetString(dr, "CLDCLIENTCODE")
                          }).ToList<DisplayCreadittransactionSC>();
            return opResponse;
        }
        /// <summary>
        /// Builds the line counts for the UCC import as ImportStatsSC rows, in the same shape as
        /// FillDPE6ImportStatsSC.
        /// </summary>
        private static List<ImportStatsSC> FillUCCImportStatsSC(DbDataReader vDbDataReader)
        {
            List<ImportStatsSC> opImportStatsSC = null;
            // Unlike most mappers, the column names are read before the HasRows check. The result
            // is the same either way, because an empty reader still returns null.
            string[] mColumns = ReaderHelper.GetColumnNames(vDbDataReader);
            if (!vDbDataReader.HasRows) return null;

            opImportStatsSC = (from dr
                                   in vDbDataReader.Cast<DbDataRecord>()
                               select new ImportStatsSC
                               {
                                   // NDPID goes through TryGetInt32 with the column list, so the
                                   // DP id column is checked against the returned columns, while
                                   // both line counts are read directly as Int64.
                                   NDPID = ReaderHelper.TryGetInt32(dr, "NDPID", mColumns),
                                   NTOTALNOOFLINES = ReaderHelper.GetInt64(dr, "NTotalNoOfLines"),
                                   NSUCESSFULNOOFLINES = ReaderHelper.GetInt64(dr, "NSucessfulNoOfLines"),
                               }).ToList<ImportStatsSC>();
            return opImportStatsSC;
        }


        /// <summary>
        /// Maps UCC segment rows: the client BO id with its UCC, exchange id, segment code, CCMID,
        /// CTMID, consent flag and status fields. It returns null when the reader is empty.
        /// </summary>
        private static List<TempUccSegmentDetailsSC> FillUCCSegmrntSC(DbDataReader vDbDataReader)
        {
            List<TempUccSegmentDetailsSC> opUCCSegSC = null;
            if (!vDbDataReader.HasRows) return null;

            opUCCSegSC = (from dr
                                 in vDbDataReader.Cast<DbDataRecord>()
                          select new TempUccSegmentDetailsSC
                          {
                              // All columns come from TempUccSegmentDetailsTable constants, and
                              // NCONSENTFLAG is the only numeric field.
                              CCLIENTBOID = ReaderHelper.GetString(dr, TempUccSegmentDetailsTable.CCLIENTBOID),
                              CUCC = ReaderHelper.GetString(dr, TempUccSegmentDetailsTable.CUCC),
                              CEXCHANGEID = ReaderHelper.GetString(dr, TempUccSegmentDetailsTable.CEXCHANGEID),
                              CSEGMENTCODE = ReaderHelper.GetString(dr, TempUccSegmentDetailsTable.CSEGMENTCODE),
                              CCMID = ReaderHelper.GetString(dr, TempUccSegmentDetailsTable.CCMID),
                              CTMID = ReaderHelper.GetString(dr, TempUccSegmentDetailsTable.CTMID),
                              NCONSENTFLAG = ReaderHelper.GetInt32(dr, TempUccSegmentDetailsTable.NCONSENTFLAG),
                              CLINKSTATUS = ReaderHelper.GetString(dr, TempUccSegmentDetailsTable.CLINKSTATUS),
                              CSTATUS = ReaderHelper.GetString(dr, TempUccSegmentDetailsTable.CSTATUS),
                              CRECORDSTATUS = ReaderHelper.GetString(dr, TempUccSegmentDetailsTable.CRECORDSTATUS)
                          }).ToList<TempUccSegmentDetailsSC>();
            return opUCCSegSC;
        }

        /// <summary>
        /// Maps Melvono missing-data rows (BO id, holder number, remarks and two status fields) and
        /// returns null when the reader is empty.
        /// </summary>
        private static List<TempImportMelvonoMissingData> FillMelvonoMissingData(DbDataReader vDbDataReader)
        {
            List<TempImportMelvonoMissingData> opMelvonoMissingDataSC = null;
            if (!vDbDataReader.HasRows) return null;

            opMelvonoMissingDataSC = (from dr
                                   in vDbDataReader.Cast<DbDataRecord>()
                                   select new TempImportMelvonoMissingData
                                   {
                                       // NHOLDER is read as Int32, and CSTATUS and CRECORDSTATUS
                                       // come from separate columns and are both kept.
                                       CCLIENTBOID = ReaderHelper.GetString(dr, TempImportMelvonoMissingDataTable.CCLIENTBOID),
                                       NHOLDER = ReaderHelper.GetInt32(dr, TempImportMelvonoMissingDataTable.NHOLDER),
                                       CREMARKS = ReaderHelper.GetString(dr, TempImportMelvonoMissingDataTable.CREMARKS),
                                       CSTATUS = ReaderHelper.GetString(dr, TempImportMelvonoMissingDataTable.CSTATUS),
                                       CRECORDSTATUS = ReaderHelper.GetString(dr, TempImportMelvonoMissingDataTable.CRECORDSTATUS),

                                   }).ToList<TempImportMelvonoMissingData>();
            return opMelvonoMissingDataSC;
        }
        /// <summary>
        ///  Fill Freeze Unfreeze DPE6
        /// </summary>
        /// <param name="vDbDataReader">DataReader for Freeze Unfreeze DPE6</param>
        /// <returns>List of TempCDSLFreezeUnfreezeDPE6SC</returns>
        private static List<TempCDSLFreezeUnfreezeDPE6SC> FillTempCDSLFreezeUnfreezeDPE6SC(DbDataReader vDbDataReader)
        {
            List<TempCDSLFreezeUnfreezeDPE6SC> DPE6 = null;
            // An empty reader gives null, matching the other mappers.
            if (!vDbDataReader.HasRows) return null;

            DPE6 = (from dr
                         in vDbDataReader.Cast<DbDataRecord>()
                    select new TempCDSLFreezeUnfreezeDPE6SC
                    {
                        // Here CMESSAGE becomes CREMARKS and CSTATUS becomes CRECORDSTATUS, and
                        // NQUANTITY is read as a 64-bit integer rather than a double.
                        CCLIENTBOID = ReaderHelper.GetString(dr, TempCDSLFreezeUnfreezeDPE6Table.CCLIENTBOID),
                        CCLIENTNAME = ReaderHelper.GetString(dr, TempCDSLFreezeUnfreezeDPE6Table.CCLIENTNAME),
                        CISINCODE = ReaderHelper.GetString(dr, TempCDSLFreezeUnfreezeDPE6Table.CISINCODE),
                        CISINSHORTNAME = ReaderHelper.GetString(dr, TempCDSLFreezeUnfreezeDPE6Table.CISINSHORTNAME),
                        NQUANTITY = ReaderHelper.GetInt64(dr, TempCDSLFreezeUnfreezeDPE6Table.NQUANTITY),
                        CREMARKS = ReaderHelper.GetString(dr, TempCDSLFreezeUnfreezeDPE6Table.CMESSAGE),
                        CRECORDSTATUS = ReaderHelper.GetString(dr, TempCDSLFreezeUnfreezeDPE6Table.CSTATUS),

                    }).ToList<TempCDSLFreezeUnfreezeDPE6SC>();
            return DPE6;
        }
        /// <summary>
        /// Same mapping as FillUCCImportStatsSC, used for the DPE6 import's line counts.
        /// </summary>
        private static List<ImportStatsSC> FillDPE6ImportStatsSC(DbDataReader vDbDataReader)
        {
            List<ImportStatsSC> opImportStatsSC = null;
            string[] mColumns = ReaderHelper.GetColumnNames(vDbDataReader);
            if (!vDbDataReader.HasRows) return null;

            opImportStatsSC = (from dr
                                   in vDbDataReader.Cast<DbDataRecord>()
                               select new ImportStatsSC
                               {
                                   // The count columns are looked up by the literal names
                                   // NTotalNoOfLines and NSucessfulNoOfLines, so the query must
                                   // return columns under those names.
                                   NDPID = ReaderHelper.TryGetInt32(dr, "NDPID", mColumns),
                                   NTOTALNOOFLINES = ReaderHelper.GetInt64(dr, "NTotalNoOfLines"),
                                   NSUCESSFULNOOFLINES = ReaderHelper.GetInt64(dr, "NSucessfulNoOfLines"),
                               }).ToList<ImportStatsSC>();
            return opImportStatsSC;
        }

        /// <summary>
        /// To save client CAS mode charges from an uploaded file
        /// </summary>
        /// <param name="lcFileContent">Serialized file path in byte[] format</param>
        /// <param name="vFirmNumber">Firm number</param>
        /// <param name="vNarration">Narration</param>
        /// <param name="vOption">Option</param>
        /// <returns>string response for the save</returns>
        public string SaveClCASModeCharges(byte[] lcFileContent, int vFirmNumber, string vNarration,string vOption)
        {
            string response = string.Empty;
            string mTmpfilenameWithPath = string.Empty;
            // The byte array holds a serialized path string, and the as-cast yields null if the
            // deserialized object is not a string.
            string TempFilePath = Serialization.Server.Deserialize(lcFileContent) as string;
            // GenerateCSVFile takes the uploaded path and returns the path of the CSV file, which
            // is what the data layer receives instead of the original path.
            mTmpfilenameWithPath = UploadFileBLL.GenerateCSVFile(TempFilePath);
            // The DAL is built with CurrUserObj for the current user, and its string result is
            // returned to the caller unchanged.
            response = new ImportsDAL.ImportDAL(CurrUserObj).SaveClCASModeCharges(vFirmNumber, mTmpfilenameWithPath, vNarration, vOption);
            return response;
        }

    }

    
}
