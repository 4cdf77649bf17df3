/*
 * Checks the letters addressed to the registrar for destat, remat and restat requests. Each test
 * registers letter rows for query text containing a key, then calls the BLL with a monthly period,
 * a request-number range and an empty UDSRTAs. It checks the shaped lines and the range condition
 * in the SQL that was sent. The destat and remat tests also register the signatory through
 * AnswerLetter and find it at index 1, after the rows; the restat test registers only rows and
 * checks no signatory.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Reports;
using BelmeRa.Model.Reports.Letters;
using BLL.Reports.Letters;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.Reports.Letters.LettersTestSupport;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Reports.Letters
{
    /// <summary>The letters the registrar (RTA) gets with the destat, remat and restat requests it is sent.</summary>
    public class RTALettersTests
    {
        private static readonly DateTime From = new DateTime(2026, 5, 1), To = new DateTime(2026, 5, 31);

        [Fact]
        public void GetRTADestatSetupAndRejectionLetterDataAddressesTheRegistrarAndKeepsTheClientsOwnId()
        {
            OracleStandIn.Reset();
            const string vColumns = "CCLIENTBOID,CRTAFIRSTNAME,NRTAID,CCLIENTNAME,NFIRMNUMBER,NDRNNUMBER,NQUANTITY,CISINCODE,CDRFNUMBER,NNOOFCERTIFICATES,DLOCKINEXPIRYDATE,CFOLIONUMBER,NTRANSACTION,NSUBTRANSACTION,CISINSHORTNAME,CLOCKINSTATUS,CSECURITYDESCRIPTION,CRTAADDRESS1,CRTAADDRESS2,CRTAADDRESS3,CRTACITY,CRTASTATE,CRTACOUNTRY,CRTAPHONE1,CRTAPHONE2,CRTAZIP";
            // One destat request, DRN 905, for registrar id 4, with city, zip, state, country and
            // first phone set; the second phone is left unset.
            AnswerLetter("TBLCDSLPHYSICALTODESTAT.dentrydate >= to_date", Rows(vColumns,
                new { CCLIENTBOID = Client, CRTAFIRSTNAME = "Link Registry", NRTAID = 4, NDRNNUMBER = 905L, CRTACITY = "Mumbai", CRTAZIP = "400083", CRTASTATE = "Maharashtra", CRTACOUNTRY = "India", CRTAPHONE1 = "022-4918" }));

            ListContainer vReply = Unpack<ListContainer>(new RptRTADestatLettersBLL(User()).GetRTADestatSetupAndRejectionLetterData(
                new RptRTADestatLettersParamSC { NFIRMNUMBER = 1, DFROMDATE = From, DTODATE = To, cDrnNoFrom = "900", cDrnNoTo = "910", UDSRTAs = "" }, "RTADestatSetupLetter"));

            RptRTADestatLettersSC vLetter = Assert.Single((List<RptRTADestatLettersSC>)vReply[0]);
            // Even though the letter goes to the registrar, CCLIENTBOID is cut down to its last
            // eight characters, and the first eight become CDPID.
            Assert.Equal("00000011", vLetter.CCLIENTBOID);
            Assert.Equal("12010900", vLetter.CDPID);
            // Registrar city and zip are joined as the city, then ", Pin " and the zip. State and
            // country are joined by ", " into CRTASTATE.
            Assert.Equal("Mumbai, Pin 400083", vLetter.CRTACITYPIN);
            Assert.Equal("Maharashtra, India", vLetter.CRTASTATE);
            // The first phone gets "Tel No. :" with no space after the colon, plus a trailing
            // space.
            Assert.Equal("Tel No. :022-4918 ", vLetter.CRTAPHONE1);
            Assert.Equal("R. IYER", ((PrintAuthoriseSignNameSC)vReply[1]).CAUTHORISEDSIGNATORY);
            // The DRN bound is checked against the destat detail table and is unquoted.
            Assert.Contains("TBLCDSLPHYSICALTODESTATDET.ndrnnumber >= 900", Sent("TBLCDSLPHYSICALTODESTAT.dentrydate >= to_date").CommandText);
        }

        [Fact]
        public void GetDataForRTARematSetupAndRejectionLetterNumbersTheClientsRequests()
        {
            OracleStandIn.Reset();
            const string vColumns = "Crtaemail,CCLIENTBOID,NFIRMNUMBER,NRRNNUMBER,NRTAID,NQUANTITY,CISINCODE,CRRFNUMBER,DLOCKINRELEASEDATE,CCLIENTNAME,CISINSHORTNAME,ISINDESC,CRTAFIRSTNAME,CLOCKINSTATUS,CRTAADDRESS1,CRTAADDRESS2,CRTAADDRESS3,CRTACITY,CRTAZIP,CRTASTATE,CRTACOUNTRY,CRTAPHONE1,CRTAPHONE2,CCLIENTSHNAME,CCLIENTTHNAME";
            // Two requests of one client that share RRN 31, with quantities 10 and 15.
            AnswerLetter("TBLCDSLREMAT.dentrydate >= to_date", Rows(vColumns,
                new { CCLIENTBOID = Client, NRRNNUMBER = 31, NQUANTITY = 10, CRTAFIRSTNAME = "Link Registry", Crtaemail = "rta@link.in", CRTACITY = "Mumbai", CRTAZIP = "400083" },
                new { CCLIENTBOID = Client, NRRNNUMBER = 31, NQUANTITY = 15, CRTAFIRSTNAME = "Link Registry", Crtaemail = "rta@link.in", CRTACITY = "Mumbai", CRTAZIP = "400083" }));

            ListContainer vReply = Unpack<ListContainer>(new RptRTARematSetupAndRejectionLetterBLL(User()).GetDataForRTARematSetupAndRejectionLetter(
                new RptRTARematSetupAndRejectionLetterParamSC { NFIRMNUMBER = 1, DFROMDATE = From, DTODATE = To, CRRNFROM = "30", CRRNTO = "39", UDSRTAs = "" }, "RTARematSetupLetter"));

            List<RptRTARematSetupAndRejectionLetterSC> vLetters = (List<RptRTARematSetupAndRejectionLetterSC>)vReply[0];
            // The two rows are numbered 1 and 2 even though they share RRN 31.
            Assert.Equal(new[] { 1, 2 }, new[] { vLetters[0].NSRNO, vLetters[1].NSRNO });
            // Here the joined city and zip land in CRTACITY, not in a separate CITYPIN field as in
            // the destat letter.
            Assert.Equal("Mumbai, Pin 400083", vLetters[0].CRTACITY);
            // The registrar's e-mail, read from column Crtaemail, is what the line gives as
            // CEMAILADDRESS.
            Assert.Equal("rta@link.in", vLetters[0].CEMAILADDRESS);
            Assert.Equal("R. IYER", ((PrintAuthoriseSignNameSC)vReply[1]).CAUTHORISEDSIGNATORY);
            Assert.Contains("TBLCDSLREMAT.nrrnnumber >= 30", Sent("TBLCDSLREMAT.dentrydate >= to_date").CommandText);
        }

        [Fact]
        public void GetRTARestatSetupAndRejectionLetterDataGivesTheSetupLetterOfTheRequests()
        {
            OracleStandIn.Reset();
            const string vColumns = "CCLIENTBOID,CRTAFIRSTNAME,NRTAID,CCLIENTNAME,NFIRMNUMBER,NDRNNUMBER,NQUANTITY,CISINCODE,CDRFNUMBER,NNOOFCERTIFICATES,DLOCKINEXPIRYDATE,CFOLIONUMBER,NTRANSACTION,NSUBTRANSACTION,CISINSHORTNAME,CLOCKINSTATUS,CSECURITYDESCRIPTION,CRTAADDRESS1,CRTAADDRESS2,CRTAADDRESS3,CRTACITY,CRTASTATE,CRTACOUNTRY,CRTAPHONE1,CRTAPHONE2,CRTAZIP,CCLIENTSHNAME,CCLIENTTHNAME";
            // Only the letter rows are registered here, without the signatory query that
            // AnswerLetter would add.
            OracleStandIn.Answer("TBLCDSLRESTAT.dentrydate >= to_date", Rows(vColumns,
                new { CCLIENTBOID = Client, CRTAFIRSTNAME = "Link Registry", NDRNNUMBER = 610L, NQUANTITY = 12.0, CISINCODE = "INF200K01RJ1" }));

            ListContainer vReply = Unpack<ListContainer>(new RptRTARestatLettersBLL(User()).GetRTARestatSetupAndRejectionLetterData(
                new RptRTARestatLettersParamSC { NFIRMNUMBER = 1, DFROMDATE = From, DTODATE = To, cDrnNoFrom = "600", cDrnNoTo = "620", UDSRTAs = "" }, "RTARestatSetupLetter"));

            RptRTARestatLettersSC vLetter = Assert.Single((List<RptRTARestatLettersSC>)vReply[0]);
            // DRN, client id and ISIN are checked, while the registrar address columns are left
            // unset.
            Assert.Equal(610L, vLetter.NDRNNUMBER);
            Assert.Equal("00000011", vLetter.CCLIENTBOID);
            Assert.Equal("INF200K01RJ1", vLetter.CISINCODE);
            // Unlike the destat and remat letters, the restat bound is sent quoted, as '600', and
            // compared against NRRNNUMBER.
            Assert.Contains("TBLCDSLRESTAT.NRRNNUMBER >= '600'", Sent("TBLCDSLRESTAT.dentrydate >= to_date").CommandText);
        }
    }
}
