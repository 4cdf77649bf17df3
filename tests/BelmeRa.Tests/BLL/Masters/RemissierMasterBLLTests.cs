/*
 * Checks that GetRemissiers passes the firm number and the remissier code to sp_remissiermaster.
 * The remissier rows come back mapped to Ic-prefixed model properties, with the branch list as the
 * second entry.
 */
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Masters;
using BLL.Masters;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Masters
{
    public class RemissierMasterBLLTests
    {
        [Fact]
        public void GetRemissiersListsTheRemissiersAndTheBranches()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("sp_remissiermaster",
                Table("NDPID,NFIRMNUMBER,cremissiercode,cremissiername,cbranchcode,cremissieraddress1,cremissieraddress2,cremissieraddress3",
                    Row(12010900L, 1, "R01", "Kiran Desai", "PN", "3 Station Road", "", "Pune")),
                Table("nFirmnumber,cBranchName,cBranchCode", Row(1, "Head Office", "HO"), Row(1, "Pune", "PN")));

            ListContainer vReply = Unpack<ListContainer>(new RemissierMasterBLL(User()).GetRemissiers(1, "R01"));

            RemissierMasterSC vRemissier = Assert.Single((List<RemissierMasterSC>)vReply[0]);
            // Lower-case columns such as cremissiercode fill the Ic-named properties.
            Assert.Equal("R01", vRemissier.Icremissiercode);
            Assert.Equal("Kiran Desai", vRemissier.Icremissiername);
            Assert.Equal("PN", vRemissier.Icbranchcode);
            // The branch table's mixed-case column names still map onto BranchMasterSC.
            Assert.Equal(new[] { "HO", "PN" }, ((List<BranchMasterSC>)vReply[1]).ConvertAll(b => b.CBRANCHCODE));
            Assert.Equal(1, Sent("sp_remissiermaster")["infirmnumber"]);
            // Sent is called twice here to read two parameters of the same single call.
            Assert.Equal("R01", Sent("sp_remissiermaster")["Icremissiercode"]);
        }
    }
}
