/*
 * Checks that fetching the holders of one account for deletion maps each row of the package
 * procedure into a BOHolderDeletionSC. Rows keep the order the procedure returned them in, and the
 * BO id is passed as icclientboid.
 */
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Masters.Client;
using BLL.Masters;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Masters
{
    public class BOHolderDeletionBLLTests
    {
        [Fact]
        public void GetDataForBOHolderDeletionListsTheAccountsHolders()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("dpcdsl.pk_clientmasterdelete.sp_getclientdetails",
                Table("CCLIENTBOID,CDPINTERNALREFERENCENO,CCLIENTFIRSTNAME,CCLIENTMIDDLENAME,CCLIENTLASTNAME,CHOLDER",
                    Row("1201090000000011", "REF11", "Asha", "", "Rao", "1"),
                    Row("1201090000000011", "REF11", "Ravi", "K", "Rao", "2")));

            ListContainer vReply = Unpack<ListContainer>(new BOHolderDeletionBLL(User()).GetDataForBOHolderDeletion(1, "1201090000000011"));

            var vHolders = (List<BOHolderDeletionSC>)vReply[0];
            // Row order is kept: holder 1 first, then holder 2.
            Assert.Equal(new[] { "Asha", "Ravi" }, vHolders.ConvertAll(h => h.CCLIENTFIRSTNAME));
            Assert.Equal("2", vHolders[1].CHOLDER);
            // The short fragment is enough to find the command, though the package name is also in
            // its text.
            LoggedCommand vCall = Sent("sp_getclientdetails");
            Assert.Equal("1201090000000011", vCall["icclientboid"]);
        }
    }
}
