/*
 * Serves the client two kinds of import data: failed instructions read back from a CSV in the
 * upload location, and database import results turned into typed lists. GetFailedInstruction gets
 * the file either over FTP or by copying it from a folder into the application's log folder. It
 * splits the file into lines and passes them to a filler chosen by import type. Each public method
 * wraps its lists in a ListContainer and returns what BLLCompressor.Serialize gives back. The
 * private Fill methods each read a DbDataReader once, forward only, and return null instead of an
 * empty list when the reader has no rows.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Model.Import;
using Model.File;
using DAL.File;
using System.Data;
using System.Linq.Expressions;
using BLL.NSDL;
using Model;
using DAL;
using System.Net;
using Model.Authentication;
using System.IO;
using BLL.Task;
using Model.NSDL.Request;
using BLL.File.EasiestATPOL;
using BLL.File.EasiestATPIL;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Linq;
using Model.NSDL.Response;
using BLL.Authentication;
using Model.SearchClient;
using Ionic.Zip;
using System.IO.Compression;
using Chilkat;
using Model.Enums;

namespace BLL.File
{
    public sealed partial class ImportBLL
    {
        /// <summary>
        /// Reads getfailedinstruction.csv and returns its lines parsed for the given import type.
        /// The caller gets null rather than a ServiceResponse when the file is empty. FTP or file
        /// errors are not caught here and reach the caller. An unrecognised vImportType still
        /// returns a response, holding a single null list.
        /// </summary>
        public ServiceResponse GetFailedInstruction(string vImportType)
        {
            ServiceResponse _ServiceResponse = null;
            ListContainer _ListContainer = new ListContainer();
            string trimContents = string.Empty;
            string[] fileLines = null;

            UploadFileBLL.CreateUserToken();
          
            // Both branches read this same name, so the FTP location and the shared folder must
            // both hold a file called exactly this.
            const string fileName = "getfailedinstruction.csv";
            FileInfo fileInfo;
            FileStream Instruction = null;
            // BLLPathHelper.ISFTPUPLOAD selects the source. When it is true, the file is streamed
            // straight from the server. Otherwise a local copy is made and read.
            if (BLLPathHelper.ISFTPUPLOAD)
            {
                // The URI is built by plain concatenation, so DBUploadLocation must already end
                // with a slash for the file name to form a valid path.
                string Getlastfiledate = BLLPathHelper.DBUploadLocation + fileName;
                var request = UploadFileBLL.GetFtpWebRequest(Getlastfiledate, WebRequestMethods.Ftp.DownloadFile);
                // GetResponse throws a WebException when the download fails, for example when the
                // file is absent on the server, and nothing here catches it.
                FtpWebResponse response = (FtpWebResponse)request.GetResponse();

                // The whole response is read as one string, so the entire file is held in memory
                // before any parsing starts.
                using (StreamReader sr5 = new StreamReader(response.GetResponseStream()))
                {
                    trimContents = sr5.ReadToEnd();
                }
                // An empty download ends the call with null, before any filler runs.
                if (string.IsNullOrEmpty(trimContents)) return null;
                // Splitting on each character of NewLine, with empty entries removed, handles both
                // CRLF and bare LF endings and drops blank lines. For example, "a\r\nb\r\n\r\n"
                // gives exactly ["a", "b"].
                fileLines = trimContents.Split(System.Environment.NewLine.ToArray(),
                                                                           StringSplitOptions.RemoveEmptyEntries);
            }
            else
            {
                // fileInfo is used only for the log lines below. Its Exists result does not change
                // the flow: a missing file still reaches the Copy call.
                fileInfo = new FileInfo(BLLPathHelper.DBUploadLocation + fileName);
                WriteMessageLog("WPF", "fileexists", BLLPathHelper.DBUploadLocation + " " + fileInfo);

                if (fileInfo.Exists)
                {
                    WriteMessageLog("WPF", "fileexists", " file   exists 1 ");
                }


                // File.Copy throws when the source is missing or the log folder does not exist.
                // The overwrite flag replaces the copy left by an earlier call, so each call reads
                // the current file.
                System.IO.File.Copy(Path.Combine(BLLPathHelper.DBUploadLocation, "getfailedinstruction.csv"), Path.Combine(AppDomain.CurrentDomain.BaseDirectory + "\\log\\", "getfailedinstruction.csv"), true);
                // FileMode.Open requires the copy made just above. Disposing the StreamReader in
                // the using block also closes this FileStream.
                Instruction = new FileStream(AppDomain.CurrentDomain.BaseDirectory + "\\log\\" + fileName, FileMode.Open);
                using (System.IO.StreamReader sr = new StreamReader(Instruction))
                {
                    trimContents = sr.ReadToEnd();
                }
                // Same rule as the FTP branch: an empty file returns null.
                if (string.IsNullOrEmpty(trimContents)) return null;
                // Same split as the FTP branch, so both sources yield identical line arrays for
                // identical content.
                fileLines = trimContents.Split(System.Environment.NewLine.ToArray(),
                                                                        StringSplitOptions.RemoveEmptyEntries);
            }


            // Stays null for the online instruction types and for any type the switch does not
            // match.
            List<TempInstructionSC> mFileLines = null;
        
              // Each Poa type and its plain counterpart go to the same filler, so both read the
              // same file layout.
              switch (vImportType)
              {
                  case "ImportPoaOnMarket":
                  case "ImportOnMarket":
                      mFileLines = FillFailed_OnmarketInstructions(fileLines);
                      break;

                  case "ImportPoaOffMarket":
                  case "ImportOffMarket":
                      mFileLines = FillFailed_OffmarketInstructions(fileLines);
                      break;

                  case "ImportPoaInterdepository":
                  case "ImportInterdepository":
                      mFileLines = FillFailed_InterdepositoryInstructions(fileLines);
                      break;

                  case "ImportPoaEarlyPayIn":
                  case "ImportEarlyPayIn":
                      mFileLines = FillFailed_EarlyPayInInstructions(fileLines);
                      break;
                  // The online types produce TempOnLineInstructionSC rows rather than
                  // TempInstructionSC rows. Their list is added to the container here, inside the
                  // case.
                  case "ImportEasiestOnLine":
                  case "ImportEDISInstructions":
                      List<TempOnLineInstructionSC> mlist = null;
                      mlist = FillFailed_EasiestOnLineInstructions(fileLines);
                      _ListContainer.Add(mlist);
                      break;
              }

          

            // Only ImportEasiestOnLine skips this add. Every other type, including
            // ImportEDISInstructions and unmatched types, appends mFileLines, null or not.
            // ImportEDISInstructions therefore yields two entries: the online list, then a null.
            if (vImportType != "ImportEasiestOnLine")
            {
                _ListContainer.Add(mFileLines);
            }
            return _ServiceResponse = BLLCompressor.Serialize(ref _ListContainer);
        }

        /// <summary>
        /// Loads the bill file code parameters for the current user through ImportDAL and converts
        /// the DataTable to a list. It returns that list as the single entry of the container.
        /// </summary>
        public ServiceResponse GetImportBillFilecodeData()
        {
            DataTable BillFileData = new ImportDAL(CurrUserObj).GetImportBillFilecodeData();
            List<ImportBillFileParamSC> _ImportBillFileParamSCList = FillImportBillFileParamSC(BillFileData);
            ListContainer _ListContainer = new ListContainer();
            _ListContainer.Add(_ImportBillFileParamSCList);
            return BLLCompressor.Serialize(ref _ListContainer);
        }
        /// <summary>
        /// Maps each reader row to a TempFIUImportSC by column name. Rate, transaction value and
        /// quantity are read as Int32. A reader with no rows returns the still-null list.
        /// </summary>
        private static List<TempFIUImportSC> FillFIUIMPORTSC(DbDataReader vDbDataReader)
        {
            List<TempFIUImportSC> TempFIUImportSCList = null;
            if (!vDbDataReader.HasRows) return TempFIUImportSCList;
            // Enumerating the reader moves it to its end, so the reader cannot be read again for
            // the same result set after this query.
            TempFIUImportSCList = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                   select new TempFIUImportSC
                                   {
                                       CFILENAME = ReaderHelper.GetString(dr, "cfilename"),
                                       DTRANSACTIONDATE = ReaderHelper.GetDateTime(dr, "dTransactiondate"),
                                       CDRCR = ReaderHelper.GetString(dr, "cdrcr"),
                                       NRATE = ReaderHelper.GetInt32(dr, "nrate"),
                                       NTRANVALUE = ReaderHelper.GetInt32(dr, "ntranvalue"),
                                       CTRANTYPE = ReaderHelper.GetString(dr, "ctrantype"),
                                       CDISREFNO = ReaderHelper.GetString(dr, "cdisrefno"),
                                       CMESSAGE = ReaderHelper.GetString(dr, "cMessage"),
                                       CSTATUS = ReaderHelper.GetString(dr, "CSTATUS"),
                                       CCLIENTBOID = ReaderHelper.GetString(dr, "cClientBoid"),
                                       CISINCODE = ReaderHelper.GetString(dr, "cIsincode"),
                                       NQUANTITY = ReaderHelper.GetInt32(dr, "nquantity")
                                   }).ToList();
            return TempFIUImportSCList;
        }
        /// <summary>
        /// Maps account opening results. The record status comes from the CUPLOADSTATUS column and
        /// the remarks from CMESSAGE, so the stored procedure must return those names rather than
        /// CRECORDSTATUS and CREMARKS.
        /// </summary>
        private static List<TempAcctOpeningSC> FillTempAcctOpeningSC(DbDataReader vDbDataReader)
        {
            List<TempAcctOpeningSC> TempAcctOpeningSCList = null;
            if (!vDbDataReader.HasRows) return null;
            TempAcctOpeningSCList = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                     select new TempAcctOpeningSC
                                     {
                                         CDPINTERNALREFERENCENO = ReaderHelper.GetString(dr, "CDPINTERNALREFERENCENO"),
                                         CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                         CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                                         DACCOUNTOPENINGDATE = ReaderHelper.GetDateTime(dr, "DACCOUNTOPENINGDATE"),
                                         CSECONDHOLDER = ReaderHelper.GetString(dr, "CSECONDHOLDER"),
                                         CCMAKER = ReaderHelper.GetString(dr, "CCMAKER"),
                                         NBATCHNO = ReaderHelper.GetInt32(dr, "NBATCHNO"),
                                         CCHECKER = ReaderHelper.GetString(dr, "CCHECKER"),
                                         CMOBILENUMBER = ReaderHelper.GetString(dr, "CMOBILENUMBER"),
                                         CRECORDSTATUS = ReaderHelper.GetString(dr, "CUPLOADSTATUS"),
                                         CREMARKS = ReaderHelper.GetString(dr, "CMESSAGE")
                                     }).ToList();
            return TempAcctOpeningSCList;
        }

        /// <summary>
        /// Maps transaction import results. The transaction number and quantity are read as Int64.
        /// Status and remarks come from the CSTATUS and CMESSAGE columns.
        /// </summary>
        private static List<TempTransactionsSC> FillTransactionsSC(DbDataReader vDbDataReader)
        {
            List<TempTransactionsSC> TempTransactionSC = null;
            if (!vDbDataReader.HasRows) return null;
            TempTransactionSC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                 select new TempTransactionsSC
                                {
                                    NCDSLTRANSACTIONNO = ReaderHelper.GetInt64(dr, "NCDSLTRANSACTIONNO"),
                                    CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                    CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                                    CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                                    CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                                    CCDSLDESCRIPTION = ReaderHelper.GetString(dr, "CCDSLDESCRIPTION"),
                                    NQUANTITY = ReaderHelper.GetInt64(dr, "NQUANTITY"),
                                    CREMARKS = ReaderHelper.GetString(dr, "CMESSAGE"),
                                    CRECORDSTATUS = ReaderHelper.GetString(dr, "CSTATUS")
                                }).ToList();
            return TempTransactionSC;

        }

        /// <summary>
        /// Maps online instruction rows. The remarks field is filled from the CSTATUS column, while
        /// the record status comes from CRECORDSTATUS itself. Quantity is read as a double, so
        /// fractional quantities pass through unchanged.
        /// </summary>
        private static List<TempOnLineInstructionSC> FillInstructionsDPN6(DbDataReader vDbDataReader)
        {
            List<TempOnLineInstructionSC> TempOnLineInstructionSCList = null;
            if (!vDbDataReader.HasRows) return null;
            TempOnLineInstructionSCList = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                           select new TempOnLineInstructionSC
                                  {
                                      NFILETYPE = ReaderHelper.GetInt32(dr, "NFILETYPE"),
                                      CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                      NSERIALNO = ReaderHelper.GetInt64(dr, "NSERIALNO"),
                                      CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                                      CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                                      CRECORDSTATUS = ReaderHelper.GetString(dr, "CRECORDSTATUS"),
                                      CREMARKS = ReaderHelper.GetString(dr, "CSTATUS"),
                                      DINSTDATE = ReaderHelper.GetDateTime(dr, "DINSTDATE"),
                                      CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                                      NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                                      CCOUNTERBOIDCMID = ReaderHelper.GetString(dr, "CCOUNTERBOIDCMID")
                                  }).ToList();
            return TempOnLineInstructionSCList;
        }

        /// <summary>
        /// Maps holding import results. Quantity is read as Int64, and status and remarks come from
        /// CSTATUS and CMESSAGE.
        /// </summary>
        private static List<TempHoldingsSC> FillHoldingsSC(DbDataReader vDbDataReader)
        {
            List<TempHoldingsSC> TempHoldingsSCList = null;
            if (!vDbDataReader.HasRows) return null;

            TempHoldingsSCList = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                  select new TempHoldingsSC
                                  {
                                      CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                      CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                                      CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                                      CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                                      NQUANTITY = ReaderHelper.GetInt64(dr, "NQUANTITY"),
                                      CREMARKS = ReaderHelper.GetString(dr, "CMESSAGE"),
                                      CRECORDSTATUS = ReaderHelper.GetString(dr, "CSTATUS")
                                  }).ToList();

            return TempHoldingsSCList;
        }

        /// <summary>
        /// Maps branch rows where some columns may be absent from the result set. Fields guarded by
        /// mColumns get null or string.Empty when their column is missing. The address, city,
        /// email, link branch, status and remark columns are read through the indexer without that
        /// guard, so the result set must always include them.
        /// </summary>
        private static List<TempImportDPH1SC> FillImportDPH1(DbDataReader vDbDataReader)
        {
            List<TempImportDPH1SC> TempImportDPH1SCList = null;
            if (!vDbDataReader.HasRows)
                return null;
            // The column list is read once, before enumeration, so each row checks the same set
            // without asking the reader again.
            var mColumns = ReaderHelper.GetColumnNames(vDbDataReader);

            TempImportDPH1SCList = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                    select new TempImportDPH1SC
                                   {
                                       // An absent branch id yields null. The branch name yields
                                       // string.Empty when its column is absent.
                                       NBRANCHID = mColumns.Contains(ColumnNames.NBRANCHID) ? ReaderHelper.GetInt32(dr, ColumnNames.NBRANCHID) : default(int?),
                                       CBRANCHNAME = mColumns.Contains(ColumnNames.CBRANCHNAME) ? ReaderHelper.GetString(dr, ColumnNames.CBRANCHNAME) : string.Empty,
                                       CADDRESS1 = dr[ColumnNames.CADDRESS1] == DBNull.Value ? null : ReaderHelper.GetString(dr, ColumnNames.CADDRESS1),
                                       CADDRESS2 = dr[ColumnNames.CADDRESS2] == DBNull.Value ? null : ReaderHelper.GetString(dr, ColumnNames.CADDRESS2),
                                       CADDRESS3 = dr[ColumnNames.CADDRESS3] == DBNull.Value ? null : ReaderHelper.GetString(dr, ColumnNames.CADDRESS3),
                                       CCITY = dr[ColumnNames.CCITY] == DBNull.Value ? null : ReaderHelper.GetString(dr, ColumnNames.CCITY),
                                       CTELEPHONE = mColumns.Contains(ColumnNames.CTELEPHONE) ? (dr["CTELEPHONE"] == DBNull.Value ? null : ReaderHelper.GetString(dr, ColumnNames.CTELEPHONE)) : string.Empty,
                                       CFAXNUMBER = mColumns.Contains(ColumnNames.CFAXNUMBER) ? (dr["CFAXNUMBER"] == DBNull.Value ? null : ReaderHelper.GetString(dr, ColumnNames.CFAXNUMBER)) : string.Empty,
                                       CEMAIL = dr[ColumnNames.CEMAIL] == DBNull.Value ? null : ReaderHelper.GetString(dr, ColumnNames.CEMAIL),
                                       CAGENT = mColumns.Contains(ColumnNames.CAGENT) ? (dr[ColumnNames.CAGENT] == DBNull.Value ? null : ReaderHelper.GetString(dr, ColumnNames.CAGENT)) : string.Empty,
                                       CLINKBRANCHNO = dr[ColumnNames.CLINKBRANCHNO] == DBNull.Value ? null : ReaderHelper.GetString(dr, ColumnNames.CLINKBRANCHNO),
                                       CRECORDSTATUS = dr[ColumnNames.CSTATUS] == DBNull.Value ? null : ReaderHelper.GetString(dr, ColumnNames.CSTATUS),
                                       CREMARKS = dr[ColumnNames.CREMARK] == DBNull.Value ? null : ReaderHelper.GetString(dr, ColumnNames.CREMARK),
                                   }).ToList();

            return TempImportDPH1SCList;
        }

        /// <summary>
        /// Maps EDIS registration responses to reference number, client, message and upload status.
        /// </summary>
        private static List<TempImportEDISRegResponse> FillImportEDISResponse(DbDataReader vDbDataReader)
        {
            List<TempImportEDISRegResponse> TempImportEDISRegResponsetList = null;
            if (!vDbDataReader.HasRows) return null;
            var mColumns = ReaderHelper.GetColumnNames(vDbDataReader);

            TempImportEDISRegResponsetList = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                              select new TempImportEDISRegResponse
                                              {
                                                  CDPINTERNALREFERENCENO = ReaderHelper.GetString(dr, "CDPINTERNALREFERENCENO"),
                                                  CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),

                                                  CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                                                  CMESSAGE = ReaderHelper.GetString(dr, "CMESSAGE"),
                                                  CUPLOADSTATUS = ReaderHelper.GetString(dr, "CUPLOADSTATUS")

                                              }).ToList();


            return TempImportEDISRegResponsetList;
        }

        /// <summary>
        /// DAL.Analyser.AnalyseColumnNames runs on the reader before any row is enumerated. The
        /// mapping then reads the SMS type, mobile number, email, status and remarks columns under
        /// their own names.
        /// </summary>
        private static List<TempSMSAlertSC> FillTempSMSAlertSC(DbDataReader vDbDataReader)
        {
            List<TempSMSAlertSC> TempSMSAlertSCList = null;
            if (!vDbDataReader.HasRows) return null;
            DAL.Analyser.AnalyseColumnNames(vDbDataReader);
            TempSMSAlertSCList = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                  select new TempSMSAlertSC
                                  {
                                      CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                      CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                                      CDPINTERNALREFERENCENO = ReaderHelper.GetString(dr, "CDPINTERNALREFERENCENO"),
                                      CMOBILENUMBER = ReaderHelper.GetString(dr, "CMOBILENUMBER"),
                                      CSMSTYPE = ReaderHelper.GetString(dr, "CSMSTYPE"),
                                      CEMAIL = ReaderHelper.GetString(dr, "CEMAIL"),
                                      CRECORDSTATUS = ReaderHelper.GetString(dr, "CRECORDSTATUS"),
                                      CREMARKS = ReaderHelper.GetString(dr, "CREMARKS")
                                  }).ToList();
            return TempSMSAlertSCList;
        }

        /// <summary>
        /// Maps slip book rows using lowercase column names. The ids for file type and dispatch
        /// code are read as 16-bit values and widened to int, so those columns must be
        /// smallint-sized for GetInt16 to read them. Remarks and status come from CMESSAGE and
        /// CSTATUS.
        /// </summary>
        private static List<TempSlipBookSc> FillTempSlipBookSC(DbDataReader vDbDataReader)
        {
            List<TempSlipBookSc> TempSlipBookScList = null;
            if (!vDbDataReader.HasRows) return null;
            DAL.Analyser.AnalyseColumnNames(vDbDataReader);
            TempSlipBookScList = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                  select new TempSlipBookSc
                                 {
                                     CCLIENTBOID = ReaderHelper.GetString(dr, "cclientboid"),
                                     CCLIENTNAME = ReaderHelper.GetString(dr, "cclientname"),
                                     NBOOKNUMBER = ReaderHelper.GetInt64(dr, "nbooknumber"),
                                     DISSUEDATE = ReaderHelper.GetDateTime(dr, "dissuedate"),
                                     NFILETYPE = Convert.ToInt32(ReaderHelper.GetInt16(dr, "nfiletype")),
                                     NDISPATCHCODE = Convert.ToInt32(ReaderHelper.GetInt16(dr, "ndispatchcode")),
                                     DDISPATCHDATE = ReaderHelper.GetDateTime(dr, "ddispatchdate"),
                                     CREFERENCE = ReaderHelper.GetString(dr, "creference"),
                                     COPERATOR = ReaderHelper.GetString(dr, "coperator"),
                                     CREMARKS = ReaderHelper.GetString(dr, "CMESSAGE"),
                                     CRECORDSTATUS = ReaderHelper.GetString(dr, "CSTATUS")
                                 }).ToList();
            return TempSlipBookScList;
        }
        /// <summary>
        /// Maps beneficiary owner rows. Unlike FillTempAcctOpeningSC, the opening date is read as a
        /// string. Status and remarks again come from CUPLOADSTATUS and CMESSAGE.
        /// </summary>
        private static List<TempBoSC> FillBoSC(DbDataReader vDbDataReader)
        {
            List<TempBoSC> TempBoSCList = null;
            if (!vDbDataReader.HasRows) return null;
            TempBoSCList = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                            select new TempBoSC
                            {
                                CDPINTERNALREFERENCENO = ReaderHelper.GetString(dr, "CDPINTERNALREFERENCENO"),
                                CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                                DACCOUNTOPENINGDATE = ReaderHelper.GetString(dr, "DACCOUNTOPENINGDATE"),
                                CSECONDHOLDER = ReaderHelper.GetString(dr, "CSECONDHOLDER"),
                                CCMAKER = ReaderHelper.GetString(dr, "CCMAKER"),
                                NBATCHNO = ReaderHelper.GetInt32(dr, "NBATCHNO"),
                                CCHECKER = ReaderHelper.GetString(dr, "CCHECKER"),
                                CMOBILENUMBER = ReaderHelper.GetString(dr, "CMOBILENUMBER"),
                                CREMARKS = ReaderHelper.GetString(dr, "CMESSAGE"),
                                CRECORDSTATUS = ReaderHelper.GetString(dr, "CUPLOADSTATUS")
                            }).ToList();
            return TempBoSCList;
        }

        /// <summary>
        /// Maps bank import rows, including the MICR code. Record status and remarks are read from
        /// columns of the same names.
        /// </summary>
        private static List<TempBankSC> FillBankDetailsSC(DbDataReader vDbDataReader)
        {
            List<TempBankSC> TempBankSCList = null;
            if (!vDbDataReader.HasRows) return null;
            TempBankSCList = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                              select new TempBankSC
                              {
                                  NBANKID = ReaderHelper.GetInt32(dr, "NBANKID"),
                                  CBANKNAME = ReaderHelper.GetString(dr, "CBANKNAME"),
                                  CBRANCH = ReaderHelper.GetString(dr, "CBRANCH"),
                                  CCONTACTNAME = ReaderHelper.GetString(dr, "CCONTACTNAME"),
                                  CEMAIL = ReaderHelper.GetString(dr, "CEMAIL"),
                                  CMICRCODE = ReaderHelper.GetString(dr, "CMICRCODE"),
                                  CRECORDSTATUS = ReaderHelper.GetString(dr, "CRECORDSTATUS"),
                                  CREMARKS = ReaderHelper.GetString(dr, "CREMARKS")
                              }).ToList();
            return TempBankSCList;
        }

        /// <summary>
        /// Maps depository participant detail rows. The bank id is read as text, not as a number.
        /// </summary>
        private static List<TempDpDetailsSC> FillDpDetailsSC(DbDataReader vDbDataReader)
        {
            List<TempDpDetailsSC> TempDpDetailsSCList = null;
            if (!vDbDataReader.HasRows) return null;
            TempDpDetailsSCList = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                   select new TempDpDetailsSC
                                   {
                                       NDPID = ReaderHelper.GetInt32(dr, "NDPID"),
                                       CDPNAME = ReaderHelper.GetString(dr, "CDPNAME"),
                                       CDPSTATUS = ReaderHelper.GetString(dr, "CDPSTATUS"),
                                       CDPTYPE = ReaderHelper.GetString(dr, "CDPTYPE"),
                                       CBANKID = ReaderHelper.GetString(dr, "CBANKID"),
                                       CDPACCOUNT = ReaderHelper.GetString(dr, "CDPACCOUNT"),
                                       CRECORDSTATUS = ReaderHelper.GetString(dr, "CRECORDSTATUS"),
                                       CREMARKS = ReaderHelper.GetString(dr, "CRemarks")
                                   }).ToList();
            return TempDpDetailsSCList;
        }

        /// <summary>
        /// Maps corporate action rows keyed by sequence number and ISIN. Record status and remarks
        /// come from columns of the same names.
        /// </summary>
        private static List<TempDPC2SC> FillDPC2SC(DbDataReader vDbDataReader)
        {
            List<TempDPC2SC> TempDPC2SClist = null;
            if (!vDbDataReader.HasRows) return null;
            TempDPC2SClist = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                              select new TempDPC2SC
                              {
                                  NCASEQUENCE = ReaderHelper.GetInt32(dr, "NCASEQUENCE"),
                                  CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                                  CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                                  CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
                                  CRECORDSTATUS = ReaderHelper.GetString(dr, "CRECORDSTATUS"),
                              }).ToList();
            return TempDPC2SClist;
        }

        /// <summary>
        /// The only public filler. The empty list created first is replaced by the query result, or
        /// discarded when there are no rows, so callers still get null for an empty reader.
        /// </summary>
        public static List<ImportPoorDematSC> FillPoorDemat(DbDataReader vDbDataReader)
        {
            List<ImportPoorDematSC> ImportPoorDematSCList = new List<ImportPoorDematSC>();
            if (!vDbDataReader.HasRows) return null;
            // AsParallel without AsOrdered spreads the rows over threads, so the returned list may
            // not follow the order in which the reader produced the rows.
            ImportPoorDematSCList = (from DbDataRecord dr in vDbDataReader.AsParallel().Cast<DbDataRecord>()
                                     select new ImportPoorDematSC
                                     {
                                         CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                                         DMODIFIEDDATE = ReaderHelper.GetDateTime(dr, "DMODIFIEDDATE"),
                                         COPERATOR = ReaderHelper.GetString(dr, "COPERATOR"),
                                         CISBANNED = ReaderHelper.GetString(dr, "CISBANNED"),
                                         CRECORDSTATUS = ReaderHelper.GetString(dr, "CSTATUS"),
                                         CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),

                                     }).ToList();
            return ImportPoorDematSCList;
        }

        /// <summary>
        /// Reads a single summary row of import counters. Each counter is null when its column is
        /// absent from the result, so callers can tell a counter that was not reported from a
        /// reported zero. The reader is not checked for rows here; that case is left to
        /// ReaderHelper.Single.
        /// </summary>
        private static ImportStatsSC FillImportNDSLISIN(DbDataReader vDbDataReader)
        {
            var mColumns = ReaderHelper.GetColumnNames(vDbDataReader);
            return ReaderHelper.Single(vDbDataReader, dr => new ImportStatsSC
            {
                Update = mColumns.Contains(ColumnNames.UPDATED) ? ReaderHelper.GetInt32(dr, ColumnNames.UPDATED) : default(int?),
                Invalid = mColumns.Contains(ColumnNames.INVALID) ? ReaderHelper.GetInt32(dr, ColumnNames.INVALID) : default(int?),
                Duplicate = mColumns.Contains(ColumnNames.DUPLICATE) ? ReaderHelper.GetInt32(dr, ColumnNames.DUPLICATE) : default(int?),
                Ignored = mColumns.Contains(ColumnNames.IGNORED) ? ReaderHelper.GetInt32(dr, ColumnNames.IGNORED) : default(int?),
                Rejected = mColumns.Contains(ColumnNames.REJECTED) ? ReaderHelper.GetInt32(dr, ColumnNames.REJECTED) : default(int?),
            });
        }

        /// <summary>
        /// Maps ISIN import rows. Two status fields come from different columns: CRECORDSTATUS
        /// takes the import outcome from cstatus, and CSTATUS takes the security's own status from
        /// cisinstatus. The remarks come from cremark, without a trailing s.
        /// </summary>
        private static List<TempNSDLISINSC> FillNSDLISINSC(DbDataReader vDbDataReader)
        {
            List<TempNSDLISINSC> TempNSDLISINSClist = null;
            if (!vDbDataReader.HasRows) return null;
            TempNSDLISINSClist = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                  select new TempNSDLISINSC
                                  {
                                      CISINCODE = ReaderHelper.GetString(dr, "cisincode"),
                                      CISINNAME = ReaderHelper.GetString(dr, "cisinname"),
                                      CREMARKS = ReaderHelper.GetString(dr, "cremark"),
                                      CRECORDSTATUS = ReaderHelper.GetString(dr, "cstatus"),
                                      CSTATUS = ReaderHelper.GetString(dr, "cisinstatus")

                                  }).ToList();
            return TempNSDLISINSClist;
        }
        /// <summary>
        /// Maps demat request rows: request number, client, ISIN, certificate range, folio and
        /// distinctive number range. Quantity and distinctive numbers are read as Int32. Remarks
        /// come from the CREMARKS column and are stored in the CREMARK property.
        /// </summary>
        private static List<TempDematImportSC> FillDEMATIMPORTSC(DbDataReader vDbDataReader)
        {
            List<TempDematImportSC> TempDEMATIMPORTSClist = null;
            if (!vDbDataReader.HasRows) return null;
            TempDEMATIMPORTSClist = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                     select new TempDematImportSC
                                                 {
                                                     CDRFNUMBER = ReaderHelper.GetString(dr, "CDRFNUMBER"),
                                                     DENTRYDATE = ReaderHelper.GetDateTime(dr, "DENTRYDATE"),
                                                     CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                                     DDATEOFRECEIPT = ReaderHelper.GetDateTime(dr, "DDATEOFRECEIPT"),
                                                     CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                                                     CCERTIFICATENUMBER = ReaderHelper.GetString(dr, "CCERTIFICATENUMBER"),
                                                     CCERTIFICATENUMBERTO = ReaderHelper.GetString(dr, "CCERTIFICATENUMBERTO"),
                                                     NQUANTITY = ReaderHelper.GetInt32(dr, "NQUANTITY"),
                                                     CFOLIONUMBER = ReaderHelper.GetString(dr, "CFOLIONUMBER"),
                                                     NSTARTDISTINCTIVENO = ReaderHelper.GetInt32(dr, "NSTARTDISTINCTIVENO"),
                                                     NENDDISTINCTIVENO = ReaderHelper.GetInt32(dr, "NENDDISTINCTIVENO"),
                                                     CREMARK = ReaderHelper.GetString(dr, "CREMARKS"),
                                                     CSTATUS = ReaderHelper.GetString(dr, "CSTATUS")
                                                 }).ToList();
            return TempDEMATIMPORTSClist;
        }
    }
}
