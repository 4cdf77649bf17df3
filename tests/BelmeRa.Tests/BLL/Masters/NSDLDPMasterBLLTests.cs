/*
 * Checks that each row of the one table OracleStandIn answers for sp_getnsdldpdetails becomes an
 * NSDLDPMasterSC, in row order, and that the list sits in the first entry of the unpacked
 * ListContainer.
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
    public class NSDLDPMasterBLLTests
    {
        [Fact]
        public void GetNSDLDPMasterListsTheNSDLParticipants()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("sp_getnsdldpdetails", Table("CDPID,CDPNAME,CDPADDRESS1,CDPADDRESS2,CDPADDRESS3,CDPADDRESS4,CDPZIPCODE,CDPPHONE,CDPFAX",
                Row("IN300001", "First NSDL DP", "1 Fort", "", "", "Mumbai", "400001", "022-1", ""),
                Row("IN300002", "Second NSDL DP", "2 Nariman Point", "", "", "Mumbai", "400021", "022-2", "")));

            ListContainer vReply = Unpack<ListContainer>(new NSDLDPMasterBLL(User()).GetNSDLDPMaster());

            // Entry 0 of the container holds the participant list.
            var vDps = (List<NSDLDPMasterSC>)vReply[0];
            Assert.Equal(new[] { "IN300001", "IN300002" }, vDps.ConvertAll(d => d.CDPID));
            Assert.Equal("Mumbai", vDps[1].CDPADDRESS4);
            Assert.Equal("400021", vDps[1].CDPZIPCODE);
            // Sent is called only to check that the procedure was issued, and the command it
            // returns is not inspected.
            Sent("sp_getnsdldpdetails");
        }
    }
}
