using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.MISReports;
using BLL.MISReports;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.MISReports
{
    /// <summary>The MIS reports on client accounts: PAN use, holders, missing details, modifications, openings and exceptions.</summary>
    public class ClientReportsTests
    {
        [Fact]
        public void AccountOpeningStatusListsPansOfTheHolderWithTheSessionUsersBranchRights()
        {
            // Each test starts with Reset so the answers and logged commands it checks belong to
            // this test alone.
            OracleStandIn.Reset();
            // The answer is registered under the third-holder table, so the report only gets this
            // row if Holder = "Third Holder" leads it to query TBLCDSLCUSTSTHOLDER.
            OracleStandIn.Answer("TBLCDSLCUSTSTHOLDER", Table("CCLIENTBOID,CCLIENTNAME,CITPANNUMBER,NTOTALRECORDS",
                Row("1201090000000011", "  ASHA RAO  ", "ABCDE1234F", 3m)));

            // BranchUser supplies the signed-in user whose name, branch rights and financial year
            // the report must use; UserName "OTHER" and year "2001-2002" are deliberately
            // different so a leak from the filter would fail the test.
            ListContainer vReply = Unpack<ListContainer>(new AccountOpeningStatusBLL(BranchUser()).GetClientPanStatus(
                new AccountOpeningStatusParam { NFIRMNUMBER = 7, Holder = "Third Holder", UserName = "OTHER", CFINANCIALYEAR = "2001-2002" }));

            AccountOpeningStatusSC vRow = Assert.Single((List<AccountOpeningStatusSC>)vReply[0]);
            // The padded name "  ASHA RAO  " must come back trimmed.
            Assert.Equal("ASHA RAO", vRow.CCLIENTNAME);
            // NTOTALRECORDS from the answer is mapped to NTOTNO, so 3m arrives as 3.
            Assert.Equal(3, vRow.NTOTNO);
            LoggedCommand vSent = Sent("TBLCDSLCUSTSTHOLDER");
            // The firm number is written into the SQL text as a literal, not bound.
            Assert.Contains("TBLCDSLCUSTSTHOLDER.nfirmnumber = 7", vSent.CommandText);
            // Branch flag, year and user come from the signed-in user, not from the filter.
            Assert.Equal("DPUSER", vSent["pUserName"]);
            Assert.Equal("2026-2027", vSent["pFinancialYear"]);
        }

        [Fact]
        public void ActiveInactiveIsinHolderReadsTheHoldingValueAndLedgerBalance()
        {
            OracleStandIn.Reset();
            // NAMT holds the ISIN holding value, and NLEDGERBALAMT is negative to show a debit
            // passes through unchanged.
            OracleStandIn.Answer("Tbltblactinact", Table("CCLIENTBOID,CCLIENTNAME,CBRANCHCODE,CISINCODE,CISINSHORTNAME,CDPSTATUSDESCRIPTION,NAMT,NLEDGERBALAMT",
                Row("1201090000000011", "ASHA RAO", "MUM", "INE001A01036", "ACME LTD", "Active", 1500.5, -200.0)));

            ListContainer vReply = Unpack<ListContainer>(new ActiveInactiveISINHolderBLL(User()).GetActiveInactiveISINData(
                new ActiveInactiveISINHolderReportSC { NFIRMNUMBER = 7, DDATE = new DateTime(2026, 3, 31) }));

            ActiveInactiveISINHolderReportSC vRow = Assert.Single((List<ActiveInactiveISINHolderReportSC>)vReply[0]);
            // NAMT maps to NISINVALUE, so 1500.5 appears there.
            Assert.Equal(1500.5, vRow.NISINVALUE);
            Assert.Equal(-200.0, vRow.NLEDGERBALAMT);
            string vText = Sent("Tbltblactinact").CommandText;
            Assert.Contains("h.Nfirmnumber = 7", vText);
            // DDATE is written into the SQL text in dd/MM/yyyy form, so 31 March 2026 appears as
            // 31/03/2026.
            Assert.Contains("31/03/2026", vText);
        }

        [Fact]
        public void BlngReportListsTheMissingDetailsOfAccountsOpenedInThePeriod()
        {
            OracleStandIn.Reset();
            // The Y/N flags mark which detail is missing for each holder; here PAN and mobile are
            // marked missing.
            OracleStandIn.Answer("tblcdslmissingdet", Table("CCLIENTBOID,CCLIENTNAME,NHOLDER,CMISSINGNAME,CMISSINGADDRESS,CMISSINGPAN,CMISSINGMOBILE,CMISSINGEMAIL,CMISSINGINCOMERANGE,DUPDATEDON,CBRANCHCODE,CFAMILYCODE,CLDCLIENTCODE",
                Row("1201090000000011", "ASHA RAO", 2m, "N", "N", "Y", "Y", "N", "N", new DateTime(2026, 5, 2), "MUM", "F1", "LD11")));

            // This report takes the firm number and the period as plain arguments, with the dates
            // already as dd/MM/yyyy strings.
            ListContainer vReply = Unpack<ListContainer>(new BLNGReportBLL(User()).GetDataForBLNG(7, "01/04/2026", "31/03/2027"));

            BLNGReportSC vRow = Assert.Single((List<BLNGReportSC>)vReply[0]);
            // NHOLDER arrives as decimal 2m and must map to 2.0.
            Assert.Equal(2.0, vRow.NHOLDER);
            Assert.Equal("Y", vRow.CMISSINGPAN);
            Assert.Equal(new DateTime(2026, 5, 2), vRow.DUPDATEDON);
            LoggedCommand vSent = Sent("tblcdslmissingdet");
            // The two date strings are bound as cAcfromdate and cActodate exactly as given, not
            // written into the text.
            Assert.Equal("01/04/2026", vSent["cAcfromdate"]);
            Assert.Equal("31/03/2027", vSent["cActodate"]);
        }

        [Fact]
        public void BuyerDetailsLogListsTheOffMarketBuyersOfTheClient()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("tblcdsloffmktbuyers", Table("NFIRMNUMBER,CCLIENTBOID,CCLIENTNAME,CBUYERBOID,CBUYERBOTYPE,CBUYERPANEXMPTIONFLAG,CBUYERPAN,CUPLOADSTATUS",
                Row(7m, "1201090000000011", "ASHA RAO", "1201090000000099", "I", "N", "PQRST6789K", "S")));

            // Takes the firm number and the client BO ID as plain arguments.
            ListContainer vReply = Unpack<ListContainer>(new BuyerDetailsLogBLL(User()).GetOffmktBuyersRegData(7, "1201090000000011"));

            BuyerDetailsLogSC vRow = Assert.Single((List<BuyerDetailsLogSC>)vReply[0]);
            Assert.Equal("1201090000000099", vRow.CBUYERBOID);
            Assert.Equal("PQRST6789K", vRow.CBUYERPAN);
            // The client BO ID must appear in the SQL text as a literal filter.
            Assert.Contains("1201090000000011", Sent("tblcdsloffmktbuyers").CommandText);
        }

        [Fact]
        public void ClientModifyReportGivesTheOfflineChangesUnlessOnlineIsAsked()
        {
            OracleStandIn.Reset();
            // Rows fills only the columns named in the anonymous object; the others are left
            // without a value.
            OracleStandIn.Answer("TBLCDSLCLUPDATECOLS", Rows("NEDITTRANNUMBER,CCLIENTBOID,CCLIENTNAME,DUPDATEDON,CCAPTION,CCOLUMNVALUE,COLDVALUE,NBATCHNO,CSTATUSFLAG,CMAKER,CCHECKER,CLDCLIENTCODE,CITPANNUMBER,DACCOUNTOPENINGDATE,CBRANCHCODE,CBRANCHNAME,CFAMILYCODE,CFAMILYNAME,DDOB,DUPLOADEDON",
                new { NEDITTRANNUMBER = 55m, CCLIENTBOID = "1201090000000011", CCAPTION = "Mobile", CCOLUMNVALUE = "9820000001", COLDVALUE = "9820000000", DUPLOADEDON = new DateTime(2026, 6, 1) }));

            ListContainer vReply = Unpack<ListContainer>(new ClientModifyReportBLL(User()).GetDataForModifyClient(
                new ClientModifyReportParam { NFIRMNUMBER = 7, IsOnlineModify = "N" }));

            ClientModifyReportDetailsSC vRow = Assert.Single((List<ClientModifyReportDetailsSC>)vReply[0]);
            // NEDITTRANNUMBER comes as decimal 55m and must map to a long.
            Assert.Equal(55L, vRow.NEDITTRANNUMBER);
            Assert.Equal("9820000000", vRow.COLDVALUE);
            // DUPLOADEDON is a DateTime in the answer but a dd/MM/yyyy string in the row, so 1
            // June 2026 becomes "01/06/2026".
            Assert.Equal("01/06/2026", vRow.DUPLOADEDON);
            Assert.Contains("TBLCDSLCLUPDATECOLS.nfirmnumber = 7", Sent("TBLCDSLCLUPDATECOLS").CommandText);
        }

        [Fact]
        public void ClientOpenCloseGivesTheBranchCountsOfThePeriod()
        {
            OracleStandIn.Reset();
            // NCLOSED is null in the answer to check that a missing count stays missing.
            OracleStandIn.Answer("clexistingaccounts", Table("CBRANCHCODE,CBRANCHNAME,NBEGINNING,NOPENED,NCLOSED,NTOTAL,NHOLDINGVALUE",
                Row("MUM", "Mumbai", 100m, 12m, null, 112m, 250000.0)));

            ListContainer vReply = Unpack<ListContainer>(new ClientOpenCloseBLL(User()).GetClientOpenClose(
                new ClientStatusOpenCloseParam { NFIRMNUMBER = 7, DFROMDATE = new DateTime(2026, 4, 1), DTODATE = new DateTime(2026, 4, 30) }));

            ClientStatusOpenCloseSC vRow = Assert.Single((List<ClientStatusOpenCloseSC>)vReply[0]);
            // Column names differ from the row's: NBEGINNING to NBEGIN, NOPENED to NOPENING,
            // NCLOSED to NCLOSING, NTOTAL to NASONQTY.
            Assert.Equal(100, vRow.NBEGIN);
            Assert.Equal(12, vRow.NOPENING);
            // A null closing count must map to null, not to 0.
            Assert.Null(vRow.NCLOSING);
            Assert.Equal(112, vRow.NASONQTY);
            string vText = Sent("clexistingaccounts").CommandText;
            // The exact spacing "nfirmnumber= 7" is what the report writes for this query.
            Assert.Contains("nfirmnumber= 7", vText);
            Assert.Contains("01/04/2026", vText);
        }

        [Fact]
        public void ExceptionReportReadsTheAddressLayoutWhenAddressesAreAsked()
        {
            OracleStandIn.Reset();
            // The answer uses CLIENTNAME rather than CCLIENTNAME and includes the address columns
            // that IsClientAddress asks for.
            OracleStandIn.Answer("clientbranch", Rows("CCLIENTBOID,CLIENTNAME,CBRANCHCODE,CBRANCHNAME,CFAMILYCODE,CFAMILYNAME,CSUBFAMILYCODE,CSUBFAMILYNAME,CGROUPCODE,CDPSTATUSDESCRIPTION,NEXTRADETAILS,CCLIENTADDRESS1,CCLIENTADDRESS2,CCLIENTADDRESS3,CCLIENTCITY,CCLIENTSTATE,CCLIENTCOUNTRY,CCLIENTPINCODE,CCLIENTTELEPHONENO,CCLIENTFAXNO,CEMAILADDRESS,CITPANNUMBER,CLDCLIENTCODE,DTRANSACTIONDATE,DACCOUNTOPENINGDATE",
                new { CCLIENTBOID = "1201090000000011", CLIENTNAME = "ASHA RAO", CCLIENTCITY = "PUNE", DACCOUNTOPENINGDATE = new DateTime(2020, 1, 15) }));

            ListContainer vReply = Unpack<ListContainer>(new ExceptionReportBLL(User()).GetDataForExceptionalreport(
                new ExceptionalReportParamSC { NFIRMNUMBER = 7, IsClientAddress = true }));

            ExceptionalReportSC vRow = Assert.Single((List<ExceptionalReportSC>)vReply[0]);
            Assert.Equal("PUNE", vRow.CCLIENTCITY);
            // DACCOUNTOPENINGDATE is read into DACOPENDATE.
            Assert.Equal(new DateTime(2020, 1, 15), vRow.DACOPENDATE);
            // The firm filter is on the branch master table, though the answer is found by the
            // word "clientbranch".
            Assert.Contains("tblcdslbrmast.nfirmnumber = 7", Sent("clientbranch").CommandText);
        }

        [Fact]
        public void ExceptionReportValuesTheHoldingAgainstTheLedgerOnTheToDateOnly()
        {
            OracleStandIn.Reset();
            // No answer is registered for the holding table, and the result is not unpacked; the
            // test looks only at the SQL the report builds.
            OracleStandIn.Answer("clientbranch", Rows("CCLIENTBOID,CLIENTNAME,CBRANCHCODE,CBRANCHNAME,CFAMILYCODE,CFAMILYNAME,CSUBFAMILYCODE,CSUBFAMILYNAME,CGROUPCODE,CDPSTATUSDESCRIPTION,NEXTRADETAILS,CLDCLIENTCODE,DACCOUNTOPENINGDATE",
                new { CCLIENTBOID = "1201090000000011", CLIENTNAME = "ASHA RAO", NEXTRADETAILS = 900.0, DACCOUNTOPENINGDATE = new DateTime(2020, 1, 15) }));

            // This coption text selects the comparison of holding value against ledger
            // outstanding.
            new ExceptionReportBLL(User()).GetDataForExceptionalreport(new ExceptionalReportParamSC { NFIRMNUMBER = 7, coption = "Holding Value Less than Ledger Outstanding Greater than",
                DFROMDATE = new DateTime(2026, 4, 1), DTODATE = new DateTime(2026, 4, 30), dAcopendate = new DateTime(2026, 4, 30) });

            string vText = Sent("TBLCDSLBOHOLDINGNEW").CommandText;
            // The holding date must be an equality on 30/04/2026, and no range from the from-date
            // may be built.
            Assert.Contains("TBLCDSLBOHOLDINGNEW.dHoldingdate = to_date('30/04/2026'", vText);
            Assert.DoesNotContain("dHoldingdate >= to_date('01/04/2026'", vText);
        }
    }
}
