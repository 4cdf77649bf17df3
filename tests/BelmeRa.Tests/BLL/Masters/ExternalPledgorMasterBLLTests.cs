/*
 * Checks that ExternalPledgorMasterBLL.SaveExternalPledgorMaster sends a pledgor's fields to
 * dpcdsl.SP_pledgormaster. It returns the procedure's result text without the leading OK.
 */
using BelmeRa.Model.Masters;
using BLL.Masters;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Masters
{
    public class ExternalPledgorMasterBLLTests
    {
        [Fact]
        public void SaveExternalPledgorMasterSendsThePledgorAndGivesTheResult()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("dpcdsl.SP_pledgormaster").Out("ocresult", "OK Saved");

            // Only four fields are set; the others keep their defaults.
            string vReply = new ExternalPledgorMasterBLL(User()).SaveExternalPledgorMaster(new ExternalPledgorMasterSC
            {
                CPLEDGORBOID = "1208160000099999", CPLEDGORNAME = "Tailspin Holdings", CCITY = "Chennai", CPINCODE = "600001"
            }, "I");

            // "OK Saved" from ocresult is returned as "Saved".
            Assert.Equal("Saved", vReply);
            LoggedCommand vCall = Sent("SP_pledgormaster");
            // The action letter "I" reaches the procedure as Icuact.
            Assert.Equal("I", vCall["Icuact"]);
            Assert.Equal("1208160000099999", vCall["Icpledgorboid"]);
            Assert.Equal("Tailspin Holdings", vCall["Icpledgorname"]);
            // CPINCODE is sent under the shorter parameter name Icpin.
            Assert.Equal("600001", vCall["Icpin"]);
        }
    }
}
