/*
 * Checks the cash-bank receipt voucher print. Its lines are expected to be numbered within each
 * voucher, titled, and given the voucher amount in words. The caller's criteria are expected to be
 * rewritten for a bank receipt before the query is built.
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
    public class CBJVVoucherPrintBLLTests
    {
        private const string Columns = "NFIRMNUMBER,CFINANCIALYEAR,DCASHBANKDATE,CVOUCHERNUMBER,CCBCODE,CBRANCHCODE,CCHEQUENUMBER,NVOUCHERAMOUNT,CDEBITCREDIT,CRECEIPTPAYMENT,CCONTRAENTRY,CCHEQUEPRINTED,CACCOUNTCODE,NDEBITAMOUNT,NCREDITAMOUNT,NORDERENTRYNUMBER,CRECEIPTCHEQUENO,CPREVIOUSYEAR,CBANKCODE,CBANKACCOUNTNUMBER,CENTRYDESCRIPTION,CCLIENTNAME,CBRANCHNAME";

        /// <summary>
        /// Builds one line of voucher vVoucher that credits vAccount with vAmount. Every line
        /// carries NVOUCHERAMOUNT 1500.0 while vAmount goes to NCREDITAMOUNT, which lets the test
        /// tell the voucher total from a line's own amount.
        /// </summary>
        private static object[] Line(string vVoucher, string vAccount, double vAmount)
        {
            return Row(1, "2026-2027", new DateTime(2026, 11, 3), vVoucher, "HDFC", "B01", "000111", 1500.0, "C", "R", "N", "N", vAccount, 0.0, vAmount, 1.0, "000111", "N", "HDFC", "0011", "Fees", "Asha Rao", "Pune");
        }

        [Fact]
        public void GetDataForCashBankReceiptPaymentPrintsBankReceiptsNumberedWithinEachVoucher()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("TBLCDSLCASHBANKRP.CACCOUNTCODE as cCBCode", Table(Columns, Line("BR0001", "1201234500000001", 1000), Line("BR0001", "1201234500000002", 500), Line("BR0002", "1201234500000003", 1500)));
            CBJVVoucherPrintParamSC vCriteria = new CBJVVoucherPrintParamSC { NFIRMNUMBER = 1, CVOPTION = "P", CREPORTOPTION = "All" };

            ServiceResponse vResponse = new CBJVVoucherPrintBLL(User()).GetDataForCashBankReceiptPayment(vCriteria, WindowType.BANKRECEIPT);

            List<CBVoucharPrintSC> vLines = (List<CBVoucharPrintSC>)Unpack<ListContainer>(vResponse)[0];
            // BR0001 has two lines and BR0002 one, so numbering that restarts for each voucher
            // gives 1, 2, 1.
            Assert.Equal(new[] { 1, 2, 1 }, vLines.ConvertAll(l => l.NSRNO));
            Assert.Equal("Cash / Cheque Receipt Voucher", vLines[0].CRECEIPTPAYMENTVOUCHERTITLE);
            Assert.Equal("Rupees One Thousand Five Hundred Only", vLines[0].BalnanceInWord);
            Assert.Equal(1000.0, vLines[0].NNETAMT);
            // The BLL is expected to change the caller's criteria in place: for
            // WindowType.BANKRECEIPT, "P" becomes "R" and "All" becomes "Client", and the SQL then
            // filters on 'R'.
            Assert.Equal("R", vCriteria.CVOPTION);
            Assert.Equal("Client", vCriteria.CREPORTOPTION);
            Assert.Contains("creceiptpayment = 'R'", Sent("TBLCDSLCASHBANKRP.CACCOUNTCODE as cCBCode").CommandText);
        }
    }
}
