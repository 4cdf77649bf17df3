/*
 * Checks that the single row answered for sp_getpinmaster becomes one PincodeMasterSC in the
 * container's first entry, with names kept as text and the sequence number as a number.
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
    public class PincodeMasterBLLTests
    {
        [Fact]
        public void GetPincodeMasterListsThePostalCodes()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("sp_getpinmaster", Table("CPINCODE,CDISTRICTCODE,CDISTRICTNAME,CSTATENAME,CSTATUS,NDCSEQNO",
                Row("411001", "PN", "Pune", "Maharashtra", "A", 7)));

            ListContainer vReply = Unpack<ListContainer>(new PincodeMasterBLL(User()).GetPincodeMaster());

            PincodeMasterSC vPin = Assert.Single((List<PincodeMasterSC>)vReply[0]);
            Assert.Equal("411001", vPin.CPINCODE);
            Assert.Equal("Pune", vPin.CDISTRICTNAME);
            Assert.Equal("Maharashtra", vPin.CSTATENAME);
            Assert.Equal(7, vPin.NDCSEQNO);
            // The test only checks that the procedure was issued, not its parameters.
            Sent("sp_getpinmaster");
        }
    }
}
