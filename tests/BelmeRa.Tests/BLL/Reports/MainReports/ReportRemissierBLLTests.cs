/*
 * Shows that one remissier method gives two reports depending on the window type.
 * ReportRemissierBreakUp gives the per-transaction breakup, and any other window gives the refund
 * summary. Both queries are answered up front, and each call picks up only its own answer. The
 * refund query is also checked for the sub-broker code filter.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Reports;
using BLL.Reports.Main_Reports;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Reports.MainReports
{
    public class ReportRemissierBLLTests
    {
        [Fact]
        public void GetDataforRemissierBreakupReportGivesTheBreakupOrTheRefundByWindow()
        {
            OracleStandIn.Reset();
            // Breakup query: one transaction row for client Asha Rao with DP and sub-DP charges.
            OracleStandIn.Answer("TBLCDSLSUBBROKERAGE.cRemissiercode, TBLCDSLTRNHISTORYNEW.dTransactiondate", Table("NFIRMNUMBER,DTRANSACTIONDATE,CCLIENTBOID,CCLIENTNAME,CBRANCHCODE,CFAMILYCODE,CGROUPCODE,CISINCODE,CISINSHORTNAME,NQUANTITY,NCDSLRATEAPPLICABLE,NDPCHARGES,NSUBDPCHARGES",
                Row(1, new DateTime(2026, 11, 3), "1201234500000001", "Asha Rao", "B01", "F01", "G01", "INE001A01036", "ACME", 10.0, 5.5, 25.0, 12.5)));
            // Refund query: on-market, pledge and AMC figures are set. The other charge heads are
            // null, so the test can check that they stay null.
            OracleStandIn.Answer("with trnmain as", Table("NFIRMNUMBER,CCLIENTBOID,CCLIENTNAME,CBRANCHNAME,CFAMILYNAME,CGROUPCODE,NONMARKET,NOFFMARKET,NINTERDP,NEARLYPAYIN,NNSCCL,NOVERDUE,NDEMAT,NREMAT,NPLEDGE,NUNPLEDGE,NAMC,CREMISSIERCODE",
                Row(1, "1201234500000001", "Asha Rao", "Pune", "Rao", "G01", 40.0, null, null, null, null, null, null, null, 8.0, null, 100.0, "SB01")));
            var vBLL = new ReportRemissierBLL(User());

            ListContainer vBreakup = Unpack<ListContainer>(vBLL.GetDataforRemissierBreakupReport(new ReportRemissierParamSC { NFIRMNUMBER = 1, _WindowType = WindowType.ReportRemissierBreakUp }));
            // WindowType.None together with CFROMCODE sends the call to the refund query. The code
            // SB01 then shows up as an equality filter on the remissier code.
            ListContainer vRefund = Unpack<ListContainer>(vBLL.GetDataforRemissierBreakupReport(new ReportRemissierParamSC { NFIRMNUMBER = 1, CFROMCODE = "SB01", _WindowType = WindowType.None }));

            Assert.Equal(12.5, Assert.Single((List<ReportRemissierBreakUpSC>)vBreakup[0]).NSUBDPCHARGES);
            ReportRemissierRefundSC vClient = Assert.Single((List<ReportRemissierRefundSC>)vRefund[0]);
            Assert.Equal(40.0, vClient.NONMARKET);
            // A null charge head in the refund row stays null and does not become zero.
            Assert.Null(vClient.NOFFMARKET);
            Assert.Contains("TBLCDSLSUBBROKERAGE.cRemissiercode = 'SB01'", Sent("with trnmain as").CommandText);
        }
    }
}
