/*
 * Two tests of saving a narration. On an answer beginning "OK", the BLL passes the action flag,
 * code and description to the procedure and returns the text after the marker. On an answer
 * beginning "Error", it throws a CustomException instead.
 */
using BelmeRa.Model;
using BelmeRa.Model.Masters;
using BLL.Masters;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Masters
{
    public class NarrationMasterBLLTests
    {
        [Fact]
        public void SaveNarrationMasterDetailsSendsTheNarrationAndAnswersTheMessage()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("sp_updatenarrationmaster").Out("ocresult", "OK Narration saved");

            string vResult = new NarrationMasterBLL(User()).SaveNarrationMasterDetails(new NarrationMasterSC { CNACODE = "RENT", CNADESC = "Office rent" }, "I");

            // The "OK" marker of the procedure's answer is dropped.
            Assert.Equal("Narration saved", vResult);
            LoggedCommand vCall = Sent("sp_updatenarrationmaster");
            // The second argument of SaveNarrationMasterDetails is sent unchanged as the action
            // parameter, "I" here.
            Assert.Equal("I", vCall["Icuact"]);
            Assert.Equal("RENT", vCall["Icnacode"]);
            Assert.Equal("Office rent", vCall["Icnadesc"]);
        }

        [Fact]
        public void SaveNarrationMasterDetailsRaisesTheErrorTheProcedureAnswers()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("sp_updatenarrationmaster").Out("ocresult", "Error: Narration code already exists");

            CustomException vError = Assert.Throws<CustomException>(() =>
                new NarrationMasterBLL(User()).SaveNarrationMasterDetails(new NarrationMasterSC { CNACODE = "RENT", CNADESC = "Office rent" }, "I"));

            // The header keeps everything after the word "Error", so the leading colon and space
            // stay in it.
            Assert.Equal(": Narration code already exists", vError.FaultDetail.Header);
        }
    }
}
