/*
 * Checks that ExternalPledgeeMasterBLL.GetExternalPledgeeMaster calls the stored procedure
 * dpcdsl.Pk_executequerymasters.Sp_getExternalPledgee. Its single result table becomes the first
 * item of the reply, a list of ExternalPledgeeMasterSC.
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
    public class ExternalPledgeeMasterBLLTests
    {
        [Fact]
        public void GetExternalPledgeeMasterListsThePledgees()
        {
            OracleStandIn.Reset();
            // The checked columns share their names with the model fields, so no renaming is
            // involved.
            OracleStandIn.Answer("dpcdsl.Pk_executequerymasters.Sp_getExternalPledgee",
                Table("CPLEDGEEBOID,CPLEDGEENAME,CADDRESSLINE1,CADDRESSLINE2,CADDRESSLINE3,CCITY,CSTATE,CCOUNTRY,CPINCODE,CEMAILADDRESS",
                    Row("1208160000012345", "Northwind Finance", "5 Hill Road", "", "", "Pune", "Maharashtra", "India", "411001", "pledge@northwind.example")));

            ListContainer vReply = Unpack<ListContainer>(new ExternalPledgeeMasterBLL(User()).GetExternalPledgeeMaster());

            // One row in, one pledgee out.
            ExternalPledgeeMasterSC vPledgee = Assert.Single((List<ExternalPledgeeMasterSC>)vReply[0]);
            Assert.Equal("1208160000012345", vPledgee.CPLEDGEEBOID);
            Assert.Equal("pledge@northwind.example", vPledgee.CEMAILADDRESS);
            // This read is a stored procedure call, and the logged command type must say so.
            Assert.Equal(System.Data.CommandType.StoredProcedure, Sent("Sp_getExternalPledgee").CommandType);
        }
    }
}
