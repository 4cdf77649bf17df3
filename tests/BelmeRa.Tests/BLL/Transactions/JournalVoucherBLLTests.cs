/*
 * Checks that a new journal voucher gets the next number of its series and the ledger account tied
 * to the series' branch. Two queries are answered: one on the series and branch tables, and one on
 * the general account and branch tables.
 */
using System;
using BelmeRa.Model.Transactions;
using BLL.Transactions;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Transactions
{
    public class JournalVoucherBLLTests
    {
        [Fact]
        public void GetJournalVoucherDataOffersTheSeriesNextNumberAndItsLedger()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("from TBLCDSLSERIES,TBLCDSLBRMAST",
                Table("cseriesmonth,cseriestype,dseriesdate,nlastseriesno,cbranchcode,cbranchname", Row("04", "M", new DateTime(2027, 2, 1), 41L, "HO", "HEAD OFFICE")));
            OracleStandIn.Answer("from TBLCDSLGENERALACCT,TBLCDSLBRMAST",
                Table("caccountname,cgroupcode,cbranchcode,cdpaccount,cbranchname", Row("JOURNAL CONTROL", "G01", "HO", "Y", "HEAD OFFICE")));

            JournalVoucherSC vSeries = new JournalVoucherSC { NFIRMNUMBER = 1, CSERIESTAG = "JV", CBCODE = "JV01", CFINANCIALYEAR = "2026-2027" };
            JournalVoucherSC vVoucher = new JournalVoucherBLL(User()).GetJournalVoucherData(vSeries);

            // The series' last number is 41, so the voucher offered is 42.
            Assert.Equal(42L, vVoucher.NVOUCHERNO);
            Assert.Equal(new DateTime(2027, 2, 1), vVoucher.DVOUCHERDATE);
            Assert.Equal("JOURNAL CONTROL", vVoucher.CACCOUNTNAME);
            Assert.Equal("G01", vVoucher.CGROUPCODE);
            LoggedCommand vSent = Sent("from TBLCDSLSERIES,TBLCDSLBRMAST");
            Assert.Equal("JV", vSent["pseriestag"]);
            Assert.Equal("JV01", vSent["pseriescode"]);
            // The branch code "HO" read from the series row is what the second query receives as
            // paccountcode, so the series query has to run first.
            Assert.Equal("HO", Sent("from TBLCDSLGENERALACCT,TBLCDSLBRMAST")["paccountcode"]);
        }
    }
}
