/*
 * Turns database query results, a data table and comma-separated text rows into model lists for
 * the import screens, and picks the newest logged import of a given kind. The reader-based methods
 * are static, read the forward-only reader once through Cast<DbDataRecord>, and return null rather
 * than an empty list when there are no rows, so callers must check for null. The text-row methods
 * are instance methods that split each row on commas and convert fixed column positions, so a
 * short or malformed row throws instead of being skipped. NBFCRecentImport loads every import log
 * row, sorts it newest first, then keeps only the rows whose Option text matches the generic type
 * and window type, and returns the first one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Model.CommandFilters;
using System.Data;
using Bratebex.DBEngine;
using System.Reflection;
using DAL;
using Model.Import;
using Model;
using System.IO;
using System.Data.Common;
using Ionic.Zip;
using ChilkatDispatch;

namespace BLL.File
{
    public sealed partial class ImportBLL
    {

        #region FillRows <table>SC

        /// <summary>
        /// Returns the most recent import log entry for one kind of NBFC import, or null. T is
        /// never instantiated; it only selects which Option text to filter on, through
        /// IsAssignableFrom. If T matches none of the checked types, the result is null even when
        /// the reader has rows.
        /// </summary>
        private static RecentImportSC NBFCRecentImport<T>(DbDataReader vDbDataReader, WindowType vWindowType) where T: class
        {
            // Stays null unless one of the type checks below finds a matching row.
            RecentImportSC mInstaModel = null;
            List<RecentImportSC> mList = null;

            // An empty reader returns at once, before any row is read or any filtering happens.
            if (!vDbDataReader.HasRows)
                return null;

            // Enumerating the reader consumes it, so every column is copied into a RecentImportSC
            // in this single pass. DFILEDATE goes through ReplaceNullDateTime so that a database
            // null does not break the conversion, while DFILEDATEFROM is kept as a string.
            mList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new RecentImportSC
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
                FileTime = ReaderHelper.GetString(dr, "CFILETIME")

            }).ToList();

            // order list by date desc
            mList = mList.OrderByDescending(x => x.ImpExpDate).ToList();

            // Matches PledgeNBFCSC and any type derived from it. The window type then chooses the
            // Option text: the five margin-from-LD windows each have their own text, and any other
            // window falls back to "Pledge NBFC".
            if (typeof(PledgeNBFCSC).IsAssignableFrom(typeof(T)))
            {
                if (vWindowType == WindowType.Margin_PledgeFromLD)
                    mList = mList.Where(x => x.Option == "Margin Pledge From LD").ToList();
                else if (vWindowType == WindowType.Margin_RePledgeFromLD)
                    mList = mList.Where(x => x.Option == "Margin RePledge From LD").ToList();
                else if (vWindowType == WindowType.Margin_UnPledgeFromLD)
                    mList = mList.Where(x => x.Option == "Margin UnPledge From LD").ToList();
                else if (vWindowType == WindowType.Margin_ConfiscateFromLD)
                    mList = mList.Where(x => x.Option == "Margin Confiscate From LD").ToList();
                else if (vWindowType == WindowType.Margin_SetupFromLD)
                    mList = mList.Where(x => x.Option == "Setup").ToList();
                else
                    mList = mList.Where(x => x.Option == "Pledge NBFC").ToList();
                    
                // Because the list was sorted by ImpExpDate descending before filtering, index 0
                // is the latest match. For example, with two "Pledge NBFC" rows dated the 3rd and
                // the 5th, the 5th is returned. OrderByDescending is stable, so rows with equal
                // dates keep the order the reader gave them.
                mInstaModel = mList.Count == 0 ? null : mList[0];
            }
            
            // These checks are separate if statements rather than else-if, so each one that
            // matches T filters the list left by any earlier match and overwrites mInstaModel.
            if (typeof(UnpledgeNBFCSC).IsAssignableFrom(typeof(T)))
            {
                mList = mList.Where(x => x.Option == "AutoUnPledge NBFC").ToList();
                mInstaModel = mList.Count == 0 ? null : mList[0];
            }

            if (typeof(NBFCUnpledgeSC).IsAssignableFrom(typeof(T)))
            {
                mList = mList.Where(x => x.Option == "UnPledge NBFC").ToList();
                mInstaModel = mList.Count == 0 ? null : mList[0];
            }

            if (typeof(ConfiscateNBFCSC).IsAssignableFrom(typeof(T)))
            {
                mList = mList.Where(x => x.Option == "Confiscate NBFC").ToList();
                mInstaModel = mList.Count == 0 ? null : mList[0];
            }


            // Null here means either that the reader had no rows or that no row carried the
            // expected Option text.
            return mInstaModel;
        }

        /// <summary>
        /// Copies confiscation rows from the reader into ConfiscateNBFCSC models with the same
        /// field names as the columns. It returns null, not an empty list, when the reader has no
        /// rows.
        /// </summary>
        private static List<ConfiscateNBFCSC> FillConfiscateNBFCSC(DbDataReader vDbDataReader)
        {
            List<ConfiscateNBFCSC> mModelList = null;

            if (!vDbDataReader.HasRows)
                return null;

            mModelList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new ConfiscateNBFCSC
            {

                CPLEDGORBOID = ReaderHelper.GetString(dr, "CPLEDGORBOID"),
                CPLEDGEEBOID = ReaderHelper.GetString(dr, "CPLEDGEEBOID"),
                CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                NPLEDGESEQUENCENO = ReaderHelper.GetInt32(dr, "NPLEDGESEQUENCENO"),
                CAGREEMENTNO = ReaderHelper.GetString(dr, "CAGREEMENTNO"),
                CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
                CRECORDSTATUS = ReaderHelper.GetString(dr, "CRECORDSTATUS")

            }).ToList();

            return mModelList;
        }

        /// <summary>
        /// Reads staged bank statement lines. The voucher date is kept as the string it was stored
        /// as, and the debit and credit amounts are read as doubles.
        /// </summary>
        private static List<TempBankStatementSC> FillTempBankStatementSC(DbDataReader vDbDataReader)
        {
            List<TempBankStatementSC> mModelList = null;

            if (!vDbDataReader.HasRows)
                return null;

            mModelList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new TempBankStatementSC
            {

                CVOUCHERDATE = ReaderHelper.GetString(dr, "CVOUCHERDATE"),
                CCHEQUENO = ReaderHelper.GetString(dr, "CCHEQUENO"),
                CDESCRIPTION = ReaderHelper.GetString(dr, "CDESCRIPTION"),
                NDEBITAMT = ReaderHelper.GetDouble(dr, "NDEBITAMT"),
                NCREDITAMT = ReaderHelper.GetDouble(dr, "NCREDITAMT"),
                CNARRATION = ReaderHelper.GetString(dr, "CNARRATION")

            }).ToList();

            return mModelList;
        }

        /// <summary>
        /// Parses failed on-market instruction rows that have ten comma-separated columns: serial
        /// number, client BOID, name, CM id, ISIN, ISIN short name, quantity, remarks, instruction
        /// date and status. Split treats every comma as a separator, so fields are expected to
        /// contain none. A non-numeric serial or quantity makes Convert throw, and a row with fewer
        /// columns throws IndexOutOfRangeException.
        /// </summary>
        private List<TempInstructionSC> FillFailed_OnmarketInstructions(string[] vRowArray)
        {
            List<TempInstructionSC> mModelList;

            mModelList = vRowArray.Select(mRow => new { OnlyRow = mRow, SplitRow = mRow.Split(',').ToArray() })
                .Select(a => new TempInstructionSC
                {
                    
                    NSERIALNO = Convert.ToInt64(a.SplitRow[0]),
                    CCLIENTBOID = a.SplitRow[1],
                    CCLIENTNAME = a.SplitRow[2],
                    CCMID = a.SplitRow[3],
                    CISINCODE = a.SplitRow[4],
                    CISINSHORTNAME = a.SplitRow[5],
                    NQUANTITY = Convert.ToDouble(a.SplitRow[6]),
                    CREMARKS = a.SplitRow[7],
                    DINSTDATE = ModelConverters.DateTime(a.SplitRow[8]),
                    CRECORDSTATUS = a.SplitRow[9]

                }).ToList();

            return mModelList;
        }

        /// <summary>
        /// The off-market layout has eleven columns. Column 4 is never read, so the ISIN starts at
        /// column 5 and the status is column 10; a row of ten columns fails at index 10.
        /// </summary>
        private List<TempInstructionSC> FillFailed_OffmarketInstructions(string[] vRowArray)
        {
            List<TempInstructionSC> mModelList;

            mModelList = vRowArray.Select(mRow => new { OnlyRow = mRow, SplitRow = mRow.Split(',').ToArray() })
                .Select(a => new TempInstructionSC
                {

                    NSERIALNO = Convert.ToInt64(a.SplitRow[0]),
                    CCLIENTBOID = a.SplitRow[1],
                    CCLIENTNAME = a.SplitRow[2],
                    CCOUNTERBOID = a.SplitRow[3],
                    CISINCODE = a.SplitRow[5],
                    CISINSHORTNAME = a.SplitRow[6],
                    NQUANTITY = Convert.ToDouble(a.SplitRow[7]),
                    CREMARKS = a.SplitRow[8],
                    DINSTDATE = ModelConverters.DateTime(a.SplitRow[9]),
                    CRECORDSTATUS = a.SplitRow[10]

                }).ToList();

            return mModelList;
        }

        /// <summary>
        /// The interdepository layout keeps the counterparty DP id and client id in separate
        /// columns 3 and 4, and the rest of the fields follow the off-market positions 5 to 10.
        /// </summary>
        private List<TempInstructionSC> FillFailed_InterdepositoryInstructions(string[] vRowArray)
        {
            List<TempInstructionSC> mModelList;

            mModelList = vRowArray.Select(mRow => new { OnlyRow = mRow, SplitRow = mRow.Split(',').ToArray() })
                .Select(a => new TempInstructionSC
                {

                    NSERIALNO = Convert.ToInt64(a.SplitRow[0]),
                    CCLIENTBOID = a.SplitRow[1],
                    CCLIENTNAME = a.SplitRow[2],
                    CCOUNTERDPID = a.SplitRow[3],
                    CCOUNTERCLID = a.SplitRow[4],
                    CISINCODE = a.SplitRow[5],
                    CISINSHORTNAME = a.SplitRow[6],
                    NQUANTITY = Convert.ToDouble(a.SplitRow[7]),
                    CREMARKS = a.SplitRow[8],
                    DINSTDATE = ModelConverters.DateTime(a.SplitRow[9]),
                    CRECORDSTATUS = a.SplitRow[10]

                }).ToList();

            return mModelList;
        }

        /// <summary>
        /// The early pay-in layout puts the CM id at column 3 and the early pay-in BOID at column 4
        /// ahead of the ISIN fields, and it needs eleven columns in all.
        /// </summary>
        private List<TempInstructionSC> FillFailed_EarlyPayInInstructions(string[] vRowArray)
        {
            List<TempInstructionSC> mModelList;

            mModelList = vRowArray.Select(mRow => new { OnlyRow = mRow, SplitRow = mRow.Split(',').ToArray() })
                .Select(a => new TempInstructionSC
                {

                    NSERIALNO = Convert.ToInt64(a.SplitRow[0]),
                    CCLIENTBOID = a.SplitRow[1],
                    CCLIENTNAME = a.SplitRow[2],
                    CCMID = a.SplitRow[3],
                    CEARLYPAYINBOID = a.SplitRow[4],
                    CISINCODE = a.SplitRow[5],
                    CISINSHORTNAME = a.SplitRow[6],
                    NQUANTITY = Convert.ToDouble(a.SplitRow[7]),
                    CREMARKS = a.SplitRow[8],
                    DINSTDATE = ModelConverters.DateTime(a.SplitRow[9]),
                    CRECORDSTATUS = a.SplitRow[10]

                }).ToList();

            return mModelList;
        }

        /// <summary>
        /// The online-instruction layout has twelve columns and a different order from the other
        /// layouts. An integer file type and the slip number come first, so the serial is column 2.
        /// A single combined counterparty BOID/CMID value is in column 8, and the instruction date
        /// in column 9 comes before the remarks in column 10.
        /// </summary>
        private List<TempOnLineInstructionSC> FillFailed_EasiestOnLineInstructions(string[] vRowArray)
        {
            List<TempOnLineInstructionSC> mModelList;

            mModelList = vRowArray.Select(mRow => new { OnlyRow = mRow, SplitRow = mRow.Split(',').ToArray() })
                .Select(a => new TempOnLineInstructionSC
                {
                    NFILETYPE = Convert.ToInt32(a.SplitRow[0]),
                    CSLIPNO = a.SplitRow[1],
                    NSERIALNO = Convert.ToInt64(a.SplitRow[2]),
                    CCLIENTBOID = a.SplitRow[3],
                    CCLIENTNAME = a.SplitRow[4],
                    CISINCODE = a.SplitRow[5],
                    CISINSHORTNAME = a.SplitRow[6],
                    NQUANTITY = Convert.ToDouble(a.SplitRow[7]),
                    CCOUNTERBOIDCMID =  a.SplitRow[8],
                    DINSTDATE = ModelConverters.DateTime(a.SplitRow[9]),
                    CREMARKS = a.SplitRow[10],
                    CRECORDSTATUS = a.SplitRow[11]

                }).ToList();

            return mModelList;
        }

        /// <summary>
        /// Works on a DataTable rather than a reader and uses BLLConverter for the conversions. An
        /// empty table yields null. cFileCode is filled from the cCatdesc column, not from a column
        /// named after the file code.
        /// </summary>
        private List<ImportBillFileParamSC> FillImportBillFileParamSC(DataTable vDataTable)
        {
            List<ImportBillFileParamSC> mModelList = null;

            if (vDataTable.Rows.Count == 0)
                return null;


            mModelList = vDataTable.Rows.Cast<DataRow>().Select(dr => new ImportBillFileParamSC
            {

                nDpid = BLLConverter.GetInt64(dr, "ndpid"),
                cFileCode = BLLConverter.GetString(dr, "cCatdesc")

            }).ToList();


            // Sorts ascending by DP id so callers see a fixed order whatever order the query
            // returned. For example, rows with ids 30, 10 and 20 come out as 10, 20 and 30.
            mModelList = mModelList.OrderBy(x => x.nDpid).ToList();


            return mModelList;
        }

        /// <summary>
        /// Reads staged pledge and unpledge rows. The transaction type tells the two apart, and the
        /// record status is taken from the CSTATUS column.
        /// </summary>
        private static List<TempPledgeUnpledgeSC> FillPledgeUnpledgeSC(DbDataReader vDbDataReader)
        {
            List<TempPledgeUnpledgeSC> mModelList = null;

            if (!vDbDataReader.HasRows)
                return null;

            mModelList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new TempPledgeUnpledgeSC
            {

                CTRANTYPE = ReaderHelper.GetString(dr, "CTRANTYPE"),
                NSEQUENCENO = ReaderHelper.GetInt32(dr, "NSEQUENCENO"),
                CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                CISINNAME = ReaderHelper.GetString(dr, "CISINNAME"),                
                CPLEDGEEBOID = ReaderHelper.GetString(dr, "CPLEDGEEBOID"),
                NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                CRECORDSTATUS = ReaderHelper.GetString(dr, "CSTATUS")

            }).ToList();

            return mModelList;
        }

        /// <summary>
        /// Reads the upload results for dormant-account transactions. The reader's CMESSAGE column
        /// becomes CREMARKS and CUPLOADSTATUS becomes CRECORDSTATUS, so the grid shows the server
        /// message as the remark.
        /// </summary>
        private static List<TempDormantTransactionsDPF7SC> FillDormantTransactionsDPF7(DbDataReader vDbDataReader)
        {
            if (!vDbDataReader.HasRows)
                return null;


            List<TempDormantTransactionsDPF7SC> mModelList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new TempDormantTransactionsDPF7SC
            {

                CDPINTERNALREFERENCENO = ReaderHelper.GetString(dr, "CDPINTERNALREFERENCENO"),
                CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                CREMARKS = ReaderHelper.GetString(dr, "CMESSAGE"),                
                CRECORDSTATUS = ReaderHelper.GetString(dr, "CUPLOADSTATUS")

            }).ToList();

            return mModelList;
        }

        /// <summary>
        /// Reads the holding valuation import results per client and ISIN, with the quantity as a
        /// double. CMESSAGE maps to the remarks and CSTATUS maps to the record status.
        /// </summary>
        private static List<TempHoldingsSC> FillImportHoldingValuationDPJ9(DbDataReader vDbDataReader)
        {
            if (!vDbDataReader.HasRows)
                return null;


            List<TempHoldingsSC> mModelList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new TempHoldingsSC
            {

                CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                CREMARKS = ReaderHelper.GetString(dr, "CMESSAGE"),
                CRECORDSTATUS = ReaderHelper.GetString(dr, "CSTATUS")

            }).ToList();

            return mModelList;
        }

        /// <summary>
        /// Reads the account-setup upload results. It uses the same column shape and the same
        /// message and status mapping as the dormant-account reader, but it fills TempImportDP59SC.
        /// </summary>
        private static List<TempImportDP59SC> FillImportBoSetup(DbDataReader vDbDataReader)
        {
            if (!vDbDataReader.HasRows)
                return null;


            List<TempImportDP59SC> mModelList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new TempImportDP59SC
            {

                CDPINTERNALREFERENCENO = ReaderHelper.GetString(dr, "CDPINTERNALREFERENCENO"),
                CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                CREMARKS = ReaderHelper.GetString(dr, "CMESSAGE"),
                CRECORDSTATUS = ReaderHelper.GetString(dr, "CUPLOADSTATUS")

            }).ToList();

            return mModelList;
        }

        /// <summary>
        /// Reads the BSDA response rows. The value date goes through
        /// DateTimeExtensions.NullHandelingDBRead so that a null date can be handled, the amount is
        /// read as a decimal, and NOCCUID is read as a string.
        /// </summary>
        private static List<TempBSDAResponseDPI5> FillImportBSDAResponseDPI5(DbDataReader vDbDataReader)
        {
            List<TempBSDAResponseDPI5> mList = null;

            if (!vDbDataReader.HasRows)
                return null;

            //get column names
            string[] mColumns = ReaderHelper.GetColumnNames(vDbDataReader);

            // Every property is read by column name, so a result set that lacks any of these
            // columns fails while the list is being built.
            mList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new TempBSDAResponseDPI5
            {
                NFIRSTNO = ReaderHelper.GetInt64(dr, "nFirstNo"),
                CREFNO3 = ReaderHelper.GetString(dr, "CREFNO3"),
                DVALUEDATE = DateTimeExtensions.NullHandelingDBRead(dr, "dvalueDate"),
                CDRCR = ReaderHelper.GetString(dr, "CDRCR"),
                NAMOUNT = ReaderHelper.GetDecimal(dr, "NAMOUNT"),
                CDBBOID = ReaderHelper.GetString(dr, "CDBBOID"),
                CBENNAME1 = ReaderHelper.GetString(dr, "CBENNAME1"),
                CBENIDNO = ReaderHelper.GetString(dr, "CBENIDNO"),
                NFIRMERRCODE = ReaderHelper.GetInt32(dr, "NFIRMERRCODE"),
                CFIRMERRDESC = ReaderHelper.GetString(dr, "CFIRMERRDESC"),
                CPLEDGEREFNO = ReaderHelper.GetString(dr, "CPLEDGEREFNO"),
                NOCCUID = ReaderHelper.GetString(dr, "NOCCUID")            

            }).ToList();

            return mList;
        }

        //ImportInstaBOID
        private static List<ImportInstaBOID> FillImportInstaBOID(DbDataReader vDbDataReader)
        {
            // Here the empty-reader check comes before the list is declared. The result is the
            // same as in the other readers: null when there are no rows.
            if (!vDbDataReader.HasRows)
                return null;

            List<ImportInstaBOID> mModelList = null;

            // The NFIRMNUMBER column fills the NFIRNUMBER property, and the record status is taken
            // from CSTATUS.
            mModelList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new ImportInstaBOID
            {
                NFIRNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
                CRECORDSTATUS = ReaderHelper.GetString(dr, "CSTATUS")
            }).ToList();

            return mModelList;
        }


        #endregion

    }
}
