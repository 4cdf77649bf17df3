/*
 * Checks that ClosingRatesNewBLL.GetClosingRatesNew passes a date and an ISIN code to
 * sp_marketratenew. The procedure's two result tables map, in order, to a rate list and a security
 * detail list.
 */
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Masters.View;
using BLL.Masters;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Masters
{
    public class ClosingRatesNewBLLTests
    {
        [Fact]
        public void GetClosingRatesNewGivesTheRateAndTheSecurityDetails()
        {
            OracleStandIn.Reset();
            // The first table gives the rate rows and the second the security's details; numeric
            // ids and lots arrive as doubles.
            OracleStandIn.Answer("sp_marketratenew",
                Table("CISINCODE,CISINSHORTNAME,NCLOSINGRATE", Row("INE000A01011", "CONTOSO LTD", 512.35)),
                Table("NCLOSINGRATE,NRTAID,NMARKETLOT,CISINSUSPENSIONFLAG,CISINSTATUS,NISINPAIDUPVAL,NISSUERID,CISINSTATUSDESCRIPTION,CSECURITYTYPE,CSECURITYTYPEDESCRIPTION,CINDUSTRY,NISINPARVALUE,CISSUERNAME",
                    Row(512.35, 41.0, 1.0, "N", "A", 10.0, 7.0, "Active", "01", "Equity", "Software", 10.0, "Contoso Ltd")));

            ListContainer vReply = Unpack<ListContainer>(new ClosingRatesNewBLL(User()).GetClosingRatesNew("30/06/2026", "INE000A01011"));

            // CSHORTNAME on the model is filled from the CISINSHORTNAME column.
            Assert.Equal("CONTOSO LTD", Assert.Single((List<ClosingRatesSC>)vReply[0]).CSHORTNAME);
            ClosingRatesISINDtlsSC vDetails = Assert.Single((List<ClosingRatesISINDtlsSC>)vReply[1]);
            Assert.Equal("Contoso Ltd", vDetails.CISSUERNAME);
            // NRTAID keeps the double value read from the detail table.
            Assert.Equal(41.0, vDetails.NRTAID);
            Assert.Equal("Equity", vDetails.CSECURITYTYPEDESCRIPTION);
            LoggedCommand vCall = Sent("sp_marketratenew");
            // The date is sent in the day/month/year text form it was given in.
            Assert.Equal("30/06/2026", vCall["iccldate"]);
            Assert.Equal("INE000A01011", vCall["icisincode"]);
        }
    }
}
