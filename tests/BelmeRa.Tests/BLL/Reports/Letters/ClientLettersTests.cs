/*
 * Runs each client-letter BLL (demat, destat, remat and restat) against OracleStandIn. Each test
 * calls Reset, registers rows for query text that contains a key, calls the BLL, unpacks the
 * ListContainer it returns, and checks both the shaped letter lines and fragments of the SQL it
 * sent. Most tests register through AnswerLetter, which also answers the firm's signatory query.
 * The order inside the container differs by letter: demat and remat put the rows at index 0 and
 * the signatory at index 1, while destat and restat put the signatory first.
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
    /// <summary>The letters a client gets when a demat, destat, remat or restat request is set up.</summary>
    public class ClientLettersTests
    {
        /// <summary>
        /// Shared by both restat tests, so a column the restat BLL starts reading has to be added
        /// here once for both of them.
        /// </summary>
        private const string RestatColumns = "CCLIENTBOID,NFIRMNUMBER,NRTAID,CCLIENTNAME,CDRFNUMBER,NDRNNUMBER,NQUANTITY,CFOLIONUMBER,NTRANSACTION,NSUBTRANSACTION,DLOCKINEXPIRYDATE,CISINCODE,DENTRYDATE,NNOOFCERTIFICATES,CISINSHORTNAME,CRTAFIRSTNAME,CLOCKINSTATUS,CSECURITYDESCRIPTION,CCLIENTADDRESS1,CCLIENTADDRESS2,CCLIENTADDRESS3,CCLIENTCITY,CCLIENTSTATE,CCLIENTCITYPIN,CCLIENTCOUNTRY,CCLIENTTELEPHONENO,CCLIENTFAXNO,CEMAILADDRESS,CCLIENTSHNAME,CCLIENTTHNAME,CBRANCHCODE,CBRANCHNAME";

        /// <summary>
        /// One calendar-month period is used by every test here; the demat test expects the end
        /// date to appear in the SQL as a dd/mm/yyyy literal.
        /// </summary>
        private static readonly DateTime From = new DateTime(2026, 5, 1), To = new DateTime(2026, 5, 31);

        [Fact]
        public void GetDataForDematSetupLetterNumbersEachClientsRequestsAndSpellsTheQuantity()
        {
            OracleStandIn.Reset();
            const string vColumns = "CCLIENTBOID,NFIRMNUMBER,NDEMATREQUESTNUMBER,NRTAID,NDEMATREQQTY,CISINCODE,NDPID,CDRFNUMBER,CDEMATPENDINGSTATUS,DDRNSETUPDATE,NNOOFCERTIFICATES,NDRNNUMBER,CDPINTERNALREFERENCENO,CCLIENTNAME,CISINSHORTNAME,CRTAFIRSTNAME,CSECURITYDESCRIPTION,CCLIENTADDRESS1,CCLIENTADDRESS2,CCLIENTADDRESS3,CCLIENTSTATE,CCLIENTCITYPIN,CCLIENTTELEPHONENO,CCLIENTFAXNO,CCLIENTCITY,cclientpincode,cclientcountry,cClientShName,cClientThName,CBRANCHNAME,CBRANCHCODE,CLOCKINSTATUS,citpannumber,CEMAILADDRESSBCC,CEMAILADDRESSCC,CEMAILADDRESS";
            // Two requests of the same client, 71 and 72, with lock-in Y and N. Only the first
            // carries city, pincode, state and country.
            AnswerLetter("TBLCDSLPHYSICALTODEMAT.ddrnsetupdate >=", Rows(vColumns,
                new { CCLIENTBOID = Client, NDEMATREQUESTNUMBER = 71, NDEMATREQQTY = 150, CCLIENTNAME = "ASHA RAO", CCLIENTCITY = "Pune", cclientpincode = "411001", cclientstate = "Maharashtra", cclientcountry = "India", CLOCKINSTATUS = "Y" },
                new { CCLIENTBOID = Client, NDEMATREQUESTNUMBER = 72, NDEMATREQQTY = 20, CCLIENTNAME = "ASHA RAO", CLOCKINSTATUS = "N" }));

            // cDrnNoFrom and cDrnNoTo bound the request numbers to 70 through 79, and the SQL
            // check further down reads that bound back.
            ListContainer vReply = Unpack<ListContainer>(new RptClientDematSetupLetterBLL(User()).GetDataForDematSetupLetter(
                new RptClientDematLetterParamSC { NFIRMNUMBER = 1, DFROMDATE = From, DTODATE = To, cDrnNoFrom = "70", cDrnNoTo = "79" }));

            List<RptClientDematLettersSC> vLetters = (List<RptClientDematLettersSC>)vReply[0];
            // Both rows belong to one client, so the serial numbers run 1 and 2 within that
            // client.
            Assert.Equal(new[] { 1, 2 }, new[] { vLetters[0].NSRNO, vLetters[1].NSRNO });
            // Quantity 150 is printed with three decimals and followed by its words in brackets.
            // The spacing inside the brackets is part of the expected text, so any change to that
            // formatting breaks this assert.
            Assert.Equal("150.000 ( One Hundred Fifty Only)", vLetters[0].QUANTITYINWORD);
            // The city line is the city, then ",  Pin : " and the pincode, then state and country,
            // each after ", ". The second row sets none of these and is not checked.
            Assert.Equal("Pune,  Pin : 411001, Maharashtra, India", vLetters[0].CCLIENTCITY);
            // The 16-character BO id is split in two: its first eight characters become CDPID and
            // its last eight become CLastClientId.
            Assert.Equal("12010900", vLetters[0].CDPID);
            Assert.Equal("00000011", vLetters[0].CLastClientId);
            // Lock-in codes Y and N are spelled out as Yes and No, line by line.
            Assert.Equal(new[] { "Yes", "No" }, new[] { vLetters[0].CLOCKINSTATUS, vLetters[1].CLOCKINSTATUS });
            // The signatory comes from the second query that AnswerLetter answers, and it follows
            // the rows in this container.
            Assert.Equal("R. IYER", ((PrintAuthoriseSignNameSC)vReply[1]).CAUTHORISEDSIGNATORY);
            string vSql = Sent("TBLCDSLPHYSICALTODEMAT.ddrnsetupdate >=").CommandText;
            // The lower DRN bound is compared against the request number as trimmed text passed
            // through to_number, not as a bare numeric literal.
            Assert.Contains("NDEMATREQUESTNUMBER >= to_number(trim('70'))", vSql);
            Assert.Contains("to_date('31/05/2026', 'dd/mm/yyyy')", vSql);
        }

        [Fact]
        public void ALetterWithNoRowsSaysSo()
        {
            OracleStandIn.Reset();
            // The columns are given but there are no rows, so the letter query comes back empty
            // while the signatory query is still answered.
            AnswerLetter("TBLCDSLPHYSICALTODEMAT.ddrnsetupdate >=", Rows("CCLIENTBOID,NFIRMNUMBER"));

            // An empty letter result is reported by throwing CustomException, not by returning an
            // empty list.
            CustomException vError = Assert.Throws<CustomException>(() => new RptClientDematSetupLetterBLL(User()).GetDataForDematSetupLetter(
                new RptClientDematLetterParamSC { NFIRMNUMBER = 1, DFROMDATE = From, DTODATE = To }));

            Assert.Contains("No Data found for this criteria.", vError.Message);
        }

        [Fact]
        public void GetDestatSetupAndRejectionLetterDataGivesTheSetupLetterUnderItsName()
        {
            OracleStandIn.Reset();
            const string vColumns = "CCLIENTBOID,NFIRMNUMBER,NRTAID,CCLIENTNAME,CDRFNUMBER,NDRNNUMBER,NQUANTITY,CFOLIONUMBER,NTRANSACTION,NSUBTRANSACTION,DLOCKINEXPIRYDATE,CISINCODE,DENTRYDATE,NNOOFCERTIFICATES,CISINSHORTNAME,CRTAFIRSTNAME,CLOCKINSTATUS,CSECURITYDESCRIPTION,CCLIENTADDRESS1,CCLIENTADDRESS2,CCLIENTADDRESS3,CCLIENTCITYPIN,CCLIENTSTATE,CCLIENTCOUNTRY,CCLIENTTELEPHONENO,CCLIENTFAXNO,CEMAILADDRESS,cClientShName,cClientThName,CBRANCHCODE,CBRANCHNAME,CITPANNUMBER,CEMAILADDRESSBCC,CEMAILADDRESSCC,NRRNNUMBER";
            // One destat request, DRN 905, with second and third holder names set so that their
            // joining can be checked.
            AnswerLetter("TBLCDSLPHYSICALTODESTAT.dentrydate >=to_date", Rows(vColumns,
                new { CCLIENTBOID = Client, CCLIENTNAME = "ASHA RAO", NDRNNUMBER = 905, NQUANTITY = 40.0, CCLIENTCITYPIN = "Pune 411001", CCLIENTSTATE = "Maharashtra", CCLIENTCOUNTRY = "India", cClientShName = "RAVI RAO", cClientThName = "MEERA RAO" }));

            // The DRN bounds of 900 to 910 include the 905 row.
            ListContainer vReply = Unpack<ListContainer>(new RptClientDestatLettersBLL(User()).GetDestatSetupAndRejectionLetterData(
                new RptClientDestatLettersParamSC { NFIRMNUMBER = 1, DFROMDATE = From, DTODATE = To, cDrnNoFrom = "900", cDrnNoTo = "910" }, "ClientDestatSetupLetter"));

            // For destat the rows sit at index 1 and the signatory at index 0, the reverse of the
            // demat letter.
            RptClientDestatLettersSC vLetter = Assert.Single((List<RptClientDestatLettersSC>)vReply[1]);
            Assert.Equal(905, vLetter.NDRNNUMBER);
            // CCLIENTID holds only the last eight characters of the BO id.
            Assert.Equal("00000011", vLetter.CCLIENTID);
            // Unlike the demat letter, CCLIENTCITYPIN already holds city and pin, and it is joined
            // with state and country by ", " without any "Pin :" label.
            Assert.Equal("Pune 411001, Maharashtra, India", vLetter.CCLIENTCITY);
            // The second and third holder names are joined into CCLIENTSHNAME with ", " between
            // them.
            Assert.Equal("RAVI RAO, MEERA RAO", vLetter.CCLIENTSHNAME);
            Assert.Equal("R. IYER", ((PrintAuthoriseSignNameSC)vReply[0]).CAUTHORISEDSIGNATORY);
            // The destat DRN bound is checked on the detail table, TBLCDSLPHYSICALTODESTATDET,
            // with the number unquoted.
            Assert.Contains("TBLCDSLPHYSICALTODESTATDET.ndrnnumber  >= 900", Sent("TBLCDSLPHYSICALTODESTAT.dentrydate >=to_date").CommandText);
        }

        [Fact]
        public void GetDataForClientRematSetupAndRejectionLetterNumbersTheRequestsOfEachClientAndSlip()
        {
            OracleStandIn.Reset();
            const string vColumns = "CCLIENTBOID,NFIRMNUMBER,NRRNNUMBER,NRTAID,NQUANTITY,CLOTTYPE,NTRANSACTION,DLOCKINRELEASEDATE,CISINCODE,CRRFNUMBER,CRRNSTATUS,DENTRYDATE,NLOCKINCODE,CDPINTERNALREFERENCENO,CCLIENTNAME,CISINSHORTNAME,CRTAFIRSTNAME,CLOCKINSTATUS,CSECURITYDESCRIPTION,CCLIENTADDRESS1,CCLIENTADDRESS2,CCLIENTADDRESS3,CCLIENTCITYPIN,CCLIENTSTATE,CCLIENTCOUNTRY,CCLIENTTELEPHONENO,CCLIENTFAXNO,CEMAILADDRESS,cClientShName,cClientThName,CBRANCHCODE,CBRANCHNAME,citpannumber,CEMAILADDRESSBCC,CEMAILADDRESSCC";
            // Three rows of one client: RRNs 31 and 32 under slip R1, and RRN 33 under slip R2.
            AnswerLetter("TBLCDSLREMAT.dentrydate >= to_date", Rows(vColumns,
                new { CCLIENTBOID = Client, CRRFNUMBER = "R1", NRRNNUMBER = 31, CCLIENTTELEPHONENO = "020-5550123" },
                new { CCLIENTBOID = Client, CRRFNUMBER = "R1", NRRNNUMBER = 32, CCLIENTTELEPHONENO = "020-5550123" },
                new { CCLIENTBOID = Client, CRRFNUMBER = "R2", NRRNNUMBER = 33, CCLIENTTELEPHONENO = "020-5550123" }));

            ListContainer vReply = Unpack<ListContainer>(new RptClientRematSetupAndRejectionLetterBLL(User()).GetDataForClientRematSetupAndRejectionLetter(
                new RptClientRematSetupAndRejectionParamSC { NFIRMNUMBER = 1, DFROMDATE = From, DTODATE = To, CRRNFROM = "30", CRRNTO = "39" }, "ClientRematSetupLetter"));

            List<RptClientRematSetupAndRejectionSC> vLetters = (List<RptClientRematSetupAndRejectionSC>)vReply[0];
            // Numbering restarts at 1 for slip R2, so it counts requests within each client and
            // slip: R1 gives 1 and 2, and R2 gives 1.
            Assert.Equal(new[] { 1, 2, 1 }, new[] { vLetters[0].NSRNO, vLetters[1].NSRNO, vLetters[2].NSRNO });
            // The telephone number gets "Tel No. : " in front of it.
            Assert.Equal("Tel No. : 020-5550123", vLetters[0].CCLIENTTELEPHONENO);
            Assert.Equal("R. IYER", ((PrintAuthoriseSignNameSC)vReply[1]).CAUTHORISEDSIGNATORY);
            // CRRNFROM 30 reaches the SQL as an unquoted number compared against nrrnnumber.
            Assert.Contains("TBLCDSLREMAT.nrrnnumber >= 30", Sent("TBLCDSLREMAT.dentrydate >= to_date").CommandText);
        }

        [Fact]
        public void GetRestatSetupAndRejectionLetterDataJoinsTheClientsCityStateAndCountry()
        {
            OracleStandIn.Reset();
            // Only the fax number is set, not the telephone, to see what the phone field shows in
            // that case.
            AnswerLetter("TBLCDSLRESTAT.dentrydate >=to_date", Rows(RestatColumns,
                new { CCLIENTBOID = Client, CCLIENTNAME = "ASHA RAO", NDRNNUMBER = 610, NQUANTITY = 12.0, CCLIENTCITYPIN = "Pune 411001", CCLIENTSTATE = "Maharashtra", CCLIENTCOUNTRY = "India", CCLIENTFAXNO = "020-5550199" }));

            ListContainer vReply = Unpack<ListContainer>(new RptClientRestatLettersBLL(User()).GetRestatSetupAndRejectionLetterData(
                new RptClientRestatLettersParamSC { NFIRMNUMBER = 1, DFROMDATE = From, DTODATE = To, cDrnNoFrom = "600", cDrnNoTo = "620" }, "ClientRestatSetupLetter"));

            RptClientRestatLettersSC vLetter = Assert.Single((List<RptClientRestatLettersSC>)vReply[1]);
            Assert.Equal("Pune 411001, Maharashtra, India", vLetter.CCLIENTCITYPIN);
            // With no telephone, CCLIENTTELEPHONENO carries the fax instead, as "Fax : " plus the
            // number and a trailing space.
            Assert.Equal("Fax : 020-5550199 ", vLetter.CCLIENTTELEPHONENO);
            // CCLIENTDPID is the first eight characters of the BO id.
            Assert.Equal("12010900", vLetter.CCLIENTDPID);
            Assert.Equal("R. IYER", ((PrintAuthoriseSignNameSC)vReply[0]).CAUTHORISEDSIGNATORY);
            // The restat DRN bound is compared against the NRRNNUMBER column, unquoted.
            Assert.Contains("TBLCDSLRESTAT.NRRNNUMBER   >= 600", Sent("TBLCDSLRESTAT.dentrydate >=to_date").CommandText);
        }

        [Fact]
        public void GetRestatSetupAndRejectionLetterDataKeepsAnEmptySignatoryWhenNoneIsSet()
        {
            OracleStandIn.Reset();
            // Answers are registered directly instead of through AnswerLetter so that the
            // signatory query can be given an empty table.
            OracleStandIn.Answer("TBLCDSLRESTAT.dentrydate >=to_date", Rows(RestatColumns, new { CCLIENTBOID = Client, CCLIENTNAME = "ASHA RAO", NDRNNUMBER = 610, NQUANTITY = 12.0 }));
            // The signatory table has its columns but no rows.
            OracleStandIn.Answer(SignatoryQuery, Table("NFIRMNUMBER,CPRINTSIGNATURE,CAUTHORISEDSIGNATORY"));

            ListContainer vReply = Unpack<ListContainer>(new RptClientRestatLettersBLL(User()).GetRestatSetupAndRejectionLetterData(
                new RptClientRestatLettersParamSC { NFIRMNUMBER = 1, DFROMDATE = From, DTODATE = To }, "ClientRestatSetupLetter"));

            // With no signatory row, the BLL still returns a PrintAuthoriseSignNameSC at index 0,
            // with CAUTHORISEDSIGNATORY left null, and it throws nothing.
            Assert.Null(Assert.IsType<PrintAuthoriseSignNameSC>(vReply[0]).CAUTHORISEDSIGNATORY);
        }
    }
}
