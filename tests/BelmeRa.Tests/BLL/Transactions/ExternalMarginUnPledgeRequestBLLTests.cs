/*
 * Checks that GetMarginHelp, with the option "EXTERNALSERIALHELP", lists the unpledge requests
 * from the unpledge help procedure as serial-number help rows and passes the option through
 * unchanged.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Transactions;
using BLL.Transactions;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Transactions
{
    public class ExternalMarginUnPledgeRequestBLLTests
    {
        [Fact]
        public void GetMarginHelpListsTheUnpledgeRequestsBySerialNumberForAnyOtherOption()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("dpcdsl.pk_marginUnpledge.spmarginunpledgehelp",
                Table("NFIRMNUMBER,DUNPLEDGESETUPDATE,CISINCODE,CISINSHORTNAME,NSERIALNO,CPLEDGORBOID,CPLEDGORBOIDNAME",
                    Row(1, new DateTime(2026, 12, 12), "INE000A01001", "CONTOSO", 5005L, "1201234500000001", "Asha Rao")));
            var vRequest = new MargineUnPledgeParam { NFirmNumber = 1, ICoption = "EXTERNALSERIALHELP", CUnpledgeoption = "MP" };

            ListContainer vReply = Unpack<ListContainer>(new ExternalMarginUnPledgeRequestBLL(User()).GetMarginHelp(vRequest));

            MargineUnPledgeSrHelpSC vRequestRow = Assert.Single((List<MargineUnPledgeSrHelpSC>)vReply[0]);
            // NSERIALNO is a long in the reply and stays a long.
            Assert.Equal(5005L, vRequestRow.NSERIALNO);
            // The CPLEDGORBOIDNAME column is expected to land in CCLIENTNAME.
            Assert.Equal("Asha Rao", vRequestRow.CCLIENTNAME);
            Assert.Equal("EXTERNALSERIALHELP", Sent("spmarginunpledgehelp")["icoption"]);
        }
    }
}
