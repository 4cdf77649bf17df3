/*
 * Tests inspection report BLLs that build their SQL text themselves, with criteria written into
 * the text as literals rather than bound. Each answer is keyed on a fragment found only in the
 * generated query, and the test checks both the mapped rows and the criteria text. Columns that a
 * row object leaves out come back as null, as the income test shows. An empty result raises
 * CustomException instead of returning an empty list.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.InspectionReports;
using BelmeRa.Model.Reports.InspectionReports;
using BLL.InspectionReports;
using BLL.Reports.InspectionReports;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.InspectionReports
{
    /// <summary>The inspection reports whose query the inspection report library writes out in SQL text.</summary>
    public class InspectionQueryReportsTests
    {
        /// <summary>
        /// Client is the BO id shared by the rows of these tests.
        /// </summary>
        private const string Client = "1201090000000011";

        [Fact]
        public void GeneratedAMCReportListsTheBillsOverTheChargeAskedFor()
        {
            OracleStandIn.Reset();
            // The key is the expression that subtracts the added AMC from the AMC charge, a
            // fragment only this report's query carries.
            OracleStandIn.Answer("a.namcchg-a.naddamc as namcchg",
                Rows("NFIRMNUMBER,CCLIENTBOID,CCLIENTNAME,DBILLDATE,CBILLNUMBER,NAMCCHG,NADDAMC,CITPANNUMBER,CCUSTSTATUS,CCUSTSUBSTASTUS",
                    new { NFIRMNUMBER = 1, CCLIENTBOID = Client, CCLIENTNAME = "ASHA RAO", DBILLDATE = new DateTime(2026, 5, 31), CBILLNUMBER = "417", NAMCCHG = 450.0, NADDAMC = 50.0, CCUSTSUBSTASTUS = "Resident" }));

            ListContainer vReply = Unpack<ListContainer>(new AMCHistoryReportBLL(User()).GeneratedAMCReport(
                new AMCHistoryReportSC { NFIRMNUMBER = 1, DFROMDATE = new DateTime(2026, 4, 1), DTODATE = new DateTime(2026, 6, 30), nTransactionValue = 300 }));

            AMCHistoryReportSC vBill = Assert.Single((List<AMCHistoryReportSC>)vReply[0]);
            Assert.Equal("417", vBill.CBILLNUMBER);
            Assert.Equal(450.0, vBill.NAMCCHG);
            Assert.Equal("Resident", vBill.CCUSTSUBSTASTUS);
            string vSql = Sent("a.namcchg-a.naddamc as namcchg").CommandText;
            // nTransactionValue 300 becomes the literal condition namcchg>300 on the bill summary.
            Assert.Contains("TBLCDSLBILLSUMMARY.namcchg>300", vSql);
            // DTODATE 30 June 2026 is written as to_date('30/06/2026','dd/mm/yyyy').
            Assert.Contains("to_date('30/06/2026','dd/mm/yyyy')", vSql);
        }

        [Fact]
        public void AnInspectionReportWithNoRowsSaysSo()
        {
            OracleStandIn.Reset();
            // The columns are given with no row object, so the query returns no rows.
            OracleStandIn.Answer("a.namcchg-a.naddamc as namcchg", Rows("NFIRMNUMBER,CCLIENTBOID"));

            CustomException vError = Assert.Throws<CustomException>(() => new AMCHistoryReportBLL(User()).GeneratedAMCReport(
                new AMCHistoryReportSC { NFIRMNUMBER = 1, DFROMDATE = new DateTime(2026, 4, 1), DTODATE = new DateTime(2026, 6, 30) }));

            Assert.Contains("No Data Found For these criteria", vError.Message);
        }

        [Fact]
        public void GetDataForBSDAHoldingGivesTheHoldingValuesOfTheDayForTheBranch()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("from TBLCDSLCLHOLDINGVALUE",
                Rows("CCLIENTBOID,CCLIENTNAME,NVAL,CBRANCHCODE,CFAMILYCODE,CGROUPCODE,CLDCLIENTCODE,DHOLDINGDATE,NDEBTHOLDING,NTOTAL",
                    new { CCLIENTBOID = Client, CCLIENTNAME = "ASHA RAO", NVAL = 180000.0, CBRANCHCODE = "HO", DHOLDINGDATE = new DateTime(2026, 3, 31), NDEBTHOLDING = 20000.0, NTOTAL = 200000.0 }));

            ListContainer vReply = Unpack<ListContainer>(new BSDAHoldingBLL(User()).GetDataForBSDAHolding(
                new BSDAHoldingSC { NFIRMNUMBER = 1, DFROMDATE = new DateTime(2026, 3, 31), DTODATE = new DateTime(2026, 3, 31), CBRANCHCODE = "HO" }));

            BSDAHoldingSC vHolding = Assert.Single((List<BSDAHoldingSC>)vReply[0]);
            Assert.Equal(200000.0, vHolding.NTOTAL);
            Assert.Equal(new DateTime(2026, 3, 31), vHolding.DHOLDINGDATE);
            string vSql = Sent("from TBLCDSLCLHOLDINGVALUE").CommandText;
            // The branch is quoted into the text against the client master, not bound.
            Assert.Contains("TBLCDSLCLMAST.Cbranchcode = 'HO'", vSql);
            // With the from and to dates both on 31 March 2026, the query tests a single holding
            // date with equality.
            Assert.Contains("dholdingdate = to_date('31/03/2026','dd/mm/yyyy')", vSql);
        }

        [Fact]
        public void GetDataReportFIUTransactionGivesTheReportedTransactionsOfTheFamilies()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("from TBLCDSLTRNHISTORYFIU",
                Rows("NFIRMNUMBER,CCLIENTBOID,CCLIENTNAME,CBRANCHCODE,CISINCODE,CISINSHORTNAME,DTRANSACTIONDATE,NQUANTITY,NRATE,NTRANVALUE,CDRCR,CCDSLDESC,CDISREFNO,CGROUPCODE,CFAMILYCODE,CCLIENTADDRESS1,CCLIENTADDRESS2,CCLIENTADDRESS3,CCLIENTCITY,CCLIENTSTATE,CCLIENTCOUNTRY,CCLIENTPINCODE,CCUSTOMEROCCUPATIONTYPE,DDATEOFBIRTH,NAGENOW,cldclientcode,citpannumber,CAICODE,ccustomeroccupation,ccategory,ccategorydesc",
                    new { NFIRMNUMBER = 1, CCLIENTBOID = Client, CISINCODE = "INE001A01036", DTRANSACTIONDATE = new DateTime(2026, 5, 4), NQUANTITY = 5000.0, NRATE = 210.5, NTRANVALUE = 1052500.0, CDRCR = "D", NAGENOW = 44, ccategorydesc = "Individual" }));

            ListContainer vReply = Unpack<ListContainer>(new ReportFIUTransactionBLL(User()).GetDataReportFIUTransaction(
                new RptFIUTransactionSC { NFIRMNUMBER = 1, DFROMDATE = new DateTime(2026, 5, 1), DTODATE = new DateTime(2026, 5, 31), CFROMFAMILYCODE = "F01", CTOFAMILYCODE = "F09" }));

            RptFIUTransactionSC vTransaction = Assert.Single((List<RptFIUTransactionSC>)vReply[0]);
            Assert.Equal(1052500.0, vTransaction.NTRANVALUE);
            Assert.Equal(44, vTransaction.NAGENOW);
            Assert.Equal("Individual", vTransaction.ccategorydesc);
            string vSql = Sent("from TBLCDSLTRNHISTORYFIU").CommandText;
            // The family range is inclusive at both ends, F01 through F09.
            Assert.Contains("TBLCDSLCLMAST.Cfamilycode >= 'F01'", vSql);
            Assert.Contains("TBLCDSLCLMAST.Cfamilycode <= 'F09'", vSql);
        }

        [Fact]
        public void GetDataForIncomeValueTransactionKeepsTheTransactionsOverTheValue()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("with tbltran as",
                Rows("NFIRMNUMBER,CCLIENTBOID,CCLIENTNAME,CBRANCHCODE,CGROUPCODE,CFAMILYCODE,DTRANSACTIONDATE,CAIDESCRIPTION,CCATEGORYDESC,CCLIENTADDRESS1,CCLIENTADDRESS2,CCLIENTADDRESS3,CCLIENTCITY,CCLIENTSTATE,CCLIENTCOUNTRY,CCLIENTPINCODE,CCLIENTTELEPHONENO,CCUSTOMEROCCUPATIONTYPE,DDATEOFBIRTH,NAGENOW,NCREDITQTY,NDEBITQTY,NVAL",
                    new { NFIRMNUMBER = 1, CCLIENTBOID = Client, CCLIENTNAME = "ASHA RAO", DTRANSACTIONDATE = new DateTime(2026, 5, 4), CAIDESCRIPTION = "Below 1 Lac", NCREDITQTY = 100.0, NDEBITQTY = 0.0, NVAL = 250000.0 }));

            ListContainer vReply = Unpack<ListContainer>(new IncomeValueTransactionBLL(User()).GetDataForIncomeValueTransaction(
                new IncomeValueTransactionSC { NFIRMNUMBER = 1, DFROMDATE = new DateTime(2026, 5, 1), DTODATE = new DateTime(2026, 5, 31), nTransactionValue = 200000 }));

            IncomeValueTransactionSC vLine = Assert.Single((List<IncomeValueTransactionSC>)vReply[0]);
            Assert.Equal(250000.0, vLine.NVAL);
            Assert.Equal("Below 1 Lac", vLine.CAIDESCRIPTION);
            // DDATEOFBIRTH and NAGENOW were left out of the row object, so they map to null rather
            // than to a default date or zero.
            Assert.Null(vLine.DDATEOFBIRTH);
            Assert.Null(vLine.NAGENOW);
            // The 200000 threshold is compared against the summed credit and debit quantities. The
            // returned NVAL of 250000 is passed through, not recomputed.
            Assert.Contains("(sum(tbltran.ncreditqty)+sum(tbltran.ndebitqty)) > 200000", Sent("with tbltran as").CommandText);
        }

        [Fact]
        public void GetFIUAlertDataListsTheAccountsClosedWithinThePeriod()
        {
            OracleStandIn.Reset();
            // FIU_2374 is answered by the query that computes ndays, the gap between account
            // opening and closing.
            OracleStandIn.Answer("as ndays",
                Rows("CCLIENTBOID,CCLIENTNAME,DACCOUNTOPENINGDATE,DACCOUNTCLOSINGDATE,NDAYS,CBRANCHCODE,CFAMILYCODE,CLDCLIENTCODE",
                    new { CCLIENTBOID = Client, CCLIENTNAME = "ASHA RAO", DACCOUNTOPENINGDATE = new DateTime(2026, 4, 2), DACCOUNTCLOSINGDATE = new DateTime(2026, 4, 20), NDAYS = 18.0 }));

            ListContainer vReply = Unpack<ListContainer>(new CDSLFIUAlertsBLL(User()).GetFIUAlertData(
                new CDSLFIUAlertsParamSC { NFIRMNUMBER = 1, DFROMDATE = new DateTime(2026, 4, 1), DTODATE = new DateTime(2026, 4, 30), CTRANOPTION = "FIU_2374", NPERIOD = 30 }));

            CDSLFIUAlertsSC vAlert = Assert.Single((List<CDSLFIUAlertsSC>)vReply[0]);
            Assert.Equal(18.0, vAlert.NDAYS);
            Assert.Equal(new DateTime(2026, 4, 20), vAlert.DACCOUNTCLOSINGDATE);
            // NPERIOD 30 becomes the bound on that gap; opening on 2 April and closing on 20 April
            // gives 18 days, within it.
            Assert.Contains("tblcdslcldetails.daccountclosingdate)))) <= 30", Sent("as ndays").CommandText);
        }

        [Fact]
        public void GetFIUAlertDataGivesEachHighValueTransactionItsSecurity()
        {
            OracleStandIn.Reset();
            // FIU_2373 is answered by a different query, one that begins with the clparameter
            // clause, so CTRANOPTION chooses which SQL is built.
            OracleStandIn.Answer("with clparameter as",
                Rows("CCLIENTBOID,CCLIENTNAME,CISINCODE,CISINSHORTNAME,NQUANTITY,NTRANVALUE,DTRANSACTIONDATE,NCONSIDERATIONAMT,DINSTPAYMENTDATE,NINSTPAYMENTMODE,CINSTPAYMENTBANKAC,CINSTPAYMENTBANKBRANCH,CINSTPAYMENTCHEQUENUMBER,CINSTPAYMENTDESC",
                    new { CCLIENTBOID = Client, CCLIENTNAME = "ASHA RAO", CISINCODE = "INE002A01018", CISINSHORTNAME = "RELIANCE", NQUANTITY = 100.0, NTRANVALUE = 1500000.0, DTRANSACTIONDATE = new DateTime(2026, 4, 7) }));

            ListContainer vReply = Unpack<ListContainer>(new CDSLFIUAlertsBLL(User()).GetFIUAlertData(
                new CDSLFIUAlertsParamSC { NFIRMNUMBER = 1, DFROMDATE = new DateTime(2026, 4, 1), DTODATE = new DateTime(2026, 4, 30), CTRANOPTION = "FIU_2373" }));

            CDSLFIUAlertsSC vAlert = Assert.Single((List<CDSLFIUAlertsSC>)vReply[0]);
            Assert.Equal("ASHA RAO", vAlert.CCLIENTNAME);
            Assert.Equal("INE002A01018", vAlert.CISINCODE);
            Assert.Equal("RELIANCE", vAlert.CISINSHORTNAME);
        }
    }
}
