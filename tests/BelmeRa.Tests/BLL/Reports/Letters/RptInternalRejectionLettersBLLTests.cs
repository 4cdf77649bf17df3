/*
 * Checks the internal rejection letters and the DRF selections behind them. The first test sends
 * two rejected demat requests of one client through the demat letter and checks how the rejection
 * code, remarks and phone are shaped. The second registers one rejected DRF each for destat, remat
 * and restat and checks that each selection method reads its own reject table.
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
    public class RptInternalRejectionLettersBLLTests
    {
        [Fact]
        public void GetDataForInternalRejectionLettersGivesTheRejectedDematRequestsWithTheirReasons()
        {
            OracleStandIn.Reset();
            const string vColumns = "NFIRMNUMBER,CCLIENTBOID,CCLIENTNAME,CBRANCHCODE,CCLIENTADDRESS1,CCLIENTADDRESS2,CCLIENTADDRESS3,CCLIENTCITYPIN,CCLIENTSTATE,CCLIENTCOUNTRY,CCLIENTTELEPHONENO,CCLIENTFAXNO,CEMAILADDRESS,CISINSHORTNAME,CDRFNUMBER,NQUANTITY,NREJECTIONCODE,CREMARKS,CREJECTIONDESC,CBRANCHNAME,DREJECTDATE,cClientShName,cClientThName";
            // Two rejections of one client; only the first has remarks and a phone number.
            AnswerLetter("TBLCDSLDEMATREJECT.drejectdate) >= to_date", Rows(vColumns,
                new { CCLIENTBOID = Client, CCLIENTNAME = "ASHA RAO", CDRFNUMBER = "D-881", NQUANTITY = 25.0, NREJECTIONCODE = 14, CREMARKS = "Signature differs", CREJECTIONDESC = "Signature mismatch", CCLIENTTELEPHONENO = "020-5550123", DREJECTDATE = new DateTime(2026, 5, 12) },
                new { CCLIENTBOID = Client, CCLIENTNAME = "ASHA RAO", CDRFNUMBER = "D-882", NQUANTITY = 5.0, NREJECTIONCODE = 3, CREJECTIONDESC = "Certificate torn", DREJECTDATE = new DateTime(2026, 5, 12) }));

            // SelectionFrom and SelectionTo bound the DRF numbers as text, from D-880 to D-889.
            ListContainer vReply = Unpack<ListContainer>(new RptInternalRejectionLettersBLL(User()).GetDataForInternalRejectionLetters(
                new RptInternalRejectionAndClientModifyLetterParamSC { NFIRMNUMBER = 1, DFROMDATE = new DateTime(2026, 5, 1), DTODATE = new DateTime(2026, 5, 31), SelectionFrom = "D-880", SelectionTo = "D-889" },
                "InternalRejectionDematLetter"));

            List<RptInternalRejectionAndClientModifyLetterSC> vLetters = (List<RptInternalRejectionAndClientModifyLetterSC>)vReply[0];
            // The numeric rejection codes 14 and 3 come back as strings.
            Assert.Equal(new[] { "14", "3" }, new[] { vLetters[0].CREJECTIONCODE, vLetters[1].CREJECTIONCODE });
            Assert.Equal("Remarks : Signature differs", vLetters[0].CREMARKS);
            // Remarks get the "Remarks : " label only when they are set; a missing remark stays
            // null.
            Assert.Null(vLetters[1].CREMARKS);
            // A missing phone becomes a single space instead of a labelled empty line.
            Assert.Equal(new[] { "Tel. Phone : 020-5550123", " " }, new[] { vLetters[0].CCLIENTTELEPHONENO, vLetters[1].CCLIENTTELEPHONENO });
            Assert.Equal("12010900", vLetters[0].CDPID);
            Assert.Equal("R. IYER", ((PrintAuthoriseSignNameSC)vReply[1]).CAUTHORISEDSIGNATORY);
            // The DRF bound is sent as a quoted string, 'D-880'.
            Assert.Contains("TBLCDSLDEMATREJECT.cdrfnumber))  >= 'D-880'", Sent("TBLCDSLDEMATREJECT.drejectdate) >= to_date").CommandText);
        }

        [Fact]
        public void TheDrfSelectionsOfDestatRematAndRestatReadTheDrfNumbersOfTheirOwnRejections()
        {
            OracleStandIn.Reset();
            // Each table's row has a DRF number that names the table, so a method that reads the
            // wrong table returns a visibly wrong selection.
            foreach (string vTable in new[] { "DESTAT", "REMAT", "RESTAT" })
                OracleStandIn.Answer("TBLCDSL" + vTable + "REJECT where", Rows("NFIRMNUMBER,CDRFNUMBER,CCLIENTBOID,CCLIENTNAME", new { NFIRMNUMBER = 1, CDRFNUMBER = vTable + "-7", CCLIENTBOID = Client }));
            RptInternalRejectionLettersBLL vBLL = new RptInternalRejectionLettersBLL(User());
            DateTime vFrom = new DateTime(2026, 5, 1), vTo = new DateTime(2026, 5, 31);

            // All three methods take the firm number and the period as plain arguments rather than
            // a parameter object.
            ServiceResponse[] vReplies = { vBLL.GetDRFDetailsForInternalRejectionDestatLetter(1, vFrom, vTo), vBLL.GetDRFDetailsForInternalRejectionRematLetter(1, vFrom, vTo), vBLL.GetDRFDetailsForInternalRejectionRestatLetter(1, vFrom, vTo) };

            // The first item of each reply's list carries the DRF number in Selection, in the
            // order destat, remat, restat.
            Assert.Equal(new[] { "DESTAT-7", "REMAT-7", "RESTAT-7" }, Array.ConvertAll(vReplies, r => ((List<RptInternalRejectionSelectionSC>)Unpack<ListContainer>(r)[0])[0].Selection));
            // The restat selection reads CMFRRFNUMBER under the name cdrfnumber and filters its
            // reject date from the period start.
            Assert.Contains("TBLCDSLRESTATREJECT.drejectdate >=  to_date('01/05/2026'", Sent("TBLCDSLRESTATREJECT.CMFRRFNUMBER as cdrfnumber").CommandText);
        }
    }
}
