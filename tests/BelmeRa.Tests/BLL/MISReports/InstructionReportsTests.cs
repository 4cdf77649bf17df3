using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BelmeRa.Model;
using BelmeRa.Model.MISReports;
using BelmeRa.Model.Reports;
using BLL.MISReports;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.MISReports
{
    /// <summary>The MIS reports on instructions: scans, status, digital files, high values, imports and exports, makers and checkers, transfers, SMS and sub-brokers.</summary>
    public class InstructionReportsTests
    {
        [Fact]
        public void InstructionScanImageGivesTheScannedPagesWithTheirImage()
        {
            // Each test starts with Reset so the answers and logged commands it checks belong to
            // this test alone.
            OracleStandIn.Reset();
            // The answer is found by "clmast as", an alias in the scan query, and it carries a
            // three-byte image so the bytes can be compared.
            OracleStandIn.Answer("clmast as", Rows("NFIRMNUMBER,NSERIALNO,CSLIPNO,CCLIENTBOID,CCLIENTNAME,PSCANNEDIMAGE,CSTATUSFLAG,CFILENAME,NPAGENO,CSCANTYPE,CCDSLUPLOADSTATUS,CFILETYPE,NFILESIZE",
                new { NSERIALNO = 301m, CSLIPNO = "S-301", PSCANNEDIMAGE = new byte[] { 1, 2, 3 }, NPAGENO = 2m, CCDSLUPLOADSTATUS = "U" }));

            // nFiletype 3 is the file type under test.
            ListContainer vReply = Unpack<ListContainer>(new InstructionScanImageReportBLL(User()).GetDataForInstructScanImage(
                new InstructionScanImageParamSC { NFIRMNUMBER = 7, DFROMDATE = new DateTime(2026, 4, 1), DTODATE = new DateTime(2026, 4, 30), nFiletype = 3 }));

            InstructionScanImageSC vRow = Assert.Single((List<InstructionScanImageSC>)vReply[0]);
            // The scanned bytes arrive in FILEIMAGE as they were in PSCANNEDIMAGE.
            Assert.Equal(new byte[] { 1, 2, 3 }, vRow.FILEIMAGE);
            // CCDSLUPLOADSTATUS maps to CCDSLUPLOADS.
            Assert.Equal("U", vRow.CCDSLUPLOADS);
            Assert.Equal(2, vRow.NPAGENO);
            Assert.Contains("01/04/2026", Sent("clmast as").CommandText);
        }

        [Fact]
        public void InstructionStatusSummarisesPendingAndDoneInstructionsOfTheDay()
        {
            OracleStandIn.Reset();
            // The answer comes from the summary procedure; each pending column holds a different
            // count so the mapping can be traced.
            OracleStandIn.Answer("sp_instsummary", Table("CINSTRUCTIONTYPE,NVPENDING,NRVPENDING,NDVPENDING,NEPENDING,NRESPENDING,NTOTALINST,NSUCCESS,NFAILUER",
                Row("On Market", 1m, 0m, 2m, 3m, 0m, 20m, 12m, 2m)));

            // Only DFROMDATE is set, since the summary is for a single day.
            ListContainer vReply = Unpack<ListContainer>(new InstructionStatusReportBLL(User()).GetInstructionStatusReportList(
                new InstructionStatusReportSC { NFIRMNUMBER = 7, DFROMDATE = new DateTime(2026, 4, 2) }));

            InstructionStatusReportSC vRow = Assert.Single((List<InstructionStatusReportSC>)vReply[0]);
            // NPending is taken from NEPENDING, which is 3, not from NVPENDING, which is 1.
            Assert.Equal(3.0, vRow.NPending);
            // NTOTALINST maps to NTotalIINST and NFAILUER to NFAILURE.
            Assert.Equal(20.0, vRow.NTotalIINST);
            Assert.Equal(2.0, vRow.NFAILURE);
            LoggedCommand vSent = Sent("sp_instsummary");
            // The firm number is compared through Convert.ToInt64 so the test does not depend on
            // the bound numeric type.
            Assert.Equal(7L, Convert.ToInt64(vSent["infirmnumber"]));
            // The date is bound as infirmnumber's partner icdateofissue in the form dd/MM/yyyy.
            Assert.Equal("02/04/2026", vSent["icdateofissue"]);
        }

        [Fact]
        public void DigitalStatusListsTheSignedFilesWithTheirImages()
        {
            OracleStandIn.Reset();
            // Only the signature image is given, to check that PSIGNIMAGE, not PFILEIMAGE, feeds
            // SIGNIMAGE.
            OracleStandIn.Answer("TBLCDSLDIGIFILES", Rows("NFIRMNUMBER,DIMPORTDATE,CFILETYPE,CIMPORTFILENAME,CSIGNFILENAME,COPERATOR,CIMPEXPFLAG,NNOOFRECORDS,CIMPEXPTIME,CIMPEXPSTATUS,NFILETYPE,PFILEIMAGE,PSIGNIMAGE,CDIGICERTIFICATE",
                new { CFILETYPE = "Off Market", CIMPORTFILENAME = "OFF01.txt", CSIGNFILENAME = "OFF01.sig", NNOOFRECORDS = 4m, PSIGNIMAGE = new byte[] { 9, 8 } }));

            ListContainer vReply = Unpack<ListContainer>(new ReportDigitalStatusBLL(User()).GetDataForDigitalInstructionReport(
                new ReportDigitalStatusParamSC { NFIRMNUMBER = 7, DFROMDATE = new DateTime(2026, 4, 1), DTODATE = new DateTime(2026, 4, 30) }));

            ReportDigitalStatusSC vRow = Assert.Single((List<ReportDigitalStatusSC>)vReply[0]);
            Assert.Equal("OFF01.sig", vRow.CSIGNFILENAME);
            Assert.Equal(new byte[] { 9, 8 }, vRow.SIGNIMAGE);
            // NNOOFRECORDS 4m maps to 4.
            Assert.Equal(4, vRow.NNOOFRECORDS);
            Assert.Contains("30/04/2026", Sent("TBLCDSLDIGIFILES").CommandText);
        }

        [Fact]
        public void HighValueTransactionsRefreshTheHighValueTableThenListIt()
        {
            OracleStandIn.Reset();
            // The list query is found by the word "clparameter"; CRECHECKER is set to check that
            // the third approver is carried through.
            OracleStandIn.Answer("clparameter", Rows("CSLIPNO,CFILETYPE,CSERIALNO,CCLIENTBOID,CCLIENTNAME,DEXECUTIONDATE,CISINCODE,CCOMPANYNAME,NQUANTITY,NVALUE,CMAKER,CCHECKER,CRECHECKER,CSTATUS,CTRANREASON,CREMARKS",
                new { CSLIPNO = "S-9", CCLIENTBOID = "1201090000000011", NVALUE = 2500000.0, CRECHECKER = "SUPER" }));

            // One call both refreshes the high-value table and reads the list.
            ListContainer vReply = Unpack<ListContainer>(new ReportHighValueTransactionBLL(User()).GetDataForHighValueTransactionReport(
                new ReportHighValueParamSC { NFIRMNUMBER = 7, DFROMDATE = new DateTime(2026, 4, 1), DTODATE = new DateTime(2026, 4, 30) }));

            ReportHighValueSC vRow = Assert.Single((List<ReportHighValueSC>)vReply[0]);
            Assert.Equal(2500000.0, vRow.NVALUE);
            Assert.Equal("SUPER", vRow.CRECHECKER);
            // The procedure that refreshes the high values runs before the list is read.
            Assert.Equal(new[] { "dpcdsl.pk_executequerymis.sp_updatehighvaluetable" }, OracleStandIn.Log.Take(1).Select(c => c.CommandText));
            // The refresh procedure receives the from-date as icfromdate in the form dd/MM/yyyy.
            Assert.Equal("01/04/2026", Sent("sp_updatehighvaluetable")["icfromdate"]);
            // The list query filters on the firm number written into the text.
            Assert.Contains("nfirmnumber = 7", Sent("clparameter").CommandText);
        }

        [Fact]
        public void ImportExportHistoryOnScreenKeepsTheFileCodeAndDay()
        {
            OracleStandIn.Reset();
            // CSTATUS keeps the spelling the data uses; CDAY and CFILECODE are the fields under
            // test.
            OracleStandIn.Answer("TBLCDSLIMPEXP", Rows("CFILENAME,COPTION,CFILECODE,NNOOFRECORDS,DFILEFROM,DFILEDATE,CUSERNAME,CTYPE,CSTATUS,DIMPEXPDATE,CDAY,CIMPEXPTIME",
                new { CFILENAME = "DP57.txt", CFILECODE = "DP57", NNOOFRECORDS = 1200m, CTYPE = "Import", CSTATUS = "Sucessful", DIMPEXPDATE = new DateTime(2026, 4, 2), CDAY = "THURSDAY" }));

            // Screen output is the case in which the file code and day must be kept.
            ListContainer vReply = Unpack<ListContainer>(new ReportImpExpBLL(User()).GetDataForImportExport(new ReportImpExpParam
            {
                NFIRMNUMBER = 7, DFROMDATE = new DateTime(2026, 4, 1), DTODATE = new DateTime(2026, 4, 30), REPORTOUTPUTTYPE = ReportOutputType.Screen
            }));

            ReportImportExportSC vRow = Assert.Single((List<ReportImportExportSC>)vReply[0]);
            Assert.Equal("DP57", vRow.CFILECODE);
            Assert.Equal("THURSDAY", vRow.CDAY);
            // NNOOFRECORDS 1200m maps to 1200.
            Assert.Equal(1200, vRow.NNOOFRECORDS);
            Assert.Contains("01/04/2026", Sent("TBLCDSLIMPEXP").CommandText);
        }

        [Fact]
        public void ImportBatchReportListsTheBatchesImported()
        {
            OracleStandIn.Reset();
            // NDPID and NIMPBATCHNO arrive as decimals.
            OracleStandIn.Answer("TBLCDSLIMPBATCH", Table("NDPID,DIMPORTDATE,CFILETYPE,NIMPBATCHNO,NNOOFINSTRUCTIONS,CBATCHTYPE,CBATCHSTATUS,CIMPORTFORMAT",
                Row(12010900m, new DateTime(2026, 4, 2), "Off Market", 44m, 150m, "POA", "Imported", "CSV")));

            // A single batch date is the only filter besides the firm.
            ListContainer vReply = Unpack<ListContainer>(new ReportImportBatchBLL(User()).GetDataForImportBatchReport(
                new ReportImportBatchParamSC { NFIRMNUMBER = 7, DBatchDate = new DateTime(2026, 4, 2) }));

            ReportImportBatchSC vRow = Assert.Single((List<ReportImportBatchSC>)vReply[0]);
            Assert.Equal(44, vRow.NIMPBATCHNO);
            Assert.Equal("POA", vRow.CBATCHTYPE);
            // The batch date becomes an equality on the import date: 2 April 2026 gives
            // to_date('02/04/2026'.
            Assert.Contains("TBLCDSLIMPBATCH.dimportdate = to_date('02/04/2026'", Sent("TBLCDSLIMPBATCH").CommandText);
        }

        [Fact]
        public void MakerCheckerSummaryCountsTheInstructionsOfEachDay()
        {
            OracleStandIn.Reset();
            // The answer is found by the opening of a common table expression; only the on-market
            // and off-market counts are given.
            OracleStandIn.Answer("with instructions as", Rows("DDATEOFISSUE,CONOPTION,NONMRKCONT,NONMRKQTY,NONMRKMIN,NONMRKMAX,COFFOPTION,NOFFMRKCONT,NOFFMRKQTY,NOFFMRKMIN,NOFFMRKMAX,CINTOPTION,NINTERDEPOCONT,NINTERDEPOQTY,NINTERDEPOMIN,NINTERDEPOMAX,CERPAYOPTION,NEARLYPAYCONT,NEARYPAYQTY,NEARLYPAYMIN,NEARLYPAYMAX",
                new { DDATEOFISSUE = new DateTime(2026, 4, 2), NONMRKCONT = 5m, NONMRKQTY = 750.0, NOFFMRKCONT = 2m }));

            // NFiletype 0 is the summary case under test.
            ListContainer vReply = Unpack<ListContainer>(new ReportMakerCheckerBLL(User()).GetDataMakerchecker(new ReportMakerCheckerParamSC
            {
                NFIRMNUMBER = 7, NFiletype = 0, DFROMDATE = new DateTime(2026, 4, 1), DTODATE = new DateTime(2026, 4, 30)
            }));

            ReportSummaryMakerCheckerSC vRow = Assert.Single((List<ReportSummaryMakerCheckerSC>)vReply[0]);
            // NONMRKCONT 5m maps to 5, and NONMRKQTY 750.0 is kept as a double.
            Assert.Equal(5, vRow.NONMRKCONT);
            Assert.Equal(750.0, vRow.NONMRKQTY);
            // NINTERDEPOCONT has no value in the answer row and must map to null rather than 0.
            Assert.Null(vRow.NINTERDEPOCONT);
            // The firm filter is written against the on-market table inside the CTE.
            Assert.Contains("TBLCDSLONMARKET.nfirmnumber = 7", Sent("with instructions as").CommandText);
        }

        [Fact]
        public void MakerCheckerOtherThanInstructionsReadsTheUnpledgesForTypeTwo()
        {
            OracleStandIn.Reset();
            // The answer is registered under the unpledge detail table, so it is only found if
            // type 2 selects that table.
            OracleStandIn.Answer("tblcdslunpledgedtl", Rows("CMAKER,CCHECKER,NSERIALNO,DTRANSACTIONDATE,CPLEDGORBOID,CLDETAILSCCLIENTNAME,CPLEDGEEBOID,CISINCODE,NQUANTITY,NTRANVALUE,CSECURITYTYPE,CAGREEMENTNO,CSTATUSFLAG,NBATCHNO,NPLEDGESEQUENCENO,NPLEDGEVALUE,CCDSLPLEDGECODE,CCDSLPLEDGESUBCODE,DDATEOFRECEIPT,NSEQUENCENO,CPLEDGECODE,CPLEDGESUBCODE,NSUBTRANSACTION",
                new { CMAKER = "MAKER1", CCHECKER = "CHECKER1", NSERIALNO = 88m, CPLEDGORBOID = "1201090000000011", NQUANTITY = 40.0 }));

            // NTRANSTYPE 2 selects unpledges, and the row list is of MakerCheckerUnPledgeSC.
            ListContainer vReply = Unpack<ListContainer>(new ReportMakerCheckerOtherThanInstBLL(User()).GetDataForMakerCheckerOtherThanInst(new MakerCheckerOtherThanInstSC
            {
                NFIRMNUMBER = 7, NTRANSTYPE = 2, DFROMDATE = new DateTime(2026, 4, 1), DTODATE = new DateTime(2026, 4, 30)
            }));

            MakerCheckerUnPledgeSC vRow = Assert.Single((List<MakerCheckerUnPledgeSC>)vReply[0]);
            Assert.Equal("CHECKER1", vRow.CCHECKER);
            // NSERIALNO 88m maps to 88.
            Assert.Equal(88, vRow.NSERIALNO);
            Assert.Equal(40.0, vRow.NQUANTITY);
            Assert.Contains("30/04/2026", Sent("tblcdslunpledgedtl").CommandText);
        }

        [Fact]
        public void OnLineOffLineGivesTheOffMarketSectionAndMarksTransfersThatFellShort()
        {
            OracleStandIn.Reset();
            // The column list is shared by every section query, so the empty answer and the
            // off-market answer have the same shape.
            string vColumns = "NFIRMNUMBER,CSERIALNO,DDATEOFISSUE,CCLIENTBOID,CCLIENTNAME,CISINCODE,CISINSHORTNAME,NQUANTITY,CSETTLENO,DTRANSACTIONDATE,CCDSLTRANSACTIONNO,NENTRYMETHOD,CRFLAG,CMSLIP,NBATCHNO,CMAKER,CCHECKER,CRECHECKER,CCMID,NFEESCODE,CCOUNTERDPID,COUNTERBENID,CCOUNTERBOID,NCDSLRATEAPPLICABLE,NCLVALUE,CSTATUSSUCESS,CERRORDESC1,CERRORDESC2,CERRORDESC3,CERRORDESC4,CEARLYPAYINBOID,CFLAG,CSUBFLAG,NTRANSACTION,NSUBTRANSACTION,NQUANTITYPASSED,CINSTTRNFREMARK,CBRANCHCODE,CFAMILYCODE,CGROUPCODE,CSLIPNO,CEASIREFNO";
            // Each section is its own query, run on its own thread; the sections not asked for
            // are empty queries, answered with an empty table.
            OracleStandIn.Answer("", Rows(vColumns));
            // NQUANTITYPASSED 60 is below NQUANTITY 100, which is the shortfall the report must
            // mark.
            OracleStandIn.Answer("TBLCDSLOFFMARKET", Rows(vColumns,
                new { CSERIALNO = "301", CCLIENTBOID = "1201090000000011", CFLAG = "1", CSUBFLAG = "2", CMSLIP = "0", CCDSLTRANSACTIONNO = "T1", NQUANTITY = 100.0, NQUANTITYPASSED = 60.0 }));
            // A separate lookup on the company table returns the firm number 7.
            OracleStandIn.Answer("from TBLCDSLCOMPANY", Table("NFIRMNUMBER", Row(7m)));

            // nFiletype 2 selects the off-market section, and cOption "S" selects sales, for PDF
            // output.
            ListContainer vReply = Unpack<ListContainer>(new ReportOnLineOffLineBLL(User()).GetDataForOnLineOffLine(new ReportOnLineOffLineParamSC
            {
                NFIRMNUMBER = 7, nFiletype = 2, cOption = "S", DFROMDATE = new DateTime(2026, 4, 1), DTODATE = new DateTime(2026, 4, 30),
                REPORTOUTPUTTYPE = ReportOutputType.PDF
            }));

            OnLineOffLineSC vRow = Assert.Single((List<OnLineOffLineSC>)vReply[0]);
            // CFLAG "1" is shown as "Sale".
            Assert.Equal("Sale", vRow.FlagName);
            // CSFLAG is "F" for this transfer, where 60 of 100 passed.
            Assert.Equal("F", vRow.CSFLAG);
            Assert.Equal("N", vRow.CRECO);
            // CMAINGR joins CFLAG and CSUBFLAG: "1" and "2" give "12".
            Assert.Equal("12", vRow.CMAINGR);
            Assert.Contains("01/04/2026", Sent("TBLCDSLOFFMARKET").CommandText);
        }

        [Fact]
        public void SmsStatusReportShowsTheTimeOfEachMessage()
        {
            OracleStandIn.Reset();
            // The send time 14:05:09 carries seconds so the formatting of the whole time can be
            // checked.
            OracleStandIn.Answer("TBLCDSLSMSDETAIL", Rows("CCLIENTBOID,CCLIENTNAME,DSENDONDATE,CSMSSENDTONUMBER,CINSTRUCTIONREFERENCENO,CSENDBYUSER,CSERIALNO,CMESSAGEDESCRIPTION,CRETURNMESSAGE,NSMSPROVIDER,NRETURNSTATUS",
                new { CCLIENTBOID = "1201090000000011", DSENDONDATE = new DateTime(2026, 4, 2, 14, 5, 9), CSMSSENDTONUMBER = "9820000001", NRETURNSTATUS = 1m }));

            // SMSStatusReport selects the SMS branch of a report that also covers e-mail.
            ServiceResponse vResponse = new ReportSMSEmailStatusBLL(User()).GetDataForSMSEmailReport(new ReportSMSEmailStatusParamSC
            {
                NFIRMNUMBER = 7, CurrWindowType = WindowType.SMSStatusReport, DFROMDATE = new DateTime(2026, 4, 1), DTODATE = new DateTime(2026, 4, 30)
            });

            ReportSMSStatusSC vRow = Assert.Single((List<ReportSMSStatusSC>)Unpack<ListContainer>(vResponse)[0]);
            // The time of day is shown on a 12-hour clock: 14:05:09 becomes "2:05:09 PM".
            Assert.Equal("2:05:09 PM", vRow.CTIME);
            Assert.Equal("9820000001", vRow.CSMSSENDTONUMBER);
            // NRETURNSTATUS 1m maps to 1.
            Assert.Equal(1, vRow.NRETURNSTATUS);
            Assert.Contains("01/04/2026", Sent("TBLCDSLSMSDETAIL").CommandText);
        }

        [Fact]
        public void SubBrokerTrackerCountsCreditsAndDebitsByClient()
        {
            OracleStandIn.Reset();
            // The answer is found by "drrecs as", the debit CTE, and holds 3 credits and 5 debits
            // for one client.
            OracleStandIn.Answer("drrecs as", Table("CCLIENTBOID,CCLIENTNAME,NTOTCRECS,NTOTDRECS",
                Row("1201090000000011", "ASHA RAO", 3m, 5m)));

            ListContainer vReply = Unpack<ListContainer>(new ReportSubBrokerTrackerBLL(User()).GetDataForSubbrokertracker(
                new ReportSubbrokertrackerParam { NFIRMNUMBER = 7, DFROMDATE = new DateTime(2026, 4, 1), DTODATE = new DateTime(2026, 4, 30) }));

            ReportSubbrokertrackerSC vRow = Assert.Single((List<ReportSubbrokertrackerSC>)vReply[0]);
            // NTOTCRECS and NTOTDRECS map to 3 and 5.
            Assert.Equal(3, vRow.NTOTCRECS);
            Assert.Equal(5, vRow.NTOTDRECS);
            string vText = Sent("drrecs as").CommandText;
            Assert.Contains("nfirmnumber = 7", vText);
            // The to-date is written as to_DATE with an explicit 'DD/MM/YYYY' format, so 30 April
            // 2026 appears as '30/04/2026'.
            Assert.Contains("to_DATE('30/04/2026','DD/MM/YYYY')", vText);
        }
    }
}
