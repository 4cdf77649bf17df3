/*
 * Tests for the automatic bank reconciliation load. The statement query and the cash-book query
 * are both answered, and the tests check that the reply carries the statement lines first and the
 * cash-book entries second. One test checks that an empty statement stops the load with a
 * CustomException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BelmeRa.Model;
using BelmeRa.Model.Transactions;
using BLL.Transactions;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Transactions
{
    public class BankAutoReconciliationBLLTests
    {
        /// <summary>
        /// An UnReconciled request for one bank code over one month, shared by both tests.
        /// </summary>
        private static BankRecoParamSC Request()
        {
            return new BankRecoParamSC { NFIRMNUMBER = 1, CFROMCODE = "HDFC01", CFINANCIALYEAR = "2026-2027", RECOSTATUS = "UnReconciled", DSTARTDATE = new DateTime(2026, 12, 1), DENDDATE = new DateTime(2026, 12, 31) };
        }

        /// <summary>
        /// The column list is shared so that the empty-statement test returns the same shape with
        /// no rows.
        /// </summary>
        private const string StatementColumns = "NENTRYNUMBER,DTRANDATE,DVALUEDATE,CCHEQUENO,CPARTICULARS,NCREDITAMOUNT,NDEBITAMOUNT,CACCOUNTNUMBER,CVOUCHERNUMBER,NBANKRECO,CCOMPAREAMT,CFINANCIALYEAR,CUPD,NCOMPAMT,NCOL";

        [Fact]
        public void GetDataForAutoBankRecoSendsTheBankStatementAndTheCashBookOfTheUnreconciledEntries()
        {
            OracleStandIn.Reset();
            // One statement line with a debit of 2500 and a compare amount of 2500.
            OracleStandIn.Answer("from TBLCDSLBANKSTMT", Table(StatementColumns,
                Row(501L, new DateTime(2026, 12, 3), new DateTime(2026, 12, 4), "000123", "NEFT ASHA RAO", 0.0, 2500.0, "5010001", "BP0001", 0L, " ", " ", " ", 2500.0, 0L)));
            // One cash-book entry with a credit of 2500 and a compare amount of -2500, the
            // opposite sign of the statement line.
            OracleStandIn.Answer("From TBLCDSLCASHBANKRP", Table("NENTRYNUMBER,CVOUCHERNUMBER,DCASHBANKDATE,CACCOUNTCODE,CACCOUNTNAME,CCHEQUENUMBER,CENTRYDESCRIPTION,NCREDITAMOUNT,NDEBITAMOUNT,CBRANCHCODE,NBANKRECO,CCOMPARE,CFINANCIALYEAR,CUPD,NCOMPAMT,NCOL",
                Row(77L, "RE0009", new DateTime(2026, 12, 2), "C0001", "Asha Rao", "000123", "Bill paid", 2500.0, 0.0, "HO", 0L, " ", "2026-2027", " ", -2500.0, 0)));

            ListContainer vReply = Unpack<ListContainer>(new BankAutoReconciliationBLL(User()).GetDataForAutoBankReco(Request()));

            BankStatementDetailsParamSC vLine = Assert.Single((List<BankStatementDetailsParamSC>)vReply[0]);
            Assert.Equal(501L, vLine.NBANKENTRYNO);
            // NBANKCOMPAMT is filled from the NCOMPAMT column, giving 2500.
            Assert.Equal(2500.0, vLine.NBANKCOMPAMT);
            CashBankDetailsParamSC vEntry = Assert.Single((List<CashBankDetailsParamSC>)vReply[1]);
            // CCASHCOL2 carries the cash-book voucher number.
            Assert.Equal("RE0009", vEntry.CCASHCOL2);
            Assert.Equal("2026-2027", vEntry.Cfinanceyear);
            string vStatementQuery = Sent("from TBLCDSLBANKSTMT").CommandText;
            // The bank code is written into the SQL text as a quoted literal, and the UnReconciled
            // status shows up as the nbankreco = 0 filter.
            Assert.Contains("cbankcode = 'HDFC01'", vStatementQuery);
            Assert.Contains("nbankreco = 0", vStatementQuery);
        }

        [Fact]
        public void GetDataForAutoBankRecoStopsWhenTheBankStatementIsEmpty()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("from TBLCDSLBANKSTMT", Table(StatementColumns));
            // The cash-book query is also answered, so the failure can only come from the empty
            // statement.
            OracleStandIn.Answer("From TBLCDSLCASHBANKRP", Table("NENTRYNUMBER"));

            CustomException vError = Assert.Throws<CustomException>(() => new BankAutoReconciliationBLL(User()).GetDataForAutoBankReco(Request()));

            Assert.Equal("Bank Statement Details Not Found", vError.Message);
        }
    }
}
