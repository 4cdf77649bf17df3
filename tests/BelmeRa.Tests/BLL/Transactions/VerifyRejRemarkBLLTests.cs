/*
 * Checks that VerifyRejRemarkBLL.SaveVerifyRejRemark, given a firm and a request number, returns
 * null and leaves the command log empty.
 */
using BelmeRa.Model.Transactions;
using BLL.Transactions;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Transactions
{
    public class VerifyRejRemarkBLLTests
    {
        /// <summary>The screen's save keeps nothing: no error message and no command.</summary>
        [Fact]
        public void SaveVerifyRejRemarkReportsNoErrorAndSendsNothing()
        {
            OracleStandIn.Reset();

            string vError = new VerifyRejRemarkBLL(User()).SaveVerifyRejRemark(new VerifyRejRemarkSC { NFirmNumber = 1, CRRFNUMBER = "RRF0001" });

            Assert.Null(vError);
            // An empty log means not even a lookup ran.
            Assert.Empty(OracleStandIn.Log);
        }
    }
}
