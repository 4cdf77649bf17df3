/*
 * Checks the voucher series print, which lists series with their company and account data. A
 * filter is built from whichever range flag the criteria set: ALPHA for the description range or
 * CODE for the series-code range. AnswerSeries resets the answers and registers the same single
 * series row for both tests. Each test then reads the bounds that appear in the generated SQL.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Reports;
using BLL.Reports.Main_Reports.Master;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Reports.MainReports
{
    public class ReportVoucherSeriesMasterBLLTests
    {
        /// <summary>
        /// Clears earlier answers before registering the series row, so each test starts with only
        /// this answer. The series date is null, so the test can check that it stays null.
        /// </summary>
        private static void AnswerSeries()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("From TBLCDSLCOMPANY,TBLCDSLSERIES", Table("nfirmnumber,ndpid,cseriescode,cseriesdescription,cseriestag,cseriesmonth,cseriestype,dseriesdate,nlastseriesno,cbranchname,ncorrelate,caccountname",
                Row(1, 12345L, "BR01", "Bank receipts", "BR", "N", "A", null, 120L, "Pune", 0L, "HDFC Bank")));
        }

        [Fact]
        public void GetVoucherDataPrintListsTheVoucherSeriesInTheDescriptionRange()
        {
            AnswerSeries();
            // ALPHA with CFROMDESC "A" and CTODESC "C" asks for the description range. "Bank
            // receipts" falls between those bounds.
            RVoucherSeriesSC vCriteria = new RVoucherSeriesSC { NFIRMNUMBER = 1, ALPHA = true, CFROMDESC = "A", CTODESC = "C" };

            ListContainer vReply = Unpack<ListContainer>(new ReportVoucherSeriesMasterBLL(User()).GetVoucherDataPrint(Request(vCriteria)));

            ReportVoucherSeriesSC vSeries = Assert.Single((List<ReportVoucherSeriesSC>)vReply[0]);
            Assert.Equal("Bank receipts", vSeries.CSERIESDESCRIPTION);
            Assert.Equal(120L, vSeries.NLASTSERIESNO);
            // A null series date in the database stays null on the result.
            Assert.Null(vSeries.DSERIESDATE);
            Assert.Contains("TBLCDSLSERIES.cseriesdescription >= 'A'", Sent("From TBLCDSLCOMPANY,TBLCDSLSERIES").CommandText);
        }

        [Fact]
        public void GetVoucherDataPrintKeepsToTheCodeRangeWithoutADescriptionRange()
        {
            AnswerSeries();
            // CODE with the bounds BR01 to JV09 asks for the series-code range. No description
            // range is set.
            RVoucherSeriesSC vCriteria = new RVoucherSeriesSC { NFIRMNUMBER = 1, CODE = true, CFROMCODE = "BR01", CTOCODE = "JV09" };

            // The result is not read here, because only the SQL it produced is checked.
            new ReportVoucherSeriesMasterBLL(User()).GetVoucherDataPrint(Request(vCriteria));

            string vSql = Sent("From TBLCDSLCOMPANY,TBLCDSLSERIES").CommandText;
            Assert.Contains("TBLCDSLSERIES.cseriescode >= 'BR01'", vSql);
            Assert.Contains("TBLCDSLSERIES.cseriescode <= 'JV09'", vSql);
        }
    }
}
