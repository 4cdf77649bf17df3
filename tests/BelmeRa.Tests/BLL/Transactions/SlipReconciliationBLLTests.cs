/*
 * Checks SlipReconciliationBLL.GetSlipReconciliation. It sends the filter's dates to
 * sp_instslipsnew as day/month/year text and its status as ICRECOSTATUS. Each returned row comes
 * back as a SlipReconciliationSC in slot 0 of a ListContainer.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Transactions;
using BLL.Transactions;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Transactions
{
    public class SlipReconciliationBLLTests
    {
        [Fact]
        public void GetSlipReconciliationListsTheSlipsAndMarksAClosureSlip()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("sp_instslipsnew",
                Rows("cinsttype,cslipno,nserialno,dexecutiondate,cclientboid,cclientname,cbranchcode,cfamilycode,crocode,CPOAINSTRUCTION,CEASISLIP,cinstmodedesc,cremarks,crecostatus,ddateofissue,nfiletype,Exch,Settlement,MktType",
                    new { cslipno = "0001234", nserialno = 556L, cclientname = "ASHA RAO", crecostatus = "R" },
                    new { cslipno = "0001235", nserialno = -1L, cclientname = "RAVI DAS", crecostatus = "P" }));

            // ICOPTION and ICSTATUS are both A here; the status is the one checked below as
            // ICRECOSTATUS.
            SlipReconciliationSC vFilter = new SlipReconciliationSC { NFIRMNUMBER = 1, ICOPTION = "A", ICFROMDATE = new DateTime(2026, 9, 1), ICTODATE = new DateTime(2026, 9, 30), ICSTATUS = "A" };
            ListContainer vReply = Unpack<ListContainer>(new SlipReconciliationBLL(User()).GetSlipReconciliation(vFilter));

            List<SlipReconciliationSC> vSlips = (List<SlipReconciliationSC>)vReply[0];
            // The serial number becomes text. The first row's 556 reads as "556", and the second
            // row's -1 is shown as CLOSURE instead of a number.
            Assert.Equal(new[] { "556", "CLOSURE" }, vSlips.ConvertAll(s => s.CSERIALNO));
            Assert.Equal("R", vSlips[0].CRECOSTATUS);
            LoggedCommand vSent = Sent("sp_instslipsnew");
            Assert.Equal("01/09/2026", vSent["ICFROMDATE"]);
            Assert.Equal("30/09/2026", vSent["ICTODATE"]);
            Assert.Equal("A", vSent["ICRECOSTATUS"]);
        }
    }
}
