/*
 * Tests MIS billing report BLLs that fill slot 0 of the reply with a typed list. Some call a
 * procedure with named parameters, some write values into generated SQL text, and some bind
 * positional parameters p1, p2 and p3. Answers are keyed on a fragment of the command, and each
 * test checks the mapped rows and what was sent. Along the way it pins conversions, such as
 * decimal to int, nulls to zero or kept as null, and renamed columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BelmeRa.Model;
using BelmeRa.Model.MISReports;
using BelmeRa.Model.Reports;
using BLL.MISReports;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.MISReports
{
    /// <summary>The MIS reports on bills, charges, taxes, ledger ageing and the DP's income and performance.</summary>
    public class BillingReportsTests
    {
        [Fact]
        public void BillingFrequencySummaryCountsClientsByFrequencyForTheSessionUser()
        {
            OracleStandIn.Reset();
            // NTOT is a decimal here, and the test expects the int values 40 and 12 in NTOTAL.
            OracleStandIn.Answer("sp_getbillingfreqsummary", Table("NBILLINGFREQUENCY,CBILLINGDESCRIPTION,NTOT",
                Row(1m, "Monthly", 40m), Row(3m, "Quarterly", 12m)));

            // The parameter's financial year "2001-2002" is not the one sent: icfinancialyear
            // carries "2026-2027" from the session user, and icbranchlogin is "Y" because the user
            // is a branch user.
            ListContainer vReply = Unpack<ListContainer>(new BillingFrequencyDetailsBLL(BranchUser()).GetBillingFrqSummary(
                new ClientBillingFrqParam { NFIRMNUMBER = 7, CFINANCIALYEAR = "2001-2002" }, WindowType.ClientBillingSummary));

            List<ClientBillingFrequencySC> vRows = (List<ClientBillingFrequencySC>)vReply[0];
            Assert.Equal(new[] { 40, 12 }, vRows.Select(r => r.NTOTAL));
            Assert.Equal("Quarterly", vRows[1].CBILLINGDESCRIPTION);
            // For the summary window, slot 1 still holds a list of details, only empty.
            Assert.Empty((List<ClientBillingFrequencyDetailsSC>)vReply[1]);
            LoggedCommand vSent = Sent("sp_getbillingfreqsummary");
            Assert.Equal("Y", vSent["icbranchlogin"]);
            Assert.Equal("2026-2027", vSent["icfinancialyear"]);
        }

        [Fact]
        public void ClientAgeingSplitsTheLedgerIntoAgeBuckets()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("tblMinFayear", Table("CACCOUNTCODE,CCLIENTNAME,NLEDGERAMOUNT,LessThen3Months,Between3and6Months,Between6monthsand1Year,Between1and2Year,Between2and3Years,MoreThen3Years",
                Row("1201090000000011", "ASHA RAO", 900.0, 100.0, 200.0, 0.0, 600.0, 0.0, 0.0)));

            ListContainer vReply = Unpack<ListContainer>(new ClientAgeingDetailsReportBLL(User()).GetDataForDebitCreditAgingFOR3year(
                new ClientAgeingDetailsReportParamSC { NFIRMNUMBER = 7, UPTODATE = new DateTime(2026, 3, 31), DEBITCREDITOPTION = "D" }));

            ClientAgeingDetailsReportSC vRow = Assert.Single((List<ClientAgeingDetailsReportSC>)vReply[0]);
            Assert.Equal(600.0, vRow.Between1and2Year);
            Assert.Equal(900.0, vRow.NLEDGERAMOUNT);
            string vText = Sent("tblMinFayear").CommandText;
            // Firm 7 and the up-to date are written into the query text as literals.
            Assert.Contains("Ledger.nfirmnumber = 7", vText);
            Assert.Contains("31/03/2026", vText);
        }

        [Fact]
        public void DebtorAgeingClipsCreditsAndDropsAccountsWithNothingDue()
        {
            OracleStandIn.Reset();
            // The columns are named once so both row objects share them; any column a row leaves
            // out comes back as null.
            string vColumns = "ACCOUTCODE,CLIENTNAME,CBRANCHCODE,CFAMILYCODE,NCURRBALANCE,NNETFINALDRCR1,NNETFINALDRCR2,NNETFINALDRCR3,NNETFINALDRCR4,NNETFINALDRCR5,NNETFINALDRCR6,NNETFINALDRCR7,NNETFINALDRCR8,NNETFINALDRCR9,NNETFINALDRCR10,NNETFINALDRCR11,NNETFINALDRCR12,CFREEZACCOUNT,NFREEBAL,NAMOUNT,CCLIENTPOA";
            // Filtered by branch: the answer is keyed on the condition the query must carry.
            OracleStandIn.Answer("and TBLCDSLCLMAST.cbranchcode = 'MUM'", Rows(vColumns,
                new { ACCOUTCODE = "A1", CLIENTNAME = "RAO & SONS", NCURRBALANCE = 500.0, NNETFINALDRCR1 = -50.0, NNETFINALDRCR2 = 80.0 },
                new { ACCOUTCODE = "A2", CLIENTNAME = "DAS", NCURRBALANCE = -300.0, NNETFINALDRCR1 = -10.0, NNETFINALDRCR4 = 70.0 }));

            // "Debitors" picks the debtor side, and CBRANCHCODE adds the branch condition that
            // keys the answer.
            ListContainer vReply = Unpack<ListContainer>(new DebitorCreditorAgeingAnalysisBLL(User()).GetDataForDebitCreditAging(new DebitCreditAgingAnalysisParamSC
            {
                NFIRMNUMBER = 7, UpToDate = new DateTime(2026, 3, 31), cDebitCreditOption = "Debitors", cSelection = "N", CBRANCHCODE = "MUM"
            }));

            // The credit balances of the debtor are shown as nil; the second account owes nothing
            // now or in the first three periods and is left out.
            DebitCreditAgingAnalysisSC vRow = Assert.Single((List<DebitCreditAgingAnalysisSC>)vReply[0]);
            // The "&" in the account name is replaced by "AND".
            Assert.Equal("RAO AND SONS", vRow.CACCOUNTNAME);
            // CURRDRCR takes NCURRBALANCE, 500, as it is.
            Assert.Equal(500.0, vRow.CURRDRCR);
            // The first period's -50 is a credit and becomes 0, while the second period's 80 is
            // kept. The second account's 70 in period 4 does not keep it in the report.
            Assert.Equal(0.0, vRow.COL1);
            Assert.Equal(80.0, vRow.COL2);
        }

        [Fact]
        public void ExtraChargesBifurcationGivesTheChargesOfEachBill()
        {
            OracleStandIn.Reset();
            // CCUSTSUBSTASTUS from the query is mapped to the model's CCUSTOMERSUBSTATUS.
            OracleStandIn.Answer("clrateparameters", Rows("CBRANCHCODE,CFAMILYCODE,CCLIENTBOID,CCLIENTNAME,DBILLDATE,NAMCCHG,NBILLAMOUNT,NBILLNUMBER,NCDSLCHG,NPOACHG,NCOURIERCHG,NDOCCHG,NSERVICETAX,NSERVICETAXII,NSERVICETAXIII,NSERVICETAXIV,NSERVICETAXV,NCGSTSTAX,NSGSTSTAX,NIGSTSTAX,NUGSTSTAX,NSERVICETAXKERALA,CCLIENTGSTNO,CCLIENTSTATE,CCLIENTSERVICESTATE,NDIFFCHG,NTOTBILLAMT,CFEESMAINCODE,CBSDAACCOUNT,DSTARTTRANSACTIONDATE,DENDTRANSACTIONDATE,NHOLDINGVALUE,CLDCLIENTCODE,CCUSTSTATUS,CCUSTSUBSTASTUS,NSTAMPDUTY",
                new { CCLIENTBOID = "1201090000000011", NAMCCHG = 300.0, NCOURIERCHG = 25.0, NBILLNUMBER = 101.0, CCUSTSTATUS = "Individual", CCUSTSUBSTASTUS = "Resident" }));

            ListContainer vReply = Unpack<ListContainer>(new ExtraChargesBifurcationReportBLL(User()).GetDataForExtrachg(
                new ExtraChargesBifurcationReportParamSC { NFIRMNUMBER = 7, DFROMDATE = new DateTime(2026, 4, 1), DTODATE = new DateTime(2026, 4, 30) }));

            ExtraChargesBifurcationReportSC vRow = Assert.Single((List<ExtraChargesBifurcationReportSC>)vReply[0]);
            Assert.Equal(300.0, vRow.NAMCCHG);
            Assert.Equal(25.0, vRow.NCOURIERCHG);
            Assert.Equal("Resident", vRow.CCUSTOMERSUBSTATUS);
            string vText = Sent("clrateparameters").CommandText;
            // The firm condition is written against the parameter table, and the to date 30 April
            // appears as literal text.
            Assert.Contains("TBLCDSLPARAMETER.nfirmnumber = 7", vText);
            Assert.Contains("30/04/2026", vText);
        }

        [Fact]
        public void BillAnalysisGroupsTheBillsOfThePeriodByAmount()
        {
            OracleStandIn.Reset();
            // The limits are text columns and stay strings; the decimal NBILLCOUNT of 12 becomes
            // the int 12.
            OracleStandIn.Answer("tbltempbillsum", Table("CMINLIMIT,CMAXLIMIT,NBILLCOUNT,NBILLAVG,NBILLSUM,NBILLSUMAVG,NFLAG",
                Row("0.00", "100.00", 12m, 55.5, 666.0, 18.2, 1m)));

            ListContainer vReply = Unpack<ListContainer>(new ReportBillAnaysisReportBLL(User()).GetDataForBillAnalysisReport(
                new ReportBillAnalysisReportParamSC { NFIRMNUMBER = 7, DFROMDATE = new DateTime(2026, 4, 1), DTODATE = new DateTime(2026, 4, 30) }));

            ReportBillAnalysisReportSC vRow = Assert.Single((List<ReportBillAnalysisReportSC>)vReply[0]);
            Assert.Equal("100.00", vRow.CMAXLIMIT);
            Assert.Equal(12, vRow.NBILLCOUNT);
            Assert.Equal(666.0, vRow.NBILLSUM);
            string vText = Sent("tbltempbillsum").CommandText;
            Assert.Contains("NFIRMNUMBER = 7", vText);
            // The from date is written as an upper-case TO_DATE literal in dd/mm/yyyy form.
            Assert.Contains("TO_DATE('01/04/2026','dd/mm/yyyy')", vText);
        }

        [Fact]
        public void AmcRefundHandsTheClosingPeriodAndFiltersToTheProcedure()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("sp_refundstatus", Rows("CCLIENTBOID,CCLIENTNAME,CLDCLIENTCODE,CFEESMAINCODE,CSTATUS,DACCOUNTCLOSINGDATE,DAMCDATE,DTRANSACTIONDATE,NFIRMNUMBER,NFEESCODE,NBILLNUMBER,NAMCAMT,NAMCPERIOD,NAMCREFUND",
                new { CCLIENTBOID = "1201090000000011", CSTATUS = "Closed", NAMCAMT = 600.0, NAMCPERIOD = 12m, NAMCREFUND = 250.0 }));

            ListContainer vReply = Unpack<ListContainer>(new ReportAmcRefundBLL(User()).GetDataReportAmcRefund(new ReportAmcRefundParamSC
            {
                NFIRMNUMBER = 7, DFROMDATE = new DateTime(2026, 4, 1), DTODATE = new DateTime(2026, 4, 30), CBRANCHCODE = "MUM"
            }));

            ReportAmcRefundSC vRow = Assert.Single((List<ReportAmcRefundSC>)vReply[0]);
            Assert.Equal(250.0, vRow.NAMCREFUND);
            // The decimal NAMCPERIOD 12 becomes the int 12.
            Assert.Equal(12, vRow.NAMCPERIOD);
            LoggedCommand vSent = Sent("sp_refundstatus");
            // Only the from date gets its own parameter. The branch and the closing-date limit are
            // folded into the iccondition text passed to the procedure.
            Assert.Equal("01/04/2026", vSent["icFromdate"]);
            string vCondition = (string)vSent["iccondition"];
            Assert.Contains("TBLCDSLCLMAST.cbranchcode= 'MUM'", vCondition);
            Assert.Contains("DACCOUNTCLOSINGDATE<=to_date('30/04/2026','dd/mm/yyyy')", vCondition);
        }

        [Fact]
        public void ServiceTaxRegisterGivesTheSummaryUnlessDetailIsAsked()
        {
            OracleStandIn.Reset();
            string vSummary = "DENDTRANSACTIONDATE,DSTARTTRANSACTIONDATE,NBILLAMOUNT,NBILLAMTWITHOUTSERVICETAX,NBILLAMTWITHSERVICETAX,NDPID,NSERVICETAX,NSERVICETAXII,NSERVICETAXIII,NSERVICETAXIV,NSERVICETAXV,NSTAMPDUTY";
            // The procedure answers with two cursors: the first has detail columns but no rows,
            // the second one summary row. With CHKDETAIL false, the summary is what fills slot 0.
            OracleStandIn.Answer("sp_servicetaxgstcal",
                Rows("CCLIENTCODE," + vSummary + ",NBILLNUMBER,CCLIENTNAME,DBILLDATE,CCLIENTSTATE,CCLIENTSERVICESTATE"),
                Rows(vSummary, new { NBILLAMOUNT = 11800.0, NBILLAMTWITHOUTSERVICETAX = 10000.0, NSERVICETAX = 1800.0, NDPID = 12010900m }));

            ListContainer vReply = Unpack<ListContainer>(new ReportServiceTaxRegisterBLL(User()).GetDataForServiceTax(new ReportServiceTaxParamSC
            {
                NFIRMNUMBER = 7, ISGST = true, CHKDETAIL = false, DFROMDATE = new DateTime(2026, 4, 1), DTODATE = new DateTime(2026, 4, 30)
            }));

            ReportServiceTaxSC vRow = Assert.Single((List<ReportServiceTaxSC>)vReply[0]);
            Assert.Equal(1800.0, vRow.NSERVICETAX);
            // The decimal NDPID 12010900 maps to a long.
            Assert.Equal(12010900L, vRow.NDPID);
            LoggedCommand vSent = Sent("sp_servicetaxgstcal");
            Assert.Equal(7L, Convert.ToInt64(vSent["infirmnumber"]));
            Assert.Equal("30/04/2026", vSent["ictodate"]);
        }

        [Fact]
        public void TransactionBreakupWithoutGstGivesOnlyTheSummaryWithNilsForMissingAmounts()
        {
            OracleStandIn.Reset();
            // VOLUME and two of the tax columns are null in the row.
            OracleStandIn.Answer("sp_cdslallservicetaxquery", Table("VOLUME,CFEESDESCRIPTION,CDSLCHARGES,CDSLSERVICETAX,CDSLSWSERVICETAX,CDSLKRUSHISERVICETAX,DPCHARGES,NDPID,NFEESCODE,GAINLOSS,CDSLCHARGESRATE",
                Row(null, "Off Market", 120.0, 21.6, null, null, 300.0, 12010900m, 10m, 180.0, 0.0)));

            ListContainer vReply = Unpack<ListContainer>(new ReportTransactionBreakupBLL(User()).GetDataForTranBreakup(new ReportTransactionBreakupParam
            {
                NFIRMNUMBER = 7, ISGST = false, DFROMDATE = new DateTime(2026, 4, 1), DTODATE = new DateTime(2026, 4, 30)
            }));

            // The summary and the container's index only: no GST detail or postings.
            Assert.Equal(2, vReply.Count);
            ReportTransactionBreakupSC vRow = Assert.Single((List<ReportTransactionBreakupSC>)vReply[0]);
            // The null VOLUME becomes 0.0 rather than null, and NCGST, which the result lacks, is
            // 0.0 too.
            Assert.Equal(0.0, vRow.NVOLUME);
            Assert.Equal(180.0, vRow.NGAINLOSS);
            Assert.Equal(0.0, vRow.NCGST);
            LoggedCommand vSent = Sent("sp_cdslallservicetaxquery");
            // The command text is the procedure's full package-qualified name.
            Assert.Equal("dpcdsl.pk_cdslservicetaxnew.sp_cdslallservicetaxquery", vSent.CommandText);
            Assert.Equal("01/04/2026", vSent["icFromdate"]);
            // With no branch chosen, icBranchcode is sent as ten spaces, not as an empty string or
            // null.
            Assert.Equal("          ", vSent["icBranchcode"]);
        }

        [Fact]
        public void DpIncomeGivesTheIncomeByFee()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("TBLCDSLDPCLFEES", Table("CFEESDESCRIPTION,NVAL,NCOUNT,NTOTSLIP,NBILLAMT,NTRANSACTIONS",
                Row("Off Market", 250000.0, 14m, 20m, 1500.0, 33m)));

            ListContainer vReply = Unpack<ListContainer>(new DpIncomeReportBLL(User()).GetDpIncomeReport(
                new DpIncomeReportSC { NFIRMNUMBER = 7, DFROMDATE = new DateTime(2026, 4, 1), DTODATE = new DateTime(2026, 4, 30) }));

            DpIncomeReportSC vRow = Assert.Single((List<DpIncomeReportSC>)vReply[0]);
            // CFEESDESCRIPTION lands in CTYPE, and the decimal counts 20 and 33 become the doubles
            // NTOTALSLIP and ntransactions.
            Assert.Equal("Off Market", vRow.CTYPE);
            Assert.Equal(20.0, vRow.NTOTALSLIP);
            Assert.Equal(33.0, vRow.ntransactions);
            LoggedCommand vSent = Sent("TBLCDSLDPCLFEES");
            // The firm is bound as the long p1 and the to date as the DateTime p3, not as text.
            Assert.Equal(7L, vSent["p1"]);
            Assert.Equal(new DateTime(2026, 4, 30), vSent["p3"]);
        }

        [Fact]
        public void DpPerformanceCountsAccountsAndTransactionsByKind()
        {
            OracleStandIn.Reset();
            // The "Accounts Opened" row has null transaction and slip counts.
            OracleStandIn.Answer("tbltrn as", Table("CINSTTYPE,NTOTALTRANSACTION,NTOTALSLIPS,NOOFACCOUNTS",
                Row("Accounts Opened", null, null, 9m), Row("Pledge", 4m, 3m, 2m)));

            ListContainer vReply = Unpack<ListContainer>(new ReportDpperformenceBLL(User()).GetDataForDpperformence(new ReportDpperformenceParamSC
            {
                NFIRMNUMBER = 7, DFROMDATE = new DateTime(2026, 4, 1), DTODATE = new DateTime(2026, 4, 30), CBRANCHCODE = "MUM"
            }));

            List<ReportDpperformenceSC> vRows = (List<ReportDpperformenceSC>)vReply[0];
            Assert.Equal(new int?[] { 9, 2 }, vRows.Select(r => r.NOOFACCOUNTS));
            // Here a null stays null, because NTOTALTRANSACTION is nullable; the breakup report
            // turns its nulls into 0.
            Assert.Null(vRows[0].NTOTALTRANSACTION);
            Assert.Equal(3, vRows[1].NTOTALSLIPS);
            LoggedCommand vSent = Sent("tbltrn as");
            Assert.Equal(7L, vSent["p1"]);
            // The branch is bound as p2 rather than written into the query text.
            Assert.Equal("MUM", vSent["p2"]);
        }
    }
}
