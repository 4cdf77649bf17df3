/*
 * Checks that listing deleted BO holders turns the single result set of sp_getrevertclientdetails
 * into BOHolderDelModifySC items. It also checks that the firm number in the search criteria is
 * passed to the procedure.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Masters;
using BLL.Masters;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Masters
{
    public class BOHolderDelModifyBLLTests
    {
        [Fact]
        public void GetBOHolderDeletelistListsTheDeletedHolders()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("sp_getrevertclientdetails",
                Table("CCLIENTBOID,CHOLDER,NDELETIONFLAG,NREASONCODE,DDATEOFDEATH,DENTRYDATE,COLDFHNAME,CNEWFHNAME",
                    Row("1201090000000011", "2", 1, 3, new DateTime(2026, 1, 5), new DateTime(2026, 2, 1), "Ravi Rao", "Asha Rao")));

            ListContainer vReply = Unpack<ListContainer>(new BOHolderDelModifyBLL(User()).GetBOHolderDeletelist(new BOHolderDelModifySC { NFIRMNUMBER = 2 }));

            // The reply holds one list at index 0, with one item per returned row.
            BOHolderDelModifySC vHolder = Assert.Single((List<BOHolderDelModifySC>)vReply[0]);
            Assert.Equal("Asha Rao", vHolder.CNEWFHNAME);
            Assert.Equal(3, vHolder.NREASONCODE);
            // Dates come through unchanged, so the date of death stays 5 January 2026.
            Assert.Equal(new DateTime(2026, 1, 5), vHolder.DDATEOFDEATH);
            // The firm number 2 from the criteria object reaches the procedure as Infirmnumber.
            Assert.Equal(2, Sent("sp_getrevertclientdetails")["Infirmnumber"]);
        }
    }
}
