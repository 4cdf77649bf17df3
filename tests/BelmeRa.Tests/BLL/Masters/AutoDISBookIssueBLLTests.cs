/*
 * Checks that the auto DIS book issue details combine three result sets and an out parameter into
 * one reply. The three sets are accounts, dispatch choices and slips-per-book choices, and the out
 * parameter is the next book number. The date filters and POA flag are also checked.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Masters;
using BLL.Masters;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Masters
{
    public class AutoDISBookIssueBLLTests
    {
        [Fact]
        public void GetAutoDISClientDetailsGivesTheAccountsTheChoicesAndTheNextBookNumber()
        {
            OracleStandIn.Reset();
            // Three tables and an out value of 501 for onstartbookno make up the answer to one
            // procedure call.
            OracleStandIn.Answer("spgetautodisdetails",
                Table("nfirmnumber,cclientboid,cclientname", Row(1, "1201090000000011", "Asha Rao")),
                Table("cdespatchdesc,ndispatchcode", Row("Courier", "1"), Row("Hand", "2")),
                Table("nnoofslipsperbook", Row("10"), Row("25")))
                .Out("onstartbookno", 501L);

            ListContainer vReply = Unpack<ListContainer>(new AutoDISBookIssueBLL(User())
                .GetAutoDISClientDetails(1, "N", new DateTime(2026, 4, 1), new DateTime(2026, 4, 30)));

            Assert.Equal("Asha Rao", Assert.Single((List<AutoDISBookClientSC>)vReply[0]).CCLIENTNAME);
            // The dispatch code becomes each choice's value member and the dispatch description
            // its display member.
            Assert.Equal(new[] { "1", "2" }, ((ComboBoxSource)vReply[1]).ConvertAll(c => c.CValueMember));
            Assert.Equal("Hand", ((ComboBoxSource)vReply[1])[1].DisplayMember);
            // The slips-per-book values fill the display member of the third entry.
            Assert.Equal(new[] { "10", "25" }, ((ComboBoxSource)vReply[2]).ConvertAll(c => c.DisplayMember));
            // The fourth reply entry is the out parameter's value, unchanged as a long.
            Assert.Equal(501L, vReply[3]);
            LoggedCommand vCall = Sent("spgetautodisdetails");
            // Both dates reach the procedure as DD/MM/YYYY strings.
            Assert.Equal("01/04/2026", vCall["icfromdate"]);
            Assert.Equal("30/04/2026", vCall["ictodate"]);
            Assert.Equal("N", vCall["icclientpoa"]);
        }
    }
}
