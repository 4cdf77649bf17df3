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
    public class ReportHoldingBLLTests
    {
        private const string Holding = "CCLIENTBOID,NFIRMNUMBER,CCLIENTNAME,CBRANCHNAME,CFAMILYCODE,CBRANCHCODE,CFAMILYNAME,CCLIENTADDRESS1,CCLIENTADDRESS2,CCLIENTADDRESS3,CCLIENTCITYPIN,CCLIENTSTATECOUNTRY,CCLIENTSTATECOUNTRYPIN,CCLIENTPHONEFAXNO,CLDCLIENTCODE,CCLIENTSHNAME,CCLIENTTHNAME,CCUSTOMERSTATUS,CCUSTOMERSUBSTATUS,CDPSTATUSDESCRIPTION,NBAL,CCLIENTPOA,CGUARDIANNAME,CCUSTOMERCATEGORY,CEMAILADDRESS,CEMAILADDRESSCC,CEMAILADDRESSBCC,CISINCODE,CISINSHORTNAME,CSETTLEMENTID,CHOLDINGTYPEDESCRIPTION,NHOLDINGQTY,NRATE,NAMT,NHOLDINGTYPE,DHOLDINGDATE,CITPANNUMBER,CFEESMAINCODE";

        [Fact]
        public void GetHoldingReportDataPrintShowsTheHoldingWithItsValueAndTheMaskedContact()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("select TBLCDSLPARAMETER.cgetlastclrate", Table("cgetlastclrate,CGETFACEVALUE,Cshowpledgeeholding", Row("Y", "N", "N")));
            OracleStandIn.Answer("sp_getclientholdingquery",
                Table("NFIRMNUMBER"),
                Rows(Holding, new { CCLIENTBOID = "1201090000000011", NFIRMNUMBER = 1, CCLIENTNAME = "Asha Rao", CCLIENTPHONEFAXNO = "Tel No. 9820012345", CISINCODE = "INE001A01036", NHOLDINGQTY = 10.0, NRATE = 250.5, NAMT = 2505.0, DHOLDINGDATE = new DateTime(2026, 4, 30) }),
                Table("NFIRMNUMBER"),
                Table("NFIRMNUMBER,NCODE,CNOTES1", Row(1, 1, "Holdings as per depository records")),
                Table("NFIRMNUMBER"));
            HoldingSC vHolding = new HoldingSC { NFIRMNUMBER = 1, cHoldnm = "HoldingNew", FinancialYear = "2026-2027", DFROMDATE = new DateTime(2026, 4, 30), DMARKETDATE = new DateTime(2026, 4, 30), REPORTOUTPUTTYPE = ReportOutputType.Screen };

            ListContainer vReply = Unpack<ListContainer>(new ReportHoldingBLL(User()).GetHoldingReportDataPrint(Request(vHolding)));

            ReportHoldingSC vLine = Assert.Single((List<ReportHoldingSC>)vReply[0]);
            Assert.Equal(2505.0, vLine.NAMT);
            Assert.Equal("Tel No.******2345", vLine.CCLIENTPHONEFAXNO);
            Assert.Equal("2026-2027", vLine.CFINANCIALYEAR);
            Assert.Contains("Holdings as per depository records", (string)vReply[1]);
            Assert.Equal(1, Convert.ToInt32(Sent("sp_getclientholdingquery")["infirmnumber"]));
        }

        [Fact]
        public void GetHoldingReportDataPrintAsksForTheClientsOfAUserDefinedSelection()
        {
            OracleStandIn.Reset();

            CustomException vError = Assert.Throws<CustomException>(() => new ReportHoldingBLL(User()).GetHoldingReportDataPrint(Request(new HoldingSC { NFIRMNUMBER = 1, UDS = true, UDSClients = " " })));

            Assert.Contains("Please select uds client list", vError.Message);
            Assert.Empty(OracleStandIn.Log);
        }
    }
}
