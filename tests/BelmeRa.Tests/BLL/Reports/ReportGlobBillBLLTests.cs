/*
 * Checks the global bill preview. PrintBill answers the closing-rate date query, the firm
 * parameter query and the eleven tables of the bill procedure, then runs the report and returns
 * the one client it builds. Each test supplies only the transaction table. The report nests each
 * client's fee lines and transaction lines under a GlobalBillMainSC and keeps a running quantity
 * over the transaction lines. It also adds the notes text and the criteria carrying the market
 * date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BelmeRa.Model;
using BelmeRa.Model.Reports;
using BLL.Reports;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Reports
{
    public class ReportGlobBillBLLTests
    {
        /// <summary>
        /// Column lists for the procedure's client, first-page and transaction tables.
        /// </summary>
        private const string Client = "CCLIENTBOID,NFIRMNUMBER,CCLIENTNAME,CBRANCHNAME,CBILLCLBOID,NBILLFIRMNUMBER,CDSTARTTRANSACTIONDATE,CDENDTRANSACTIONDATE,CHOLDCLBOID,NHOLDFIRMNUMBER,COMITBILL,CFAMILYNAME,CDPSTATUSDESCRIPTION,NPREVBAL,NPAYBAL,NOTHERBAL,NBILLTOTAMT,CFAMILYCODE,CBRANCHCODE,CEMAILADDRESS,CCLIENTADDRESS1,CCLIENTADDRESS2,CCLIENTADDRESS3,CCLIENTCITYPIN,CCLIENTSTATECOUNTRY,CCLIENTCITYSTATPIN,CCLIENTTELEPHONENO,CCLIENTFAXNO,CCLIENTPHONEFAXNO,CLDCLIENTCODE,CCLIENTSHNAME,CCLIENTTHNAME,CCUSTOMERSTATUS,CCUSTOMERSUBSTATUS,CDPSTATUSDESCRIPTION1,CGUARDIANNAME,CCUSTOMERCATEGORY,CCLIENTPOA,CEMAILADDRESSCC,CEMAILADDRESSBCC,cClientItPan,nserviceaccode,CSACDESC,CCLIENTCITY,CCLIENTPINCODE";
        private const string FirstPage = "CCLIENTBOID,NFIRMNUMBER,CBRANCHCODE,CCLIENTNAME,NFEESCODE,CFEESDESCRIPTION,NBILLVALUE,CBILLNUMBER,CDBILLDATE,DBILLDATE,CDSTARTTRANSACTIONDATE,CDENDTRANSACTIONDATE,CBRANCHNAME,CDPSTATUSDESCRIPTION,CFAMILYNAME,PSIGNEDQRCODE,CACKNOWLEDGEMENTNUMBER";

        private const string AllTran = "CCLIENTBOID,NFIRMNUMBER,CISINCODE,cTransactiontype,CDRCR,NQUANTITY,DTRANSACTIONDATE,CDTRANSACTIONDATE,NBILLNUMBER,NRATEAPPLIED,NMANUALRATE,NCDSLRATEAPPLICABLE,CISINSHORTNAME,CCDSLDESCRIPTION,NDRNNUMBER,NCDSLTRANSACTIONNO,NFEESCODE,CFEESDESCRIPTION,NFLAG,CTRANSACTIONTYPEDATA,MAINFLAG,CTRANSACTIONTYPE,CCOUNTERSETTLEMENTID,CTRANSACTIONBILLED,cfreeorder";

        [Fact]
        public void GetGlobBillReportDataPrintPutsEachClientsBillLinesUnderTheClient()
        {
            // An empty transaction table leaves this test to the client, fee and note tables.
            GlobalBillMainSC vClient = PrintBill(out ListContainer vReply, Table("CCLIENTBOID"));

            Assert.Equal("Asha Rao", vClient.CCLIENTNAME);
            // The client's total of 354 is expected both as a number and as text with two decimals
            // followed by Dr.
            Assert.Equal("354.00 Dr", vClient.CTOTAL);
            Assert.Equal(354.0, vClient.TOTAL);
            ReportGlobalBillFirstPageSC vFee = Assert.Single(vClient.ReportGlobalBillFirstPageSC);
            Assert.Equal(300.0, vFee.NBILLVALUE);
            Assert.Contains("Pay by the due date", (string)vReply[1]);
            // The market date is parsed from the closing-rate date the first query answers.
            Assert.Equal(new DateTime(2026, 4, 30), ((GlobalBillSC)vReply[5]).DMARKETDATE);
            // The bind value vTodate1 is the request's end date as day/month/year text.
            Assert.Equal("30/04/2026", Sent("from tblcdslmarketnew where dlastclrateon")["vTodate1"]);
            // Called only to require that the bill procedure ran; its parameters are not
            // inspected.
            Sent("sp_getdataforglobalbill");
        }

        // The bill's transaction lines carry a running quantity per client, security and type:
        // a credit adds to it and a debit takes from it.
        [Fact]
        public void GetGlobBillReportDataPrintRunsTheQuantityUpOnACreditAndDownOnADebit()
        {
            GlobalBillMainSC vClient = PrintBill(out ListContainer vReply,
                Rows(AllTran, new { CCLIENTBOID = "1201090000000011", NFIRMNUMBER = 1, CISINCODE = "INE002A01018", cTransactiontype = "ONMKT", CDRCR = "C", NQUANTITY = 100.0 },
                              new { CCLIENTBOID = "1201090000000011", NFIRMNUMBER = 1, CISINCODE = "INE002A01018", cTransactiontype = "ONMKT", CDRCR = "D", NQUANTITY = 30.0 }));

            // Same client, security and type: the credit of 100 sets the running quantity to 100,
            // and the debit of 30 brings it down to 70.
            Assert.Equal(new[] { 100.0, 70.0 }, vClient.ReportALLTranscationSC.Select(t => t.TOTALQty));
        }

        private static GlobalBillMainSC PrintBill(out ListContainer vReply, System.Data.DataTable vAllTran)
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("from tblcdslmarketnew where dlastclrateon", Table("cclosingratedate", Row("30/04/2026")));
            OracleStandIn.Answer("select TBLCDSLPARAMETER.cgetlastclrate", Table("cgetlastclrate,CGETFACEVALUE,CPRINTTRNNOINBILL,nserviceaccode,ccombineinvoice,cinvoiceprefix", Row("Y", "N", "N", 998599, "N", "DP")));
            // Tables in order: client, fee lines, transactions, four empty client tables, the
            // notes, two empty firm tables and a final empty client table. The tests rely on this
            // order.
            OracleStandIn.Answer("sp_getdataforglobalbill",
                Rows(Client, new { CCLIENTBOID = "1201090000000011", NFIRMNUMBER = 1, CCLIENTNAME = "Asha Rao", CBILLCLBOID = "1201090000000011", NBILLTOTAMT = 354.0, NOTHERBAL = 354.0, cClientItPan = "ABCDE1234F" }),
                Rows(FirstPage, new { CCLIENTBOID = "1201090000000011", NFIRMNUMBER = 1, NFEESCODE = 1, CFEESDESCRIPTION = "AMC", NBILLVALUE = 300.0, CBILLNUMBER = "5120" }),
                vAllTran, Table("CCLIENTBOID"), Table("CCLIENTBOID"), Table("CCLIENTBOID"), Table("CCLIENTBOID"),
                Table("NFIRMNUMBER,NCODE,CNOTES1", Row(1, 1, "Pay by the due date")), Table("NFIRMNUMBER"), Table("NFIRMNUMBER"), Table("CCLIENTBOID"));
            // Preview output for the GlobalBill window over one month.
            GlobalBillSC vBill = new GlobalBillSC { NFIRMNUMBER = 1, Formnm = WindowType.GlobalBill.ToString(), CurrWindowType = WindowType.GlobalBill, REPORTOUTPUTTYPE = ReportOutputType.Preview, FinancialYear = "2026-2027", DLDSTARTDATE = new DateTime(2026, 4, 1), DLDENDDATE = new DateTime(2026, 4, 30) };

            vReply = Unpack<ListContainer>(new ReportGlobBillBLL(User()).GetGlobBillReportDataPrint(Request(vBill)));
            // Exactly one client is expected; the container is handed back through vReply for the
            // slot checks.
            return Assert.Single((List<GlobalBillMainSC>)vReply[0]);
        }
    }
}
