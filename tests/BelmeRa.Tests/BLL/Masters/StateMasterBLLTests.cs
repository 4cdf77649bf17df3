/*
 * Checks StateMasterBLL reading and saving states. Reading calls sp_getstates once, maps Y/N
 * columns to booleans and throws "No Data Found" when no rows come back. Saving sends the state to
 * sp_updatestates and returns the ocresult message first and the refreshed grid second. All three
 * tests answer with the same column set.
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
    public class StateMasterBLLTests
    {
        /// <summary>
        /// sp_getstates and sp_updatestates both answer with this state grid.
        /// </summary>
        private const string Columns = "NFIRMNUMBER,cstatename,capplyservicetax,cgststatecode,ncgstpercent,nsgstpercent,nigstpercent,nugstpercent,nunionterritory,cgstnumber,cdefaultstate,NSTATECODE,CCDSLSTATECODE";

        [Fact]
        public void GetStateMasterDetailsMapsEveryStateWithItsFlags()
        {
            OracleStandIn.Reset();
            // Goa has N for service tax and a lower-case y for default state, so both flags must
            // come out false.
            OracleStandIn.Answer("sp_getstates", Table(Columns,
                Row(1, "Maharashtra", "Y", "27", 9.0, 9.0, 18.0, 0.0, 0, "27AAAAA0000A1Z5", "Y", 27, "MH"),
                Row(1, "Goa", "N", "30", 9.0, 9.0, 18.0, 0.0, 0, "", "y", 30, "GA")));

            ListContainer vReply = Unpack<ListContainer>(new StateMasterBLL(User()).GetStateMasterDetails());

            var vStates = (List<StateMasterSC>)vReply[0];
            Assert.Equal(new[] { "Maharashtra", "Goa" }, vStates.ConvertAll(s => s.CSTATENAME));
            Assert.True(vStates[0].CAPPLYSERVICETAX);
            Assert.True(vStates[0].CDEFAULTSTATE);
            Assert.Equal(18.0, vStates[0].NIGSTPERCENT);
            // CCDSLSTATECODE is passed through unchanged.
            Assert.Equal("MH", vStates[0].CCDSLSTATECODE);
            // Only an upper-case Y sets a flag.
            Assert.False(vStates[1].CAPPLYSERVICETAX);
            Assert.False(vStates[1].CDEFAULTSTATE);
            Assert.Equal(30, vStates[1].NSTATECODE);
            // The whole list comes from exactly one call to sp_getstates.
            Assert.Single(OracleStandIn.Log, c => c.CommandText.Contains("sp_getstates"));
        }

        [Fact]
        public void GetStateMasterDetailsReportsNoDataWhenTheTableIsEmpty()
        {
            OracleStandIn.Reset();
            // A header with no rows is an empty result, and that causes the throw.
            OracleStandIn.Answer("sp_getstates", Table(Columns));

            CustomException vError = Assert.Throws<CustomException>(() => new StateMasterBLL(User()).GetStateMasterDetails());

            Assert.Contains("No Data Found", vError.Message);
        }

        [Fact]
        public void SaveStateMasterDetailsSendsTheStateAndAnswersResultThenGrid()
        {
            OracleStandIn.Reset();
            // The one sp_updatestates call gives both the refreshed grid rows and the ocresult
            // message.
            OracleStandIn.Answer("sp_updatestates", Table(Columns,
                Row(1, "Kerala", "Y", "32", 9.0, 9.0, 18.0, 0.0, 0, "", "N", 32, "KL")))
                .Out("ocresult", "Record saved");
            StateMasterSC vState = new StateMasterSC
            {
                NFIRMNUMBER = 1, NSTATECODE = 32, CSTATENAME = "Kerala", CAPPLYSERVICETAX = true,
                CGSTSTATECODE = "32", NIGSTPERCENT = 18.0, CDEFAULTSTATE = false, CCDSLSTATECODE = "KL"
            };

            ListContainer vReply = Unpack<ListContainer>(new StateMasterBLL(User()).SaveStateMasterDetails(vState, "I"));

            // The message is wrapped in a list of strings and takes the first slot. The grid takes
            // the second.
            Assert.Equal(new[] { "Record saved" }, (List<string>)vReply[0]);
            Assert.Equal("Kerala", Assert.Single((List<StateMasterSC>)vReply[1]).CSTATENAME);
            LoggedCommand vCall = Sent("sp_updatestates");
            Assert.Equal("I", vCall["ICUAct"]);
            Assert.Equal(32, vCall["InStateCode"]);
            // Booleans go out as text: true as "Y" and false as "N".
            Assert.Equal("Y", vCall["IcApplyServiceTax"]);
            Assert.Equal("N", vCall["icdefaultstate"]);
            Assert.Equal("KL", vCall["iccdslstatecode"]);
        }
    }
}
