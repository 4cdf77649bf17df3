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
    public class IsinBranchFamilyHoldBLLTests
    {
        [Fact]
        public void GetIsinBranchFamilyHoldListsTheHoldersOfAnIsinOnScreen()
        {
            DateTime vDay = new DateTime(2026, 12, 1);
            OracleStandIn.Reset();
            OracleStandIn.Answer("select TBLCDSLPARAMETER.cgetfacevalue,TBLCDSLPARAMETER.cGetlastclrate", Table("cgetfacevalue,cGetlastclrate", Row("Y", "N")));
            OracleStandIn.Answer("initcap(TBLCDSLFAMILY.cfamilyname) AS CFAMILYNAME", WideRow("NFIRMNUMBER,CCLIENTBOID,CCLIENTNAME,CBRANCHNAME,CFAMILYCODE,CFAMILYNAME,CBRANCHCODE,cldclientcode,CCLIENTTELEPHONENO,CEMAILADDRESS,CISINCODE,CISINSHORTNAME,CSETTLEMENTID,CHOLDINGTYPEDESCRIPTION,NHOLDINGQTY,NRATE,NAMT,DMRKDATE,NHOLDINGTYPE,DHOLDINGDATE",
                "CCLIENTBOID", "1201234500000001", "cldclientcode", "LD1", "CISINCODE", "INE001A01036", "NHOLDINGQTY", 40.0, "NAMT", 500.0, "DMRKDATE", vDay, "DHOLDINGDATE", vDay));
            OracleStandIn.Answer("from tblcdslnotes where ncode=1", Table("CNOTES"));

            ListContainer vReply = Unpack<ListContainer>(new IsinBranchFamilyHoldBLL(User()).GetIsinBranchFamilyHold(
                new IsinBranchFamilyHoldParamSC { NFIRMNUMBER = 1, DFROMDATE = vDay, DMARKETDATE = vDay, Type = "0" }, WindowType.ISINholdingList));

            IsinHoldSC vHolder = Assert.Single((List<IsinHoldSC>)vReply[0]);
            Assert.Equal("LD1", vHolder.CCLIENTLDCODE);
            Assert.Equal(500.0, vHolder.NAMT);
            Assert.Equal(vDay, vHolder.DHOLDINGDATE);
            Assert.Contains("TBLCDSLBOHOLDINGNEW.dholdingdate = TO_DATE('01/12/2026'", Sent("initcap(TBLCDSLFAMILY.cfamilyname) AS CFAMILYNAME").CommandText);
        }
    }
}
