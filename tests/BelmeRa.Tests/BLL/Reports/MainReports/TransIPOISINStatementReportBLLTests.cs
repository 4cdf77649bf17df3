/*
 * Checks the IPO ISIN statement, which keeps a running balance for each client and ISIN across the
 * transaction rows. It also builds a group index and a combined label of client name and BO ID.
 * The Transaction helper fixes every column except the BO ID, the debit or credit marker, and the
 * two quantities.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Reports.Main_Reports;
using BLL.Reports.Main_Reports;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Reports.MainReports
{
    public class TransIPOISINStatementReportBLLTests
    {
        private const string Columns = "CCLIENTBOID,CCLIENTNAME,NFIRMNUMBER,DTRANSACTIONDATE,CCOUNTERSETTLEMENTID,CDRCR,NCRQTY,NDRQTY,NQUANTITY,CISINCODE,CISINSHORTNAME,CCDSLDESCRIPTION,NCDSLTRANSACTIONNO,NFLAG,CTRANSACTIONTYPE,CFREEORDER,NMAINFLAG,CTRANSACTIONTYPEDATA,CLDCLIENTCODE,CFEESMAINCODE";

        /// <summary>
        /// The total quantity column is set to credit plus debit, so one of the two is always zero
        /// in these rows.
        /// </summary>
        private static object[] Transaction(string vBoid, string vDrCr, double vCredit, double vDebit)
        {
            return Row(vBoid, "Asha Rao", 1, new DateTime(2026, 11, 3), "S1", vDrCr, vCredit, vDebit, vCredit + vDebit, "INE001A01036", "ACME", "IPO credit", 10.0, 0, "IPO", "1", 1, "IPO Credit", "LD1", "F1");
        }

        [Fact]
        public void GetDataForIsinTransactionRunsTheBalanceOfEachClientsIsin()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("a.cclientboid,a.cclientname ,a.nfirmnumber", Table(Columns,
                Transaction("1201234500000001", "C", 100, 0), Transaction("1201234500000001", "D", 0, 30), Transaction("1201234500000002", "C", 5, 0)));

            ListContainer vReply = Unpack<ListContainer>(new TransIPOISINStatementReportBLL(User()).GetDataForIsinTransaction(
                new TransIPOISINStatementReportSCParam { NFIRMNUMBER = 1, NSORTORDER = 0 }));

            List<TransIPOISINStatementReportSC> vTransactions = (List<TransIPOISINStatementReportSC>)vReply[0];
            // The balance runs 100, then 100 - 30 = 70, and starts again at 5 for the next client.
            Assert.Equal(new double?[] { 100, 70, 5 }, vTransactions.ConvertAll(t => t.NBALQTY));
            // The group index takes the ISIN short name, "ACME".
            Assert.Equal("ACME", vTransactions[0].CGrIndex);
            // The label is the client name, a run of spaces, "CLIENT ID: " and the BO ID.
            Assert.Equal("Asha Rao         CLIENT ID: 1201234500000001", vTransactions[0].CCLIENTNAMECODE);
            Assert.Contains("a.nfirmnumber", Sent("a.cclientboid,a.cclientname ,a.nfirmnumber").CommandText);
        }
    }
}
