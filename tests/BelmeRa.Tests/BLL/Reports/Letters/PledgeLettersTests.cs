/*
 * Checks the pledge and unpledge setup letters. Each test registers letter rows and the firm's
 * signatory through AnswerLetter, then calls the BLL with a monthly period and a serial-number
 * range. It checks the shaped lines, the signatory after them at index 1, and the serial-number
 * bound in the SQL that was sent. Both BLLs return lines of the same RptPledgeSetupLetterSC type
 * and split the pledgee BO id the same way.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Reports;
using BLL.Reports.Letters;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.Reports.Letters.LettersTestSupport;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Reports.Letters
{
    /// <summary>The letters a pledgor gets when a pledge or an unpledge is set up.</summary>
    public class PledgeLettersTests
    {
        /// <summary>
        /// A pledgee BO id whose last eight characters are expected as CPLEDGEECLIENTID in both
        /// tests.
        /// </summary>
        private const string Pledgee = "1201090000000099";
        private static readonly DateTime From = new DateTime(2026, 5, 1), To = new DateTime(2026, 5, 31);

        [Fact]
        public void GetClientPledgeSetupLetterDataSplitsBothAccountsAndNamesTheSecurityType()
        {
            OracleStandIn.Reset();
            const string vColumns = "CPLEDGORBOID,NFIRMNUMBER,NSERIALNO,NPLEDGESEQUENCENO,CISINCODE,CISINSHORTNAME,CISSUERNAME,CSECURITYTYPE,NQUANTITY,NPLEDGEVALUE,CDPINTERNALREFERENCENO,CPLEDGEENAME,CPLEDGEEBOID,DPLEDGEEXPDATE,CAGREEMENTNO,DDATEOFPLEDGE,CCLIENTNAME,CCLIENTADDRESS1,CCLIENTADDRESS2,CCLIENTADDRESS3,CCLIENTCITYPIN,CCLIENTSTATE,CCLIENTCOUNTRY,CCLIENTTELEPHONENO,CCLIENTFAXNO,CBRANCHCODE,cClientShName,cClientThName,CDPNAME,citpannumber,CEMAILADDRESSBCC,CEMAILADDRESSCC,CEMAILADDRESS";
            // Two lines of one pledge, serial 5001: one with security type F and one with L. Only
            // the first carries city-pin, state and country.
            AnswerLetter("TBLCDSLPLEDGEDTL.ddateofpledge >= to_date", Rows(vColumns,
                new { CPLEDGORBOID = Client, NSERIALNO = 5001L, CSECURITYTYPE = "F", NQUANTITY = 100.0, CPLEDGEENAME = "Fabrikam Finance", CPLEDGEEBOID = Pledgee, DPLEDGEEXPDATE = new DateTime(2027, 5, 4), DDATEOFPLEDGE = new DateTime(2026, 5, 4), CCLIENTCITYPIN = "Pune 411001", CCLIENTSTATE = "Maharashtra", CCLIENTCOUNTRY = "India" },
                new { CPLEDGORBOID = Client, NSERIALNO = 5001L, CSECURITYTYPE = "L", NQUANTITY = 40.0, CPLEDGEENAME = "Fabrikam Finance", CPLEDGEEBOID = Pledgee, DPLEDGEEXPDATE = new DateTime(2027, 5, 4), DDATEOFPLEDGE = new DateTime(2026, 5, 4) }));

            ListContainer vReply = Unpack<ListContainer>(new RptPledgeSetupLetterBLL(User()).GetClientPledgeSetupLetterData(
                new RptPledgeLettersParamSC { NFIRMNUMBER = 1, DFROMDATE = From, DTODATE = To, cSerialNoFrom = "5000", cSerialNoTo = "5010" }));

            List<RptPledgeSetupLetterSC> vLetters = (List<RptPledgeSetupLetterSC>)vReply[0];
            // Security type codes are spelled out: F gives Free and L gives Lock-In.
            Assert.Equal(new[] { "Free", "Lock-In" }, new[] { vLetters[0].CSECURITYTYPE, vLetters[1].CSECURITYTYPE });
            // The pledgee BO id is split like the client's, with its first eight characters as
            // CPLEDGEEDPID and its last eight as CPLEDGEECLIENTID.
            Assert.Equal("12010900", vLetters[0].CPLEDGEEDPID);
            Assert.Equal("00000099", vLetters[0].CPLEDGEECLIENTID);
            // The pledgor gets the same treatment, keeping only the last eight characters of
            // CPLEDGORBOID.
            Assert.Equal("00000011", vLetters[0].CPLEDGORCLIENTID);
            // City-pin, state and country are joined with ", " between them.
            Assert.Equal("Pune 411001, Maharashtra, India", vLetters[0].CCLIENTCITY);
            Assert.Equal("R. IYER", ((PrintAuthoriseSignNameSC)vReply[1]).CAUTHORISEDSIGNATORY);
            // The serial bound goes into the SQL as a quoted string, '5000', not as a number.
            Assert.Contains("TBLCDSLPLEDGEDTL.nserialno))) >= '5000'", Sent("TBLCDSLPLEDGEDTL.ddateofpledge >= to_date").CommandText);
        }

        [Fact]
        public void GetClientUnpledgeSetupLetterDataGivesTheUnpledgedLinesOfThePeriod()
        {
            OracleStandIn.Reset();
            const string vColumns = "CPLEDGORBOID,NFIRMNUMBER,NSERIALNO,NPLEDGESEQUENCENO,CISINCODE,CISINSHORTNAME,CSECURITYTYPE,NQUANTITY,NPLEDGEVALUE,CDPINTERNALREFERENCENO,CPLEDGEEBOID,CAGREEMENTNO,DTRANSACTIONDATE,CCLIENTNAME,CCLIENTADDRESS1,CCLIENTADDRESS2,CCLIENTADDRESS3,CCLIENTCITYPIN,CCLIENTSTATE,CCLIENTCOUNTRY,CCLIENTTELEPHONENO,CCLIENTFAXNO,CEMAILADDRESS,CCLIENTSHNAME,CCLIENTTHNAME,NSUBTRANSACTION,CDPNAME,citpannumber,CEMAILADDRESSBCC,CEMAILADDRESSCC";
            // One unpledge line with serial 7002 and sub-transaction 3, inside both the period and
            // the 7000 to 7010 range.
            AnswerLetter("TBLCDSLUNPLEDGEDTL.dtransactiondate >= to_date", Rows(vColumns,
                new { CPLEDGORBOID = Client, NSERIALNO = 7002L, CSECURITYTYPE = "F", NQUANTITY = 60.0, CPLEDGEEBOID = Pledgee, DTRANSACTIONDATE = new DateTime(2026, 5, 20), NSUBTRANSACTION = 3 }));

            ListContainer vReply = Unpack<ListContainer>(new RptUnPledgeSetupLetterBLL(User()).GetClientUnpledgeSetupLetterData(
                new RptPledgeLettersParamSC { NFIRMNUMBER = 1, DFROMDATE = From, DTODATE = To, cSerialNoFrom = "7000", cSerialNoTo = "7010" }));

            RptPledgeSetupLetterSC vLetter = Assert.Single((List<RptPledgeSetupLetterSC>)vReply[0]);
            // Serial, transaction date and sub-transaction come through from the row unchanged.
            Assert.Equal(7002L, vLetter.NSERIALNO);
            Assert.Equal(new DateTime(2026, 5, 20), vLetter.DTRANSACTIONDATE);
            Assert.Equal(3, vLetter.NSUBTRANSACTION);
            Assert.Equal("00000099", vLetter.CPLEDGEECLIENTID);
            Assert.Equal("R. IYER", ((PrintAuthoriseSignNameSC)vReply[1]).CAUTHORISEDSIGNATORY);
            // As with pledges, the unpledge serial bound is sent as a quoted string, '7000'.
            Assert.Contains("TBLCDSLUNPLEDGEDTL.nserialno))) >= '7000'", Sent("TBLCDSLUNPLEDGEDTL.dtransactiondate >= to_date").CommandText);
        }
    }
}
