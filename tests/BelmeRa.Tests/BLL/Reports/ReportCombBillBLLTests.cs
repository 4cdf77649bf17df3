/*
 * Checks the combined bill print. One procedure call returns five tables in this order: client,
 * bill lines, ledger, holdings and notes. The report turns them into typed lists in a
 * ListContainer, masking the client's PAN and e-mail. It also adds the criteria, carrying a
 * holding end date read from a separate query. A second test shows that a client with no bill
 * lines makes the report throw rather than print an empty bill.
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
    public class ReportCombBillBLLTests
    {
        /// <summary>
        /// Column lists for the five procedure tables, in the order their answers are given.
        /// </summary>
        private const string Client = "NFIRMNUMBER,CCLIENTBOID,CCLIENTNAME,CBRANCHCODE,CBRANCHNAME,CCLIENTADDRESS1,CCLIENTADDRESS2,CCLIENTADDRESS3,CCLIENTCITYPIN,CCLIENTSTATECOUNTRY,CCLIENTPHONEFAXNO,CCLIENTPINCODE,CCUSTOMERCATEGORY,CDPSTATUSDESCRIPTION,CFAMILYNAME,CITPANNUMBER,CLDCLIENTCODE,CCUSTOMERSUBSTATUS,CCUSTOMERSTATUS,CCLIENTSHNAME,CCLIENTTHNAME,CCLIENTCITYSTATPIN,CEMAILADDRESS,CEMAILADDRESSBCC,CEMAILADDRESSCC,NOPENING";
        private const string BillFirst = "NFIRMNUMBER,CCLIENTBOID,CCLIENTNAME,CBRANCHNAME,CCLIENTPINCODE,CFEESDESCRIPTION,NBILLAMT,NORDER,CLDCLIENTCODE";
        private const string Ledger = "cAccountcode,CLEDGERDEBITCREDIT,CLEDGERNARRATION,DLEDGERDATE,NLEDGERCREDITAMT,NLEDGERDEBITAMT";
        private const string Hold = "CCLIENTBOID,CISIN,CPARTICULARS,DTRANDATE,NCHARGES,NCLRATE,NDEMAT,NFIRMNUMBER,NFLAG,NFREE,NPLEDGE,NREMAT,NTRANSNO";
        private const string Notes = "nFirmnumber,nCode,cNotes1,cNotes2,cNotes3,cNotes4,cNotes5,cNotes6";

        /// <summary>
        /// Print output for the global report window over one month of ledger dates.
        /// </summary>
        private static ServiceRequest PrintApril()
        {
            return Request(new GlobalBillSC { NFIRMNUMBER = 1, Formnm = WindowType.ReportGlobal.ToString(), REPORTOUTPUTTYPE = ReportOutputType.Print, CFINANCIALYEAR = "2026-2027", DLDSTARTDATE = new DateTime(2026, 4, 1), DLDENDDATE = new DateTime(2026, 4, 30) });
        }

        private static void AnswerHoldingDates()
        {
            // The holding-date query answers day/month/year strings, and the report is expected to
            // parse the second one into dToHoldingdate.
            OracleStandIn.Answer("select a.holdfromdate,b.holdtodate", Table("holdfromdate,holdtodate", Row("31/03/2026", "30/04/2026")));
        }

        [Fact]
        public void GetCombiedBillReportDataPrintGivesThePrintListsWithTheClientsPanAndMailMasked()
        {
            OracleStandIn.Reset();
            AnswerHoldingDates();
            OracleStandIn.Answer("sp_getclientholdingquery",
                Rows(Client, new { NFIRMNUMBER = 1, CCLIENTBOID = "1201090000000011", CCLIENTNAME = "ASHA RAO", CITPANNUMBER = "ABCDE1234F", CEMAILADDRESS = "asha.rao@mail.in" }),
                Rows(BillFirst, new { NFIRMNUMBER = 1, CCLIENTBOID = "1201090000000011", CFEESDESCRIPTION = "AMC", NBILLAMT = 300.0, NORDER = 1 }),
                Rows(Ledger, new { cAccountcode = "1201090000000011", NLEDGERDEBITAMT = 300.0 }),
                Rows(Hold, new { CCLIENTBOID = "1201090000000011", CISIN = "INE001A01036", NFREE = 10.0, NFLAG = 1 }),
                Rows(Notes, new { nFirmnumber = 1, nCode = 1, cNotes1 = "Pay by the due date" }));

            ListContainer vReply = Unpack<ListContainer>(new ReportCombBillBLL(User()).GetCombiedBillReportDataPrint(PrintApril()));

            ReportCombBillMainClientSC vClient = Assert.Single((List<ReportCombBillMainClientSC>)vReply[0]);
            // The PAN keeps its first two and last four characters: the ten characters become AB,
            // four stars and 234F.
            Assert.Equal("AB****234F", vClient.CITPANNUMBER);
            // The e-mail's local part keeps its first two letters and stars the other six; the
            // domain stays as it is.
            Assert.Equal("as******@mail.in", vClient.CEMAILADDRESS);
            Assert.Equal(300.0, Assert.Single((List<ReportCombBillFirstSC>)vReply[1]).NBILLAMT);
            Assert.Equal("INE001A01036", Assert.Single((List<ReportCombBillHoldTranSC>)vReply[3]).CISIN);
            // Slot six carries the criteria back, with the holding end date parsed from the
            // answered string.
            Assert.Equal(new DateTime(2026, 4, 30), ((GlobalBillSC)vReply[6]).dToHoldingdate);
            // The bind value vFromdate1 is the request's start date as day/month/year text, not
            // the from date the holding query answers.
            Assert.Equal("01/04/2026", Sent("select a.holdfromdate,b.holdtodate")["vFromdate1"]);
            Sent("sp_getclientholdingquery");
        }

        [Fact]
        public void GetCombiedBillReportDataPrintSaysSoWhenTheClientsHaveNoBillLines()
        {
            OracleStandIn.Reset();
            AnswerHoldingDates();
            OracleStandIn.Answer("sp_getclientholdingquery",
                Rows(Client, new { NFIRMNUMBER = 1, CCLIENTBOID = "1201090000000011", CCLIENTNAME = "ASHA RAO" }),
                Rows(BillFirst), Rows(Ledger), Rows(Hold), Rows(Notes));

            // Client rows alone are not enough: with no bill lines the report throws instead of
            // returning a reply.
            CustomException vError = Assert.Throws<CustomException>(() => new ReportCombBillBLL(User()).GetCombiedBillReportDataPrint(PrintApril()));

            Assert.Contains("No Bill data found", vError.Message);
        }
    }
}
