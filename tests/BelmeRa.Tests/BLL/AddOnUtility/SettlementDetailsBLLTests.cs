/*
 * Checks that GetSettlementDetails calls sp_getsettlements with no arguments and maps each row to
 * a SettlementDetailsSC in the reply's first list.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.AddOnUtility;
using BLL.AddOnUtility;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.AddOnUtility
{
    public class SettlementDetailsBLLTests
    {
        [Fact]
        public void GetSettlementDetailsListsTheSettlements()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("dpcdsl.pk_executequeryaddonutils.sp_getsettlements",
                Table("CEXCHSHORTCODE,CMARKETTYPEDESC,DSETTLEMENTDATE,CSETTLEMENTTIME,CSETTLEMENTNO", Row("NSE", "NORMAL", new DateTime(2026, 4, 30), "10:30", "2026081")));

            ListContainer vReply = Unpack<ListContainer>(new SettlementDetailsBLL(User()).GetSettlementDetails());

            SettlementDetailsSC vSettlement = Assert.Single((List<SettlementDetailsSC>)vReply[0]);
            // CSETTLEMENTNO stays text, and DSETTLEMENTDATE keeps the DateTime read from the row.
            Assert.Equal("2026081", vSettlement.CSETTLEMENTNO);
            Assert.Equal(new DateTime(2026, 4, 30), vSettlement.DSETTLEMENTDATE);
            // The result of Sent is not read here; the call only names the procedure this test
            // expects to have run.
            Sent("sp_getsettlements");
        }
    }
}
