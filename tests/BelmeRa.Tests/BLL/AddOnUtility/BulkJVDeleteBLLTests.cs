/*
 * Checks that GetDeleteBulkImport sends the voucher range to the delete procedure and maps its
 * rows. It covers journal deletions and cash-bank deletions, which return different columns. Range
 * builds the same request for either import type, so the two tests differ only in that type and in
 * the table answered.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.AddOnUtility;
using BLL.AddOnUtility;
using Enumeration;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.AddOnUtility
{
    public class BulkJVDeleteBLLTests
    {
        private static BulkJVDeleteParam Range(ImportType vType)
        {
            // Firm, option, year and voucher range are fixed, and only vType varies between the
            // tests.
            return new BulkJVDeleteParam { IMPORTTYPE = vType, NFIRMNUMBER = 1, COPTION = "JV", CFINYEAR = "2026-2027", CVCRFROM = "JV0001", CVCRTO = "JV0009" };
        }

        [Fact]
        public void GetDeleteBulkImportListsTheJournalLinesOfTheVoucherRange()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("dpcdsl.pk_executequeryaddonutils.sp_getdelbulkimport",
                Table("CACCOUNTCODE,CJOURNALDEBITCREDIT,CJOURNALDESCRIPTION,CJOURNALVOUCHER,TJOURNALDATETIME,NJOURNALCREDIT,NJOURNALDEBIT",
                    Row("C001", "D", "Interest", "JV0003", new DateTime(2026, 4, 5), 0m, 120.25m)));

            ListContainer vReply = Unpack<ListContainer>(new BulkJVDeleteBLL(User()).GetDeleteBulkImport(Range(ImportType.BULK_JV_DELETE)));

            BulkJVDeleteSC vLine = Assert.Single((List<BulkJVDeleteSC>)vReply[0]);
            Assert.Equal("JV0003", vLine.CJOURNALVOUCHER);
            // The decimal 120.25 from the table is expected as the double 120.25, and
            // TJOURNALDATETIME is expected to fill JOURNALDATETIME.
            Assert.Equal(120.25, vLine.NJOURNALDEBIT);
            Assert.Equal(new DateTime(2026, 4, 5), vLine.JOURNALDATETIME);
            LoggedCommand vCall = Sent("sp_getdelbulkimport");
            // The range JV0001 to JV0009 of the request reaches the procedure as icvcrfrom and
            // icvcrto.
            Assert.Equal("JV0001", vCall["icvcrfrom"]);
            Assert.Equal("JV0009", vCall["icvcrto"]);
        }

        [Fact]
        public void ACashBankDeletionReadsTheBankColumnsThatTheRowsHave()
        {
            OracleStandIn.Reset();
            // This table lacks the debit, description and account number columns and carries bank
            // code and cheque number instead.
            OracleStandIn.Answer("dpcdsl.pk_executequeryaddonutils.sp_getdelbulkimport",
                Table("CACCOUNTCODE,CJOURNALVOUCHER,NJOURNALCREDIT,CBANKCODE,CRECEIPTCHEQUENO", Row("C001", "CB0004", 500m, "HDFC", "000123")));

            ListContainer vReply = Unpack<ListContainer>(new BulkJVDeleteBLL(User()).GetDeleteBulkImport(Range(ImportType.BULK_CASH_BANK_DELETE)));

            BulkJVDeleteSC vLine = Assert.Single((List<BulkJVDeleteSC>)vReply[0]);
            Assert.Equal("HDFC", vLine.CBANKCODE);
            Assert.Equal("000123", vLine.CRECEIPTCHEQUENO);
            Assert.Equal(500, vLine.NJOURNALCREDIT);
            // CBANKACCOUNTNUMBER is not among the table's columns, and the test expects null
            // instead of an error.
            Assert.Null(vLine.CBANKACCOUNTNUMBER);
        }
    }
}
