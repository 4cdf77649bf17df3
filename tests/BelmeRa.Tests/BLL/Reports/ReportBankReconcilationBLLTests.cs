/*
 * Checks the bank reconciliation report against the five result tables its procedure call returns:
 * four entry sets sharing one column list, then a balance summary. The report places each entry
 * set in its own list on a single BankReconcilationReportSC and takes the opening balance from the
 * summary's NOPBAL. The bank account reaches the database inside a SQL text parameter rather than
 * as a bound value.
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
    public class ReportBankReconcilationBLLTests
    {
        /// <summary>
        /// Column list shared by the four entry tables answered below.
        /// </summary>
        private const string Lines = "DVOUCHERDATE,CVOUCHERNO,CACCOUNTCODE,CACCOUNTNAME,CCHEQUE,CNARRATION,NVOUCHERAMT,CDRCR,CBANKCODE,CRECEIPTPAYMENT,NFLAG,DDATE,DVALUEDATE";

        private static BankReconcilationReportParamSC Bank()
        {
            return new BankReconcilationReportParamSC { NFIRMNUMBER = 1, CFROMCODE = "HDFC01", FinancialYear = "2026-2027", DRECONCILATIONASON = new DateTime(2026, 4, 30) };
        }

        [Fact]
        public void GetDataForBankReconcilationReportPutsTheUnreconciledEntriesUnderTheBooksBalance()
        {
            OracleStandIn.Reset();
            // Tables come in this order: receipts, two empty sets, the debit set, then the balance
            // summary. The expected lists below depend on this order.
            OracleStandIn.Answer("sp_getclientholdingquery",
                Rows(Lines, new { CVOUCHERNO = "RE0007", NVOUCHERAMT = 500.0, CRECEIPTPAYMENT = "R", NFLAG = 2 }),
                Rows(Lines),
                Rows(Lines),
                Rows(Lines, new { CVOUCHERNO = "BS0002", NVOUCHERAMT = 20.0, NFLAG = 4 }),
                Rows("NFLAG,NOPBAL,NCLOSE,NBANKVOUCHERAMT", new { NFLAG = 0, NOPBAL = 1000.0, NCLOSE = -500.0, NBANKVOUCHERAMT = 20.0 }));

            ListContainer vReply = Unpack<ListContainer>(new ReportBankReconcilationBLL(User()).GetDataForBankReconcilationReport(Bank()));

            BankReconcilationReportSC vReport = Assert.Single((List<BankReconcilationReportSC>)vReply[0]);
            Assert.Equal(1000.0, vReport.OPBALANCE);
            Assert.Equal("RE0007", Assert.Single(vReport.BankRecoReceiptList).CVOUCHERNO);
            // An empty entry table is expected to yield a null list, not an empty one.
            Assert.Null(vReport.BankRecoPaymentList);
            Assert.Equal("BS0002", Assert.Single(vReport.BankRecoDebitList).CVOUCHERNO);
            LoggedCommand vSent = Sent("sp_getclientholdingquery");
            // The account code from CFROMCODE is spliced into the icclientaddr text as a quoted
            // literal.
            Assert.Contains("TBLCDSLBANKSTMT.CBANKCODE = 'HDFC01'", Convert.ToString(vSent["icclientaddr"]));
        }
    }
}
