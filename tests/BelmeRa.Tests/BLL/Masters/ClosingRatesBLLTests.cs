/*
 * Checks that ClosingRatesBLL.GetClosingRates calls Sp_closingratesnew with the date range and
 * exchange choice. The rate rows come first in the reply. The second table becomes an exchange
 * combo list with an "All Exchange" entry at the front.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Masters.View;
using BLL.Masters;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Masters
{
    public class ClosingRatesBLLTests
    {
        [Fact]
        public void GetClosingRatesGivesTheRatesAndTheExchangesAfterAnAllChoice()
        {
            OracleStandIn.Reset();
            // The short code and id in the rate row carry stray spaces.
            OracleStandIn.Answer("Sp_closingratesnew",
                Table("DMARKETRATEASON,CISINCODE,SHORTNAME,CEXCHSHORTCODE,NCLOSINGRATE,CEXCHANGEID", Row(new DateTime(2026, 6, 30), "INE000A01011", "CONTOSO LTD", "BSE ", 512.35, " 12")),
                Table("CEXCHSHORTCODE,CEXCHANGEID", Row("BSE", "12"), Row("NSE", "13")));

            ListContainer vReply = Unpack<ListContainer>(new ClosingRatesBLL(User()).GetClosingRates("30/06/2026", "30/06/2026", -1, 1));

            ClosingRatesSC vRate = Assert.Single((List<ClosingRatesSC>)vReply[0]);
            Assert.Equal(512.35, vRate.NCLOSINGRATE);
            // CEXCHANGEID is rebuilt as short code, hyphen, id: "BSE " and " 12", trimmed and
            // joined, give "BSE-12".
            Assert.Equal("BSE-12", vRate.CEXCHANGEID);
            var vExchanges = (ComboBoxSource)vReply[1];
            // The -1 entry precedes the two exchanges read from the second table, which keep their
            // order.
            Assert.Equal(new[] { "-1", "12", "13" }, vExchanges.ConvertAll(e => e.CValueMember));
            Assert.Equal("All Exchange", vExchanges[0].DisplayMember);
            LoggedCommand vCall = Sent("Sp_closingratesnew");
            Assert.Equal("30/06/2026", vCall["idcldatefrom"]);
            // The -1 exchange choice reaches Inexchangeid as -1. Convert.ToInt64 accepts whichever
            // integer type it is sent as.
            Assert.Equal(-1L, Convert.ToInt64(vCall["Inexchangeid"]));
        }
    }
}
