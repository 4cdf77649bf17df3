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
    public class ObligationBillReportBLLTests
    {
        [Fact]
        public void GetObligationReportDetailsGivesEachClientsBillWithItsRoundingDifference()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("select TBLCDSLOBLIGETORYBILL.cclientboid", Table("CCLIENTBOID,CCLIENTNAME,CLDCLIENTCODE,CBRANCHCODE,CBRANCHNAME,NBILLAMT,NROUNDOFF",
                Row("1201234500000001", "Asha Rao", "LD1", "B01", "Pune", 118.4, 118.0)));

            ListContainer vReply = Unpack<ListContainer>(new ObligationBillReportBLL(User()).GetObligationReportDetails(
                new ObligationBillParamSC { NFIRMNUMBER = 1, CCLIENTBOID = "1201234500000001", DFROMDATE = new DateTime(2026, 11, 1), DTODATE = new DateTime(2026, 11, 30) },
                Login, "2026-2027", "Y"));

            ObligationBillReportSC vBill = Assert.Single((List<ObligationBillReportSC>)vReply[0]);
            Assert.Equal(118.4, vBill.NBILLAMT);
            Assert.Equal(-0.4, vBill.NDIFFERENCE, 6);
            string vSql = Sent("select TBLCDSLOBLIGETORYBILL.cclientboid").CommandText;
            Assert.Contains("TBLCDSLOBLIGETORYBILL.cclientboid = '1201234500000001'", vSql);
            Assert.Contains("tblCdslInetuser.cOperator='DPUSER'", vSql);
        }

        [Fact]
        public void GetObligationBillClientDetailsReportsWhenNoClientHasAnObligation()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("from TBLCDSLCLMAST,TBLCDSLDPSTATUS", Table("NFIRMNUMBER,CCLIENTBOID"));

            CustomException vError = Assert.Throws<CustomException>(() => new ObligationBillReportBLL(User()).GetObligationBillClientDetails(1, Login, "2026-2027", "N"));

            Assert.Contains("No Data Found", vError.Message);
        }
    }
}
