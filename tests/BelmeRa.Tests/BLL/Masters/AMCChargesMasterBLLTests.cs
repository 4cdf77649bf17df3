/*
 * Checks that the AMC charges master reads the client fee lines from its stored procedure. It also
 * checks that the firm number and fees code are passed in as procedure parameters.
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
    public class AMCChargesMasterBLLTests
    {
        [Fact]
        public void GetClientAMCChargesMasterDetailsListReadsTheSchemeLines()
        {
            OracleStandIn.Reset();
            // One scheme line is answered, with lifetime set to "N" and an amount of 300.
            OracleStandIn.Answer("sp_getclientfeedetails",
                Table("NFIRMNUMBER,NDPID,CAMCSCHEMECODE,CAMCSCHEMEDESC,DFROMDATE,DTODATE,NYEAR,NAMOUNT,CISFIXED,CLIFETIME,NAMCCODE,CFEESDESC",
                    Row(1, 12345L, "AMC1", "Yearly", new DateTime(2026, 4, 1), new DateTime(2027, 3, 31), 1, 300.0, "Y", "N", 2, "Standard")));

            ListContainer vReply = Unpack<ListContainer>(new AMCChargesMasterBLL(User()).GetClientAMCChargesMasterDetailsList(1, "STD"));

            AMCChargesMasterSC vLine = Assert.Single((List<AMCChargesMasterSC>)vReply[0]);
            Assert.Equal("AMC1", vLine.CAMCSCHEMECODE);
            // The database column DTODATE maps to the DTTODATE property.
            Assert.Equal(new DateTime(2027, 3, 31), vLine.DTTODATE);
            // CLIFETIME maps to CISLIFETIME.
            Assert.Equal("N", vLine.CISLIFETIME);
            Assert.Equal(300.0, vLine.NAMOUNT);
            LoggedCommand vCall = Sent("sp_getclientfeedetails");
            // Converting to a long makes the check pass whatever integer type the firm number
            // parameter was bound with.
            Assert.Equal(1L, Convert.ToInt64(vCall["infirmnumber"]));
            Assert.Equal("STD", vCall["icfeesmaincode"]);
        }
    }
}
