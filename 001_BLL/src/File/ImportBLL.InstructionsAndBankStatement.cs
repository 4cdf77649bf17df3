/*
 * Runs the import steps for instruction files, bank statements, bill file codes and
 * failed-instruction reports. It calls the data layer in DAL.File.ImportDAL, turns the rows it
 * returns into model lists and packs them into a ListContainer that BLLCompressor serializes into
 * a ServiceResponse. For instruction imports the data layer fills the container through a reader
 * callback first. The import statistics are added after that, and the recent-import history last.
 * The static Fill helpers walk a DbDataReader once and build one model object per record,
 * returning null when the reader has no rows. Failed instructions are read back as CSV lines from
 * FTP or from a local copy of the upload folder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Net;
using static DAL.DALBase;
using Ionic.Zip;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Import;
using BelmeRa.Model.Reports;
using BelmeRa.Model.Transactions;

namespace BLL.File
{
    public sealed partial class ImportBLL
    {

        /// <summary>
        /// Runs one instruction import chosen by ImportType and returns a serialized container.
        /// Each case sets a file type number on the parameter object before the data layer call: 3
        /// for on-market, 5 for off-market, 4 for interdepository and 10 for early pay-in. That
        /// change stays on the caller's object. The container then holds whatever the callback
        /// added, then the statistics, then the recent-import list, in that order.
        /// </summary>
        public ServiceResponse ImportInstructionsData(InstructionsParamSC vInstructionsParamSC)
        {
            ServiceResponse mServiceResponse = null;
            String cFileType = String.Empty;
            ListContainer mContainer;
            DAL.File.ImportDAL vImportDAL;
            // The data layer object is built with the current user, so the import runs under that
            // user's context.
            vImportDAL = new DAL.File.ImportDAL(CurrUserObj);
            ImportStatsSC mImportStatsSC;

            mContainer = new ListContainer();
            // Starts as a single space, not as an empty string. Cases that do not pick a PO code,
            // DPN6 or EDIS pass this space on to RecentImports, which adds it to the enum
            // description to form the lookup key.
            var cFilename = " ";
            switch (vInstructionsParamSC.ImportType)
            {
                case WindowType.ImportOnMarket: //201  
                case WindowType.ImportPoaOnMarket: //205
                    // The ClearingPosition main window changes only which recent-import code is
                    // looked up. infiletype gets the same value in both branches.
                    if (vInstructionsParamSC.MainWindowType == WindowType.ClearingPosition) //232
                    {
                        vInstructionsParamSC.infiletype = 3;
                        cFilename = "PO03";
                    }
                    else
                        vInstructionsParamSC.infiletype = 3;
                    // mImportStatsSC is an out argument, so it is assigned once the call returns.
                    // Every case reaches one of these calls or throws, which is why it can be used
                    // after the switch.
                    vImportDAL.ImportInstructionsData(vInstructionsParamSC,
                       out mImportStatsSC, (DbDataReader vReader) =>
                       {
                           // Whatever FillOnMarketSC returns for each callback call is added as
                           // its own container item, ahead of the statistics.
                           mContainer.Add(FillOnMarketSC(vReader));
                       });

                    break;
                case WindowType.ImportOffMarket: //203
                case WindowType.ImportPoaOffMarket://207
                    if (vInstructionsParamSC.MainWindowType == WindowType.ClearingPosition)
                    {
                        vInstructionsParamSC.infiletype = 5;
                        cFilename = "PO11";
                    }
                    else
                        vInstructionsParamSC.infiletype = 5;
                    vImportDAL.ImportInstructionsData(vInstructionsParamSC,
                        out mImportStatsSC, (DbDataReader vReader) =>
                        {
                            mContainer.Add(FillOffMarketSC(vReader));
                        });
                    break;
                case WindowType.ImportInterdepository: //202
                case WindowType.ImportPoaInterdepository: //206
                    if (vInstructionsParamSC.MainWindowType == WindowType.ClearingPosition)
                    {
                        vInstructionsParamSC.infiletype = 4;
                        cFilename = "PO04";
                    }
                    else
                        vInstructionsParamSC.infiletype = 4;
                    vImportDAL.ImportInstructionsData(vInstructionsParamSC,
                        out mImportStatsSC, (DbDataReader vReader) =>
                        {
                            mContainer.Add(FillInterdepositorySC(vReader));
                        });
                    break;
                case WindowType.ImportEarlyPayIn: //204
                case WindowType.ImportPoaEarlyPayIn: //208
                    // Here infiletype is set before the check, so the assignment inside the branch
                    // repeats the same value.
                    vInstructionsParamSC.infiletype = 10;
                    if (vInstructionsParamSC.MainWindowType == WindowType.ClearingPosition)
                    {
                        vInstructionsParamSC.infiletype = 10;
                        cFilename = "PO10";

                    }
                    vImportDAL.ImportInstructionsData(vInstructionsParamSC,
                        out mImportStatsSC, (DbDataReader vReader) =>
                        {
                            mContainer.Add(FillEarlyPayInSC(vReader));
                        });
                    break;
                // Neither this case nor the EDIS case sets infiletype. Both use the
                // ImportEasiestOnLine data call and the DPN6 mapper.
                case WindowType.ImportEasiestOnLine:
                    // The file code is set only when the main window is this same import window.
                    // Otherwise the single-space default is kept.
                    if (vInstructionsParamSC.MainWindowType == WindowType.ImportEasiestOnLine)
                        cFilename = "DPN6";


                    vImportDAL.ImportEasiestOnLine(vInstructionsParamSC,
                        out mImportStatsSC, (DbDataReader vReader) =>
                        {
                            mContainer.Add(FillInstructionsDPN6(vReader));
                        });
                    break;

                case WindowType.ImportEDISinstructions:
                    // Although the code here is EDIS, the rows come from the same data call and
                    // the same mapping as the DPN6 case above.
                    if (vInstructionsParamSC.MainWindowType == WindowType.ImportEDISinstructions)
                        cFilename = "EDIS";

                    vImportDAL.ImportEasiestOnLine(vInstructionsParamSC,
                        out mImportStatsSC, (DbDataReader vReader) =>
                        {
                            mContainer.Add(FillInstructionsDPN6(vReader));
                        });
                    break;
                // Any other ImportType stops the request with a plain Exception before anything is
                // added or serialized.
                default:
                    throw new Exception("No Stored Procedure Defined");
            }
            mContainer.Add(mImportStatsSC);
            // Example: a clearing-position off-market import passes "PO11", which RecentImports
            // uses as the whole key. A plain on-market import passes the single space, which is
            // added after the enum description.
            mContainer.Add(RecentImports<List<RecentImportSC>>(vInstructionsParamSC.ImportType, cFilename));
            mServiceResponse = BLLCompressor.Serialize(mContainer);
            return mServiceResponse;
        }
        /// <summary>
        /// Loads the reason codes for an instruction through the data layer and returns them as the
        /// only item of a serialized container. If the callback is not run, or the reader has no
        /// rows, the list stays null and a null item is serialized.
        /// </summary>
        public ServiceResponse GetInstTranReasonCode(InstructionsSC vInstructionsSC)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mContainer;
            DAL.File.ImportDAL mImportDAL;
            mContainer = new ListContainer();
            mImportDAL = new DAL.File.ImportDAL(CurrUserObj);
            List<InstructionsSC> mInstructionsSC = null;
            new DAL.File.ImportDAL(CurrUserObj).GetInstTranReasonCode(vInstructionsSC, (DbDataReader mReader) =>
            {
                mInstructionsSC = FillReasonCode(mReader);
            });
            mContainer.Add(mInstructionsSC);


            mServiceResponse = BLLCompressor.Serialize<ListContainer>(ref mContainer);
            return mServiceResponse;
        }
        /// <summary>
        /// Builds one InstructionsSC per record, holding only the transfer code and the
        /// description. Enumerating the reader through Cast&lt;DbDataRecord&gt; moves it forward,
        /// so the rows can be read only once. A reader with no rows gives null, not an empty list.
        /// </summary>
        public static List<InstructionsSC> FillReasonCode(DbDataReader vDbDataReader)
        {
            List<InstructionsSC> mInstructionsSC = null;
            if (!vDbDataReader.HasRows)
                return null;
            mInstructionsSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                               select new InstructionsSC()
                               {
                                   NTRANSFERCODE = dr.GetInt32("NTRANSFERCODE"),
                                   CDESCRIPTION = dr.GetString("CDESCRIPTION"),
                               }).ToList();
            return mInstructionsSC;
        }
        /// <summary>
        /// Runs the bank statement import and returns the parsed statement rows as the single item
        /// of a container.
        /// </summary>
        public ServiceResponse ImportBankStatement(TempBankStatementParam vTempBankStatementParam)
        {
            ServiceResponse mServiceResponse = null;
            List<TempBankStatementSC> mTempBankStatementSC = null;
            ListContainer mContainer = new ListContainer();


            // The list is assigned only inside the callback. If the data layer never calls it, a
            // null list is serialized.
            new DAL.File.ImportDAL(CurrUserObj).ImportBankStatement(vTempBankStatementParam, (DbDataReader vReader) =>
                {
                    // The first result set from the import is skipped and only the second is
                    // mapped. The data layer must therefore keep the statement rows in the second
                    // result set.
                    vReader.NextResult();
                    mTempBankStatementSC = FillTempBankStatementSC(vReader);
                });
            mContainer.Add(mTempBankStatementSC);


            mServiceResponse = BLLCompressor.Serialize<ListContainer>(ref mContainer);
            return mServiceResponse;
        }


        /// <summary>
        /// Fetches the recent-import history for a window type. It returns the history either
        /// serialized or as the raw list, depending on T.
        /// </summary>
        public T RecentImports<T>(Enum vFilterBy, String cFileType = "") where T : class
        {
            String cData = String.Empty;

            List<RecentImportSC> mRecentImportSC = null;
            DAL.File.ImportDAL mImportDAL;

            mImportDAL = new DAL.File.ImportDAL(CurrUserObj);

            // Bill file imports use the fixed prefix DPMH. Every other window uses the first
            // description of its enum value, as BLLHelper resolves it.
            if (vFilterBy.Equals(WindowType.ImportBillFile))
                cData = "DPMH";
            else
                cData = BLLHelper.GetFirstEnumDescription(vFilterBy);

            // The four clearing-position codes are looked up on their own, without the enum
            // prefix. Any other suffix, including the single space passed by plain instruction
            // imports, is added after the prefix.
            if (cFileType == "PO10" || cFileType == "PO03" || cFileType == "PO11" || cFileType == "PO04")
            {
                mImportDAL.RecentImportFile(cFileType, (DbDataReader vReader) =>
                   {
                       mRecentImportSC = FillRecentImportSC(vReader);
                   });
            }
            else
            {
                mImportDAL.RecentImportFile(cData + cFileType, (DbDataReader vReader) =>
               {
                   mRecentImportSC = FillRecentImportSC(vReader);
               });
            }

            // When T is ServiceResponse, the list is serialized. For any other T the list is cast
            // with as, so a T that List<RecentImportSC> cannot be assigned to gives null rather
            // than an exception.
            Type t = typeof(T);

            if (t == typeof(ServiceResponse))
            {
                return BLLCompressor.Serialize(mRecentImportSC) as T;
            }
            else
                return mRecentImportSC as T;
        }

        /// <summary>
        /// Joins the import image file names from BLLPathHelper, one per line. It passes the text
        /// to UploadFileBLL.GenerateCSVFile and returns what that call returns.
        /// </summary>
        static String GenerateFile()
        {
            String contents = String.Join(Environment.NewLine, BLLPathHelper.ImportImageFileNames());
            return UploadFileBLL.GenerateCSVFile(contents);
        }

        /// <summary>
        /// Public counterpart of GenerateFile, built from the POA image file names instead.
        /// </summary>
        public static String GenerateFileForPOA()
        {
            String contents = String.Join(Environment.NewLine, BLLPathHelper.ImportPOAImageFileNames());
            return UploadFileBLL.GenerateCSVFile(contents);
        }

        /// <summary>
        /// Formats a value as day/month/year, with a two-digit day and month and a four-digit year,
        /// separated by slashes. The as cast yields a value only for a boxed DateTime. Null, DBNull
        /// or any other type gives an empty string.
        /// </summary>
        static String ReplaceNullDateTime(Object vObject)
        {
            DateTime? mValue = vObject as Nullable<DateTime>;
            if (mValue != null)
                return ModelConverters.DateTime(mValue).ToString("dd/MM/yyyy");
            return String.Empty;
        }

        /// <summary>
        /// Reads the failed-instruction CSV left in the database upload location and maps its lines
        /// by import type. The source is FTP when BLLPathHelper.ISFTPUPLOAD is set, and the local
        /// file system otherwise. In both cases empty content returns null to the caller instead of
        /// a serialized container.
        /// </summary>
        public ServiceResponse GetFailedInstruction(String vImportType)
        {
            ServiceResponse mServiceResponse = null;

            ListContainer mContainer = new ListContainer();
            String cStreamReader = string.Empty;
            string[] lines = null;
            UploadFileBLL.CreateUserToken();
            var FileName = "getfailedinstruction" + ".csv";
            FileInfo mFileInfo = null;
            FileStream stream = null;
            List<TempInstructionSC> mOnMarketSC = null;

            if (BLLPathHelper.ISFTPUPLOAD)
            {
                String cFtpPath = BLLPathHelper.DBUploadLocation + FileName;
                // The download path is the upload location string with the file name added
                // directly, so the location must end with its own separator.
                var mFtpWebRequest = UploadFileBLL.GetFtpWebRequest(cFtpPath, WebRequestMethods.Ftp.DownloadFile);
                var mFtpWebResponse = (FtpWebResponse)mFtpWebRequest.GetResponse();

                using (StreamReader txtStreamReader = new StreamReader(mFtpWebResponse.GetResponseStream()))
                {
                    cStreamReader = txtStreamReader.ReadToEnd();
                }
                if (string.IsNullOrEmpty(cStreamReader))
                    return null;
                // The text is split on each newline character separately, and RemoveEmptyEntries
                // drops the empty piece between a carriage return and a line feed, as well as any
                // blank lines. On Windows, where NewLine is a carriage return plus a line feed,
                // "a\r\nb\r\n" becomes two lines, "a" and "b".
                lines = cStreamReader.Split(Environment.NewLine.ToArray(), StringSplitOptions.RemoveEmptyEntries);
            }
            else
            {
                mFileInfo = new FileInfo(BLLPathHelper.DBUploadLocation + FileName);

                // The file is first copied into a log folder under the application base directory,
                // overwriting any earlier copy. The copy is what gets read, not the file in the
                // upload location.
                System.IO.File.Copy(System.IO.Path.Combine(BLLPathHelper.DBUploadLocation, "getfailedinstruction.csv"),
                 System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory + "\\log\\", "getfailedinstruction.csv"), true);

                // FileMode.Open needs the copy to exist, which the step above ensures. Disposing
                // the StreamReader in the using block also closes this stream.
                stream = new FileStream(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory + "\\log\\", FileName), FileMode.Open);
                using (StreamReader dr = new StreamReader(stream))
                {
                    cStreamReader = dr.ReadToEnd();
                }
                if (string.IsNullOrEmpty(cStreamReader))
                    return null;

                lines = cStreamReader.Split(Environment.NewLine.ToArray(), StringSplitOptions.RemoveEmptyEntries);
            }

            // Matching is on the exact, case-sensitive text of the import type name. A name that
            // matches no case leaves mOnMarketSC null, and that null is still added to the
            // container below.
            switch (vImportType)
            {
                case "ImportOnMarket":
                case "ImportPoaOnMarket":
                    mOnMarketSC = FillFailed_OnmarketInstructions(lines);
                    break;
                case "ImportOffMarket":
                case "ImportPoaOffMarket":
                    mOnMarketSC = FillFailed_OffmarketInstructions(lines);
                    break;
                case "ImportInterdepository":
                case "ImportPoaInterdepository":
                    mOnMarketSC = FillFailed_InterdepositoryInstructions(lines);
                    break;
                case "ImportEarlyPayIn":
                case "ImportPoaEarlyPayIn":
                    mOnMarketSC = FillFailed_EarlyPayInInstructions(lines);
                    break;
                case "ImportEasiestOnLine":
                case "ImportEDISInstructions":
                    // The online formats map to a different row type, so their list is added here
                    // rather than through mOnMarketSC.
                    List<TempOnLineInstructionSC> mEasiestSC = null;
                    mEasiestSC = FillFailed_EasiestOnLineInstructions(lines);
                    mContainer.Add(mEasiestSC);
                    break;
            }
            // "ImportEasiestOnLine" and "ImportEDISInstructions" are excluded here, since their
            // online list was already added above, so the container holds one item.
            if (vImportType != "ImportEasiestOnLine" && vImportType != "ImportEDISInstructions")
            {
                mContainer.Add(mOnMarketSC);
            }


            return mServiceResponse = BLLCompressor.Serialize<ListContainer>(ref mContainer);
        }


        /// <summary>
        /// Reads the bill file code data as a DataTable rather than through a reader callback. It
        /// maps the table and returns the result as the single container item.
        /// </summary>
        public ServiceResponse GetImportBillFilecodeData()
        {
            DataTable dt = new DAL.File.ImportDAL(CurrUserObj).GetImportBillFilecodeData();
            List<ImportBillFileParamSC> lstBillFile = FillImportBillFileParamSC(dt);
            ListContainer mContainer = new ListContainer();
            mContainer.Add(lstBillFile);
            return BLLCompressor.Serialize<ListContainer>(ref mContainer);
        }
        /// <summary>
        /// Maps MTF pledge rows. CREMARKS holds the full cstatus text and CRECORDSTATUS its first
        /// character. A row whose cstatus is an empty string makes Substring throw
        /// ArgumentOutOfRangeException and stops the whole mapping. No rows gives null.
        /// </summary>
        static List<MTFPledgeImportSC> FillMTFPLEDGE(DbDataReader vDbDataReader)
        {
            List<MTFPledgeImportSC> mMTFPledgeImportSC = null;

            if (!vDbDataReader.HasRows)
                return null;

            mMTFPledgeImportSC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                  select new MTFPledgeImportSC()
                                                {
                                                    NSERIALNO = dr.GetDouble("NSERIALNO"),
                                                    ctrantype = dr.GetString("ctrantype"),
                                                    nsequenceno = dr.GetInt32("nsequenceno"),
                                                    cclientboid = dr.GetString("cclientboid"),
                                                    cclientname = dr.GetString("cclientname"),
                                                    cisincode = dr.GetString("cisincode"),
                                                    cisinname = dr.GetString("cisinname"),
                                                    cpledgeeboid = dr.GetString("cpledgeeboid"),
                                                    nquantity = dr.GetDouble("nquantity"),
                                                    cagreementno = dr.GetString("cagreementno"),
                                                    CREMARKS = dr.GetString("cstatus"),
                                                    CRECORDSTATUS = dr.GetString("cstatus").Substring(0, 1)
                                                }).ToList();
            return mMTFPledgeImportSC;
        }
        /// <summary>
        /// Uses the same column mapping as FillMTFPLEDGE, including the first-character status
        /// rule, but fills the unpledge model.
        /// </summary>
        static List<MTFUnpledgeImportSC> FillMTFUnPledge(DbDataReader vDbDataReader)
        {
            List<MTFUnpledgeImportSC> mMTFUnPledgeImportSC = null;
            if (!vDbDataReader.HasRows)
                return null;

            mMTFUnPledgeImportSC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                    select new MTFUnpledgeImportSC()
                                         {
                                             NSERIALNO = dr.GetDouble("NSERIALNO"),
                                             ctrantype = dr.GetString("ctrantype"),
                                             nsequenceno = dr.GetInt32("nsequenceno"),
                                             cclientboid = dr.GetString("cclientboid"),
                                             cclientname = dr.GetString("cclientname"),
                                             cisincode = dr.GetString("cisincode"),
                                             cisinname = dr.GetString("cisinname"),
                                             cpledgeeboid = dr.GetString("cpledgeeboid"),
                                             nquantity = dr.GetDouble("nquantity"),
                                             cagreementno = dr.GetString("cagreementno"),
                                             CREMARKS = dr.GetString("cstatus"),
                                             CRECORDSTATUS = dr.GetString("cstatus").Substring(0, 1)
                                         }).ToList();
            return mMTFUnPledgeImportSC;
        }
        /// <summary>
        /// Uses the same mapping as the MTF pledge rows, but also keeps the full cstatus text in
        /// the cstatus property next to CREMARKS.
        /// </summary>
        static List<MTFConfiscateImportSC> FillMTFConfiscate(DbDataReader vDbDataReader)
        {

            List<MTFConfiscateImportSC> mMTFUnPledgeImportSC = null;
            if (!vDbDataReader.HasRows)
                return null;

            mMTFUnPledgeImportSC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                    select new MTFConfiscateImportSC()
                                    {
                                        NSERIALNO = dr.GetDouble("NSERIALNO"),
                                        ctrantype = dr.GetString("ctrantype"),
                                        nsequenceno = dr.GetInt32("nsequenceno"),
                                        cclientboid = dr.GetString("cclientboid"),
                                        cclientname = dr.GetString("cclientname"),
                                        cisincode = dr.GetString("cisincode"),
                                        cisinname = dr.GetString("cisinname"),
                                        cpledgeeboid = dr.GetString("cpledgeeboid"),
                                        nquantity = dr.GetDouble("nquantity"),
                                        cagreementno = dr.GetString("cagreementno"),
                                        cstatus = dr.GetString("cstatus"),
                                        CREMARKS = dr.GetString("cstatus"),
                                        CRECORDSTATUS = dr.GetString("cstatus").Substring(0, 1)
                                    }).ToList();
            return mMTFUnPledgeImportSC;
        }

        /// <summary>
        /// Normal pledge rows carry only the serial number, transaction date, pledge sequence
        /// number and internal slip number. No status or remark columns are read, and no rows gives
        /// null.
        /// </summary>
        static List<NormalPledgeImportSC> FillNormalPLEDGE(DbDataReader vDbDataReader)
        {
            List<NormalPledgeImportSC> mMTFPledgeImportSC = null;

            if (!vDbDataReader.HasRows)
                return null;

            mMTFPledgeImportSC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                  select new NormalPledgeImportSC()
                                  {
                                      NSERIALNO = dr.GetDouble("NSERIALNO"),
                                      DTRANSACTIONDATE = dr.GetDateTime("DTRANSACTIONDATE"),
                                      NPLEDGESEQUENCENO = dr.GetDouble("NPLEDGESEQUENCENO"),
                                      CINTERNALSLIPNO = dr.GetString("CINTERNALSLIPNO"),
                                  }).ToList();
            return mMTFPledgeImportSC;
        }
        /// <summary>
        /// Reads the same four columns as FillNormalPLEDGE, into the unpledge model.
        /// </summary>
        static List<NormalUnPledgeImportSC> FillNormalUnPledge(DbDataReader vDbDataReader)
        {
            List<NormalUnPledgeImportSC> mMTFUnPledgeImportSC = null;
            if (!vDbDataReader.HasRows)
                return null;

            mMTFUnPledgeImportSC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                    select new NormalUnPledgeImportSC()
                                    {
                                        NSERIALNO = dr.GetDouble("NSERIALNO"),
                                        DTRANSACTIONDATE = dr.GetDateTime("DTRANSACTIONDATE"),
                                        NPLEDGESEQUENCENO = dr.GetDouble("NPLEDGESEQUENCENO"),
                                        CINTERNALSLIPNO = dr.GetString("CINTERNALSLIPNO"),
                                    }).ToList();
            return mMTFUnPledgeImportSC;
        }
        /// <summary>
        /// Reads the same four columns as FillNormalPLEDGE, into the confiscate model.
        /// </summary>
        static List<NormalConfiscateImportSC> FillNormalConfiscate(DbDataReader vDbDataReader)
        {

            List<NormalConfiscateImportSC> mMTFUnPledgeImportSC = null;
            if (!vDbDataReader.HasRows)
                return null;

            mMTFUnPledgeImportSC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                    select new NormalConfiscateImportSC()
                                    {
                                        NSERIALNO = dr.GetDouble("NSERIALNO"),
                                        DTRANSACTIONDATE = dr.GetDateTime("DTRANSACTIONDATE"),
                                        NPLEDGESEQUENCENO = dr.GetDouble("NPLEDGESEQUENCENO"),
                                        CINTERNALSLIPNO = dr.GetString("CINTERNALSLIPNO"),
                                    }).ToList();
            return mMTFUnPledgeImportSC;
        }

        /// <summary>
        /// Maps FIU import rows. The column names differ in letter case from the model property
        /// names, for example cfilename to CFILENAME. The rate is read as a 32-bit integer, while
        /// the transaction value and the quantity are read as doubles.
        /// </summary>
        static List<TempFIUImportSC> FillFIUIMPORTSC(DbDataReader vDbDataReader)
        {
            List<TempFIUImportSC> mTempFIUImportSC = null;
            if (!vDbDataReader.HasRows)
                return null;

            mTempFIUImportSC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                select new TempFIUImportSC()
                                {
                                    CFILENAME = dr.GetString("cfilename"),
                                    DTRANSACTIONDATE = dr.GetDateTime("dTransactiondate"),
                                    CDRCR = dr.GetString("cdrcr"),
                                    NRATE = dr.GetInt32("nrate"),
                                    NTRANVALUE = dr.GetDouble("ntranvalue"),
                                    CTRANTYPE = dr.GetString("ctrantype"),
                                    CDISREFNO = dr.GetString("cdisrefno"),
                                    CMESSAGE = dr.GetString("cMessage"),
                                    CSTATUS = dr.GetString("CSTATUS"),
                                    CCLIENTBOID = dr.GetString("cClientBoid"),
                                    CISINCODE = dr.GetString("cIsincode"),
                                    NQUANTITY = dr.GetDouble("nquantity"),

                                }).ToList();
            return mTempFIUImportSC;
        }

        /// <summary>
        /// Maps account-opening rows. The record status comes from CUPLOADSTATUS and the remarks
        /// from CMESSAGE, so here the model names differ from the column names. No rows gives null.
        /// </summary>
        static List<TempAcctOpeningSC> FillTempAcctOpeningSC(DbDataReader vDbDataReader)
        {
            List<TempAcctOpeningSC> mTempAcctOpeningSC = null;

            if (!vDbDataReader.HasRows)
                return null;

            mTempAcctOpeningSC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                  select new TempAcctOpeningSC()
                                  {
                                      CDPINTERNALREFERENCENO = dr.GetString("CDPINTERNALREFERENCENO"),
                                      CCLIENTBOID = dr.GetString("CCLIENTBOID"),
                                      CCLIENTNAME = dr.GetString("CCLIENTNAME"),
                                      DACCOUNTOPENINGDATE = dr.GetDateTime("DACCOUNTOPENINGDATE"),
                                      CSECONDHOLDER = dr.GetString("CSECONDHOLDER"),
                                      CCMAKER = dr.GetString("CCMAKER"),
                                      NBATCHNO = dr.GetInt32("NBATCHNO"),
                                      CCHECKER = dr.GetString("CCHECKER"),
                                      CMOBILENUMBER = dr.GetString("CMOBILENUMBER"),
                                      CRECORDSTATUS = dr.GetString("CUPLOADSTATUS"),
                                      CREMARKS = dr.GetString("CMESSAGE")
                                  }).ToList();
            return mTempAcctOpeningSC;

        }

        /// <summary>
        /// Maps transaction rows. The transaction number and the quantity are read as 64-bit
        /// integers. Remarks come from CMESSAGE and the record status from CSTATUS.
        /// </summary>
        static List<TempTransactionsSC> FillTransactionsSC(DbDataReader vDbDataReader)
        {
            List<TempTransactionsSC> mTempTransactionsSC = null;

            if (!vDbDataReader.HasRows)
                return null;

            mTempTransactionsSC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                   select new TempTransactionsSC()
                                   {
                                       NCDSLTRANSACTIONNO = dr.GetInt64("NCDSLTRANSACTIONNO"),
                                       CCLIENTBOID = dr.GetString("CCLIENTBOID"),
                                       CCLIENTNAME = dr.GetString("CCLIENTNAME"),
                                       CISINCODE = dr.GetString("CISINCODE"),
                                       CISINSHORTNAME = dr.GetString("CISINSHORTNAME"),
                                       CCDSLDESCRIPTION = dr.GetString("CCDSLDESCRIPTION"),
                                       NQUANTITY = dr.GetInt64("NQUANTITY"),
                                       CREMARKS = dr.GetString("CMESSAGE"),
                                       CRECORDSTATUS = dr.GetString("CSTATUS")
                                   }).ToList();
            return mTempTransactionsSC;

        }
    }
}
