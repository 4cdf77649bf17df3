/*
 * Tests GetGeneralAccounts. One procedure returns the accounts and then the account groups. The
 * BLL maps them to GeneralAccountsSC and GroupSC lists in that order and sends the firm number as
 * Infirmnumber.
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
    public class GeneralAccountsBLLTests
    {
        [Fact]
        public void GetGeneralAccountsGivesTheAccountsThenTheAccountGroups()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("dpcdsl.Pk_executequerymasters.sp_getgeneralaccounts",
                Table("NDPID,NFIRMNUMBER,CACCOUNTCODE,CACCOUNTNAME,CGROUPCODE,CGSTNUMBER,CPHONENUMBER,CPANNUMBER,CSUBGROUPCODE,CLDACCOUNTCODE",
                    Row(12345L, 1, "CASH01", "Cash in hand", "A", "", "", "", "CA", "LD01")),
                Table("Group Type,Account Group Name", Row("A", "Assets"), Row("L", "Liabilities")));

            ListContainer vReply = Unpack<ListContainer>(new GeneralAccountsBLL(User()).GetGeneralAccounts(1));

            GeneralAccountsSC vAccount = Assert.Single((List<GeneralAccountsSC>)vReply[0]);
            Assert.Equal("Cash in hand", vAccount.CACCOUNTNAME);
            // CLDACCOUNTCODE is carried through as its own field, separate from CACCOUNTCODE.
            Assert.Equal("LD01", vAccount.CLDACCOUNTCODE);
            var vGroups = (List<GroupSC>)vReply[1];
            // The groups keep the cursor's row order: A, then L.
            Assert.Equal(new[] { "A", "L" }, vGroups.ConvertAll(g => g.CGROUPCODE));
            Assert.Equal("Liabilities", vGroups[1].CGROUPNAME);
            Assert.Equal(1, System.Convert.ToInt32(Sent("sp_getgeneralaccounts")["Infirmnumber"]));
        }
    }
}
