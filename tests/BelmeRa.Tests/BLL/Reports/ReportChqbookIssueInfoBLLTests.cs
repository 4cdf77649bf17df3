/*
 * Checks the cheque-book issue report. Two books issued to one client come back as two rows, and
 * the report derives each row's full slip numbers, used and unused leaf counts, and a per-client
 * book counter from the raw counts.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model.Reports;
using BLL.Reports;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Reports
{
    public class ReportChqbookIssueInfoBLLTests
    {
        private const string Query = "From tblClmast tblClmast, tblClientchq tblClientchq";

        [Fact]
        public void GetRptCheqBookIssueInfoCountsEachClientsBooksAndTheUnusedSlips()
        {
            OracleStandIn.Reset();
            // Both books share a client and a slip prefix, which is what makes the per-client book
            // counter run 1, then 2.
            OracleStandIn.Answer(Query, Rows("NBookNo,CIssueDate,CClientBOID,CClientName,CBranch,CSLIPNO,NStartChq,NEndChq,NLeaflets,NOnMkt,NOffMkt,NInterDp,NEarly,NSTOP,NDistroy,cmaker,cchecker,cClientShName,cClientThName,NTRANSACTIONID",
                new { NBookNo = 1L, CClientBOID = "1201090000000011", CSLIPNO = "AB", NStartChq = 101.0, NEndChq = 120.0, NLeaflets = 20.0, NOnMkt = 3.0, NOffMkt = 2.0, NInterDp = 0.0, NEarly = 0.0, NSTOP = 1.0, NDistroy = 0.0 },
                new { NBookNo = 2L, CClientBOID = "1201090000000011", CSLIPNO = "AB", NStartChq = 121.0, NEndChq = 140.0, NLeaflets = 20.0, NOnMkt = 0.0, NOffMkt = 0.0, NInterDp = 0.0, NEarly = 0.0, NSTOP = 0.0, NDistroy = 0.0 }));
            RCheqbookIssueInfoSC vParam = new RCheqbookIssueInfoSC { NFIRMNUMBER = 1, DFROMDATE = new DateTime(2026, 4, 1), DTODATE = new DateTime(2026, 4, 30) };

            List<ReportCheqbookIssueInfoSC> vBooks = Unpack<List<ReportCheqbookIssueInfoSC>>(new ReportChqbookIssueInfoBLL(User()).GetRptCheqBookIssueInfo(vParam));

            Assert.Equal(2, vBooks.Count);
            // The slip prefix is joined to the start and end numbers: AB with 101 gives AB101, and
            // AB with 120 gives AB120.
            Assert.Equal("AB101", vBooks[0].CSTARTCHQ);
            Assert.Equal("AB120", vBooks[0].CENDCHQ);
            // Used leaves are the sum of the six usage counts, 3 + 2 + 0 + 0 + 1 + 0 = 6. The
            // balance is the leaflet count less that, 20 - 6 = 14.
            Assert.Equal(6.0, vBooks[0].NUsed);
            Assert.Equal(14.0, vBooks[0].NBalance);
            Assert.Equal(1, vBooks[0].NTotbk);
            Assert.Equal(2, vBooks[1].NTotbk);
            // The end date is written into the SQL as a day/month/year to_date literal.
            Assert.Contains("tblClientchq.dIssuedon <= to_date('30/04/2026','dd/mm/yyyy')", Sent(Query).CommandText);
        }
    }
}
