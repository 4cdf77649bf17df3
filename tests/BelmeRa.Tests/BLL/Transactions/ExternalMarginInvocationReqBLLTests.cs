/*
 * Checks that GetExternalMarginInvocationReqDetails, with the option "SLConPledgeSqlHelp", fills
 * slot 4 of its ListContainer with the pledge help rows and leaves slots 0 and 3 null. The option
 * and the invocation option "MP" are passed to the procedure unchanged.
 */
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Transactions;
using BLL.Transactions;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Transactions
{
    public class ExternalMarginInvocationReqBLLTests
    {
        [Fact]
        public void GetExternalMarginInvocationReqDetailsGivesOnlyTheHelpListForTheHelpOption()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("dpcdsl.pk_marginconfiscate.sp_getExtmarginconfiscate",
                Table("NFIRMNUMBER,NPLEDGESEQUENCENO,CISINCODE,CISINSHORTNAME,NQUANTITY,CPLEDGORBOID,CCLIENTNAME,NAVAILABLEQTY",
                    Row(1, 7001L, "INE000A01001", "CONTOSO", 100.0, "1201234500000001", "Asha Rao", 60.0)));
            var vRequest = new MarginInvocationReqParam { NFirmNumber = 1, ICoption = "SLConPledgeSqlHelp", CInvocationoption = "MP" };

            ListContainer vReply = Unpack<ListContainer>(new ExternalMarginInvocationReqBLL(User()).GetExternalMarginInvocationReqDetails(vRequest));

            // Null slots 0 and 3 show that the help option does not build those lists.
            Assert.Null(vReply[0]);
            Assert.Null(vReply[3]);
            MarginInvocationReqHelpSC vPledge = Assert.Single((List<MarginInvocationReqHelpSC>)vReply[4]);
            // NPLEDGESEQUENCENO keeps its long value and NAVAILABLEQTY its double.
            Assert.Equal(7001L, vPledge.NPLEDGESEQUENCENO);
            Assert.Equal(60.0, vPledge.NAVAILABLEQTY);
            LoggedCommand vQuery = Sent("sp_getExtmarginconfiscate");
            Assert.Equal("SLConPledgeSqlHelp", vQuery["icoption"]);
            Assert.Equal("MP", vQuery["icmpmrpoption"]);
        }
    }
}
