/*
 * Checks that the clearing member list for the POA master comes from sp_getcmforpoamaster. The
 * call takes no arguments, and each row maps into a CMAccountMasterSC with its three settlement
 * account ids.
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
    public class CMAccountMasterBLLTests
    {
        [Fact]
        public void GetCMIDDetailsListsTheClearingMembers()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("sp_getcmforpoamaster",
                Table("CEXCHANGEID,NCLEARINGHOUSEID,CCMID,CCMNAME,CTRADEID,CMPRINCIPLEACCOUNT,CUNIFIEDSETTACCOUNT,CEARLYPAYINACCOUNT",
                    Row("11", 4, "CM001", "Contoso Clearing", "T01", "1100000000000001", "1100000000000002", "1100000000000003")));

            // The method takes no firm or filter, so only the procedure name is checked on the
            // sent call.
            ListContainer vReply = Unpack<ListContainer>(new CMAccountMasterBLL(User()).GetCMIDDetails());

            CMAccountMasterSC vMember = Assert.Single((List<CMAccountMasterSC>)vReply[0]);
            Assert.Equal("Contoso Clearing", vMember.CCMNAME);
            // The numeric clearing house id 4 is kept as a number.
            Assert.Equal(4, vMember.NCLEARINGHOUSEID);
            Assert.Equal("1100000000000003", vMember.CEARLYPAYINACCOUNT);
            Sent("sp_getcmforpoamaster");
        }
    }
}
