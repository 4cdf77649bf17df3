using System;
using System.Collections.Generic;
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
    /// <summary>The MIS reports on holdings and their values, and the CDSL statements of holdings and transfers.</summary>
    public class HoldingReportsTests
    {
        [Fact]
        public void AumReportValuesTheHoldingsAtTheClosingRates()
        {
            // Each test starts with Reset so the answers and logged commands it checks belong to
            // this test alone.
            OracleStandIn.Reset();
            // The answer carries NAMT already computed (100 × 250.5 = 25050), so the test checks
            // mapping, not arithmetic.
            OracleStandIn.Answer("isindetails", Table("CCLIENTBOID,CCLIENTNAME,CITPANNUMBER,CGROUPCODE,CGROUPNAME,CLDCLIENTCODE,CISINSHORTNAME,CISINCODE,NHOLDINGQTY,NRATE,DMRKDATE,NAMT",
                Row("1201090000000011", "ASHA RAO", "ABCDE1234F", "G1", "Group one", "LD11", "ACME LTD", "INE001A01036", 100.0, 250.5, "31/03/2026", 25050.0)));

            // dHoldingDate and dClosingDate differ by a day so the asserted date can be traced to
            // the holding date.
            ListContainer vReply = Unpack<ListContainer>(new AMUReportBLL(User()).GetDataForAUMReport(
                new AMUReportSC { NFIRMNUMBER = 7, dHoldingDate = new DateTime(2026, 3, 31), dClosingDate = new DateTime(2026, 3, 30) }));

            AMUReportSC vRow = Assert.Single((List<AMUReportSC>)vReply[0]);
            // CISINSHORTNAME maps to CISINNAME, NHOLDINGQTY to NFREEBALANCE, NRATE to NCLOSINGRATE
            // and NAMT to NCLOSINGVALUE.
            Assert.Equal("ACME LTD", vRow.CISINNAME);
            Assert.Equal(100.0, vRow.NFREEBALANCE);
            Assert.Equal(250.5, vRow.NCLOSINGRATE);
            Assert.Equal(25050.0, vRow.NCLOSINGVALUE);
            string vText = Sent("isindetails").CommandText;
            Assert.Contains("nfirmnumber = 7", vText);
            // 31/03/2026 is the holding date; the closing date 30/03/2026 is not checked here.
            Assert.Contains("31/03/2026", vText);
        }

        [Fact]
        public void HoldingPatternForExcelComesUncompressedWithTheClientQuery()
        {
            OracleStandIn.Reset();
            // The answer is found by the word "clexposure" in the client-level holding pattern
            // query.
            OracleStandIn.Answer("clexposure", Table("CHOLDINGTYPEDESCRIPTION,CCLIENTBOID,CCLIENTNAME,CBRANCHCODE,CBRANCHNAME,CFAMILYCODE,CFAMILYNAME,NFREEBAL,NVAL,NPER,NHOLDINGTYPE,CISINCODE,CISINSHORTNAME,CLDCLIENTCODE",
                Row("Free", "1201090000000011", "ASHA RAO", "MUM", "Mumbai", "F1", "Family one", 100.0, 25000.0, 12.5, 1m, null, null, "LD11")));

            // ClientHoldingPattern selects the client query, Type lists the holding types to
            // include, and EXCEL is the output type under test.
            ServiceResponse vResponse = new HoldingPatternReportBLL(User()).GetDataHoldingPatternReport(new ReportHoldingPatternParamSC
            {
                NFIRMNUMBER = 7, CurrWindowType = WindowType.ClientHoldingPattern, Type = "1,2", IsNewClosingRate = true,
                DFROMDATE = new DateTime(2026, 3, 31), DMARKETDATE = new DateTime(2026, 3, 30), REPORTOUTPUTTYPE = ReportOutputType.EXCEL
            });

            // For Excel output the response must not be compressed, and it still unpacks directly
            // into a ListContainer.
            Assert.False(vResponse.IsCompressed);
            ReportHoldingPatternSC vRow = Assert.Single((List<ReportHoldingPatternSC>)Unpack<ListContainer>(vResponse)[0]);
            Assert.Equal(12.5, vRow.NPER);
            // NHOLDINGTYPE arrives as decimal 1m and maps to 1.
            Assert.Equal(1, vRow.NHOLDINGTYPE);
            string vText = Sent("clexposure").CommandText;
            // The comma list in Type is placed as it stands inside an SQL IN clause: "1,2" becomes
            // "in (1,2)".
            Assert.Contains("nholdingtype in (1,2)", vText);
            // DFROMDATE, 31/03/2026, is the date written into to_date; DMARKETDATE is a day
            // earlier.
            Assert.Contains("to_date('31/03/2026'", vText);
        }

        [Fact]
        public void Dpc2ReportGivesTheCorporateActionsOfTheHoldingsWithAddresses()
        {
            OracleStandIn.Reset();
            // Only the columns listed in the anonymous object have values; the address fields left
            // out let the test check how the report joins the ones present.
            OracleStandIn.Answer("TBLCDSLISINCA", Rows("CCLIENTBOID,CISINCODE,CISINSHORTNAME,CCATYPEDESC,CISINISSUERNAME,CISINSECTYPE,NDIVINTAMT,NDIVVALUE,CRTANAME,CREMARKS,DSETUPDATE,CBRANCHCODE,CCLIENTADDRESS1,CCLIENTADDRESS2,CCLIENTADDRESS3,CCLIENTCITYPIN,CCLIENTSTATE,CCLIENTCOUNTRY,CCLIENTTELEPHONENO,CCLIENTFAXNO,CEMAILADDRESS,CCLIENTNAME",
                new { CCLIENTBOID = "1201090000000011", CISINCODE = "INE001A01036", CCATYPEDESC = "Dividend", NDIVVALUE = 5m, CCLIENTCITYPIN = "PUNE 411001", CCLIENTSTATE = "MH", CCLIENTCOUNTRY = "IN", CCLIENTTELEPHONENO = "020-1234", CCLIENTNAME = "ASHA RAO" }));

            ListContainer vReply = Unpack<ListContainer>(new DPC2ReportBLL(User()).GetDataForDPC2(
                new DPC2ReportParamSC { NFIRMNUMBER = 7, DFROMDATE = new DateTime(2026, 4, 1), DTODATE = new DateTime(2026, 4, 30) }));

            DPC2ReportSC vRow = Assert.Single((List<DPC2ReportSC>)vReply[0]);
            Assert.Equal("Dividend", vRow.CCATYPEDESC);
            // NDIVVALUE 5m maps to 5.
            Assert.Equal(5, vRow.NDIVVALUE);
            // CCLIENTCITY is built from city-with-pin, state and country joined by ", ": "PUNE
            // 411001" + "MH" + "IN" gives "PUNE 411001, MH, IN".
            Assert.Equal("PUNE 411001, MH, IN", vRow.CCLIENTCITY);
            // The telephone number is prefixed with "Tel. Phone : ".
            Assert.Equal("Tel. Phone : 020-1234", vRow.CCLIENTTELEPHONENO);
            string vText = Sent("TBLCDSLISINCA").CommandText;
            Assert.Contains("01/04/2026", vText);
            Assert.Contains("30/04/2026", vText);
        }

        [Fact]
        public void Dpj9ReportListsHoldingValuesAsABareList()
        {
            OracleStandIn.Reset();
            // Both the as-on and current BSDA status columns are given so the test can tell which
            // one lands in CBSDASTATUSCURRENT.
            OracleStandIn.Answer("TBLCDSLCLHOLDINGVALUE", Table("CCLIENTBOID,CCLIENTNAME,DHOLDINGDATE,NHOLDINGVALUE,NHOLDINGVALUENDEBT,NTOTALVALUE,CBSDASTATUSASON,CBSDASTATUSCURRENT,CLDCLIENTCODE",
                Row("1201090000000011", "ASHA RAO", new DateTime(2026, 3, 31), 150000.0, 20000.0, 170000.0, "Y", "N", "LD11")));

            // DPJ9 takes its own row type as the parameter and returns a bare List rather than a
            // ListContainer.
            List<ReportDPJ9SC> vReply = Unpack<List<ReportDPJ9SC>>(new ReportDPJ9BLL(User()).GetDataForDPJ9(
                new ReportDPJ9SC { NFIRMNUMBER = 7, DFROMDATE = new DateTime(2026, 1, 1), DTODATE = new DateTime(2026, 3, 31) }));

            ReportDPJ9SC vRow = Assert.Single(vReply);
            Assert.Equal(170000.0, vRow.NTOTALVALUE);
            Assert.Equal("N", vRow.CBSDASTATUSCURRENT);
            LoggedCommand vSent = Sent("TBLCDSLCLHOLDINGVALUE");
            // The firm number is bound as p1 as a long, and the from-date as p2 as a DateTime, not
            // as text.
            Assert.Equal(7L, vSent["p1"]);
            Assert.Equal(new DateTime(2026, 1, 1), vSent["p2"]);
        }

        [Fact]
        public void NetworthReportRoundsTheShares()
        {
            OracleStandIn.Reset();
            // The percentages carry four decimals so the rounding to two is visible.
            OracleStandIn.Answer("tblclosingrate", Table("NCLEARMEMBERVAL,NPROMOTERVAL,NBANKVAL,NALLVAL,NHOLDPERCENTAGE,NHOLDINGVALUE,NPERHOLDTONETWORTH",
                Row(1000.0, 2000.0, 3000.0, 6000.0, 12.3456, 90000.0, 45.6789)));

            ListContainer vReply = Unpack<ListContainer>(new ReportNetworthBLL(User()).GetDataForNetworth(
                new ReportNetworthParamSC { NFIRMNUMBER = 7, DFROMDATE = new DateTime(2026, 3, 31) }));

            // The networth report puts a single row object, not a list, as the first entry.
            ReportNetworthSC vRow = (ReportNetworthSC)vReply[0];
            // Both percentages round to two decimals: 12.3456 becomes 12.35 and 45.6789 becomes
            // 45.68.
            Assert.Equal(12.35, vRow.NHOLDPERCENTAGE);
            Assert.Equal(45.68, vRow.NPERHOLDTONETWORTH);
            // NALLVAL is passed through unchanged.
            Assert.Equal(6000.0, vRow.NALLVAL);
            string vText = Sent("tblclosingrate").CommandText;
            Assert.Contains("nfirmnumber= 7", vText);
            Assert.Contains("31/03/2026", vText);
        }

        [Fact]
        public void DirectCdslReportSortsByQuantityAndNamesTheTransferee()
        {
            OracleStandIn.Reset();
            // The column list is shared by both rows; the rows are given in quantity order 300
            // then 100 so that sorting is visible.
            string vColumns = "CCLIENTBOID,CISINSHORTNAME,CCLIENTNAME,CCOUNTERBENID,CCOUNTERDP,CFLAG,CISINCODE,CSERIALNO,CSETTLENO,CSUBFLAG,DTRANSACTIONDATE,NCDSLRATEAPPLICABLE,NCDSLTRANSACTIONNO,NQUANTITY,NFEESCODE,NFIRMNUMBER";
            OracleStandIn.Answer("TBLCDSLONMARKET", Table(vColumns,
                Row("1201090000000011", "ACME LTD", "ASHA RAO", "12345678", "IN300123", "1", "INE001A01036", "5", null, "1S", new DateTime(2026, 4, 2), 0.5, 9001.0, 300.0, 6m, 7m),
                Row("1201090000000012", "ACME LTD", "RAVI DAS", "87654321", "IN300999", "1", "INE001A01036", "6", null, "1S", new DateTime(2026, 4, 3), 0.5, 9002.0, 100.0, 6m, 7m)));

            // nSortorder 5 is the order under test; cTranoption "S" and nModeOption 1 choose the
            // sale transactions.
            ListContainer vReply = Unpack<ListContainer>(new DirectCDSLBLL(User()).GetDirectCDSLData(new DIRECTCDSLParamSC
            {
                NFIRMNUMBER = 7, DFROMDATE = new DateTime(2026, 4, 1), DTODATE = new DateTime(2026, 4, 30),
                nModeOption = 1, cTranoption = "S", nSortorder = 5, ISDIRECTCDSL = true
            }));

            List<DirectCDSLReportSC> vRows = (List<DirectCDSLReportSC>)vReply[0];
            // The sort is by quantity ascending, so RAVI DAS with 100 comes before ASHA RAO with
            // 300.
            Assert.Equal(new[] { "RAVI DAS", "ASHA RAO" }, vRows.Select(r => r.CCLIENTNAME));
            // CTRANSFERTO joins the counter DP and counter BO ID with a hyphen: "IN300999" and
            // "87654321" give "IN300999-87654321".
            Assert.Equal("IN300999-87654321", vRows[0].CTRANSFERTO);
            // The CDSL transaction number 9002.0 becomes the reference "9002", with no decimal
            // part.
            Assert.Equal("9002", vRows[0].CREFNUMBER);
            // CFLAG "1" is shown as "Sale".
            Assert.Equal("Sale", vRows[0].CFLAGDESC);
            // NVALUE is quantity times the applicable CDSL rate: 100 × 0.5 = 50.0.
            Assert.Equal(50.0, vRows[0].NVALUE);
            Assert.Contains("01/04/2026", Sent("TBLCDSLONMARKET").CommandText);
        }

        [Fact]
        public void Dpf7ReportListsTheTransactionsOfThePeriod()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("TBLCDSLDPF7", Table("DTRANSACTIONDATE,CCLIENTBOID,CCLIENTNAME,CISINCODE,CISINSHORTNAME,NQUANTITY,CDESCRIPTION",
                Row(new DateTime(2026, 4, 2), "1201090000000011", "ASHA RAO", "INE001A01036", "ACME LTD", 40.0, "Freeze")));

            ListContainer vReply = Unpack<ListContainer>(new ReportDPF7BLL(User()).GetDataForDPF7(
                new ReportDPF7ParamSC { NFIRMNUMBER = 7, DFROMDATE = new DateTime(2026, 4, 1), DTODATE = new DateTime(2026, 4, 30) }));

            ReportDPF7SC vRow = Assert.Single((List<ReportDPF7SC>)vReply[0]);
            // The description and quantity are read as given.
            Assert.Equal("Freeze", vRow.CDESCRIPTION);
            Assert.Equal(40.0, vRow.NQUANTITY);
            string vText = Sent("TBLCDSLDPF7").CommandText;
            Assert.Contains("TBLCDSLDPF7.nfirmnumber = 7", vText);
            // The to-date is written into the SQL text as 30/04/2026.
            Assert.Contains("30/04/2026", vText);
        }

        [Fact]
        public void Dpg1ReportListsTheHighValueTransfersAsABareList()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("TBLCDSLHIGHVALUE", Table("DTRANSACTIONDATE,NSUBNUMBER,CSERIALNO,CCLIENTBOID,CCLIENTNAME,CISINCODE,CISINSHORTNAME,CCOUNTERDPID,CCOUNTERBOID,NSEQUENCENO,CINSTRUCTIONREFERENCENO,NVALUE",
                Row(new DateTime(2026, 4, 2), 1m, "77", "1201090000000011", "ASHA RAO", "INE001A01036", "ACME LTD", "IN300123", "12345678", 3m, "REF-9", 1500000m)));

            // DPG1 returns a bare List rather than a ListContainer.
            List<ReportDPG1SC> vReply = Unpack<List<ReportDPG1SC>>(new ReportDPG1BLL(User()).GetDataForDPG1Report(
                new ReportDPG1ParamSC { NFIRMNUMBER = 7, DFROMDATE = new DateTime(2026, 4, 1), DTODATE = new DateTime(2026, 4, 30) }));

            ReportDPG1SC vRow = Assert.Single(vReply);
            Assert.Equal("REF-9", vRow.CINSTRUCTIONREFERENCENO);
            // NVALUE comes as decimal 1500000m and compares equal to 1500000.
            Assert.Equal(1500000, vRow.NVALUE);
            Assert.Contains("01/04/2026", Sent("TBLCDSLHIGHVALUE").CommandText);
        }
    }
}
