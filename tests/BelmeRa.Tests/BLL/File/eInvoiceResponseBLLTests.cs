/*
 * Covers eInvoiceResponseBLL.UpdateEInvoiceDet, which saves the rows of an e-invoice response and
 * returns a success message. Its second argument picks the path. With "PL", a single array-bound
 * update carries every invoice and is then committed. With "Udyog", invoices are looked up in the
 * bill summary within the user's financial year.
 */
using System.Collections.Generic;
using BelmeRa.Model.Import;
using BLL.File;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Files
{
    public class eInvoiceResponseBLLTests
    {
        [Fact]
        public void UpdateEInvoiceDetSavesEveryInvoiceOfTheResponseInOneTransaction()
        {
            OracleStandIn.Reset();
            var vUser = User();
            vUser.CFINANCIALYEAR = "2023-2024";
            var vInvoices = new List<modeInvoiceDetailsSC>
            {
                new modeInvoiceDetailsSC { CCLIENTCODE = "123", CINVOICENUMBER = "INV001", CACKNOWLEDGEMENTNUMBER = "ACK1", CACKNOWLEDGEMENTDATE = "02/04/2024", CINVOICEREFERENCENUMBER = "IRN1", PSIGNEDQRCODE = "QR1", CSTATUS = "ACT" },
                new modeInvoiceDetailsSC { CCLIENTCODE = "124", CINVOICENUMBER = "INV002", CACKNOWLEDGEMENTNUMBER = "ACK2", CACKNOWLEDGEMENTDATE = "02/04/2024", CINVOICEREFERENCENUMBER = "IRN2", PSIGNEDQRCODE = "QR2", CSTATUS = "ACT" }
            };

            string vResult = new eInvoiceResponseBLL(vUser).UpdateEInvoiceDet(vInvoices, "PL");

            Assert.Equal("eInvoice Details Updated successfully.", vResult);
            // A single logged update serves both invoices, so the whole list goes in one round
            // trip instead of one per invoice.
            LoggedCommand vCall = Sent("Update Tblcdsleinvoice");
            // The firm number is written into the command text, while the acknowledgement date and
            // the other per-invoice values are bound.
            Assert.Contains("nfirmnumber=1", vCall.CommandText);
            Assert.Contains("cacknowledgementdate= :i_cacknowledgementdate", vCall.CommandText);
            // The bound arrays follow the order of the input list, so index 0 of each array
            // belongs to the same invoice.
            Assert.Equal(new[] { "INV001", "INV002" }, vCall["i_cinvoicenumber"]);
            Assert.Equal(new[] { "123", "124" }, vCall["i_CCLIENTCODE"]);
            // COMMIT is the last logged command, so nothing is committed until the batched update
            // has run.
            Assert.Equal("COMMIT", OracleStandIn.Log[OracleStandIn.Log.Count - 1].CommandText);
        }

        [Fact]
        public void UpdateEInvoiceDetLooksUpUdyogInvoicesWithinTheFinancialYear()
        {
            OracleStandIn.Reset();
            var vUser = User();
            vUser.CFINANCIALYEAR = "2023-2024";
            var vInvoices = new List<modeInvoiceDetailsSC>
            {
                new modeInvoiceDetailsSC { CINVOICENUMBER = "INV001", CACKNOWLEDGEMENTNUMBER = "ACK1", CACKNOWLEDGEMENTDATE = "02/04/2024", CINVOICEREFERENCENUMBER = "IRN1", PSIGNEDINVOICE = "SI1", PSIGNEDQRCODE = "QR1", CSTATUS = "ACT" }
            };

            string vResult = new eInvoiceResponseBLL(vUser).UpdateEInvoiceDet(vInvoices, "Udyog");

            Assert.Equal("eInvoice Details Updated successfully.", vResult);
            // Financial year "2023-2024" becomes the range '01Apr23' to '31Mar24'. That is the
            // first of April of the first year to the last of March of the second, with two-digit
            // years.
            Assert.Contains("Between '01Apr23' And '31Mar24'", Sent("From TblcdslBillsummary").CommandText);
        }
    }
}
