/*
 * Checks the holding report for one client across its output types. AnswerHolding sets up the firm
 * parameters and the five procedure tables, and each test reads a different shape of result.
 * Screen output gives report lines plus the notes text. Print and e-mail output give four typed
 * lists. Preview gives a DataSet whose holding rows are related to their address, ledger and note
 * rows. The address query sent differs by output type, and a user-defined selection with no
 * clients is refused before any query.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BelmeRa.Model;
using BelmeRa.Model.Reports;
using BLL.Reports;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Reports
{
    public class ReportHoldingBLLTests
    {
        /// <summary>
        /// Column list shared by the address and holding tables, which both answer with the same
        /// client row.
        /// </summary>
        private const string Holding = "CCLIENTBOID,NFIRMNUMBER,CCLIENTNAME,CBRANCHNAME,CFAMILYCODE,CBRANCHCODE,CFAMILYNAME,CCLIENTADDRESS1,CCLIENTADDRESS2,CCLIENTADDRESS3,CCLIENTCITYPIN,CCLIENTSTATECOUNTRY,CCLIENTSTATECOUNTRYPIN,CCLIENTPHONEFAXNO,CLDCLIENTCODE,CCLIENTSHNAME,CCLIENTTHNAME,CCUSTOMERSTATUS,CCUSTOMERSUBSTATUS,CDPSTATUSDESCRIPTION,NBAL,CCLIENTPOA,CGUARDIANNAME,CCUSTOMERCATEGORY,CEMAILADDRESS,CEMAILADDRESSCC,CEMAILADDRESSBCC,CISINCODE,CISINSHORTNAME,CSETTLEMENTID,CHOLDINGTYPEDESCRIPTION,NHOLDINGQTY,NRATE,NAMT,NHOLDINGTYPE,DHOLDINGDATE,CITPANNUMBER,CFEESMAINCODE";
        private const string Client = "1201090000000011";

        /// <summary>
        /// The firm's parameters and the holding procedure's five results: the client's address, its
        /// holding, its ledger balance, the firm's report note and the client list.
        /// </summary>
        private static void AnswerHolding()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("select TBLCDSLPARAMETER.cgetlastclrate", Table("cgetlastclrate,CGETFACEVALUE,Cshowpledgeeholding", Row("Y", "N", "N")));
            // The amount 2505 is answered as is and matches 10 units at 250.5; the tests only
            // check that it passes through.
            var vClient = new { CCLIENTBOID = Client, NFIRMNUMBER = 1, CCLIENTNAME = "Asha Rao", CCLIENTPHONEFAXNO = "Tel No. 9820012345", CISINCODE = "INE001A01036", NHOLDINGQTY = 10.0, NRATE = 250.5, NAMT = 2505.0, DHOLDINGDATE = new DateTime(2026, 4, 30) };
            OracleStandIn.Answer("sp_getclientholdingquery",
                Rows(Holding, vClient),
                Rows(Holding, vClient),
                Table("NFIRMNUMBER,CACCOUNTCODE,NBAL,CCLIENTPOA", Row(1, Client, 1500.0, "N")),
                Rows("NFIRMNUMBER,NCODE,CNOTES1,CNOTES2,CNOTES3,CNOTES4,CNOTES5,CNOTES6", new { NFIRMNUMBER = 1, NCODE = 1, CNOTES1 = "Holdings as per depository records" }),
                Table("NFIRMNUMBER"));
        }

        private static HoldingSC Criteria(ReportOutputType vOutput)
        {
            // The holding date and market date are the same day; only the output type varies
            // between tests.
            return new HoldingSC { NFIRMNUMBER = 1, cHoldnm = "HoldingNew", FinancialYear = "2026-2027", DFROMDATE = new DateTime(2026, 4, 30), DMARKETDATE = new DateTime(2026, 4, 30), REPORTOUTPUTTYPE = vOutput };
        }

        [Fact]
        public void GetHoldingReportDataPrintShowsTheHoldingWithItsValueAndTheMaskedContact()
        {
            AnswerHolding();

            ListContainer vReply = Unpack<ListContainer>(new ReportHoldingBLL(User()).GetHoldingReportDataPrint(Request(Criteria(ReportOutputType.Screen))));

            ReportHoldingSC vLine = Assert.Single((List<ReportHoldingSC>)vReply[0]);
            Assert.Equal(2505.0, vLine.NAMT);
            // The phone keeps its Tel No. prefix and its last four digits, with the digits in
            // between starred.
            Assert.Equal("Tel No.******2345", vLine.CCLIENTPHONEFAXNO);
            // The financial year comes from the criteria, not from the answered row.
            Assert.Equal("2026-2027", vLine.CFINANCIALYEAR);
            Assert.Contains("Holdings as per depository records", (string)vReply[1]);
            // The firm number is sent as the bound parameter infirmnumber.
            Assert.Equal(1, Convert.ToInt32(Sent("sp_getclientholdingquery")["infirmnumber"]));
        }

        /// <summary>
        /// Print output reads the clients' own addresses, e-mail output the blank address row.
        /// </summary>
        [Theory]
        [InlineData(ReportOutputType.Print, "TBLCDSLCLMAST.cclientboid as cclientboid")]
        [InlineData(ReportOutputType.Email, "select -1 as nfirmnumber")]
        public void GetHoldingReportDataPrintGivesPrintAndEmailTheAddressHoldingLedgerAndNotes(ReportOutputType vOutput, string vAddressQuery)
        {
            AnswerHolding();

            ListContainer vReply = Unpack<ListContainer>(new ReportHoldingBLL(User()).GetHoldingReportDataPrint(Request(Criteria(vOutput))));

            // Print and e-mail output put the address, holding, ledger and note lists in slots
            // zero to three, and the phone is masked here too.
            Assert.Equal("Tel No.******2345", Assert.Single((List<vwRptClientAddrSC>)vReply[0]).cClientPhoneFaxno);
            Assert.Equal(2505.0, Assert.Single((List<vwRptClHoldingReportSC>)vReply[1]).nAmt);
            Assert.Equal(1500.0, Assert.Single((List<vwRptBoHoldLedgerSC>)vReply[2]).nBal);
            Assert.Equal("Holdings as per depository records", Assert.Single((List<vwRptReportNoteSC>)vReply[3]).cNotes1);
            // Only the address SQL sent tells print from e-mail here; the answered rows are the
            // same for both.
            Assert.Contains(vAddressQuery, Convert.ToString(Sent("sp_getclientholdingquery")["icclientaddr"]));
        }

        [Fact]
        public void GetHoldingReportDataPreviewRelatesTheHoldingToItsAddressLedgerAndNote()
        {
            AnswerHolding();

            // Preview returns a DataSet directly, with no ServiceResponse to unpack.
            DataSet vData = new ReportHoldingBLL(User()).GetHoldingReportDataPreview(Criteria(ReportOutputType.Preview));

            DataRow vHolding = vData.Tables["TblClientHolding"].Rows[0];
            // Each relation must hold exactly one child row for the client's holding row.
            Assert.Equal("Asha Rao", vHolding.GetChildRows("clientdetails_clientAddress").Single()["CCLIENTNAME"]);
            Assert.Equal(1500.0, vHolding.GetChildRows("clientdetails_ClientLedger").Single()["NBAL"]);
            Assert.Equal("Holdings as per depository records", vHolding.GetChildRows("clientdetails_ReportNote").Single()["CNOTES1"]);
            // Preview sends the same blank-address query as e-mail.
            Assert.Contains("select -1 as nfirmnumber", Convert.ToString(Sent("sp_getclientholdingquery")["icclientaddr"]));
        }

        [Fact]
        public void GetHoldingReportDataPrintAsksForTheClientsOfAUserDefinedSelection()
        {
            OracleStandIn.Reset();

            // UDS is on, but the client list is only whitespace.
            CustomException vError = Assert.Throws<CustomException>(() => new ReportHoldingBLL(User()).GetHoldingReportDataPrint(Request(new HoldingSC { NFIRMNUMBER = 1, UDS = true, UDSClients = " " })));

            Assert.Contains("Please select uds client list", vError.Message);
            // The log stays empty, so the check runs before any database call.
            Assert.Empty(OracleStandIn.Log);
        }
    }
}
