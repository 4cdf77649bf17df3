/*
 * Tests inspection and alert BLL classes that call a stored procedure and map its cursors into
 * typed lists of the reply ListContainer, one slot per cursor in cursor order. Each test registers
 * the rows a procedure returns, keyed on the procedure's name. It then checks the mapped fields
 * and looks up the logged call to check the bound parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BelmeRa.Model;
using BelmeRa.Model.InspectionReports;
using BLL.InspectionReports;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.InspectionReports
{
    /// <summary>The inspection reports and alert screens that read a stored procedure's cursors.</summary>
    public class InspectionProcedureReportsTests
    {
        [Fact]
        public void GetRiskAssesmentTemplateListGivesTheEasiCountsOfThePeriod()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("sp_risktemplate",
                Table("NDPID,CCOMPANYNAME,NCLCOUNT,NCOUNT,NEASICOUNT,NEASIPERCENTAGE", Row(12345, "Fabrikam Securities", 1200.0, 950.0, 380.0, 40.0)));

            ListContainer vReply = Unpack<ListContainer>(new RiskAssesmentTemplateBLL(User()).GetRiskAssesmentTemplateList(
                new RiskAssesmentTemplateSC { NFIRMNUMBER = 1, DFROMDATE = new DateTime(2026, 4, 1), DTODATE = new DateTime(2026, 6, 30) }));

            RiskAssesmentTemplateSC vLine = Assert.Single((List<RiskAssesmentTemplateSC>)vReply[0]);
            Assert.Equal(12345, vLine.NDPID);
            Assert.Equal(40.0, vLine.NEASIPERCENTAGE);
            LoggedCommand vCall = Sent("sp_risktemplate");
            // Dates are bound as dd/MM/yyyy text, so 1 April 2026 is sent as "01/04/2026".
            Assert.Equal("01/04/2026", vCall["icfromdate"]);
            Assert.Equal("30/06/2026", vCall["ictodate"]);
        }

        [Fact]
        public void GetQuarterlyDataGivesTheQuarterTotalsUnderTheModelsNames()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("sp_quarterlydata",
                Table("NFIRMNUMBER,NQTR,CQTRDESC,DQTRSTARTDATE,DQTRENDDATE,AMCCHARGES,BOACCOUNTS,ONMKTOFFMKTVALUE,TOTALTRANS,TRANSVALUE",
                    Row(1, "1", "Apr-Jun 2026", new DateTime(2026, 4, 1), new DateTime(2026, 6, 30), 84000.0, "1200", 5.5e7, 3100, 9.8e7)));

            ListContainer vReply = Unpack<ListContainer>(new STPIQuarterlyReportBLL(User()).GetQuarterlyData(
                new STPIQuarterlyReportSC { NFIRMNUMBER = 1, NQTR = "1", CFINSTARTDATE = "01/04/2026", CFINENDDATE = "31/03/2027" }));

            STPIQuarterlyReportSC vQuarter = Assert.Single((List<STPIQuarterlyReportSC>)vReply[0]);
            // The procedure's column names differ from the model's: CQTRDESC lands in CCQTRDESC,
            // AMCCHARGES in NAMCCHARGES and TOTALTRANS in NTOTALTRANS.
            Assert.Equal("Apr-Jun 2026", vQuarter.CCQTRDESC);
            Assert.Equal(84000.0, vQuarter.NAMCCHARGES);
            Assert.Equal(3100, vQuarter.NTOTALTRANS);
            LoggedCommand vCall = Sent("sp_quarterlydata");
            // The quarter goes as icselectqrt and the financial-year end as the text it was given,
            // without date conversion.
            Assert.Equal("1", vCall["icselectqrt"]);
            Assert.Equal("31/03/2027", vCall["icfinenddate"]);
        }

        [Fact]
        public void GetReportAlertLookupDetlsGivesTheThemesAndTheFrequenciesToPickFrom()
        {
            OracleStandIn.Reset();
            // Two tables answer the one call: the first holds the alert themes and the second the
            // frequency lookup.
            OracleStandIn.Answer("sp_getalerttheme",
                Table("CALERTDESC,NALERTNUMBER,NCHKFREQUENCY,NNOOFTRANSACTIONS", Row("Same PAN in many accounts", 1.0, 2.0, 5.0)),
                Table("CALERTFREQUENCYDESC,NALERTFREQUENCY", Row("Daily", 1), Row("Weekly", 2)));

            ListContainer vReply = Unpack<ListContainer>(new ReportAlertLookupBLL(User()).GetReportAlertLookupDetls(WindowType.AlertTheme));

            ReportAlertThemeSC vTheme = Assert.Single((List<ReportAlertThemeSC>)vReply[0]);
            Assert.Equal("Same PAN in many accounts", vTheme.CALERTDESC);
            Assert.Equal(5.0, vTheme.NNOOFTRANSACTIONS);
            // The frequencies come back in slot 1 as a ComboBoxSource, not a typed list.
            ComboBoxSource vFrequencies = (ComboBoxSource)vReply[1];
            Assert.Equal(new[] { "Daily", "Weekly" }, vFrequencies.Select(f => f.DisplayMember));
            // NALERTFREQUENCY 2 of the second row becomes the text "2" in CValueMember, with the
            // description as DisplayMember.
            Assert.Equal("2", vFrequencies[1].CValueMember);
            // The returned command is not read; the call only looks the procedure up in the log.
            Sent("sp_getalerttheme");
        }

        [Fact]
        public void GetReportAlertSummaryListGivesEachAlertsCountsOfThePeriod()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("sp_getalertsummary",
                Table("CALERTDESC,NPENDINGBOQ,NGENERATED,NCLOSED,NREPORTED,NPENDINGEOQ,NALERTNUMBER", Row("Same PAN in many accounts", 2.0, 7.0, 6.0, 1.0, 2.0, 1)));

            ListContainer vReply = Unpack<ListContainer>(new ReportAlertSummaryBLL(User()).GetReportAlertSummaryList(
                new ReportAlertSummarySC { NFIRMNUMBER = 1, DFROMDATE = new DateTime(2026, 4, 1), DTODATE = new DateTime(2026, 6, 30) }));

            ReportAlertSummarySC vAlert = Assert.Single((List<ReportAlertSummarySC>)vReply[0]);
            Assert.Equal(7.0, vAlert.NGENERATED);
            Assert.Equal(1, vAlert.NALERTNUMBER);
            LoggedCommand vCall = Sent("sp_getalertsummary");
            // The firm number is compared after Convert.ToInt32 because the test does not pin the
            // numeric type it is bound as.
            Assert.Equal(1, Convert.ToInt32(vCall["infirmnumber"]));
            Assert.Equal("30/06/2026", vCall["ictodate"]);
        }

        [Fact]
        public void GetZoomAlertSummaryReadsTheClientRowsInTheLayoutOfTheAlertNumber()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("sp_getalertdetailsdata",
                Table("NALERTSTATUS,CALERTSTATUSDESC", Row(1, "Open"), Row(2, "Closed")),
                Table("NFIRMNUMBER,CCLIENTBOID,CCLIENTNAME,CALERTDESC,DALERTDATE,NALERTTRANNO,CITPANNUMBER,CSTATUS,CREMARKS,DSTATUSDATE,CBRANCHCODE,CFAMILYCODE,CLDCLIENTCODE,CFAMILYFLAG,CEMAILOF,CMOBILEOF",
                    Row(1, "1201090000000011", "ASHA RAO", "Same PAN in many accounts", "05/05/2026", 77, "ABCDE1234F", "Open", "", "", "HO", "F01", "AR01", "N", "Self", "Self")));

            ListContainer vReply = Unpack<ListContainer>(new ReportAlertSummaryBLL(User()).GetZoomAlertSummary(
                new ReportAlertSummarySC { NFIRMNUMBER = 1, NALERTNUMBER = 1, DFROMDATE = new DateTime(2026, 4, 1), DTODATE = new DateTime(2026, 6, 30) }));

            // The status rows of the first cursor fill slot 0, and the client rows of the second
            // cursor fill slot 1.
            Assert.Equal(new[] { "Open", "Closed" }, ((List<AlertDtlsSC>)vReply[0]).Select(s => s.CALERTSTATUSDESC));
            ZoomAlertDtlsSC vClient = Assert.Single((List<ZoomAlertDtlsSC>)vReply[1]);
            Assert.Equal("ABCDE1234F", vClient.CITPANNUMBER);
            Assert.Equal(77, vClient.NALERTTRANNO);
            // The alert number is compared as text for the same reason: its bound type is left
            // open.
            Assert.Equal("1", Convert.ToString(Sent("sp_getalertdetailsdata")["inalertnumber"]));
        }
    }
}
