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
    public class HoldingTypeWiseReportBLLTests
    {
        [Fact]
        public void GetHoldingTypeWiseDataListsTheHoldingsOfTheChosenTypes()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("tempbopoahold as", WideRow("nfirmnumber,cclientboid,cclientname,CHOLDINGTYPEDESCRIPTION,cisincode,cisinshortname,csettlementid,nholdingqty,nrate,namt,CSECURITYTYPEDESCRIPTION,cisinlisteddescription,cstatus,csubstatus,CCUSTOMERCATEGORY,cclientstatus,cbranchcode,cfamilycode,cldclientcode,cgroupcode,citpannumber,cClientPOA",
                "cclientboid", "1201234500000001", "CHOLDINGTYPEDESCRIPTION", "Pledged", "cisincode", "INE001A01036", "nholdingqty", 40.0, "nrate", 12.5, "namt", 500.0, "cClientPOA", "Y"));

            ListContainer vReply = Unpack<ListContainer>(new HoldingTypeWiseReportBLL(User()).GetHoldingTypeWiseData(
                new HoldingTypeWiseReportSC { NFIRMNUMBER = 1, ZeroHolding = "A", cHOLDINGTYPE = "1,2", CCLIENTBOID = "1201234500000001", DFROMDATE = new DateTime(2026, 12, 1) }));

            HoldingTypewiseDetailsSC vHolding = Assert.Single((List<HoldingTypewiseDetailsSC>)vReply[0]);
            Assert.Equal("Pledged", vHolding.CHOLDINGTYPEDESCRIPTION);
            Assert.Equal(500.0, vHolding.NAMT);
            Assert.Equal("Y", vHolding.cClientPOA);
            string vSql = Sent("tempbopoahold as").CommandText;
            Assert.Contains("TBLCDSLBOHOLDINGNEW.nholdingtype in (1,2)", vSql);
            Assert.Contains("TBLCDSLBOHOLDINGNEW.cclientboid = '1201234500000001'", vSql);
        }

        [Fact]
        public void GetHoldingTypeDetailsOffersTheHoldingTypesAndReportsWhenThereAreNone()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("from TBLCDSLHOLDINGTYPE", Table("NHOLDINGTYPE,CHOLDINGTYPEDESCRIPTION", Row(1, "Free"), Row(2, "Pledged")));
            OracleStandIn.Answer("from TBLCDSLHOLDINGTYPE", Table("NHOLDINGTYPE,CHOLDINGTYPEDESCRIPTION"));
            var vBLL = new HoldingTypeWiseReportBLL(User());

            ComboBoxSource vTypes = (ComboBoxSource)Unpack<ListContainer>(vBLL.GetHoldingTypeDetails())[0];
            CustomException vError = Assert.Throws<CustomException>(() => vBLL.GetHoldingTypeDetails());

            Assert.Equal(new[] { "Free", "Pledged" }, vTypes.ConvertAll(t => t.DisplayMember));
            Assert.Equal("2", vTypes[1].CValueMember);
            Assert.Contains("No Data Found For Holding Type Combo", vError.Message);
        }
    }
}
