/*
 * Checks that TransHistoryCompareDP57BLL.GetTransHistoryCompareDP57 sends the imported file name
 * to spcomparedp57. The procedure's result message comes back in slot 0 of the reply and the
 * compared transactions in slot 1.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Import;
using BLL.File;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Files
{
    public class TransHistoryCompareDP57BLLTests
    {
        [Fact]
        public void GetTransHistoryCompareDP57ComparesTheImportedFileAndGivesEachTransactionsOutcome()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("dpcdsl.pk_compareholding.spcomparedp57",
                Table("NCDSLTRANSACTIONNO,CCLIENTBOID,CCLIENTNAME,CISINCODE,CISINSHORTNAME,NQUANTITY,CMESSAGE,CSTATUS,DTRANSACTIONDATE,CTRANSACTIONTYPE,CTRANSACTIONSTATUSCODE,CTRANSACTIONCODE",
                    Row(9001L, "1201234500000001", "A SHAH", "INE002A01018", "RELIANCE", 10.0, "Missing in back office", "F", new DateTime(2024, 3, 28), "DR", "305", "2")))
                .Out("ocresult", "OK 1 difference found");

            ListContainer vReply = Unpack<ListContainer>(new TransHistoryCompareDP57BLL(User()).GetTransHistoryCompareDP57(1, "DP57_280324.TXT"));

            Assert.Equal(new List<string> { "1 difference found" }, vReply[0]);
            TempDp57CompareTransactionsSC vRow = Assert.Single((List<TempDp57CompareTransactionsSC>)vReply[1]);
            Assert.Equal(9001L, vRow.NCDSLTRANSACTIONNO);
            // The procedure's CMESSAGE column lands in CREMARKS and CSTATUS lands in
            // CRECORDSTATUS.
            Assert.Equal("Missing in back office", vRow.CREMARKS);
            Assert.Equal("F", vRow.CRECORDSTATUS);
            Assert.Equal("DP57_280324.TXT", Sent("spcomparedp57")["icimportfilename"]);
        }
    }
}
