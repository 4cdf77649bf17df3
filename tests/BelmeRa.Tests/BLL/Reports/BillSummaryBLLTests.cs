/*
 * Checks that BillSummaryBLL.GetDataForBillSummaryReport, for the branch window, builds a SQL
 * query with the branch code and period written into it. It maps the bills into
 * ReportBillSummarySC and throws "No Data found" when the period has none.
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
    public class BillSummaryBLLTests
    {
        /// <summary>
        /// This column-list fragment identifies the branch query among the commands sent.
        /// </summary>
        private const string BranchQuery = "tblcdslbrmast.cbranchname,TBLCDSLCLMAST.cfamilycode,TBLCDSLFAMILY.cfamilyname";

        /// <summary>
        /// Parameters shared by both tests: firm 1, branch PN, 1 to 30 April 2026.
        /// </summary>
        private static ReportBillSummaryParamSC April()
        {
            return new ReportBillSummaryParamSC { NFIRMNUMBER = 1, CBRANCHCODE = "PN", DFROMDATE = new DateTime(2026, 4, 1), DTODATE = new DateTime(2026, 4, 30) };
        }

        [Fact]
        public void GetDataForBillSummaryReportListsTheBranchsBillsOfThePeriod()
        {
            OracleStandIn.Reset();
            // Only some columns get values, and NBILLNUMBER arrives as a decimal.
            OracleStandIn.Answer(BranchQuery, Rows("CBRANCHCODE,CCLIENTBOID,CCLIENTNAME,CBSDAACCOUNT,DBILLDATE,NBILLNUMBER,DSTARTTRANSACTIONDATE,DENDTRANSACTIONDATE,NBILLAMOUNT,CBRANCHNAME,CFAMILYCODE",
                new { CBRANCHCODE = "PN", CCLIENTBOID = "1201090000000011", CCLIENTNAME = "ASHA RAO", DBILLDATE = new DateTime(2026, 4, 30), NBILLNUMBER = 5120m, NBILLAMOUNT = 354.0, CBRANCHNAME = "Pune" }));

            ListContainer vReply = Unpack<ListContainer>(new BillSummaryBLL(User()).GetDataForBillSummaryReport(April(), WindowType.BillSummaryBranch));

            ReportBillSummarySC vBill = Assert.Single((List<ReportBillSummarySC>)vReply[0]);
            Assert.Equal("ASHA RAO", vBill.CCLIENTNAME);
            // The decimal bill number 5120 compares equal to the integer 5120 on the model.
            Assert.Equal(5120, vBill.NBILLNUMBER);
            Assert.Equal(354.0, vBill.NBILLAMOUNT);
            Assert.Equal("Pune", vBill.CBRANCHNAME);
            string vSql = Sent(BranchQuery).CommandText;
            // Values are written into the SQL text, and dates are converted with to_date in
            // dd/mm/yyyy.
            Assert.Contains("TBLCDSLCLMAST.cBranchcode = 'PN'", vSql);
            Assert.Contains("to_date('01/04/2026','dd/mm/yyyy')", vSql);
        }

        [Fact]
        public void GetDataForBillSummaryReportSaysSoWhenThePeriodHasNoBills()
        {
            OracleStandIn.Reset();
            // A header with no rows causes the throw.
            OracleStandIn.Answer(BranchQuery, Table("CCLIENTBOID,CCLIENTNAME,NBILLNUMBER"));

            CustomException vError = Assert.Throws<CustomException>(() => new BillSummaryBLL(User()).GetDataForBillSummaryReport(April(), WindowType.BillSummaryBranch));

            Assert.Contains("No Data found", vError.Message);
        }
    }
}
