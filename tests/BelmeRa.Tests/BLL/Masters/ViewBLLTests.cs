/*
 * Checks that ViewBLL.GetViewDetails, given the settlement view type, reads sp_viewdetails and
 * returns settlements with their dates as dd/MM/yyyy text.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Masters.View;
using BLL.Masters;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Masters
{
    public class ViewBLLTests
    {
        [Fact]
        public void GetViewDetailsOfSettlementsGivesTheirDatesAsText()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("sp_viewdetails", Table(
                "NCHID,CEXCHANGEID,CSETTLEMENTID,NSETTLEMENTTYPE,DSETTLEMENTSTARTDATE,DEARMARKDATE,DSETTLEMENTDATE,DSTARTTRADEDATE,DENDTRADEDATE,NAUCSETIDRECCOUNT,CAUCSETID",
                Row(2, "11", "2026101", 1, new DateTime(2026, 5, 4), new DateTime(2026, 5, 5), new DateTime(2026, 5, 6), new DateTime(2026, 5, 4), new DateTime(2026, 5, 4), 0, "")));

            // The view type goes to the procedure as its enum name in Icoption.
            ListContainer vReply = Unpack<ListContainer>(new ViewBLL(User()).GetViewDetails(ViewType.SettlementInformationMaster));

            SettlementMasterSC vSettlement = Assert.Single((List<SettlementMasterSC>)vReply[0]);
            Assert.Equal("2026101", vSettlement.CSETTLEMENTID);
            // DSETTLEMENTSTARTDATE 4 May 2026 becomes CSTART "04/05/2026", and DSETTLEMENTDATE
            // becomes CSETTLEMENT.
            Assert.Equal("04/05/2026", vSettlement.CSTART);
            Assert.Equal("06/05/2026", vSettlement.CSETTLEMENT);
            // The NCHID column fills NCLHSID.
            Assert.Equal(2, vSettlement.NCLHSID);
            Assert.Equal("SettlementInformationMaster", Convert.ToString(Sent("sp_viewdetails")["Icoption"]));
        }
    }
}
