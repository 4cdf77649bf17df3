/*
 * Checks that DestinationBLL.GetDestination runs a text query for general category 35 in
 * TBLCDSLGENCAT. Both columns of each row map to a GeneralCategorySC.
 */
using System.Collections.Generic;
using BelmeRa.Model;
using BLL.Masters;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Masters
{
    public class DestinationBLLTests
    {
        [Fact]
        public void GetDestinationListsTheDestinationsOfCategory35()
        {
            OracleStandIn.Reset();
            // The answer is matched on the query's FROM and WHERE text, with the category number
            // inlined as 35.
            OracleStandIn.Answer("from TBLCDSLGENCAT where TBLCDSLGENCAT.ncatcd=35",
                Table("CCATCD,CDESTINATION", Row("MUMBAI", "MUMBAI"), Row("PUNE", "PUNE")));

            ListContainer vReply = Unpack<ListContainer>(new DestinationBLL(User()).GetDestination());

            var vDestinations = (List<GeneralCategorySC>)vReply[0];
            // CCATCD fills CCATCODE and CDESTINATION fills CCATDESC. The two hold the same values
            // in this data, so both lists are compared.
            Assert.Equal(new[] { "MUMBAI", "PUNE" }, vDestinations.ConvertAll(d => d.CCATCODE));
            Assert.Equal(new[] { "MUMBAI", "PUNE" }, vDestinations.ConvertAll(d => d.CCATDESC));
            // The read is plain SQL text, not a stored procedure call.
            Assert.Equal(System.Data.CommandType.Text, Sent("TBLCDSLGENCAT").CommandType);
        }
    }
}
