/*
 * Tests the cash and bank receipt and payment business class. One test checks that a single
 * masters procedure fills four reply slots: series, banks, an empty list and blocked dates. The
 * other checks that GetCashBankData finds the series row first and then reads the ledger it points
 * to into the new voucher header.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Transactions;
using BLL.Transactions;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Transactions
{
    public class CashBankReceiptPaymentBLLTests
    {
        [Fact]
        public void GetCashBankDetailsGivesTheSeriesBanksAndBlockedDatesOfTheYear()
        {
            OracleStandIn.Reset();
            // The four result sets come back in order: series, bank accounts, an empty list, and
            // the blocked dates of the year.
            OracleStandIn.Answer("dpcdsl.pk_cashbankjournal.Sp_getcashbankmasters",
                Table("CBCODE,CBDESC,NDPID,NFIRMNUMBER", Row("RE", "Receipts", 12345L, 1)),
                Table("C1,C2,NFIRMNUMBER,CGROUPCODE", Row("HDFC01", "HDFC Bank", 1, "BANKACCTS")),
                Table("CNACODE,CNADESC"),
                Table("NFIRMNUMBER,DCBRECDATE,DCBPAYDATE", Row(1, new DateTime(2026, 12, 1), null)));
            var vRequest = new CashBankReceiptPaymentSC { CSERIESTAG = "R", CFINANCIALYEAR = "2026-2027" };

            ListContainer vReply = Unpack<ListContainer>(new CashBankReceiptPaymentBLL(User()).GetCashBankDetails(vRequest));

            SeriesSC vSeries = Assert.Single((List<SeriesSC>)vReply[0]);
            Assert.Equal("RE", vSeries.CBCODE);
            Assert.Equal(12345L, vSeries.NDPID);
            Assert.Equal("HDFC Bank", Assert.Single((List<CashBankSC>)vReply[1]).CBANKNAME);
            // The empty third table gives null in the reply, not an empty list.
            Assert.Null(vReply[2]);
            BlockDateSC vBlock = Assert.Single((List<BlockDateSC>)vReply[3]);
            Assert.Equal(new DateTime(2026, 12, 1), vBlock.DCBRECDATE);
            // A null payment block date stays null.
            Assert.Null(vBlock.DCBPAYDATE);
            LoggedCommand vQuery = Sent("Sp_getcashbankmasters");
            Assert.Equal("R", vQuery["Cseriestag"]);
            // The login user from TestSupport is sent along with the series tag.
            Assert.Equal(TestSupport.Login, vQuery["icloginuser"]);
        }

        // A new voucher's header takes the account name, group and DP account of the ledger that
        // its series' code points to.
        [Fact]
        public void GetCashBankDataFillsTheSeriesLedgerDetails()
        {
            // The series row's cbranchcode is CASH01, and that is the code used to look up the
            // ledger.
            OracleStandIn.Reset();
            OracleStandIn.Answer("TBLCDSLSERIES.cseriesmonth",
                Table("cseriesmonth,cseriestype,cbranchcode,cbranchname,cbankcode,caccountname,nlastseriesno,dseriesdate", Row("A", "M", "CASH01", "Head Office", "HDFC01", "HDFC Bank", 41, new DateTime(2026, 4, 1))));
            OracleStandIn.Answer("TBLCDSLGENERALACCT.cgroupcode",
                Table("caccountname,cgroupcode,cbranchcode,cdpaccount,cbranchname", Row("Cash in hand", "CASH", "HO", "Y", "Head Office")));

            // This method returns the filled header itself, not a ListContainer.
            CashBankReceiptPaymentSC vHeader = new CashBankReceiptPaymentBLL(User()).GetCashBankData(new CashBankReceiptPaymentSC { NFIRMNUMBER = 1, CSERIESTAG = "R", CFINANCIALYEAR = "2026-2027" });

            Assert.Equal("Cash in hand", vHeader.CACCOUNTNAME);
            Assert.Equal("CASH", vHeader.CGROUPCODE);
            // The ledger query binds caccountcode to CASH01, taken from the series row's
            // cbranchcode column and not from its cbankcode.
            Assert.Equal("CASH01", Sent("TBLCDSLGENERALACCT.cgroupcode")["caccountcode"]);
        }
    }
}
