/*
 * Checks that FamilyMasterBLL.GetFamilyDetails calls dpcdsl.pk_familymaster.sp_getfamilymasterwpf
 * and splits its two tables into families and branches. The financial year comes from the user
 * given to the constructor, not from a method argument. The test therefore sets it on the user
 * before building the BLL.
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
    public class FamilyMasterBLLTests
    {
        [Fact]
        public void GetFamilyDetailsGivesTheFamiliesThenTheBranches()
        {
            OracleStandIn.Reset();
            // DDACTIVATEDATE is null in the row and DACTIVATEDATE is set.
            OracleStandIn.Answer("dpcdsl.pk_familymaster.sp_getfamilymasterwpf",
                Table("nFirmnumber,nDpid,cFamilyCode,cFamilyName,cBranchCode,cBranchName,caddress1,caddress2,caddress3,ccity,ccountry,cstate,cpin,cfamilyemail,CCONTACTPERSON,CDESIGNATION,DDACTIVATEDATE,DACTIVATEDATE",
                    Row(1, 12345L, "F01", "Rao Family", "PN", "Pune", "1 MG Road", "", "", "Pune", "India", "Maharashtra", "411001", "rao@contoso.example", "Asha Rao", "Head", null, new DateTime(2026, 6, 1))),
                Table("nFirmnumber,cBranchName,cBranchCode", Row(1, "Pune", "PN"), Row(1, "Head Office", "HO")));
            UserSC vUser = User();
            // This value is expected unchanged in the financialYear parameter.
            vUser.CFINANCIALYEAR = "2026-2027";

            ListContainer vReply = Unpack<ListContainer>(new FamilyMasterBLL(vUser).GetFamilyDetails(1));

            FamilyMasterSC vFamily = Assert.Single((List<FamilyMasterSC>)vReply[0]);
            Assert.Equal("Rao Family", vFamily.CFAMILYNAME);
            // The branch read is also kept as the old branch, so a save can tell a branch change.
            Assert.Equal("PN", vFamily.COLDBRANCHCODE);
            // The null DDACTIVATEDATE column surfaces as a null DDEACTIVATEDATE rather than a
            // default date.
            Assert.Null(vFamily.DDEACTIVATEDATE);
            // DACTIVATEDATE keeps the value read.
            Assert.Equal(new DateTime(2026, 6, 1), vFamily.DACTIVATEDATE);
            // Branches keep the order of the second table.
            Assert.Equal(new[] { "PN", "HO" }, ((List<BranchMasterSC>)vReply[1]).ConvertAll(b => b.CBRANCHCODE));
            LoggedCommand vCall = Sent("sp_getfamilymasterwpf");
            // For the user from User(), icisbranchuser goes out as "N".
            Assert.Equal("N", vCall["icisbranchuser"]);
            // This parameter is named financialYear, without the ic prefix the others carry.
            Assert.Equal("2026-2027", vCall["financialYear"]);
        }
    }
}
