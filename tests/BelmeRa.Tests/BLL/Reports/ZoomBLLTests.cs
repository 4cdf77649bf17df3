/*
 * Checks the finance zoom on a journal voucher. The journal query's two lines come back in order
 * as JVREMainSC items. The voucher key and the financial year passed to GetFinanceZoom must both
 * appear in the SQL. Every other query falls to a catch-all answer with one empty column.
 */
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Reports;
using BLL.Reports;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Reports
{
    public class ZoomBLLTests
    {
        private const string JournalQuery = "From TBLCDSLJOURNAL,TBLCDSLJOURNALDET";

        [Fact]
        public void GetFinanceZoomShowsTheLinesOfAJournalVoucher()
        {
            OracleStandIn.Reset();
            // The zoom runs its head and line queries on threads of their own, each waiting for
            // a table: the head of a journal voucher is an empty one.
            OracleStandIn.Answer("select", Table("NDPID"));
            // A balanced pair: a debit of 118 to the client account and a credit of 118 to
            // DPINCOME, ordered 1 and 2.
            OracleStandIn.Answer(JournalQuery, Rows("NDPID,DJOURNALDATE,CBRANCHCODE,CBRANCHNAME,CACCOUNTCODE,CACCOUNTNAME,NJOURNALDEBIT,NJOURNALCREDIT,CJOURNALDEBITCREDIT,CJOURNALDESCRIPTION,NJOURNALORDER,cseriescode,nvoucherno",
                new { NDPID = 12345L, CACCOUNTCODE = "1201090000000011", NJOURNALDEBIT = 118.0, CJOURNALDEBITCREDIT = "D", NJOURNALORDER = 1, cseriescode = "JVB", nvoucherno = 42L },
                new { NDPID = 12345L, CACCOUNTCODE = "DPINCOME", NJOURNALCREDIT = 118.0, CJOURNALDEBITCREDIT = "C", NJOURNALORDER = 2, cseriescode = "JVB", nvoucherno = 42L }));

            // Firm, voucher type, voucher key and year are plain arguments here, not serialized
            // criteria.
            ListContainer vReply = Unpack<ListContainer>(new ZoomBLL(User()).GetFinanceZoom(1, "JV", "JVJVB42", "2026-2027"));

            List<JVREMainSC> vLines = (List<JVREMainSC>)vReply[0];
            Assert.Equal(2, vLines.Count);
            Assert.Equal(118.0, vLines[0].NJOURNALDEBIT);
            Assert.Equal("DPINCOME", vLines[1].CACCOUNTCODE);
            string vSql = Sent(JournalQuery).CommandText;
            // The voucher key is quoted into the SQL exactly as it was given.
            Assert.Contains("TBLCDSLJOURNAL.cjournalvoucher= 'JVJVB42'", vSql);
            Assert.Contains("TBLCDSLJOURNAL.cfinancialyear= '2026-2027'", vSql);
        }
    }
}
