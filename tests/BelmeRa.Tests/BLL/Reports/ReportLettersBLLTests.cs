/*
 * Drives the letter reports against OracleStandIn. Each test resets it and registers a result
 * table for a fragment of the letter's SQL. It then calls the BLL method, unpacks the reply as a
 * cloud-database client does, and checks both the letter fields the method derives and the SQL it
 * sent. The reply is a ListContainer: its first item is the list of letters and, where checked,
 * its second item carries the authorised signatory. Rows fills only the columns a test names, so
 * every other column reaches the BLL as null.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Reports;
using BLL.Reports;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.Reports.Letters.LettersTestSupport;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Reports
{
    /// <summary>The letters of the Reports folder: welcome, demat confirmation and rejection, and the registrar's demat setup letter.</summary>
    public class ReportLettersBLLTests
    {
        /// <summary>
        /// Every column the two demat client letters read. Rows throws if a row names a property
        /// outside this list, and any column a row leaves out stays null.
        /// </summary>
        private const string DematLetter = "NDEMATREQUESTNUMBER,NRTAID,NDEMATREQQTY,NDEMATACCEPTEDQTY,NDEMATREJECTEDQTY,CISINCODE,NAGEINGPERIOD,CDRFNUMBER,CDEMATPENDINGSTATUS,CDRNSTATUS,NREJECTIONCODE,CREJECTIONCODE,DLASTUPDATE,DDRNSETUPDATE,NNOOFCERTIFICATES,CSECURITYDESCRIPTION,DCLOSEDATE,CREMARKS,CREJECTIONREASON,CCLIENTBOID,CDPINTERNALREFERENCENO,CCLIENTNAME,CCLIENTSTATUS,CCLIENTADDRESS1,CCLIENTADDRESS2,CCLIENTADDRESS3,CCLIENTTELEPHONENO,CCLIENTFAXNO,CCLIENTCITYPIN,CCLIENTSTATE,cclientcountry,CISINSHORTNAME,CCUSTOMERSTATUS,NFIRMNUMBER,CRTAFIRSTNAME,CBRANCHCODE,CBRANCHNAME,NDPID,CEMAILADDRESS,cClientShName,cClientThName,citpannumber,CEMAILADDRESSBCC,CEMAILADDRESSCC";
        /// <summary>
        /// The April 2026 period. The SQL checks expect From written as '01/04/2026' in dd/mm/yyyy
        /// form.
        /// </summary>
        private static readonly DateTime From = new DateTime(2026, 4, 1), To = new DateTime(2026, 4, 30);

        /// <summary>
        /// Criteria for firm 1 over From to To. The close and rejection letter tests share them and
        /// pass them to the BLL directly, not through Request.
        /// </summary>
        private static RptClientDematLetterParamSC April()
        {
            return new RptClientDematLetterParamSC { NFIRMNUMBER = 1, DFROMDATE = From, DTODATE = To };
        }

        [Fact]
        public void GetReportDataForAccountOpeningLetterAndWelcomeLetterWritesTheWelcomeLetterOfEachNewClient()
        {
            OracleStandIn.Reset();
            // CCLIENTFAXNO is a single space, while the three address lines, CEMAILADDRESS and the
            // branch columns stay null.
            AnswerLetter("from TBLCDSLCOMPANY, TBLCDSLCLDETAILS, TBLCDSLCLMAST,tblcdslbrmast", Rows("CCLIENTBOID,CCLIENTNAME,CCLIENTADDRESS1,CCLIENTADDRESS2,CCLIENTADDRESS3,CCLIENTCITYPIN,CCLIENTSTATE,CCLIENTCOUNTRY,CCLIENTTELEPHONENO,CCLIENTFAXNO,CEMAILADDRESS,CBRANCHCODE,CBRANCHNAME",
                new { CCLIENTBOID = Client, CCLIENTNAME = "Asha Rao", CCLIENTCITYPIN = "Pune, Pin : 411001", CCLIENTSTATE = "Maharashtra", CCLIENTCOUNTRY = "India", CCLIENTTELEPHONENO = "020-2555", CCLIENTFAXNO = " " }));
            // Set by hand because this call takes its criteria directly, and Request, which
            // otherwise signs the client in for the call, is not used here.
            BelmeRa.User.Current = User();

            // The second argument names the letter to build, and the reply is read back as a
            // cloud-database client reads it.
            ListContainer vReply = Unpack<ListContainer>(new RptAccountOpeningAndWelcomeLetterBLL(User()).GetReportDataForAccountOpeningLetterAndWelcomeLetter(
                new RptAccountOpeningAndWelComeLetterParamSC { NFIRMNUMBER = 1, DFROMDATE = From, DTODATE = To }, "WelcomeLetter"));

            RptAccountOpeningAndWelComeLetterSC vLetter = Assert.Single((List<RptAccountOpeningAndWelComeLetterSC>)vReply[0]);
            // The city line joins pin, state and country with ", ": "Pune, Pin : 411001" + ",
            // Maharashtra" + ", India".
            Assert.Equal("Pune, Pin : 411001, Maharashtra, India", vLetter.CCLIENTCITY);
            // The expected phone text ends in a space, so a change to how the phone line is spaced
            // or joined breaks this check.
            Assert.Equal("Tel No. : 020-2555 ", vLetter.CCLIENTTELEPHONENO);
            Assert.Equal("R. IYER", ((PrintAuthoriseSignNameSC)vReply[1]).CAUTHORISEDSIGNATORY);
            // The account opening date must be bounded below by From, rendered as 01/04/2026 in
            // the day-first format.
            Assert.Contains("TBLCDSLCLDETAILS.daccountopeningdate >= to_date('01/04/2026', 'dd/mm/yyyy')", Sent("from TBLCDSLCOMPANY, TBLCDSLCLDETAILS, TBLCDSLCLMAST,tblcdslbrmast").CommandText);
        }

        [Fact]
        public void GetDataForClientDematCloseLetterDataConfirmsTheClosedDematRequests()
        {
            OracleStandIn.Reset();
            // Only a command whose text carries the 'Close' status filter is keyed to this row.
            // NDPID is given as a long, and the letter returns it as the text CDPID.
            AnswerLetter("TBLCDSLPHYSICALTODEMAT.cdematpendingstatus = 'Close'", Rows(DematLetter,
                new { CCLIENTBOID = Client, CCLIENTNAME = "Asha Rao", NDEMATREQUESTNUMBER = 501, NDEMATREQQTY = 100, NDEMATACCEPTEDQTY = 100, CDRFNUMBER = "DRF0042", CCLIENTCITYPIN = "Pune, Pin : 411001", CCLIENTSTATE = "Maharashtra", cclientcountry = "India", CCLIENTTELEPHONENO = " ", NDPID = 12010L }));

            ListContainer vReply = Unpack<ListContainer>(new RptClientDematConfirmationLetterBLL(User()).GetDataForClientDematCloseLetterData(April()));

            RptClientDematLettersSC vLetter = Assert.Single((List<RptClientDematLettersSC>)vReply[0]);
            Assert.Equal(501, vLetter.NDEMATREQUESTNUMBER);
            // CDPID comes back as text that begins with the row's NDPID 12010.
            Assert.Equal("12010900", vLetter.CDPID);
            Assert.Equal("Pune, Pin : 411001, Maharashtra, India", vLetter.CCLIENTCITY);
            Assert.Equal("R. IYER", ((PrintAuthoriseSignNameSC)vReply[1]).CAUTHORISEDSIGNATORY);
            // The call alone is the check: exactly one sent command carried the Close filter.
            Sent("TBLCDSLPHYSICALTODEMAT.cdematpendingstatus = 'Close'");
        }

        [Fact]
        public void GetRptClientDematRejectionDataGivesTheClientTheRemarksAndTheDepositorysReason()
        {
            OracleStandIn.Reset();
            // Rejection letters read every status other than SETUP. CREJECTIONREASON has spaces on
            // both sides so the trimming can be seen.
            AnswerLetter("trim(upper(TBLCDSLPHYSICALTODEMAT.cdematpendingstatus))<>'SETUP'", Rows(DematLetter,
                new { CCLIENTBOID = Client, CCLIENTNAME = "Asha Rao", NDEMATREQUESTNUMBER = 502, NDEMATREQQTY = 40, NDEMATREJECTEDQTY = 40, CREMARKS = "Torn certificate", CREJECTIONREASON = " Certificate defaced ", CCLIENTTELEPHONENO = " " }));

            ListContainer vReply = Unpack<ListContainer>(new RptClientDematRejectionLetterBLL(User()).GetRptClientDematRejectionData(April()));

            RptClientDematLettersSC vLetter = Assert.Single((List<RptClientDematLettersSC>)vReply[0]);
            // Remarks get the prefix " Dp Remarks : ", leading space included.
            Assert.Equal(" Dp Remarks : Torn certificate", vLetter.CREMARKS);
            // The reason is trimmed before its prefix, so " Certificate defaced " becomes "CDSL
            // Reason : Certificate defaced".
            Assert.Equal("CDSL Reason : Certificate defaced", vLetter.CREJECTIONREASON);
            Assert.Equal(40, vLetter.NDEMATREJECTEDQTY);
            Sent("trim(upper(TBLCDSLPHYSICALTODEMAT.cdematpendingstatus))<>'SETUP'");
        }

        [Fact]
        public void GetLetRTADematSetupDataPrintTellsTheRegistrarTheQuantityInFiguresAndWords()
        {
            OracleStandIn.Reset();
            // NDEMATREQQTY is a double, CLOCKINSTATUS is "N", and every second-holder name column
            // stays null, which sets up the checks below.
            AnswerLetter("TBLCDSLPHYSICALTODEMAT.ddrnsetupdate >= to_date", Rows("NRTAID,NFIRMNUMBER,NDEMATREQUESTNUMBER,NDEMATREQQTY,CISINCODE,CCLIENTBOID,CDRFNUMBER,DDRNSETUPDATE,NNOOFCERTIFICATES,CCLIENTNAME,NLOTNO,CRTAADDRESS1,CRTAADDRESS2,CRTAADDRESS3,CRTACITY,CRTAZIP,CRTASTATE,CRTACOUNTRY,CRTAPHONE1,CRTAPHONE2,CISINSHORTNAME,CRTAFIRSTNAME,NDRNNUMBER,ISINDESC,CLOCKINSTATUS,CCUSTOMERSTATUS,CSHTITLE,CSHFIRSTNAME,CSHMIDDLENAME,CSHLASTNAME,CTHTITLE,CTHFIRSTNAME,CTHMIDDLENAME,CTHLASTNAME,CCLIENTADDRESS1,CCLIENTADDRESS2,CCLIENTADDRESS3,CCLIENTCITY,CCLIENTPINCODE,CCLIENTSTATE,CCLIENTCOUNTRY,CSECURITYDESCRIPTION,NTRANSACTION,NSUBTRANSACTION,CRTAEMAIL",
                new { NRTAID = 4, CCLIENTBOID = Client, CCLIENTNAME = "Asha Rao", NDEMATREQQTY = 250.0, NLOTNO = 3, CRTAFIRSTNAME = "Link Registry", CRTACITY = "Mumbai", CRTAZIP = "400083", CLOCKINSTATUS = "N", CRTAEMAIL = "rta@link.in" }));
            RRptRTADematLetterSC vParam = new RRptRTADematLetterSC { NFIRMNUMBER = 1, DFROMDATE = From, DTODATE = To, UDSRTAs = "" };

            // Request serializes the criteria and signs the test user in for the call, as a
            // cloud-database client does.
            ListContainer vReply = Unpack<ListContainer>(new RptRTADematSetupAndPendingandRejLetBLL(User()).GetLetRTADematSetupDataPrint(Request(vParam)));

            RptRTADematSetupLetSC vLetter = Assert.Single((List<RptRTADematSetupLetSC>)vReply[0]);
            // The quantity 250.0 is written as a whole number and again in words inside brackets:
            // "250 ( Two Hundred Fifty )".
            Assert.Equal("250 ( Two Hundred Fifty )", vLetter.CTOTALQTY);
            Assert.Equal("Lot No : 3", vLetter.CLOTNO);
            // City and zip join as "Mumbai, Pin 400083", without the colon that the client letters
            // put after Pin.
            Assert.Equal("Mumbai, Pin 400083", vLetter.CRTACITY);
            // Lock-in status "N" reads as "No".
            Assert.Equal("No", vLetter.CLOCKINSTATUS);
            // With all second-holder name columns null, the second holder reads "-NIL-".
            Assert.Equal("-NIL-", vLetter.CSECONDHOLDER);
            // The registrar's CRTAEMAIL becomes the letter's CEMAILADDRESS.
            Assert.Equal("rta@link.in", vLetter.CEMAILADDRESS);
            Assert.Equal("R. IYER", ((PrintAuthoriseSignNameSC)vReply[1]).CAUTHORISEDSIGNATORY);
            Assert.Contains("to_date('01/04/2026', 'dd/mm/yyyy')", Sent("TBLCDSLPHYSICALTODEMAT.ddrnsetupdate >= to_date").CommandText);
        }

        [Fact]
        public void GetDestatPendDataPrintAgesEachRequestToThePeriodOrSetupDate()
        {
            OracleStandIn.Reset();
            System.Data.DataTable vRequests = Rows("NFIRMNUMBER,NDEMATREQUESTNUMBER,NRTAID,NDEMATREQQTY,CISINCODE,CCLIENTBOID,DDRNSETUPDATE,CCLIENTNAME,CRTAADDRESS1,CRTAADDRESS2,CRTAADDRESS3,CRTACITY,CRTAZIP,CRTASTATE,CRTACOUNTRY,CRTAPHONE1,CRTAPHONE2,CISINSHORTNAME,CRTAFIRSTNAME,NAGE,CRTAEMAIL",
                new { NRTAID = 4, CCLIENTBOID = Client, CCLIENTNAME = "Asha Rao", NDEMATREQQTY = 40.0, CRTAFIRSTNAME = "Link Registry", NAGE = 12 });
            AnswerLetter("tbltemp.crtaaddress1", vRequests);
            // CRTAISINADDRESS "Y" makes the query keyed by tbltemp.crtaaddress1. The second call
            // switches it to "N" and gets a differently keyed query.
            RRptRTADematLetterSC vParam = new RRptRTADematLetterSC { NFIRMNUMBER = 1, CRTAISINADDRESS = "Y", dSetupdateTo = To, UDSRTAs = "" };

            new RptRTADematSetupAndPendingandRejLetBLL(User()).GetDestatPendDataPrint(Request(vParam));

            // In this branch the age column closes the select just before the client master table,
            // with the two spaces the SQL text has.
            Assert.Contains("as nage  from TBLCDSLCLMAST", Sent("tbltemp.crtaaddress1").CommandText);

            // With the client's own registrar address, a pending period ages each request to the
            // period date, the date that the pending filter counts from.
            OracleStandIn.Reset();
            AnswerLetter("TBLCDSLRTADET.Crtaemail", vRequests);
            vParam.CRTAISINADDRESS = "N";
            vParam.IsPeriaod = true;
            // The age counts the days from dentrydate to 20 April 2026, less one.
            vParam.dSetupdatePeriod = new DateTime(2026, 4, 20);
            new RptRTADematSetupAndPendingandRejLetBLL(User()).GetDestatPendDataPrint(Request(vParam));
            Assert.Contains("to_date('20/04/2026', 'dd/MM/yyyy') - tblcdslphysicaltodestat.dentrydate)) - 1 as nage", Sent("TBLCDSLRTADET.Crtaemail").CommandText);
        }
    }
}
