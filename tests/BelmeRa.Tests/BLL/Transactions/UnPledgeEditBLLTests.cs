using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Transactions;
using BLL.Transactions;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Transactions
{
    public class UnPledgeEditBLLTests
    {
        /// <summary>
        /// UnPledgeEditDAL.GetUnPledgeEditDetails runs no command (its body is empty in the DAL), so
        /// the screen gets its three slots back empty and nothing reaches the database.
        /// </summary>
        [Fact]
        public void GetUnPledgeEditDetailsAnswersThreeEmptySlotsWithoutAskingTheDatabase()
        {
            OracleStandIn.Reset();

            ListContainer vReply = Unpack<ListContainer>(new UnPledgeEditBLL(User()).GetUnPledgeEditDetails(new UnPledgeParam { NFirmNumber = 1, ICoption = "SLUnPledgeEdit" }));

            Assert.Null(vReply[0]);
            Assert.Null(vReply[1]);
            Assert.Null(vReply[2]);
            Assert.Empty(OracleStandIn.Log);
        }
    }
}
