/*
 * Tests that the help option of the confiscate load fills only the pledge help slot from the
 * procedure's rows and sends the option and the client BO id.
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
    public class ConfiscateBLLTests
    {
        [Fact]
        public void GetConfiscateDetailsGivesOnlyThePledgeHelpForTheHelpOption()
        {
            OracleStandIn.Reset();
            // One pledge row with a quantity of 40, an available quantity of 15, and no expiry
            // date.
            OracleStandIn.Answer("dpcdsl.pk_pledge.spconfiscatewpf",
                Table("NFIRMNUMBER,NPLEDGESEQUENCENO,NSERIALNO,CSECURITYTYPE,CISINCODE,CISINSHORTNAME,NQUANTITY,AVAILABLEQTY,CPLEDGORBOID,CCLIENTNAME,DDATEOFPLEDGE,DPLEDGEEXPDATE,CPLEDGEEBOID,CAGREEMENTNO",
                    Row(1, 31L, 9001L, "EQ", "INE000A01001", "CONTOSO", 40.0, 15.0, "1201234500000001", "Asha Rao", new DateTime(2026, 6, 1), null, "1201234500000777", "AG-4")));
            var vRequest = new ConfiscateParam { NFirmNumber = 1, ICoption = "SLConfiscateSqlHelp", CClientBoid = "1201234500000001" };

            ListContainer vReply = Unpack<ListContainer>(new ConfiscateBLL(User()).GetConfiscateDetails(vRequest));

            // For the help option, the first, second and fifth slots stay null, and only the
            // fourth is filled.
            Assert.Null(vReply[0]);
            Assert.Null(vReply[1]);
            ConsfiscateHelpSC vPledge = Assert.Single((List<ConsfiscateHelpSC>)vReply[3]);
            // NAVAILABLEQTY is 15, taken from AVAILABLEQTY and not from the quantity of 40.
            Assert.Equal(15.0, vPledge.NAVAILABLEQTY);
            Assert.Null(vPledge.DPLEDGEEXPDATE);
            Assert.Null(vReply[4]);
            LoggedCommand vQuery = Sent("spconfiscatewpf");
            Assert.Equal("SLConfiscateSqlHelp", vQuery["icoption"]);
            Assert.Equal("1201234500000001", vQuery["icclientboid"]);
        }
    }
}
