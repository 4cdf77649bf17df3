/*
 * Covers both windows of the remissier report through one method: the WindowType in the criteria
 * decides which query runs and which row type fills the reply's first item. The break-up window
 * reads transaction history joined to sub-brokerage and returns ReportRemissierBreakUpSC lines.
 * The refund window runs a query that opens with a WITH clause and returns ReportRemissierRefundSC
 * totals. Each test registers only its own window's query and checks that its SQL carries the
 * period or the remissier code.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Reports;
using BLL.Reports;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Reports
{
    public class ReportRemissierBLLTests
    {
        /// <summary>
        /// Criteria for firm 1, remissier code REM01 and April 2026. Only the window differs
        /// between the two tests.
        /// </summary>
        private static ReportRemissierParamSC April(WindowType vWindow)
        {
            return new ReportRemissierParamSC { _WindowType = vWindow, NFIRMNUMBER = 1, CFROMCODE = "REM01", DFROMDATE = new DateTime(2026, 4, 1), DTODATE = new DateTime(2026, 4, 30) };
        }

        [Fact]
        public void GetDataforRemissierBreakupReportSplitsTheChargesOfEachTransaction()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("From TBLCDSLTRNHISTORYNEW TBLCDSLTRNHISTORYNEW,TBLCDSLSUBBROKERAGE", Rows("NFIRMNUMBER,DTRANSACTIONDATE,CCLIENTBOID,CCLIENTNAME,CBRANCHCODE,CFAMILYCODE,CGROUPCODE,CISINCODE,CISINSHORTNAME,NQUANTITY,NCDSLRATEAPPLICABLE,NDPCHARGES,NSUBDPCHARGES",
                new { NFIRMNUMBER = 1, CCLIENTBOID = "1201090000000011", CISINCODE = "INE001A01036", NQUANTITY = 10.0, NDPCHARGES = 25.0, NSUBDPCHARGES = 10.0 }));

            ListContainer vReply = Unpack<ListContainer>(new ReportRemissierBLL(User()).GetDataforRemissierBreakupReport(April(WindowType.ReportRemissierBreakUp)));

            ReportRemissierBreakUpSC vLine = Assert.Single((List<ReportRemissierBreakUpSC>)vReply[0]);
            // The DP and sub-DP charges pass through unchanged, 25 and 10.
            Assert.Equal(25.0, vLine.NDPCHARGES);
            Assert.Equal(10.0, vLine.NSUBDPCHARGES);
            Assert.Contains("to_date('01/04/2026','dd/mm/yyyy')", Sent("From TBLCDSLTRNHISTORYNEW TBLCDSLTRNHISTORYNEW,TBLCDSLSUBBROKERAGE").CommandText);
        }

        [Fact]
        public void GetDataforRemissierBreakupReportGivesTheRefundTotalsForTheRefundWindow()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("with trnmain as(", Rows("NFIRMNUMBER,CCLIENTBOID,CCLIENTNAME,CBRANCHNAME,CFAMILYNAME,CGROUPCODE,NONMARKET,NOFFMARKET,NINTERDP,NEARLYPAYIN,NNSCCL,NOVERDUE,NDEMAT,NREMAT,NPLEDGE,NUNPLEDGE,NAMC,CREMISSIERCODE",
                new { NFIRMNUMBER = 1, CCLIENTBOID = "1201090000000011", NOFFMARKET = 40.0, NAMC = 300.0, CREMISSIERCODE = "REM01" }));

            // The same method as the break-up test, sent with the refund window, must return
            // refund totals instead of break-up lines.
            ListContainer vReply = Unpack<ListContainer>(new ReportRemissierBLL(User()).GetDataforRemissierBreakupReport(April(WindowType.RemissierRefundReport)));

            ReportRemissierRefundSC vRefund = Assert.Single((List<ReportRemissierRefundSC>)vReply[0]);
            Assert.Equal(300.0, vRefund.NAMC);
            // NONMARKET was left out of the row, so it arrives as null, not as zero.
            Assert.Null(vRefund.NONMARKET);
            // The remissier code given as CFROMCODE must appear in the refund SQL.
            Assert.Contains("REM01", Sent("with trnmain as(").CommandText);
        }
    }
}
