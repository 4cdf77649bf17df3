/*
 * Checks that GetFIUTransactionRemarkDetails lists the FIU transactions between two dd/MM/yyyy
 * date strings, which reach the procedure unchanged. A transaction whose status is blank must read
 * as pending.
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
    public class FIUTransactionRemarkBLLTests
    {
        [Fact]
        public void GetFIUTransactionRemarkDetailsMarksTransactionsWithoutStatusAsPending()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("DPCDSL.PK_IMPORTFIUTRANSACTIONS.spGetFIUTran",
                Table("DTRANSACTIONDATE,CCLIENTBOID,CCLIENTNAME,CLDCLIENTCODE,CISINCODE,CISINSHORTNAME,NQUANTITY,NRATE,NTRANVALUE,CDRCR,CCDSLDESC,CDISREFNO,CTRANTYPE,CREMARKS,CFILENAME,NTRADEID,CSTATUS",
                    Row(new DateTime(2026, 12, 3), "1201234500000001", "Asha Rao", "LD01", "INE000A01001", "CONTOSO", 5000.0, 100.0, 500000.0, "D", "Off market", "DIS-1", "OFF", "", "", 1.0, " "),
                    Row(new DateTime(2026, 12, 4), "1201234500000002", "Ravi Rao", "LD02", "INE000A01001", "CONTOSO", 100.0, 100.0, 10000.0, "C", "Receipt", "", "ON", "gift", "fiu.csv", 2.0, "C")));

            ListContainer vReply = Unpack<ListContainer>(new FIUTransactionRemarkBLL(User()).GetFIUTransactionRemarkDetails(1, "01/12/2026", "31/12/2026"));

            var vTransactions = (List<FIUTransactionRemarkSC>)vReply[0];
            // The first row's CSTATUS, a single space, becomes "P"; the second row's "C" is kept.
            Assert.Equal(new[] { "P", "C" }, vTransactions.ConvertAll(t => t.CSTATUS));
            // NTRANVALUE reads 500000.0, the value given in the row.
            Assert.Equal(500000.0, vTransactions[0].NTRANVALUE);
            LoggedCommand vQuery = Sent("spGetFIUTran");
            Assert.Equal("01/12/2026", vQuery["ictranhstfromdate"]);
            Assert.Equal("31/12/2026", vQuery["ictranhsttodate"]);
        }
    }
}
