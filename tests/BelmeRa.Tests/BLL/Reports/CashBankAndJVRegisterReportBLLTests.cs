/*
 * Checks that CashBankAndJVRegisterReportBLL builds the cash-bank register from one SQL query. The
 * account code and financial year are written into the text. It formats amounts as positive text
 * with Dr or Cr, shows each voucher amount only on the voucher's first line, and carries a running
 * balance from the opening balance.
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
    public class CashBankAndJVRegisterReportBLLTests
    {
        private const string Columns = "NDPID,DCASHBANKDATE,CVOUCHERNUMBER,CCHEQUENUMBER,CACCOUNTNAME,CENTRYDESCRIPTION,NCREDITAMOUNT,NDEBITAMOUNT,CACCOUNTCODE,NVOUCHERAMOUNT,NOPBAL,CBACCOUNTCODE,CBACCOUNTNAME";

        [Fact]
        public void GetDataForCashBankAndJVRegisterReportShowsEachVoucherAmountOnceWithTheRunningBalance()
        {
            OracleStandIn.Reset();
            // Both lines belong to voucher RE0001. The first is the opening-balance line with DP
            // 0, and the second has a credit of 150.
            OracleStandIn.Answer("with tblopbal as", Rows(Columns,
                new { NDPID = 0L, CVOUCHERNUMBER = "RE0001", CENTRYDESCRIPTION = "Opening Balance", NOPBAL = -25.5, NDEBITAMOUNT = 0.0, NCREDITAMOUNT = 0.0, NVOUCHERAMOUNT = 150.0, CBACCOUNTCODE = "CB01" },
                new { NDPID = 12345L, CVOUCHERNUMBER = "RE0001", CENTRYDESCRIPTION = "Fees received", NOPBAL = -25.5, NDEBITAMOUNT = 0.0, NCREDITAMOUNT = 150.0, NVOUCHERAMOUNT = 150.0, CBACCOUNTCODE = "CB01" }));
            // The report covers cash-bank account CB01 for April 2026 in the 2026-2027 year.
            CashBankAndJVRegisterReportParam vParam = new CashBankAndJVRegisterReportParam { CurrWindowType = WindowType.CashBankRegister, NFIRMNUMBER = 1, FinancialYear = "2026-2027", CFROMCODE = "CB01", DFROMDATE = new DateTime(2026, 4, 1), DTODATE = new DateTime(2026, 4, 30) };

            ListContainer vReply = Unpack<ListContainer>(new CashBankAndJVRegisterReportBLL(User()).GetDataForCashBankAndJVRegisterReport(vParam));

            List<CashBankRegisterReportSC> vLines = (List<CashBankRegisterReportSC>)vReply[0];
            Assert.Equal(2, vLines.Count);
            // DP 0 is shown as "All Dp".
            Assert.Equal("All Dp", vLines[0].NDPID);
            Assert.Equal("150.00 Dr", vLines[0].CVOUCHERAMOUNT);
            // The repeated voucher RE0001 leaves its second line's voucher amount null.
            Assert.Null(vLines[1].CVOUCHERAMOUNT);
            // A negative amount is shown as Cr: -25.5 becomes "25.50 Cr".
            Assert.Equal("25.50 Cr", vLines[0].COPBAL);
            Assert.Equal("25.50 Cr", vLines[0].CBALANCE);
            // -25.50 plus the second line's 150.00 gives 124.50, which is positive and so shown as
            // Dr.
            Assert.Equal("124.50 Dr", vLines[1].CBALANCE);
            string vSql = Sent("with tblopbal as").CommandText;
            Assert.Contains("TBLCDSLLEDGER.caccountcode='CB01'", vSql);
            Assert.Contains("cfinancialyear='2026-2027'", vSql);
        }
    }
}
