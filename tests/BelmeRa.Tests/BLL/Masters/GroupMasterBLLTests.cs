/*
 * Tests that GetGroupMaster maps each row of the group cursor to a GroupMasterSC and sends the
 * firm number as Infirmnumber.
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
    public class GroupMasterBLLTests
    {
        [Fact]
        public void GetGroupMasterListsTheFirmsGroups()
        {
            OracleStandIn.Reset();
            // The answer is matched on the procedure name as written here, with its capitals.
            OracleStandIn.Answer("dpcdsl.Pk_executequerymasters.Sp_getgroupmaster",
                Table("CGROUPCODE,CGROUPNAME,CGROUPADDRESS1,CGROUPADDRESS2,CGROUPADDRESS3,CGROUPCITY,CGROUPSTATE,CGROUPCOUNTRY,CGROUPZIP,CGROUPPHONE1,CGROUPFAX,CGROUPEMAIL,NFIRMNUMBER,NDPID",
                    Row("G1", "Contoso Group", "1 Bay Street", "", "", "Mumbai", "Maharashtra", "India", "400001", "022-1", "", "group@contoso.example", 1, 12345L)));

            ListContainer vReply = Unpack<ListContainer>(new GroupMasterBLL(User()).GetGroupMaster(1));

            GroupMasterSC vGroup = Assert.Single((List<GroupMasterSC>)vReply[0]);
            Assert.Equal("Contoso Group", vGroup.CGROUPNAME);
            // The expected value 12345L shows that NDPID is held as a long.
            Assert.Equal(12345L, vGroup.NDPID);
            // The logged firm number is converted before comparison, so the test does not depend
            // on the boxed numeric type.
            Assert.Equal(1, System.Convert.ToInt32(Sent("Sp_getgroupmaster")["Infirmnumber"]));
        }
    }
}
