/*
 * Checks two of the letters that one BLL builds, chosen by the name passed as its second argument.
 * The first is the common letter, which shows each client's ledger balance in figures and in
 * words; the second is the dormant letter for one client group. Each test registers the letter
 * rows and the firm's signatory through AnswerLetter, then calls the BLL and checks the lines it
 * builds or fragments of the SQL it sent.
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
    public class RptDormantCommonDebitDISCloseNoteLetterBLLTests
    {
        [Fact]
        public void GetReportDataForTheCommonLetterGivesEachClientsLedgerBalanceInFiguresAndWords()
        {
            OracleStandIn.Reset();
            const string vColumns = "CCLIENTBOID,CCLIENTNAME,CCLIENTADDRESS1,CCLIENTADDRESS2,CCLIENTADDRESS3,CCLIENTCITY,cclientpincode,CCLIENTSTATE,CCLIENTTELEPHONENO,CCLIENTFAXNO,cclientcountry,CEMAILADDRESS,NLEDBAL,cbranchcode,cbranchname,CLDCLIENTCODE,cClientShName,cClientThName,daccountopeningdate,CEMAILADDRESSCC,CEMAILADDRESSBCC,citpannumber,CTHEMAILID,CSHEMAILID,CSHISDCODE,Cshmobilenumber,CTHISDCODE,Cthmobilenumber";
            // Two clients: one with a balance of 1250.5 plus a second holder's ISD code and
            // mobile, and one with -300 and no address.
            AnswerLetter("TBLCDSLCLDETAILS.daccountopeningdate >=to_date", Rows(vColumns,
                new { CCLIENTBOID = Client, CCLIENTNAME = "ASHA RAO", NLEDBAL = 1250.5, CCLIENTCITY = "Pune", cclientpincode = "411001", daccountopeningdate = new DateTime(2026, 4, 3), cClientShName = "RAVI RAO", CSHISDCODE = "+91 ", Cshmobilenumber = "9800000001" },
                new { CCLIENTBOID = "1201090000000012", CCLIENTNAME = "VIJAY DESAI", NLEDBAL = -300.0, daccountopeningdate = new DateTime(2026, 4, 9) }));

            ListContainer vReply = Unpack<ListContainer>(new RptDormantCommonDebitDISCloseNoteLetterBLL(User()).GetReportDataForDormantCommonDebitDISCloseNoteLetter(
                new RptDormantCommonDebitDISCloseNoteLetterParamSC { NFIRMNUMBER = 1, DFROMDATE = new DateTime(2026, 4, 1), DTODATE = new DateTime(2026, 4, 30), DLDBALANCEDATE = new DateTime(2026, 4, 30), FinancialYear = "2026-2027", IncludeFinance = true },
                "CommonLetter"));

            List<RptCommonLetterSC> vLetters = (List<RptCommonLetterSC>)vReply[0];
            // The balance gets two decimals and a side label: 1250.5 gives "1250.50 Dr " and -300
            // gives "-300.00 Cr ". The minus sign stays in the figures and both values end with a
            // space.
            Assert.Equal(new[] { "1250.50 Dr ", "-300.00 Cr " }, new[] { vLetters[0].CLEDCRDR, vLetters[1].CLEDCRDR });
            Assert.Equal("Rupees One Thousand Two Hundred Fifty and Paise Fifty Only", vLetters[0].BalnanceInWord);
            // In words the sign is dropped, so -300 reads as Three Hundred, while the 0.50 of the
            // first balance becomes "and Paise Fifty".
            Assert.Equal("Rupees Three Hundred Only", vLetters[1].BalnanceInWord);
            // With state and country unset, the city line still ends in ", " after the pincode.
            Assert.Equal("Pune,  Pin : 411001, ", vLetters[0].CCLIENTCITYPIN);
            // The ISD code ends in a space, and it is joined to the mobile number with that space
            // removed.
            Assert.Equal("+919800000001", vLetters[0].CShmobilenumber);
            Assert.Equal("R. IYER", ((PrintAuthoriseSignNameSC)vReply[1]).CAUTHORISEDSIGNATORY);
            string vSql = Sent("TBLCDSLCLDETAILS.daccountopeningdate >=to_date").CommandText;
            // With IncludeFinance set, the ledger condition is expected to hold the financial year
            // and an upper ledger date at the end of the period.
            Assert.Contains("TBLCDSLLEDGER.cfinancialyear='2026-2027'", vSql);
            Assert.Contains("dledgerdate<=to_date('30/04/2026','dd/mm/yyyy')", vSql);
        }

        [Fact]
        public void GetReportDataForTheDormantLetterOfOneGroupFiltersTheClientsBeforeGroupingThem()
        {
            OracleStandIn.Reset();
            // One client idle for 365 days. The key is the having clause on the age of the latest
            // transaction.
            AnswerLetter("having sysdate - max(dtransactiondate)", Rows("NDATE,CCLIENTBOID,CCLIENTNAME,CCLIENTADDRESS1,CCLIENTADDRESS2,CCLIENTADDRESS3,CCLIENTCITY,cclientpincode,CCLIENTSTATE,CCLIENTTELEPHONENO,CCLIENTFAXNO,CEMAILADDRESS,CCLIENTCOUNTRY,DTRANDATE,NDORMANTDAYS,cbranchcode,cbranchname,CCLIENTSHNAME,CCLIENTTHNAME,citpannumber,CEMAILADDRESSBCC,CEMAILADDRESSCC",
                new { NDATE = 400, CCLIENTBOID = Client, CCLIENTNAME = "ASHA RAO", DTRANDATE = new DateTime(2025, 11, 1), NDORMANTDAYS = 365 }));

            new RptDormantCommonDebitDISCloseNoteLetterBLL(User()).GetReportDataForDormantCommonDebitDISCloseNoteLetter(
                new RptDormantCommonDebitDISCloseNoteLetterParamSC { NFIRMNUMBER = 1, DFROMDATE = new DateTime(2020, 4, 1), DTODATE = new DateTime(2026, 4, 30), CGROUPCODE = "G1", FinancialYear = "2026-2027" },
                "DormantLetter");

            string vSql = Sent("having sysdate - max(dtransactiondate)").CommandText;
            // IndexOf returns -1 for missing text, so the range from 0 up to the position of
            // "group by" proves both that the group filter is present and that it comes before the
            // grouping.
            Assert.InRange(vSql.IndexOf("TBLCDSLCLMAST.cgroupcode = 'G1'"), 0, vSql.IndexOf("group by"));
        }
    }
}
