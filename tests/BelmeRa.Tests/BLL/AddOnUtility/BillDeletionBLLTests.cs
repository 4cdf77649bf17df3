/*
 * Checks that GetBillDeleteDatecheck maps the three result tables of one procedure to the bills,
 * the billing parameters and the lock check. It also checks that the call returns the two output
 * messages. The input values are read back from the logged call.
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
    public class BillDeletionBLLTests
    {
        [Fact]
        public void GetBillDeleteDatecheckGivesTheBillsTheirParametersTheLockAndTheChecks()
        {
            OracleStandIn.Reset();
            // The tables reach the code in this order; if it declares RefCursor parameters, they
            // fill those cursors in parameter order.
            OracleStandIn.Answer("dpcdsl.pk_billGenCheck.sp_BillDeleDatecheck",
                Table("DBILLDATE,DSTARTTRANSACTIONDATE,DENDTRANSACTIONDATE", Row(new DateTime(2026, 3, 31), new DateTime(2026, 3, 1), new DateTime(2026, 3, 31))),
                Table("CENABLEBSDABILLING,CINCLUDECDSLCHG,CMERGECOURIERCHARGES", Row("Y", "N", "Y")),
                Table("DBILLDATE", Row(new DateTime(2026, 2, 28))))
                .Out("ocresult", "OK").Out("ocbsdachk", "BSDA billed");
            var vUser = User();
            vUser.CFINANCIALYEAR = "2025-2026";

            ListContainer vReply = Unpack<ListContainer>(new BillDeletionBLL(vUser).GetBillDeleteDatecheck(1, "Y"));

            Assert.Equal(new DateTime(2026, 3, 1), Assert.Single((List<BillDeletionSC>)vReply[0]).DSTARTTRANSACTIONDATE);
            Assert.Equal("Y", ((BillDeletionParamSC)vReply[1]).CMERGECOURIERCHARGES);
            Assert.Equal(new DateTime(2026, 2, 28), Assert.Single((List<BillLockCheckSC>)vReply[2]).DBILLDATE);
            // With ocresult OK and ocbsdachk set, the test expects an empty first message and the
            // BSDA text second.
            Assert.Equal(new[] { "", "BSDA billed" }, (List<string>)vReply[3]);
            LoggedCommand vCall = Sent("sp_BillDeleDatecheck");
            Assert.Equal("Y", vCall["icBsda"]);
            // The financial year sent is the user's, set above, since the call's arguments do not
            // carry one.
            Assert.Equal("2025-2026", vCall["icFinancialyear"]);
        }
    }
}
