/*
 * Tests GetMarketType. One procedure returns exchanges, file types and market types, in that
 * cursor order. The BLL packs file types first as a ComboBoxSource, then the exchanges, then the
 * market types as model lists.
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
    public class MarketTypeBLLTests
    {
        [Fact]
        public void GetMarketTypeGivesTheFileTypesTheExchangesAndTheMarketTypes()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("dpcdsl.pk_othermaster.sp_getmarkettype",
                Table("NEXCHANGEID,CEXCHANGEID,NCLEARINGHOUSEID,CEXCHSHORTCODE,CCLEARINGHOUSEDESCRIPTION", Row(11, "11", 1L, "BSE", "ICCL")),
                Table("CFILEDESC,NNFILETYPE", Row("CDSL", "1")),
                Table("NFILETYPE,CFILETYPE,CMARKETCODE,CMARKETTYPEDESC,NEXCHANGECODE,CEXCHANGECODE,CSEGMENTCODE,CMARKETTYPE",
                    Row(1, "CDSL", "N", "Normal", null, "BSE", "CM", "N")));

            ListContainer vReply = Unpack<ListContainer>(new MarketTypeBLL(User()).GetMarketType(1));

            // Packed as file types, exchanges, market types: not the order they are read in.
            ComboBoxData vFileType = Assert.Single((ComboBoxSource)vReply[0]);
            Assert.Equal("CDSL", vFileType.DisplayMember);
            ExchangeDetailsSC vExchange = Assert.Single((List<ExchangeDetailsSC>)vReply[1]);
            Assert.Equal("ICCL", vExchange.CCLEARINGHOUSEDESCRIPTION);
            // Both the clearing house description and the exchange short code reach
            // ExchangeDetailsSC.
            Assert.Equal("BSE", vExchange.CEXCHSHORTCODE);
            MarketTypeSC vMarket = Assert.Single((List<MarketTypeSC>)vReply[2]);
            Assert.Equal("Normal", vMarket.CMARKETTYPEDESC);
            // A null NEXCHANGECODE stays null.
            Assert.Null(vMarket.NEXCHANGECODE);
            Assert.Equal(System.Data.CommandType.StoredProcedure, Sent("sp_getmarkettype").CommandType);
        }
    }
}
