using System;
using System.Collections.Generic;
using System.Linq;
using BelmeRa.Model;
using BelmeRa.Model.MISReports;
using BelmeRa.Model.Reports;
using BLL.MISReports;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.MISReports
{
    /// <summary>
    /// The MIS registers of physical requests, couriers and pledges, and the paths every MIS report
    /// shares: no rows, and an error of the database.
    /// </summary>
    public class RegisterReportsTests
    {
        /// <summary>
        /// Pledge register columns shared by the filled and the empty pledge register tests. The
        /// empty case still needs the full column shape, with zero rows under it.
        /// </summary>
        private const string PledgeColumns = "DINWARDDATE,NPLEDGESEQUENCENO,CISINCODE,CISINSHORTNAME,CPLEDGORBOID,CCLIENTNAME,CPLEDGEEBOID,CPLEDGEENAME,DPLEDGEEXPDATE,CPLEDGECODE,CPLEDGESUBCODE,CCDSLPLEDGECODE,CCDSLPLEDGESUBCODE,CPLEDGEDESC,NPLEDGEQTY";

        [Fact]
        public void DematRegisterListsTheRequestsOfTheSessionUsersBranches()
        {
            // Reset comes first so canned answers and logged commands from another test cannot
            // leak into this one.
            OracleStandIn.Reset();
            // The column list declares every field the register reads. The anonymous object fills
            // only the fields this test checks: 100 requested, 80 accepted, 20 pending.
            OracleStandIn.Answer("tblphysh as", Rows("NFIRMNUMBER,CDRFNUMBER,NDEMATREQUESTNUMBER,NDEMATREQQTY,NDEMATACCEPTEDQTY,NPENDQTY,NDEMATREJECTEDQTY,DDRNSETUPDATE,DCLOSEDATE,DDATEOFRECEIPT,CCLIENTBOID,CCLIENTNAME,CISINCODE,CISINSHORTNAME,CREJECTIONREASON,CCLIENTSTATUS,CALLQTYFLAG,CMAKER,CCHECKER,NRTAID,CRTAFIRSTNAME",
                new { CDRFNUMBER = "DRF-1", NDEMATREQUESTNUMBER = 501m, NDEMATREQQTY = 100.0, NDEMATACCEPTEDQTY = 80.0, NPENDQTY = 20.0, CRTAFIRSTNAME = "LINK INTIME" }));

            // UserName is set to "OTHER" on purpose. The query's operator must come from the
            // session user and not from this parameter.
            ListContainer vReply = Unpack<ListContainer>(new DematRegisterBLL(BranchUser()).GetDataForDematReg(new ReportDematRegParamSC
            {
                NFIRMNUMBER = 7, CWINTYPE = "DEMAT", UserName = "OTHER", DFROMDATE = new DateTime(2026, 4, 1), DTODATE = new DateTime(2026, 4, 30)
            }));

            // The first entry of the unpacked reply is the list of register rows, and exactly one
            // is expected.
            ReportDematRegisterSC vRow = Assert.Single((List<ReportDematRegisterSC>)vReply[0]);
            // The request number arrives as an Oracle decimal (501m) and must come out of the
            // mapping as a plain integer 501.
            Assert.Equal(501, vRow.NDEMATREQUESTNUMBER);
            Assert.Equal(20.0, vRow.NPENDQTY);
            string vText = Sent("tblphysh as").CommandText;
            Assert.Contains("TBLCDSLPHYSICALTODEMAT.nfirmnumber = 7", vText);
            // No financial year is passed in the parameters, so this year filter can only come
            // from the session user.
            Assert.Contains("tblCdslInetuser.cfinancialyear='2026-2027'", vText);
            // The operator filter shows the session user's name (DPUSER), not the "OTHER" given in
            // the parameters.
            Assert.Contains("cOperator='DPUSER'", vText);
        }

        [Fact]
        public void DematAgeingListsTheClosedRequestsUpToTheDate()
        {
            OracleStandIn.Reset();
            // Only a closed request is answered, to match the "Closed" status asked for below.
            OracleStandIn.Answer("TBLCDSLPHYSICALTODEMAT", Rows("CCLIENTBOID,CCLIENTNAME,CDEMATPENDINGSTATUS,CDRFNUMBER,CRTAFIRSTNAME,DCLOSEDATE,DDRNSETUPDATE,NDEMATREQUESTNUMBER,NRTAID,CSTATUS",
                new { CDRFNUMBER = "DRF-2", DCLOSEDATE = new DateTime(2026, 4, 20), NDEMATREQUESTNUMBER = 502m, CSTATUS = "Closed" }));

            // A non-branch session user is enough here; the firm number still has to reach the
            // query text.
            ListContainer vReply = Unpack<ListContainer>(new ReportDematAgeingBLL(User()).GetDataForMainDematList(
                new ReportDematAgeingParamSC { NFIRMNUMBER = 7, cStatus = "Closed", DFROMDATE = new DateTime(2026, 4, 30) }));

            ReportDematAgeingSC vRow = Assert.Single((List<ReportDematAgeingSC>)vReply[0]);
            Assert.Equal(new DateTime(2026, 4, 20), vRow.DCLOSEDATE);
            Assert.Equal(502, vRow.NDEMATREQUESTNUMBER);
            Assert.Contains("TBLCDSLPHYSICALTODEMAT.nfirmnumber = 7", Sent("TBLCDSLPHYSICALTODEMAT").CommandText);
        }

        [Fact]
        public void AgeingAnalysisReadsTheRematRequestsForTheRematWindow()
        {
            OracleStandIn.Reset();
            // The remat table has the same column names as the demat tables: DRF, DRN and DEMAT
            // quantities.
            OracleStandIn.Answer("TBLCDSLREMAT", Rows("CDRFNUMBER,NDRNNUMBER,CCLIENTBOID,CCLIENTNAME,DDRNSETUPDATE,DCLOSEDATE,CSTATUS,NPENDDAYS,CISINCODE,CISINSHORTNAME,NRTAID,CRTAFIRSTNAME,CQTYMODE,NDEMATREQQTY,NDEMATACCEPTEDQTY,NDEMATREJECTEDQTY,CREJECTIONREASON,NNOOFCERTIFICATES,CMAKER,CCHECKER",
                new { CDRFNUMBER = "RRF-3", NDRNNUMBER = 703m, CSTATUS = "Setup", NPENDDAYS = 12m, NDEMATREQQTY = 50.0 }));

            ListContainer vReply = Unpack<ListContainer>(new ReportAgeingAnalysisBLL(BranchUser()).GetDataForAgeingAnalysisList(
                new ReportAgeingAnalysisParamSC { NFIRMNUMBER = 7, cStatus = "Pending", DFROMDATE = new DateTime(2026, 4, 30) }, WindowType.AgeingDetailsRemat));

            // The row is read as a remat row, so the DRF, DRN and DEMAT columns must land in the
            // RRF, RRN and REMAT properties. For example, NDRNNUMBER 703m becomes NRRNNUMBER 703L.
            ReportRematAgeingSC vRow = Assert.Single((List<ReportRematAgeingSC>)vReply[0]);
            Assert.Equal("RRF-3", vRow.CRRFNUMBER);
            Assert.Equal(703L, vRow.NRRNNUMBER);
            Assert.Equal(50.0, vRow.NREMATREQQTY);
            Assert.Contains("cOperator='DPUSER'", Sent("TBLCDSLREMAT").CommandText);

            // A pending-days filter keeps the requests pending at least that many days.
            new ReportAgeingAnalysisBLL(User()).GetDataForAgeingAnalysisList(
                new ReportAgeingAnalysisParamSC { NFIRMNUMBER = 7, cStatus = "Pending", nPendingdays = 30, DFROMDATE = new DateTime(2026, 4, 30) }, WindowType.AgeingDetailsRemat);
            // Log.Last() picks the second, filtered call rather than the first. Thirty pending
            // days counted back from a month-end from-date puts the entry-date bound on the last
            // day of the month before.
            Assert.Contains("TBLCDSLREMAT.dentrydate <=  TO_DATE('31/03/2026','DD/MM/YYYY')", OracleStandIn.Log.Last().CommandText);
        }

        [Fact]
        public void AgeingAnalysisJoinsEachDestatRequestToItsOwnLines()
        {
            OracleStandIn.Reset();
            // The destat header table is answered. The assertion below looks only at how the query
            // joins it to its detail lines.
            OracleStandIn.Answer("TBLCDSLPHYSICALTODESTAT", Rows("CDRFNUMBER,NDRNNUMBER,CCLIENTBOID,CCLIENTNAME,DDRNSETUPDATE,DCLOSEDATE,CSTATUS,NPENDDAYS,CISINCODE,CISINSHORTNAME,NRTAID,CRTAFIRSTNAME,CQTYMODE,NDEMATREQQTY,NDEMATACCEPTEDQTY,NDEMATREJECTEDQTY,CREJECTIONREASON,NNOOFCERTIFICATES,CMAKER,CCHECKER",
                new { CDRFNUMBER = "DRF-9", NDRNNUMBER = 901m, CSTATUS = "Setup", NDEMATREQQTY = 20.0 }));

            new ReportAgeingAnalysisBLL(User()).GetDataForAgeingAnalysisList(
                new ReportAgeingAnalysisParamSC { NFIRMNUMBER = 7, cStatus = "Pending", DFROMDATE = new DateTime(2026, 4, 30) }, WindowType.AgeingDetailsDestat);

            // The join on the DRF number keeps each destat request matched to its own lines and
            // not to another request's.
            Assert.Contains("TBLCDSLPHYSICALTODESTAT.cdrfnumber = TBLCDSLPHYSICALTODESTATDET.cdrfnumber", Sent("TBLCDSLPHYSICALTODESTAT").CommandText);
        }

        [Fact]
        public void CourierReportListsTheDispatchedRequests()
        {
            OracleStandIn.Reset();
            // Table and Row take positional values in column order, unlike the anonymous objects
            // used in other tests.
            OracleStandIn.Answer("TBLCDSLPHYSHARE", Table("DENTRYDATE,DDISPATCHDATE,CDRFNUMBER,NDRNNUMBER,CCOURIERCODE,CINTERNALDOCUMENTID,CCOURIERNAME,CCLIENTBOID,CCLIENTNAME",
                Row(new DateTime(2026, 4, 2), new DateTime(2026, 4, 3), "DRF-1", 501m, "BD", "DOC-7", "Blue Dart", "1201090000000011", "ASHA RAO")));

            ListContainer vReply = Unpack<ListContainer>(new ReportCourierBLL(User()).GetDataForCourierReport(
                new ReportCourierParamSC { NFIRMNUMBER = 7, DFROMDATE = new DateTime(2026, 4, 1), DTODATE = new DateTime(2026, 4, 30) }));

            ReportCourierSC vRow = Assert.Single((List<ReportCourierSC>)vReply[0]);
            Assert.Equal("Blue Dart", vRow.CCOURIERNAME);
            Assert.Equal(new DateTime(2026, 4, 3), vRow.DDISPATCHDATE);
            // The to-date is written into the SQL text as DD/MM/YYYY.
            Assert.Contains("30/04/2026", Sent("TBLCDSLPHYSHARE").CommandText);
        }

        [Fact]
        public void CourierDocumentDetailsListTheDocumentsOfTheCourier()
        {
            OracleStandIn.Reset();
            // The "O" in/out flag and the POD status are filled so the mapped row can be told
            // apart from defaults.
            OracleStandIn.Answer("TBLCDSLCOURIERDOC", Rows("NFIRMNUMBER,NLOTNO,NSUBTRANSACTION,DENTRYDATE,CCOURIERCODE,CCOURIERNAME,CTYPE,CTYPEID,NDOCUMENTCODE,CDOCUMENTDESC,CSEARCHKEY,CREMARK,CPODCODE,DPODDATE,NPODSTATUS,CPODSTATUSDESC,CPODSTATUSREMARK,DPODSTATUSDATE,COPERATOR,DMODIFYDATE,CINOUTFLAG",
                new { NLOTNO = 12m, CCOURIERCODE = "BD", CDOCUMENTDESC = "DIS booklet", CPODCODE = "POD-1", CPODSTATUSDESC = "Delivered", CINOUTFLAG = "O" }));

            ListContainer vReply = Unpack<ListContainer>(new CourierDocDetailsReportBLL(User()).GetDataForCourier(new CourierDocDetailsReportSC
            {
                NFIRMNUMBER = 7, DFROMDATE = new DateTime(2026, 4, 1), DTODATE = new DateTime(2026, 4, 30), CFROMCODE = "BD"
            }));

            CourierDocDetailsReportSC vRow = Assert.Single((List<CourierDocDetailsReportSC>)vReply[0]);
            Assert.Equal("Delivered", vRow.CPODSTATUSDESC);
            Assert.Equal(12, vRow.NLOTNO);
            string vText = Sent("TBLCDSLCOURIERDOC").CommandText;
            // The courier code from CFROMCODE goes into the SQL as a quoted literal.
            Assert.Contains("'BD'", vText);
            // The from-date also goes in as DD/MM/YYYY text.
            Assert.Contains("01/04/2026", vText);
        }

        [Fact]
        public void PledgeReportSpellsTheQuantityOut()
        {
            OracleStandIn.Reset();
            // A negative quantity (-1520.0) is used to show how the sign is handled when the
            // quantity is spelled out.
            OracleStandIn.Answer("TBLCDSLPLEDGEDTL", Rows("DDATEOFPLEDGE,NPLEDGESEQUENCENO,CPLEDGORBOID,CCLIENTNAME,CISINCODE,CISINSHORTNAME,NQUANTITY,NPLEDGEVALUE,DUNPLEDGEDATE,NUNPLEDGEQTY,CPLEDGEEBOID,DPLEDGEEXPDATE,CPLEDGESUBTYPE,CMAKER,CCHECKER",
                new { NPLEDGESEQUENCENO = 4001m, CPLEDGORBOID = "1201090000000011", NQUANTITY = -1520.0, NPLEDGEVALUE = 380000.0, CPLEDGEEBOID = "1201090000000099" }));

            ListContainer vReply = Unpack<ListContainer>(new ReportPledgeBLL(BranchUser()).GetDataForPledge(
                new ReportPledgeParamSC { NFIRMNUMBER = 7, DFROMDATE = new DateTime(2026, 4, 1), DTODATE = new DateTime(2026, 4, 30) }));

            ReportPledgeParamSC vRow = Assert.Single((List<ReportPledgeParamSC>)vReply[0]);
            // The spelled quantity drops the minus sign of -1520 and uses title case with no
            // "and": One Thousand Five Hundred Twenty.
            Assert.Equal("One Thousand Five Hundred Twenty", vRow.QtyInWord);
            Assert.Equal(4001, vRow.NPLEDGESEQUENCENO);
            Assert.Equal(380000.0, vRow.NPLEDGEVALUE);
            Assert.Contains("tblCdslInetuser.cfinancialyear='2026-2027'", Sent("TBLCDSLPLEDGEDTL").CommandText);
        }

        [Fact]
        public void PledgeRegisterHandsTheFiltersToItsProcedureAndReadsPledgeRows()
        {
            OracleStandIn.Reset();
            // The sequence number comes back as a double here, not a decimal, and must still map
            // onto the pledge row.
            OracleStandIn.Answer("sp_getdataforpledgereg", Rows(PledgeColumns,
                new { DINWARDDATE = new DateTime(2026, 4, 2), NPLEDGESEQUENCENO = 4001.0, CPLEDGORBOID = "1201090000000011", CPLEDGEENAME = "BANK OF X", NPLEDGEQTY = 100.0 }));

            ListContainer vReply = Unpack<ListContainer>(new PledgeRegisterBLL(BranchUser()).GetDataForPledgeReg(new ReportPledgeRegParamSC
            {
                NFIRMNUMBER = 7, CWINTYPE = "MTFPledgeSetup", DFROMDATE = new DateTime(2026, 4, 1), DTODATE = new DateTime(2026, 4, 30),
                CODE = true, CFROMCLIENTID = "1201090000000001", CTOCLIENTID = "1201090000000099", CBRANCHCODE = "MUM", UserName = "OTHER"
            }));

            PledgeRegDetailsSC vRow = Assert.Single((List<PledgeRegDetailsSC>)vReply[0]);
            Assert.Equal("BANK OF X", vRow.CPLEDGEENAME);
            Assert.Equal(100.0, vRow.NPLEDGEQTY);
            // Procedure parameters are read by name from the logged call.
            LoggedCommand vSent = Sent("sp_getdataforpledgereg");
            Assert.Equal("MTFPledgeSetup", vSent["icwintype"]);
            Assert.Equal("01/04/2026", vSent["icfromdate"]);
            // The boolean CODE = true reaches the procedure as the string "Y".
            Assert.Equal("Y", vSent["iccode"]);
            Assert.Equal("1201090000000099", vSent["ictoclientid"]);
            Assert.Equal("MUM", vSent["icbranchcode"]);
            // The branch-login flag "Y" comes from the branch session user; none of the parameters
            // set it.
            Assert.Equal("Y", vSent["icbranchlogin"]);
            // As in the demat register, the procedure gets the session user's name and not the
            // "OTHER" passed in.
            Assert.Equal("DPUSER", vSent["icusername"]);
            Assert.Equal("2026-2027", vSent["icfinancialyear"]);
        }

        [Fact]
        public void AReportWithNoRowsSaysSo()
        {
            OracleStandIn.Reset();
            // Rows with a column list and no row objects stands for a query that returns an empty
            // result.
            OracleStandIn.Answer("sp_getdataforpledgereg", Rows(PledgeColumns));

            CustomException vError = Assert.Throws<CustomException>(() => new PledgeRegisterBLL(User()).GetDataForPledgeReg(
                new ReportPledgeRegParamSC { NFIRMNUMBER = 7, CWINTYPE = "PledgeSetup" }));

            // An empty result raises a CustomException, and its fault header carries the no-data
            // message.
            Assert.Equal("No Data found for this criteria.", vError.FaultDetail.Header);
        }

        [Fact]
        public void ADatabaseErrorReachesTheClientWithOraclesMessage()
        {
            OracleStandIn.Reset();
            // Fail makes the command matching this fragment throw an Oracle error with number 942
            // and the given text.
            OracleStandIn.Fail("TBLCDSLPHYSHARE", 942, "ORA-00942: table or view does not exist");

            CustomException vError = Assert.Throws<CustomException>(() => new ReportCourierBLL(User()).GetDataForCourierReport(
                new ReportCourierParamSC { NFIRMNUMBER = 7 }));

            // Oracle's own message is passed through unchanged in the fault details.
            Assert.Equal("ORA-00942: table or view does not exist", vError.FaultDetail.Details);
        }
    }
}
