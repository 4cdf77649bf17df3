/*
 * Checks that ZoneMasterBLL.GetZoneDetails reads sp_getzonemaster for one firm and returns a bare
 * list of zones.
 */
using System.Collections.Generic;
using BelmeRa.Model.Masters;
using BLL.Masters;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Masters
{
    public class ZoneMasterBLLTests
    {
        [Fact]
        public void GetZoneDetailsAnswersTheZoneListItself()
        {
            OracleStandIn.Reset();
            // The procedure names the zone columns CZOCODE and CZONAME.
            OracleStandIn.Answer("sp_getzonemaster", Table("NDPID,NFIRMNUMBER,CZOCODE,CZONAME,CADDRESS1,CADDRESS2,CADDRESS3,CSTATE,CCITY,CPIN",
                Row(12010900L, 1, "W", "West", "1 Main Road", "", "", "Maharashtra", "Mumbai", "400001")));

            // The reply is the list, not a ListContainer.
            ZoneMasterSC vZone = Assert.Single(Unpack<List<ZoneMasterSC>>(new ZoneMasterBLL(User()).GetZoneDetails(1)));

            // CZOCODE fills CZONECODE, and CZONAME fills CZONENAME.
            Assert.Equal("W", vZone.CZONECODE);
            Assert.Equal("West", vZone.CZONENAME);
            Assert.Equal("Mumbai", vZone.CCITY);
            Assert.Equal(1, Sent("sp_getzonemaster")["infirmnumber"]);
        }
    }
}
