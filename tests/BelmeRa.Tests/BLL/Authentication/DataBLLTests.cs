/*
 * Checks DataBLL.GetGlobalData, which calls one procedure for the reference lists and packs its
 * nine result sets into a ListContainer by fixed index. A second test checks that a branch login
 * is refused with a licence error before that procedure is ever called.
 */
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Helpers;
using BelmeRa.Model.Masters;
using BLL.Authentication;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Authentication
{
    public class DataBLLTests
    {
        [Fact]
        public void GetGlobalDataSendsTheReferenceListsInTheirFixedOrder()
        {
            OracleStandIn.Reset();
            // Nine result sets in the order the reply indexes them. Several are left empty to show
            // how each list treats having no rows.
            OracleStandIn.Answer("sp_getglobaldata",
                Table("cBranchCode,cBranchName,cBranchAddress1,cBranchAddress2,cBranchAddress3,cBranchCountry,cBranchState,cBranchCity,cBranchzip,cBranchPhone1,cBranchFax,cBranchEmail,cRoCode,nFirmnumber,nDpId",
                    Row("HO", "Head Office", "1 Main Road", "", "", "India", "Maharashtra", "Mumbai", "400001", "022-1", "", "ho@contoso.example", "W", 1, 12345L)),
                Table("nFirmnumber,nDpid,cFamilyCode,cFamilyName,cBranchCode,cBranchName"),
                Table("cExchshortcode,cExchangeId", Row("BSE", "11"), Row("NSE", "12")),
                Table("NFIRMNUMBER"),
                Table("CCATDESC", Row("On Market"), Row("Inter - Depository")),
                Table("CGROUPCODE,CGROUPNAME,NFIRMNUMBER"),
                Table("CCODE,CDESC", Row("A", "First"), Row("B", "Second")),
                Table("ckeyname,NISSELECTED,NID,cbackcolor,cforecolor"),
                Table("CHOSTNAME,CLOGINUSER,CLOGINPASSWORD,NPORTNUMBER,cldconnectionstring"));

            ListContainer vReply = Unpack<ListContainer>(new DataBLL(User()).GetGlobalData(1, "2026-2027", false, Login, "N"));

            BranchMasterSC vBranch = Assert.Single((List<BranchMasterSC>)vReply[0]);
            Assert.Equal("Head Office", vBranch.CBRANCHNAME);
            Assert.Equal(12345L, vBranch.NDPID);
            // The empty family table and the empty firm-number table come back as null, not as
            // empty lists.
            Assert.Null(vReply[1]);
            Assert.Equal(new[] { "BSE", "NSE" }, ((List<ExchangeMasterSC>)vReply[2]).ConvertAll(e => e.CEXCHSHORTCODE));
            Assert.Null(vReply[3]);
            // Each category maps to its Instructions code, and "Select" (-1) comes last.
            var vTypes = (List<InstructionTypeSC>)vReply[4];
            Assert.Equal(new[] { 3, 4, -1 }, vTypes.ConvertAll(t => t.Code));
            Assert.Equal("Inter - Depository", vTypes[1].DisplayString);
            // The drop-down list takes column 1 as text and value, rows in their order.
            Assert.Equal(new[] { "First", "Second" }, ((ComboBoxSource)vReply[6]).ConvertAll(c => c.DisplayMember));
            // An empty report-settings table, by contrast, gives an empty list.
            Assert.Empty((List<ReportSettingSC>)vReply[7]);
            // Without LD settings one blank entry stands in.
            Assert.Equal(" ", Assert.Single((List<LdFtpSettingSC>)vReply[8]).CHOSTNAME);

            LoggedCommand vCall = Sent("sp_getglobaldata");
            Assert.Equal(1, vCall["infirmnumber"]);
            Assert.Equal("2026-2027", vCall["icfinancialyear"]);
            Assert.Equal("N", vCall["icbranchlogin"]);
            Assert.Equal(Login, vCall["icuser"]);
        }

        [Fact]
        public void GetGlobalDataRefusesABranchLoginWithoutABranchLicence()
        {
            OracleStandIn.Reset();

            // With the branch-login argument true, the BLL throws before querying, so
            // sp_getglobaldata never appears in the log.
            CustomException vError = Assert.Throws<CustomException>(() => new DataBLL(User()).GetGlobalData(1, "2026-2027", true, Login, "N"));

            Assert.Contains("Branch license not purchase", vError.Message);
            Assert.DoesNotContain(OracleStandIn.Log, c => c.CommandText.Contains("sp_getglobaldata"));
        }
    }
}
