/*
 * Checks that the pledge report, run for the external-pledge window, maps the external pledgor
 * query into ExternalPledgeReportSC rows. A null confiscated total stays null. The report flag
 * IsPledgeSetupDate is written into the SQL as a literal compared inside a case expression.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Reports.Main_Reports;
using BLL.Reports.Main_Reports;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Reports.MainReports
{
    public class ReportInternalExternalPledgeBLLTests
    {
        [Fact]
        public void GetPledgeReportListsTheExternalPledgesForTheExternalPledgeWindow()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("from TBLCDSLEXTERNALPLEDGOR", Table("DDATE,NPLEDGESEQUENCENO,CISINCODE,CISINSHORTNAME,CPLEDGORBOID,CPLEDGEEBOID,DPLEDGEEXPDATE,CSTATUS,NTOTPLEDGE,NTOTUNPLEDGE,NTOTCONFISCATE,NTOTBAL",
                Row(new DateTime(2026, 10, 1), 31L, "INE001A01036", "ACME", "1201234500000001", "1301230000000009", new DateTime(2027, 10, 1), "Accepted", 100.0, 40.0, null, 60.0)));

            ListContainer vReply = Unpack<ListContainer>(new ReportInternalExternalPledgeBLL(User()).GetPledgeReport(
                new PledgeReportsParam { NFIRMNUMBER = 1, IsPledgeSetupDate = true, DFROMDATE = new DateTime(2026, 10, 1), DTODATE = new DateTime(2026, 10, 31) }, WindowType.DpExternalPledge));

            ExternalPledgeReportSC vPledge = Assert.Single((List<ExternalPledgeReportSC>)vReply[0]);
            Assert.Equal(31L, vPledge.NPLEDGESEQUENCENO);
            Assert.Equal(60.0, vPledge.NTOTBAL);
            Assert.Null(vPledge.NTOTCONFISCATE);
            // The SQL is expected to hold the literal 'Y'='N' comparison that this request's flags
            // produce.
            Assert.Contains("case when 'Y'='N'", Sent("from TBLCDSLEXTERNALPLEDGOR").CommandText);
        }
    }
}
