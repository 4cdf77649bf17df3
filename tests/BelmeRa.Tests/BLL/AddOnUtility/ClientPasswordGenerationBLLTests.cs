/*
 * Checks that GeneratePassword builds a SQL filter from CBRANCHCODE and CIncludeinstabo, sends it
 * with the date range to sp_clpassSL, and replies with the ocresult message and then one
 * PasswordDataSC per returned client.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.AddOnUtility;
using BLL.AddOnUtility;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.AddOnUtility
{
    public class ClientPasswordGenerationBLLTests
    {
        [Fact]
        public void GeneratePasswordGivesEachChosenClientItsPasswordAndAddress()
        {
            OracleStandIn.Reset();
            // WideRow gets the full column list and then name/value pairs, so only the listed
            // columns carry values.
            OracleStandIn.Answer("dpcdsl.sp_clpassSL", WideRow("CCLIENTBOID,CCLIENTNAME,CCLIENTADDRESS1,CCLIENTADDRESS2,CCLIENTADDRESS3,CCLIENTCITY,CCLIENTSTATE,CCLIENTCOUNTRY,CCLIENTPINCODE,CCLIENTTELEPHONENO,CCLIENTFAXNO,CEMAILADDRESS,CPASSWORD,CBRANCHNAME",
                "CCLIENTBOID", "1201234500000001", "CCLIENTNAME", "ASHA RAO", "CCLIENTCITY", "PUNE", "CPASSWORD", "Ab3$xYz9"))
                .Out("ocresult", "OK 1 password");

            ListContainer vReply = Unpack<ListContainer>(new ClientPasswordGenerationBLL(User()).GeneratePassword(new ClientPasswordGenerationSC
            {
                NFIRMNUMBER = 1, CBRANCHCODE = "PU'NE", CIncludeinstabo = "N", CUPPERPASS = "Y", CNUMERICPASS = "Y",
                DFROMDATE = new DateTime(2026, 4, 1), DTODATE = new DateTime(2026, 4, 30)
            }));

            // Item 0 is ocresult without its first word, and item 1 is the client list.
            Assert.Equal("1 password", vReply[0]);
            PasswordDataSC vClient = Assert.Single((List<PasswordDataSC>)vReply[1]);
            Assert.Equal("Ab3$xYz9", vClient.CPASSWORD);
            Assert.Equal("PUNE", vClient.CCLIENTCITY);
            LoggedCommand vCall = Sent("sp_clpassSL");
            // The apostrophe in "PU'NE" must arrive doubled inside the quoted IN list, so the
            // branch code cannot close the SQL string early.
            Assert.Contains("cbranchcode in ( 'PU''NE' )", (string)vCall["icsqlstring"]);
            // CIncludeinstabo "N" adds a filter that leaves out rows whose cinstaflag is 'Y'.
            Assert.Contains("cinstaflag<>'Y'", (string)vCall["icsqlstring"]);
            // DFROMDATE is sent as day/month/year text.
            Assert.Equal("01/04/2026", vCall["icstdate"]);
        }
    }
}
