/*
 * Checks that region details come back as two lists from one procedure call: first the regions,
 * each carrying its zone name, then the zone table in row order. The firm number is sent as
 * infirmnumber.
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
    public class RegionMasterBLLTests
    {
        [Fact]
        public void GetRegionDetailsAnswersTheRegionsThenTheZones()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("sp_getregionmaster",
                Table("NDPID,NFIRMNUMBER,CROCODE,CRONAME,CADDRESS1,CADDRESS2,CADDRESS3,CZOCODE,CZONAME",
                    Row(12010900L, 1, "WR", "Western Region", "1 Main Road", "", "", "W", "West")),
                Table("NDPID,CZOCODE,CZONAME", Row(12010900L, "W", "West"), Row(12010900L, "N", "North")));

            ListContainer vReply = Unpack<ListContainer>(new RegionMasterBLL(User()).GetRegionDetails(1));

            RegionMasterSC vRegion = Assert.Single((List<RegionMasterSC>)vReply[0]);
            // CROCODE and CRONAME fill CREGIONCODE and CREGIONNAME.
            Assert.Equal("WR", vRegion.CREGIONCODE);
            Assert.Equal("Western Region", vRegion.CREGIONNAME);
            Assert.Equal("West", vRegion.CZONENAME);
            // Zones keep the answered order, W before N, with no sorting.
            Assert.Equal(new[] { "W", "N" }, ((List<ZoneMasterSC>)vReply[1]).ConvertAll(z => z.CZONECODE));
            Assert.Equal(1, Sent("sp_getregionmaster")["infirmnumber"]);
        }
    }
}
