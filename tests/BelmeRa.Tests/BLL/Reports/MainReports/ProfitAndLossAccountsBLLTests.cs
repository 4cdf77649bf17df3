/*
 * Checks that the profit and loss report splits its ledger totals into income and expense lists.
 * OracleStandIn is given one answer per query, each keyed by a SQL fragment. Sent later fetches
 * the command containing that fragment, so the test can check the filter the report built from the
 * year and date range.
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
    public class ProfitAndLossAccountsBLLTests
    {
        [Fact]
        public void GetProfitAndLossDataGivesTheIncomeAndTheExpenseAccountsApart()
        {
            OracleStandIn.Reset();
            // Income rows are keyed by the credit-minus-debit balance and expense rows by the
            // debit-minus-credit balance, so each query gets only its own accounts.
            OracleStandIn.Answer("nvl(sum(nledgercreditamt) - sum(nledgerdebitamt), '') as nbalance",
                Table("CACCOUNTCODE,CACCOUNTNAME,NBALANCE", Row("INC01", "DP charges", 5400.0)));
            OracleStandIn.Answer("nvl(sum(nledgerdebitamt) - sum(nledgercreditamt), '') as nbalance",
                Table("CACCOUNTCODE,CACCOUNTNAME,NBALANCE", Row("EXP01", "CDSL charges", 1200.0), Row("EXP02", "Postage", 80.0)));

            ListContainer vReply = Unpack<ListContainer>(new ProfitAndLossAccountsBLL(User()).GetProfitAndLossData(
                new ProfitAndLossAccountsParam { NFIRMNUMBER = 1, CFINANCIALYEAR = "2026-2027", DFROMDATE = new DateTime(2026, 4, 1), DTODATE = new DateTime(2027, 3, 31) }));

            // The first list holds only the credit-minus-debit rows and the second holds only the
            // debit-minus-credit rows, in the order they were returned: 1200 and then 80.
            Assert.Equal("DP charges", Assert.Single((List<ProfitAndLossAccountsSC>)vReply[0]).CACCOUNTNAME);
            Assert.Equal(new[] { 1200.0, 80.0 }, ((List<ProfitAndLossAccountsSC>)vReply[1]).ConvertAll(a => a.NBALANCE));
            string vSql = Sent("nvl(sum(nledgercreditamt) - sum(nledgerdebitamt), '') as nbalance").CommandText;
            Assert.Contains("TBLCDSLLEDGER.cfinancialyear = '2026-2027'", vSql);
            // The end date is written day first, so 31 March 2027 appears as '31/03/2027'.
            Assert.Contains("TBLCDSLLEDGER.dledgerdate <= to_date('31/03/2027'", vSql);
        }
    }
}
