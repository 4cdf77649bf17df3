/*
 * Checks that the bank reconciliation register runs three queries: the register, the
 * bank-statement lines without a match, and the cash-bank lines without a match. They are expected
 * back as three lists in that order, and an empty register is expected to be reported as an error.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Reports;
using BLL.Reports.Main_Reports;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Reports.MainReports
{
    public class BankReconcilationRegisterBLLTests
    {
        /// <summary>
        /// Columns shared by the register and bank-statement tables; the register table adds three
        /// more after them.
        /// </summary>
        private const string Statement = "NFIRMNUMBER,CBANKCODE,CACCOUNTNUMBER,DTRANDATE,DVALUEDATE,CCHEQUENO,NENTRYNUMBER,CPARTICULARS,CDEPOSITBRANCH,NDEBITAMOUNT,NCREDITAMOUNT,NBANKRECO,CVOUCHERNUMBER";

        [Fact]
        public void GetDataForBankReconcilationRegisterReadsTheRegisterAndBothUnmatchedSidesByName()
        {
            DateTime vDay = new DateTime(2026, 11, 3);
            OracleStandIn.Reset();
            // The three queries run on threads; each answer names what it is by its cheque or voucher.
            OracleStandIn.Answer("AS nrunningbalance", Table(Statement + ",NRUNNINGBALANCE,DCASHBANKDATE,NVOUCHERAMOUNT",
                Row(1, "HDFC", "0011", vDay, vDay, "REG-1", 5L, "Fees", "Pune", 500.0, null, 500.0, 500.0, "BR0001", vDay, 500.0)));
            // NCREDITAMOUNT is null in this row so the test can see that a missing amount stays
            // null in the mapped item.
            OracleStandIn.Answer("from tblcdslbankstmt t", Table(Statement, Row(1, "HDFC", "0011", vDay, vDay, "BANK-ONLY", 6L, "Charges", "Pune", 20.0, null, 0.0, null)));
            OracleStandIn.Answer("from tblcdslcashbankrp t", Table("NFIRMNUMBER,DCASHBANKDATE,CACCOUNTCODE,CDEBITCREDIT,NENTRYNUMBER,NBANKRECO,CVOUCHERNUMBER,NVOUCHERAMOUNT",
                Row(1, vDay, "HDFC", "C", 7L, 0.0, "CB-ONLY", 75.0)));

            ListContainer vReply = Unpack<ListContainer>(new BankReconcilationRegisterBLL(User()).GetDataForBankReconcilationRegister(
                new BankReconcilationRegisterParamSC { NFIRMNUMBER = 1, CFROMCODE = "HDFC", DFROMDATE = vDay, DTODATE = vDay }));

            Assert.Equal("REG-1", Assert.Single((List<BankReconcilationRegisterSC>)vReply[0]).CCHEQUENO);
            MISBankReconcilationRegisterSC vBank = Assert.Single((List<MISBankReconcilationRegisterSC>)vReply[1]);
            Assert.Equal("BANK-ONLY", vBank.CCHEQUENO);
            Assert.Null(vBank.NCREDITAMOUNT);
            Assert.Equal("CB-ONLY", Assert.Single((List<MISCBReconcilationRegisterSC>)vReply[2]).CVOUCHERNUMBER);
            // Only the bank-statement query is checked for the bank-code filter taken from
            // CFROMCODE.
            Assert.Contains("t.cbankcode = 'HDFC'", Sent("from tblcdslbankstmt t").CommandText);
        }

        [Fact]
        public void GetDataForBankReconcilationRegisterReportsAnEmptyRegister()
        {
            OracleStandIn.Reset();
            // Each table has columns but no rows. A table without columns would be skipped by the
            // DataAdapter, so the job would get no result at all instead of an empty one.
            OracleStandIn.Answer("AS nrunningbalance", Table(Statement + ",NRUNNINGBALANCE,DCASHBANKDATE,NVOUCHERAMOUNT"));
            OracleStandIn.Answer("from tblcdslbankstmt t", Table(Statement));
            OracleStandIn.Answer("from tblcdslcashbankrp t", Table("NFIRMNUMBER,CVOUCHERNUMBER"));

            CustomException vError = Assert.Throws<CustomException>(() => new BankReconcilationRegisterBLL(User()).GetDataForBankReconcilationRegister(
                new BankReconcilationRegisterParamSC { NFIRMNUMBER = 1, CFROMCODE = "HDFC" }));

            // An empty result is expected to end in a CustomException rather than in empty lists.
            Assert.Contains("No Data found", vError.Message);
        }
    }
}
