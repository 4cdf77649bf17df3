/*
 * Checks that a firm's pledgee preferences come back from Sp_getpledgeepref in the answered row
 * order, with preference numbers, names and the DP id, and that the firm number is sent as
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
    public class PledgePreferenceMasterBLLTests
    {
        [Fact]
        public void GetPledgePreferenceMasterListsTheFirmsPledgeesInPreference()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("Sp_getpledgeepref", Table("NFIRMNUMBER,CPLEDGEEBOID,CPLEDGEEBONAME,NPREFERENCE,NDPID",
                Row(1, "1201090000000011", "First Pledgee", 1, 12010900L),
                Row(1, "1201090000000022", "Second Pledgee", 2, 12010900L)));

            ListContainer vReply = Unpack<ListContainer>(new PledgePreferenceMasterBLL(User()).GetPledgePreferenceMaster(1));

            var vPledgees = (List<PledgePreferenceMasterSC>)vReply[0];
            Assert.Equal(new[] { 1, 2 }, vPledgees.ConvertAll(p => p.NPREFERENCE));
            Assert.Equal("Second Pledgee", vPledgees[1].CPLEDGEEBONAME);
            // NDPID is compared as a long, the same as the 12010900L in the answered row.
            Assert.Equal(12010900L, vPledgees[0].NDPID);
            Assert.Equal(1, Sent("Sp_getpledgeepref")["infirmnumber"]);
        }
    }
}
