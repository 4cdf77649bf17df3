/*
 * Turns import-related query results and failed-instruction text lines into model objects for the
 * ImportBLL class. The reader-based mappers drain a DbDataReader once into a list and return null
 * when the reader has no rows. So a caller gets either null or a non-empty list, never an empty
 * one. NBFCRecentImport also picks the single most recent import record for a model type and
 * window, and the FillFailed_* mappers split each text line on commas and read fixed field
 * positions.
 */
using BelmeRa.DAL.File;
using BelmeRa.Model;
using BelmeRa.Model.Import;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace BLL.File
{
    public sealed partial class ImportBLL
    {
        /// <summary>
        /// Picks the latest import log entry for the screen given by T and vWindowType, or returns
        /// null. Rows are mapped, sorted newest first by ImpExpDate, then narrowed by the Option
        /// text tied to T. The first survivor is returned.
        /// </summary>
        private static RecentImportSC NBFCRecentImport<T>(DbDataReader vDbDataReader, WindowType vWindowType)
            where T : class
        {
            string[] mColumns;
            RecentImportSC mRecentImportSCResult = null;
            List<RecentImportSC> mRecentImportSC = null;
            // An empty result set gives null at once, so the sorting and filtering below never see
            // an empty reader.
            if (!vDbDataReader.HasRows) { return null; }

            // The column names are taken once, before the rows are enumerated, and passed to the
            // NDPID lookup below.
            mColumns = ReaderHelper.GetColumnNames(vDbDataReader);
            mRecentImportSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                               select new RecentImportSC
                               {
                                   // NDPID is the only field read through TryGetInt32 with the
                                   // column list. Every other field is read by name alone.
                                   // FileDate goes through ReplaceNullDateTime on the raw value,
                                   // and FileDateFrom is read as a string.
                                   NDPID = ReaderHelper.TryGetInt32(dr, "NDPID", mColumns),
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
                                   FileTime = ReaderHelper.GetString(dr, "CFILETIME")
                               }).ToList();

            // The descending sort must come before the filters so that index 0 of each filtered
            // list is the newest match. OrderByDescending is stable, so rows with equal ImpExpDate
            // keep their reader order.
            mRecentImportSC = mRecentImportSC.OrderByDescending(x => x.ImpExpDate).ToList();
            // This check and the three after it are separate if statements, not an else-if chain.
            // If T is assignable to more than one of the four types, each later filter runs on the
            // list left by the earlier one and overwrites the result. If T matches none of them,
            // the result stays null.
            if (typeof(PledgeNBFCSC).IsAssignableFrom(typeof(T)))
            {
                // Each margin, MTF and normal window type keeps only rows whose Option equals its
                // own label; the comparison is exact and case-sensitive. For example,
                // WindowType.MTFUnPledge keeps only "MTF UnPledge Import" rows.
                if (vWindowType == WindowType.MarginPledge) { mRecentImportSC = mRecentImportSC.Where(x => x.Option == "Margin Pledge From LD").ToList(); }
                else if (vWindowType == WindowType.MarginRePledge) { mRecentImportSC = mRecentImportSC.Where(x => x.Option == "Margin RePledge From LD").ToList(); }
                else if (vWindowType == WindowType.MarginUnPledge) { mRecentImportSC = mRecentImportSC.Where(x => x.Option == "Margin UnPledge From LD").ToList(); }
                else if (vWindowType == WindowType.MarginConfiscate) { mRecentImportSC = mRecentImportSC.Where(x => x.Option == "Margin Confiscate From LD").ToList(); }
                else if (vWindowType == WindowType.MTFPledge) { mRecentImportSC = mRecentImportSC.Where(x => x.Option == "MTF Pledge Import").ToList(); }
                else if (vWindowType == WindowType.MTFUnPledge) { mRecentImportSC = mRecentImportSC.Where(x => x.Option == "MTF UnPledge Import").ToList(); }
                else if (vWindowType == WindowType.MTFConfiscate) { mRecentImportSC = mRecentImportSC.Where(x => x.Option == "MTF Confiscate Import").ToList(); }
                else if (vWindowType == WindowType.NormalPledge) { mRecentImportSC = mRecentImportSC.Where(x => x.Option == "Normal Pledge Import").ToList(); }
                else if (vWindowType == WindowType.NormalUnPledge) { mRecentImportSC = mRecentImportSC.Where(x => x.Option == "Normal UnPledge Import").ToList(); }
                else if (vWindowType == WindowType.NormalConfiscate) { mRecentImportSC = mRecentImportSC.Where(x => x.Option == "Normal Confiscate Import").ToList(); }
                else { mRecentImportSC = vWindowType == WindowType.Setup ? mRecentImportSC.Where(x => x.Option == "Setup").ToList() : mRecentImportSC.Where(x => x.Option == "Pledge NBFC").ToList(); }
                // After the filter this is the newest row for the chosen option, or null when
                // nothing matched. For example, with rows dated 10, 12 and 11 of a month all
                // passing the filter, the sort puts the 12th first and that row is returned.
                mRecentImportSCResult = mRecentImportSC.Count == 0 ? null : mRecentImportSC[0];
            }
            // For the auto-unpledge type only rows labelled "AutoUnPledge NBFC" remain, and the
            // newest one, if any, becomes the result.
            if (typeof(UnpledgeNBFCSC).IsAssignableFrom(typeof(T))) { mRecentImportSC = mRecentImportSC.Where(x => x.Option == "AutoUnPledge NBFC").ToList(); mRecentImportSCResult = mRecentImportSC.Count == 0 ? null : mRecentImportSC[0]; }
            if (typeof(NBFCUnpledgeSC).IsAssignableFrom(typeof(T))) { mRecentImportSC = mRecentImportSC.Where(x => x.Option == "UnPledge NBFC").ToList(); mRecentImportSCResult = mRecentImportSC.Count == 0 ? null : mRecentImportSC[0]; }
            if (typeof(ConfiscateNBFCSC).IsAssignableFrom(typeof(T))) { mRecentImportSC = mRecentImportSC.Where(x => x.Option == "Confiscate NBFC").ToList(); mRecentImportSCResult = mRecentImportSC.Count == 0 ? null : mRecentImportSC[0]; }
            // This may be null either because no branch matched T or because the matching filter
            // removed every row.
            return mRecentImportSCResult;
        }

        /// <summary>
        /// Maps a confiscation result set into ConfiscateNBFCSC objects, one per row and in reader
        /// order, with no sorting or filtering.
        /// </summary>
        private static List<ConfiscateNBFCSC> FillConfiscateNBFCSC(DbDataReader vDbDataReader)
        {
            List<ConfiscateNBFCSC> mConfiscateNBFCSC = null;
            // Returning null here, rather than an empty list, is the no-data signal shared by
            // every reader-based mapper in this class.
            if (!vDbDataReader.HasRows) { return null; }

            mConfiscateNBFCSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                 select new ConfiscateNBFCSC
                                 {
                                     // NQUANTITY is read as a double and NPLEDGESEQUENCENO as an
                                     // Int32; all other fields are read as strings.
                                     CPLEDGORBOID = ReaderHelper.GetString(dr, "CPLEDGORBOID"),
                                     CPLEDGEEBOID = ReaderHelper.GetString(dr, "CPLEDGEEBOID"),
                                     CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                                     NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                                     NPLEDGESEQUENCENO = ReaderHelper.GetInt32(dr, "NPLEDGESEQUENCENO"),
                                     CAGREEMENTNO = ReaderHelper.GetString(dr, "CAGREEMENTNO"),
                                     CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
                                     CRECORDSTATUS = ReaderHelper.GetString(dr, "CRECORDSTATUS")
                                 }).ToList();

            return mConfiscateNBFCSC;
        }

        /// <summary>
        /// Maps bank statement staging rows into TempBankStatementSC objects in reader order.
        /// CVOUCHERDATE stays a string and is not parsed as a date here.
        /// </summary>
        private static List<TempBankStatementSC> FillTempBankStatementSC(DbDataReader vDbDataReader)
        {
            List<TempBankStatementSC> mTempBankStatementSC = null;
            if (!vDbDataReader.HasRows) { return null; }

            mTempBankStatementSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                    select new TempBankStatementSC
                                    {
                                        // Debit and credit are separate double columns, so a row's
                                        // net amount is not computed here.
                                        CVOUCHERDATE = ReaderHelper.GetString(dr, "CVOUCHERDATE"),
                                        CCHEQUENO = ReaderHelper.GetString(dr, "CCHEQUENO"),
                                        CDESCRIPTION = ReaderHelper.GetString(dr, "CDESCRIPTION"),
                                        NDEBITAMT = ReaderHelper.GetDouble(dr, "NDEBITAMT"),
                                        NCREDITAMT = ReaderHelper.GetDouble(dr, "NCREDITAMT"),
                                        CNARRATION = ReaderHelper.GetString(dr, "CNARRATION")
                                    }).ToList();

            return mTempBankStatementSC;
        }

        /// <summary>
        /// Builds one TempInstructionSC per comma-separated line for failed on-market instructions,
        /// using fields 0 to 9. A line with fewer than ten fields throws IndexOutOfRangeException.
        /// A field that contains a comma shifts every later field by one position.
        /// </summary>
        private List<TempInstructionSC> FillFailed_OnmarketInstructions(string[] vRowArray)
        {
            List<TempInstructionSC> mInstructionSC = (from mRow in vRowArray
                                                      let SplitRow = mRow.Split(',').ToArray()
                                                      select new TempInstructionSC
                                                      {
                                                          NSERIALNO = Convert.ToInt64(string.IsNullOrWhiteSpace(SplitRow[0]) ? "0" : SplitRow[0]),
                                                          CCLIENTBOID = SplitRow[1],
                                                          CCLIENTNAME = SplitRow[2],
                                                          CCMID = SplitRow[3],
                                                          CISINCODE = SplitRow[4],
                                                          CISINSHORTNAME = SplitRow[5],
                                                          NQUANTITY = Convert.ToDouble(SplitRow[6]),
                                                          CREMARKS = SplitRow[7],
                                                          DINSTDATE = ModelConverters.DateTime(SplitRow[8]),
                                                          CRECORDSTATUS = SplitRow[9]
                                                      }).ToList();
            // The whole input is converted eagerly by ToList, so one bad line stops the batch and
            // no partial list is returned.
            return mInstructionSC;
        }

        /// <summary>
        /// Shares the ten-field layout and parsing rules of the on-market mapper. The only
        /// difference is field 3, which is stored as CCOUNTERBOID instead of CCMID.
        /// </summary>
        private List<TempInstructionSC> FillFailed_OffmarketInstructions(string[] vRowArray)
        {
            List<TempInstructionSC> mInstructionSC = (from mRow in vRowArray
                                                      let SplitRow = mRow.Split(',').ToArray()
                                                      select new TempInstructionSC
                                                      {
                                                          // A blank serial becomes 0, while a blank quantity
                                                          // at position 6 throws.
                                                          NSERIALNO = Convert.ToInt64(string.IsNullOrWhiteSpace(SplitRow[0]) ? "0" : SplitRow[0]),
                                                          CCLIENTBOID = SplitRow[1],
                                                          CCLIENTNAME = SplitRow[2],
                                                          CCOUNTERBOID = SplitRow[3],
                                                          CISINCODE = SplitRow[4],
                                                          CISINSHORTNAME = SplitRow[5],
                                                          NQUANTITY = Convert.ToDouble(SplitRow[6]),
                                                          CREMARKS = SplitRow[7],
                                                          DINSTDATE = ModelConverters.DateTime(SplitRow[8]),
                                                          CRECORDSTATUS = SplitRow[9]
                                                      }).ToList();
            return mInstructionSC;
        }

        /// <summary>
        /// Shares the same ten-field layout, except that field 3 is stored as CCOUNTERDPID.
        /// </summary>
        private List<TempInstructionSC> FillFailed_InterdepositoryInstructions(string[] vRowArray)
        {
            List<TempInstructionSC> mInstructionSC = (from mRow in vRowArray
                                                      let SplitRow = mRow.Split(',').ToArray()
                                                      select new TempInstructionSC
                                                      {
                                                          // The same serial default applies here: only a blank
                                                          // field 0 is replaced by "0" before conversion.
                                                          NSERIALNO = Convert.ToInt64(string.IsNullOrWhiteSpace(SplitRow[0]) ? "0" : SplitRow[0]),
                                                          CCLIENTBOID = SplitRow[1],
                                                          CCLIENTNAME = SplitRow[2],
                                                          CCOUNTERDPID = SplitRow[3],
                                                          CISINCODE = SplitRow[4],
                                                          CISINSHORTNAME = SplitRow[5],
                                                          NQUANTITY = Convert.ToDouble(SplitRow[6]),
                                                          CREMARKS = SplitRow[7],
                                                          DINSTDATE = ModelConverters.DateTime(SplitRow[8]),
                                                          CRECORDSTATUS = SplitRow[9]
                                                      }).ToList();
            return mInstructionSC;
        }

        /// <summary>
        /// The field layout matches the on-market mapper exactly, with field 3 stored as CCMID, so
        /// the two produce identical objects for the same line.
        /// </summary>
        private List<TempInstructionSC> FillFailed_EarlyPayInInstructions(string[] vRowArray)
        {
            List<TempInstructionSC> mInstructionSC = (from mRow in vRowArray
                                                      let SplitRow = mRow.Split(',').ToArray()
                                                      select new TempInstructionSC
                                                      {
                                                          // A blank serial becomes 0, a blank quantity throws,
                                                          // and field 8 is parsed by ModelConverters.DateTime.
                                                          NSERIALNO = Convert.ToInt64(string.IsNullOrWhiteSpace(SplitRow[0]) ? "0" : SplitRow[0]),
                                                          CCLIENTBOID = SplitRow[1],
                                                          CCLIENTNAME = SplitRow[2],
                                                          CCMID = SplitRow[3],
                                                          CISINCODE = SplitRow[4],
                                                          CISINSHORTNAME = SplitRow[5],
                                                          NQUANTITY = Convert.ToDouble(SplitRow[6]),
                                                          CREMARKS = SplitRow[7],
                                                          DINSTDATE = ModelConverters.DateTime(SplitRow[8]),
                                                          CRECORDSTATUS = SplitRow[9]
                                                      }).ToList();
            return mInstructionSC;
        }

        /// <summary>
        /// Uses a twelve-field layout, different from the other failed-instruction mappers. File
        /// type comes first, slip number second and serial number third. Remarks and status sit at
        /// positions 10 and 11, so a line with fewer than twelve fields throws
        /// IndexOutOfRangeException.
        /// </summary>
        private List<TempOnLineInstructionSC> FillFailed_EasiestOnLineInstructions(string[] vRowArray)
        {
            List<TempOnLineInstructionSC> mInstructionSC = (from mRow in vRowArray
                                                            let SplitRow = mRow.Split(',').ToArray()
                                                            select new TempOnLineInstructionSC
                                                            {
                                                                // Only the file type at position 0 gets the
                                                                // blank-to-0 default. The serial at position 2 and
                                                                // the quantity at position 7 are converted directly,
                                                                // so a blank value in either throws FormatException.
                                                                NFILETYPE = Convert.ToInt32(string.IsNullOrWhiteSpace(SplitRow[0]) ? "0" : SplitRow[0]),
                                                                CSLIPNO = SplitRow[1],
                                                                NSERIALNO = Convert.ToInt64(SplitRow[2]),
                                                                CCLIENTBOID = SplitRow[3],
                                                                CCLIENTNAME = SplitRow[4],
                                                                CISINCODE = SplitRow[5],
                                                                CISINSHORTNAME = SplitRow[6],
                                                                NQUANTITY = Convert.ToDouble(SplitRow[7]),
                                                                CCOUNTERBOIDCMID = SplitRow[8],
                                                                DINSTDATE = ModelConverters.DateTime(SplitRow[9]),
                                                                CREMARKS = SplitRow[10],
                                                                CRECORDSTATUS = SplitRow[11]
                                                            }).ToList();
            return mInstructionSC;
        }

        /// <summary>
        /// Reads a DataTable, not a reader, and returns null for zero rows. Each row becomes a pair
        /// of DP id and file code, sorted in ascending order by DP id. The file code is taken from
        /// the cCatdesc column.
        /// </summary>
        private List<ImportBillFileParamSC> FillImportBillFileParamSC(DataTable vDataTable)
        {
            List<ImportBillFileParamSC> mImportBillFileParamSC = null;
            // The row-count check replaces the HasRows test used by the reader-based mappers; in
            // both cases no data gives null.
            if (vDataTable.Rows.Count == 0) { return null; }
            mImportBillFileParamSC = (from dr in vDataTable.Rows.Cast<DataRow>()
                                      select new ImportBillFileParamSC
                                      {
                                          // Because of the ascending OrderBy on nDpid, rows with
                                          // DP ids 30, 10 and 20 come out as 10, 20, 30. Rows with
                                          // equal ids keep their table order, since the sort is
                                          // stable.
                                          nDpid = BLLConverter.GetInt64(dr, "ndpid"),
                                          cFileCode = BLLConverter.GetString(dr, "cCatdesc"),
                                      }).OrderBy(x => x.nDpid).ToList();
            return mImportBillFileParamSC;
        }

        /// <summary>
        /// Maps pledge and unpledge staging rows in reader order. The model's record status comes
        /// from the CSTATUS column, not from a column named CRECORDSTATUS.
        /// </summary>
        private static List<TempPledgeUnpledgeSC> FillPledgeUnpledgeSC(DbDataReader vDbDataReader)
        {
            List<TempPledgeUnpledgeSC> mTempPledgeUnpledgeSC = null;
            if (!vDbDataReader.HasRows) { return null; }
            mTempPledgeUnpledgeSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                     select new TempPledgeUnpledgeSC
                                     {
                                         // NSEQUENCENO is read as an Int32 and NQUANTITY as a
                                         // double; the other fields are read as strings.
                                         CTRANTYPE = ReaderHelper.GetString(dr, "CTRANTYPE"),
                                         NSEQUENCENO = ReaderHelper.GetInt32(dr, "NSEQUENCENO"),
                                         CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                         CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                                         CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                                         CISINNAME = ReaderHelper.GetString(dr, "CISINNAME"),
                                         CPLEDGEEBOID = ReaderHelper.GetString(dr, "CPLEDGEEBOID"),
                                         NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                                         CRECORDSTATUS = ReaderHelper.GetString(dr, "CSTATUS"),
                                     }).ToList();

            return mTempPledgeUnpledgeSC;
        }

        /// <summary>
        /// Maps dormant-transaction upload results into staging objects. The message column fills
        /// CREMARKS and the upload status column fills CRECORDSTATUS.
        /// </summary>
        private static List<TempDormantTransactionsDPF7SC> FillDormantTransactionsDPF7(DbDataReader vDbDataReader)
        {
            if (!vDbDataReader.HasRows) { return null; }
            var mDormantTransactionsDPF7SC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                              select new TempDormantTransactionsDPF7SC
                                              {
                                                  // Only five fields are mapped here. Quantity and
                                                  // security details are not read.
                                                  CDPINTERNALREFERENCENO = ReaderHelper.GetString(dr, "CDPINTERNALREFERENCENO"),
                                                  CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                                  CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                                                  CREMARKS = ReaderHelper.GetString(dr, "CMESSAGE"),
                                                  CRECORDSTATUS = ReaderHelper.GetString(dr, "CUPLOADSTATUS")
                                              }).ToList();
            return mDormantTransactionsDPF7SC;
        }

        /// <summary>
        /// Maps holding valuation rows into TempHoldingsSC objects in reader order, returning null
        /// when the reader has no rows.
        /// </summary>
        private static List<TempHoldingsSC> FillImportHoldingValuationDPJ9(DbDataReader vDbDataReader)
        {
            if (!vDbDataReader.HasRows) { return null; }
            var mTempHoldingsSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                   select new TempHoldingsSC
                                   {
                                       // As in the dormant mapper, CMESSAGE becomes CREMARKS. The
                                       // status comes from CSTATUS, and the quantity is read as a
                                       // double.
                                       CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                       CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                                       CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                                       CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                                       NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                                       CREMARKS = ReaderHelper.GetString(dr, "CMESSAGE"),
                                       CRECORDSTATUS = ReaderHelper.GetString(dr, "CSTATUS")
                                   }).ToList();
            return mTempHoldingsSC;
        }
    }
}
