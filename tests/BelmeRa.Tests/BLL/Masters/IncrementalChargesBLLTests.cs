/*
 * Tests GetIncrementalChargeData. It runs a query on tblcdslfees with bind variables, not a
 * procedure. It maps each tier row to IncrementalChargesSC and keeps the row order. RateDebitTrans
 * feeds Rate and nTransactionNo feeds TransactionNo.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model.Masters;
using BLL.Masters;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Masters
{
    public class IncrementalChargesBLLTests
    {
        [Fact]
        public void GetIncrementalChargeDataListsTheTiersOfTheFeePeriod()
        {
            OracleStandIn.Reset();
            // The answer is matched on a SQL fragment that includes the :nfirmnumber bind
            // variable.
            OracleStandIn.Answer("from tblcdslfees where nfirmnumber = :nfirmnumber",
                Table("FromBillAmt,ToBillAmt,RateDebitTrans,nFeesCode,nTransactionNo", Row(0L, 50000L, 5.5, 4, 101), Row(50001L, 100000L, 4.0, 4, 102)));

            var vTiers = Unpack<List<IncrementalChargesSC>>(new IncrementalChargesBLL(User())
                .GetIncrementalChargeData(1, new DateTime(2026, 4, 1, 10, 30, 0), new DateTime(2027, 3, 31), 4));

            // The upper bounds come out in row order, 50000 then 100000.
            Assert.Equal(new[] { 50000L, 100000L }, vTiers.ConvertAll(t => t.ToBillAmt));
            Assert.Equal(5.5, vTiers[0].Rate);
            Assert.Equal(102, vTiers[1].TransactionNo);
            LoggedCommand vCall = Sent("from tblcdslfees");
            // The time of day is dropped so the period matches the stored dates.
            Assert.Equal(new DateTime(2026, 4, 1), vCall["dfromdate"]);
            // Fee code 4 is bound as ncdslfeescode.
            Assert.Equal(4, vCall["ncdslfeescode"]);
        }
    }
}
