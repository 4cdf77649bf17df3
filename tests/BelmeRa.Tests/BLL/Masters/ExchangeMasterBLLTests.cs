/*
 * Checks that ExchangeMasterBLL.GetExchangeMaster reads TBLCDSLEXCH with a text query and returns
 * one ExchangeMasterSC per row, in read order.
 */
using System.Collections.Generic;
using BelmeRa.Model.Masters;
using BLL.Masters;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Masters
{
    public class ExchangeMasterBLLTests
    {
        [Fact]
        public void GetExchangeMasterListsTheExchangesWithTheirIds()
        {
            OracleStandIn.Reset();
            // The columns are mixed case, as the query names them.
            OracleStandIn.Answer("from TBLCDSLEXCH", Table("cExchshortcode,nExchangeId", Row("BSE", 11), Row("NSE", 12)));

            var vExchanges = Unpack<List<ExchangeMasterSC>>(new ExchangeMasterBLL(User()).GetExchangeMaster());

            Assert.Equal(new[] { "BSE", "NSE" }, vExchanges.ConvertAll(e => e.CEXCHSHORTCODE));
            // The numeric exchange id becomes a string on the model: 11 turns into "11".
            Assert.Equal(new[] { "11", "12" }, vExchanges.ConvertAll(e => e.CEXCHANGEID));
            // The id column is qualified with the table name in the query text.
            Assert.Contains("TBLCDSLEXCH.nExchangeId", Sent("from TBLCDSLEXCH").CommandText);
        }
    }
}
