/*
 * Tests GetPromotersStock against one answer that holds promoters plus securities. A blank client
 * BO id (a single space) returns both lists. A specific BO id leaves the promoter entry null and
 * returns only the securities. The BO id is sent unchanged as Icclientboid in both cases.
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
    public class PromotersStockBLLTests
    {
        /// <summary>
        /// Shared setup: it resets OracleStandIn and answers with one promoter row and two security
        /// rows.
        /// </summary>
        private static void AnswerPromotersAndIsins()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("Sp_getpromotersstock",
                Table("NFIRMNUMBER,CLIENTBOID,CLIENTNAME,NDPID", Row(1, "1201090000000011", "A Promoter", 12010900L)),
                Table("CISINCODE,CISINSHORTNAME", Row("INE000A01011", "FIRST LTD"), Row("INE000B01012", "SECOND LTD")));
        }

        [Fact]
        public void GetPromotersStockListsThePromotersAndTheirSecurities()
        {
            AnswerPromotersAndIsins();

            ListContainer vReply = Unpack<ListContainer>(new PromotersStockBLL(User()).GetPromotersStock(1, " "));

            PromotersStockSC vPromoter = Assert.Single((List<PromotersStockSC>)vReply[0]);
            Assert.Equal("A Promoter", vPromoter.CLIENTNAME);
            Assert.Equal(12010900L, vPromoter.NDPID);
            // CISINCODE fills CISIN, and CISINSHORTNAME fills CISINNAME.
            Assert.Equal(new[] { "INE000A01011", "INE000B01012" }, ((List<PromotersStockISINSC>)vReply[1]).ConvertAll(i => i.CISIN));
            Assert.Equal(" ", Sent("Sp_getpromotersstock")["Icclientboid"]);
        }

        [Fact]
        public void GetPromotersStockOfOnePromoterAnswersOnlyItsSecurities()
        {
            AnswerPromotersAndIsins();

            ListContainer vReply = Unpack<ListContainer>(new PromotersStockBLL(User()).GetPromotersStock(1, "1201090000000011"));

            // The answer still offers a promoter table, so the null comes from asking for one
            // promoter.
            Assert.Null(vReply[0]);
            Assert.Equal("SECOND LTD", ((List<PromotersStockISINSC>)vReply[1])[1].CISINNAME);
            Assert.Equal("1201090000000011", Sent("Sp_getpromotersstock")["Icclientboid"]);
        }
    }
}
