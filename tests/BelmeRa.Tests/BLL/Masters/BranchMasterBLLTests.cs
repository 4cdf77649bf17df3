/*
 * Tests the branch master business layer. One call to sp_getbranchmasterwpf returns four result
 * sets. The reply maps them in order to branches, regions, a status choice list and a training
 * choice list. The user's financial year goes to the procedure as a parameter. A separate test
 * covers an Excel export whose database message becomes the exception text.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;
using BLL.Masters;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Masters
{
    public class BranchMasterBLLTests
    {
        [Fact]
        public void GetBranchDetailsGivesBranchesRegionsAndTheChoices()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("sp_getbranchmasterwpf",
                Table("cBranchCode,cBranchName,cBranchAddress1,cBranchAddress2,cBranchAddress3,cBranchCountry,cBranchState,cBranchCity,cBranchzip,cBranchPhone1,cBranchFax,cBranchEmail,cRoCode,nFirmnumber,nDpId,CCONTACTPERSON,CDESIGNATION,CPERSONTRAINEDIN,CBRANCHSTATUS,CREMARKS,ddeactivatedate,DACTIVATEDATE",
                    Row("PUN", "Pune", "1 FC Road", "", "", "India", "Maharashtra", "Pune", "411004", "020-2", "", "pune@contoso.example", "W", 1, 12345L, "Meera", "Manager", "NISM", "Active", "", null, new DateTime(2020, 1, 1))),
                Table("nFirmnumber,cRoCode,cRoName", Row(1, "W", "West")),
                Table("CBRSTATUSDESC,CBRSTATUS", Row("Active", "A"), Row("Closed", "C")),
                Table("CTRDESC", Row("NISM")));
            UserSC vUser = User();
            // The financial year on the user object reaches the procedure as icfinancialyear.
            vUser.CFINANCIALYEAR = "2026-2027";

            ListContainer vReply = Unpack<ListContainer>(new BranchMasterBLL(vUser).getBranchDetails(1));

            BranchMasterSC vBranch = Assert.Single((List<BranchMasterSC>)vReply[0]);
            Assert.Equal("Pune", vBranch.CBRANCHNAME);
            // The status code is the first letter of the branch status.
            Assert.Equal("A", vBranch.CBRSTATUS);
            // A null deactivation date stays null rather than becoming a default date.
            Assert.Null(vBranch.DDEACTIVATEDATE);
            Assert.Equal("West", Assert.Single((List<RegionMasterSC>)vReply[1]).CREGIONNAME);
            // The status choices take their value from CBRSTATUS and keep the row order, A then C.
            Assert.Equal(new[] { "A", "C" }, ((ComboBoxSource)vReply[2]).ConvertAll(c => c.CValueMember));
            Assert.Equal("NISM", Assert.Single((ComboBoxSource)vReply[3]).CValueMember);
            LoggedCommand vCall = Sent("sp_getbranchmasterwpf");
            Assert.Equal("2026-2027", vCall["icfinancialyear"]);
            // The default test user is sent as a non-branch user.
            Assert.Equal("N", vCall["icisbranchuser"]);
        }

        [Fact]
        public void ExportToExcelForBranchMasterSetupWithoutAFileGivesTheDatabaseMessage()
        {
            OracleStandIn.Reset();
            // The export returns only a message here.
            OracleStandIn.Answer("dpcdsl.pk_excel.sp_branchmaster").Out("ocresult", "No branches to export");

            CustomException vError = Assert.Throws<CustomException>(() => new BranchMasterBLL(User()).ExportToExcelForBranchMasterSetup("A", "branches.xls", 1));

            // The exception carries the database text exactly, with no prefix added.
            Assert.Equal("No branches to export", vError.Message);
        }
    }
}
