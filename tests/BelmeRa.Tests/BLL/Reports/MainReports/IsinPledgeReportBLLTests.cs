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
    public class IsinPledgeReportBLLTests
    {
        [Fact]
        public void GetDataForIsinPledgeReportListsThePledgesOfTheIsin()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("From TBLCDSLPLEDGEDTL", Table("DDATEOFPLEDGE,NPLEDGESEQUENCENO,CPLEDGORBOID,CCLIENTNAME,NPLEDGEVALUE,CPLEDGEEBOID,DPLEDGEEXPDATE,CPLEDGESUBTYPE",
                Row(new DateTime(2026, 9, 1), 77L, "1201234500000001", "Asha Rao", 1500.0, "1201239900000001", null, "Margin")));

            ListContainer vReply = Unpack<ListContainer>(new IsinPledgeReportBLL(User()).GetDataForIsinPledgeReport(
                new IsinPledgeReportSCParam { NFIRMNUMBER = 1, CFROMCODE = "INE001A01036", DFROMDATE = new DateTime(2026, 4, 1) }));

            IsinPledgeReportSC vPledge = Assert.Single((List<IsinPledgeReportSC>)vReply[0]);
            Assert.Equal(77L, vPledge.NPLEDGESEQUENCENO);
            Assert.Null(vPledge.DPLEDGEEXPDATE);
            Assert.Equal(1500.0, vPledge.NPLEDGEVALUE);
            Assert.Contains("TBLCDSLPLEDGEDTL.cIsincode = 'INE001A01036'", Sent("From TBLCDSLPLEDGEDTL").CommandText);
        }
    }
}
