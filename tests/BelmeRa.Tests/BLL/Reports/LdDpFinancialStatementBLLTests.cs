/*
 * Checks that GetClientLDFinanceData, asked for a summary, turns one ledger row into exactly one
 * total line for that client. It also checks that the ledger query it sends carries the period
 * start and the financial year from the search criteria.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Reports;
using BLL.Reports;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Reports
{
    public class LdDpFinancialStatementBLLTests
    {
        [Fact]
        public void GetClientLDFinanceDataGivesOneTotalLineAClientForTheSummary()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("with cldetails as", Rows("CCLIENTBOID,CCLIENTNAME,CLDCLIENTCODE,NOPBALANCE,NRECEIPTAMT,NPMTAMT,NJVNONBILLAMT,NJVBILLAMT,NLDJVTRFAMT",
                new { CCLIENTBOID = "1201090000000011", CCLIENTNAME = "ASHA RAO", CLDCLIENTCODE = "AR01", NOPBALANCE = 100.0, NRECEIPTAMT = 40.0, NJVBILLAMT = 12.5 }));
            LdDpFinantialStSC vParam = new LdDpFinantialStSC { NFIRMNUMBER = 1, DFROMDATE = new DateTime(2026, 4, 1), DTODATE = new DateTime(2026, 4, 30), CFINANCIALYEAR = "2026-2027", Summary = true };

            ListContainer vReply = Unpack<ListContainer>(new LdDpFinancialStatementBLL(User()).GetClientLDFinanceData(vParam, "N"));

            LdDpFinantialStSC vLine = Assert.Single((List<LdDpFinantialStSC>)vReply[0]);
            Assert.Equal("AR01", vLine.CLDCLIENTCODE);
            Assert.Equal(100.0, vLine.NOPBALANCE);
            // NPMTAMT is not set in the answered row, so the line keeps it null rather than
            // turning it into zero.
            Assert.Null(vLine.NPMTAMT);
            string vSql = Sent("with cldetails as").CommandText;
            // The from date has to reach the SQL as a dd/mm/yyyy literal inside to_date and be
            // compared against dledgerdate with >=.
            Assert.Contains("dledgerdate >= to_date('01/04/2026', 'dd/mm/yyyy')", vSql);
            Assert.Contains("TBLCDSLLEDGER.cfinancialyear = '2026-2027'", vSql);
        }
    }
}
