/*
 * Checks that the account sub-group list comes from its stored procedure in group order, with
 * codes and names mapped onto sub-group rows.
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
    public class AccountSubGroupBLLTests
    {
        [Fact]
        public void GetAccountSubGroupListsTheSubGroups()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("sp_getaccountsubgroup",
                Table("CSUBGROUPCODE,CSUBGROUPNAME", Row("SG1", "Sundry Debtors"), Row("SG2", "Bank Accounts")));

            ListContainer vReply = Unpack<ListContainer>(new AccountSubGroupBLL(User()).GetAccountSubGroup());

            var vGroups = (List<SubGroupSC>)vReply[0];
            // Both codes must come back in the order the procedure returned them.
            Assert.Equal(new[] { "SG1", "SG2" }, vGroups.ConvertAll(g => g.CSUBGROUPCODE));
            Assert.Equal("Bank Accounts", vGroups[1].CSUBGROUPNAME);
            // This call is kept for its lookup of the package-qualified procedure name; the
            // returned command is not used.
            Sent("dpcdsl.Pk_executequerymasters.sp_getaccountsubgroup");
        }
    }
}
