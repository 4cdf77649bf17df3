/*
 * Checks that listing an account's registered off-market buyers runs a join of tblcdsloffmktbuyers
 * with tblcdslclmast. Each row maps into a BenificiaryBuyerDetailsLogSC, and the BO id and firm
 * number are built into the SQL text.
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
    public class BenificiaryBuyerDetailsLogBLLTests
    {
        [Fact]
        public void GetOffmktBuyersRegDataListsTheAccountsRegisteredBuyers()
        {
            OracleStandIn.Reset();
            // Keyed on the FROM clause, since this data is read by inline SQL rather than a
            // procedure.
            OracleStandIn.Answer("from tblcdsloffmktbuyers , tblcdslclmast",
                Table("NFIRMNUMBER,CCLIENTBOID,CCLIENTNAME,CBUYERBOID,CBUYERBOTYPE,CBUYERPANEXMPTIONFLAG,CBUYERPAN,CUPLOADSTATUS",
                    Row(1, "1201090000000011", "Asha Rao", "1201090000000099", "I", "N", "ABCDE1234F", "U")));

            ListContainer vReply = Unpack<ListContainer>(new BenificiaryBuyerDetailsLogBLL(User()).GetOffmktBuyersRegData(1, "1201090000000011"));

            BenificiaryBuyerDetailsLogSC vBuyer = Assert.Single((List<BenificiaryBuyerDetailsLogSC>)vReply[0]);
            Assert.Equal("1201090000000099", vBuyer.CBUYERBOID);
            // The client name comes from the joined client master columns in the same row.
            Assert.Equal("Asha Rao", vBuyer.CCLIENTNAME);
            string vSql = Sent("from tblcdsloffmktbuyers").CommandText;
            // The BO id goes into the SQL as a quoted literal and the firm as a bare number; the
            // double spaces must match the built text exactly.
            Assert.Contains("tblcdsloffmktbuyers.CCLIENTBOID  = '1201090000000011'", vSql);
            Assert.Contains("tblcdsloffmktbuyers.NFIRMNUMBER  = 1", vSql);
        }
    }
}
