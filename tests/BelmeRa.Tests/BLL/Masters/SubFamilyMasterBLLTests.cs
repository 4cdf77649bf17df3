/*
 * Checks that SubFamilyMasterBLL.GetSubFamilyDetails reads two cursors from sp_getsubfamilymaster,
 * sub-families then families, and returns them in that order in a ListContainer.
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
    public class SubFamilyMasterBLLTests
    {
        [Fact]
        public void GetSubFamilyDetailsAnswersTheSubFamiliesThenTheFamilies()
        {
            OracleStandIn.Reset();
            // The two tables answer the procedure's two cursors in the order given.
            OracleStandIn.Answer("sp_getsubfamilymaster",
                Table("CSUBFAMILYCODE,CSUBFAMILYNAME,CFAMILYCODE,CFAMILYNAME,CADDRESS1,CADDRESS2,CADDRESS3,CCOUNTRY,CCITY,CSTATE,CPIN,NDPID,NFIRMNUMBER",
                    Row("SF1", "Shah Juniors", "F1", "Shah Family", "1 Main Road", "", "", "India", "Pune", "Maharashtra", "411001", 12010900L, 1)),
                Table("nFirmnumber,cFamilyName,cFamilyCode", Row(1, "Shah Family", "F1"), Row(1, "Rao Family", "F2")));

            ListContainer vReply = Unpack<ListContainer>(new SubFamilyMasterBLL(User()).GetSubFamilyDetails(1));

            SubFamilyMasterSC vSubFamily = Assert.Single((List<SubFamilyMasterSC>)vReply[0]);
            Assert.Equal("Shah Juniors", vSubFamily.CSUBFAMILYNAME);
            Assert.Equal("F1", vSubFamily.CFAMILYCODE);
            Assert.Equal(12010900L, vSubFamily.NDPID);
            // The families keep the order of their cursor, F1 then F2.
            Assert.Equal(new[] { "F1", "F2" }, ((List<FamilyMasterSC>)vReply[1]).ConvertAll(f => f.CFAMILYCODE));
            Assert.Equal(1, Sent("sp_getsubfamilymaster")["infirmnumber"]);
        }
    }
}
