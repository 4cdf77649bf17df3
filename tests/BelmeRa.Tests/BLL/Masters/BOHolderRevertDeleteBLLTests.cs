/*
 * Tests reverting a BO holder deletion. A plain ocresult from sp_revertclientdetails is returned
 * to the caller unchanged. A reply that starts with "Error" is raised as a CustomException without
 * that prefix. Both tests share the same account criteria, built by Account().
 */
using BelmeRa.Model;
using BelmeRa.Model.Masters;
using BLL.Masters;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Masters
{
    public class BOHolderRevertDeleteBLLTests
    {
        /// <summary>
        /// Firm 1 and one BO id; the tests check that both are passed to the procedure as they are.
        /// </summary>
        private static BOHolderRevertDeleteSC Account()
        {
            return new BOHolderRevertDeleteSC { NFIRMNUMBER = 1, CCLIENTBOID = "1201090000000011" };
        }

        [Fact]
        public void SaveBOHolderRevertlistRevertsTheAccountAndGivesTheDatabaseReply()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("sp_revertclientdetails").Out("ocresult", "Holder deletion reverted");

            // A reply without an error prefix is handed back word for word as the method's result.
            Assert.Equal("Holder deletion reverted", new BOHolderRevertDeleteBLL(User()).SaveBOHolderRevertlist(Account()));

            LoggedCommand vCall = Sent("sp_revertclientdetails");
            Assert.Equal(1, vCall["infirmnumber"]);
            Assert.Equal("1201090000000011", vCall["icclientboid"]);
        }

        [Fact]
        public void SaveBOHolderRevertlistTurnsAnErrorReplyIntoAnException()
        {
            OracleStandIn.Reset();
            // A reply of the form "Error : ..." marks failure.
            OracleStandIn.Answer("sp_revertclientdetails").Out("ocresult", "Error : holder is not deleted");

            CustomException vError = Assert.Throws<CustomException>(() => new BOHolderRevertDeleteBLL(User()).SaveBOHolderRevertlist(Account()));

            Assert.Contains("holder is not deleted", vError.Message);
            // The message keeps the text after the prefix but not the word "Error" itself.
            Assert.DoesNotContain("Error", vError.Message);
        }
    }
}
