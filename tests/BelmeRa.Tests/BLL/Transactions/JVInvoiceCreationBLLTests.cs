/*
 * Checks that the vouchers waiting for invoice creation are read from one procedure and that the
 * filter reaches it. One row is answered, and the reply's first slot must hold it as a single
 * voucher with its number, invoice number and journal date.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Transactions;
using BLL.Transactions;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Transactions
{
    public class JVInvoiceCreationBLLTests
    {
        [Fact]
        public void GetJVInvoiceCreationDetailsListsTheVouchersToInvoiceInTheState()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("sp_getinvoice",
                Table("CJOURNALVOUCHER,CACCOUNTCODE,CCLIENTNAME,NINVOICENO,CFIRMSTATE,DJOURNALDATE",
                    Row("JV/26/0007", "C0001", "ASHA RAO", "INV-0031", "MAHARASHTRA", new DateTime(2027, 1, 15))));

            // The filter covers January 2027 for one state and one financial year.
            JVInvoiceNoCreationSC vFilter = new JVInvoiceNoCreationSC { NFIRMNUMBER = 1, DFROMDATE = new DateTime(2027, 1, 1), DTODATE = new DateTime(2027, 1, 31), STATE = "MAHARASHTRA", CFINANCIALYEAR = "2026-2027" };
            ListContainer vReply = Unpack<ListContainer>(new JVInvoiceCreationBLL(User()).GetJVInvoiceCreationDetails(vFilter));

            JVInvoiceNoCreationSC vVoucher = Assert.Single((List<JVInvoiceNoCreationSC>)vReply[0]);
            Assert.Equal("JV/26/0007", vVoucher.CJOURNALVOUCHER);
            Assert.Equal("INV-0031", vVoucher.NINVOICENO);
            Assert.Equal(new DateTime(2027, 1, 15), vVoucher.DJOURNALDATE);
            LoggedCommand vSent = Sent("sp_getinvoice");
            // Dates reach the procedure as dd/MM/yyyy strings, so 1 January 2027 is sent as
            // "01/01/2027".
            Assert.Equal("01/01/2027", vSent["idfromdate"]);
            Assert.Equal("MAHARASHTRA", vSent["icstat"]);
            Assert.Equal("2026-2027", vSent["icfinancialyear"]);
        }
    }
}
