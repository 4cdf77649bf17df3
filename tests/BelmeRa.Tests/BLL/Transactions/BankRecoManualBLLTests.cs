/*
 * Tests the manual bank reconciliation load. Three balance queries and one entry query are
 * answered, each picked out by its column alias. The test checks the three out balances, the
 * mapped entry, and the way the clearance date is written into the closing and running balance
 * SQL.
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
    public class BankRecoManualBLLTests
    {
        [Fact]
        public void GetDataForManualBankRecoGivesTheBalancesAndTheEntriesUpToTheClearanceDate()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("as nOpenBal", Table("NOPENBAL", Row(1000.0)));
            // The closing balance comes back as a database null.
            OracleStandIn.Answer("as nCloseBal", Table("NCLOSEBAL", Row((object)null)));
            OracleStandIn.Answer("as nRunBal", Table("NRUNBAL", Row(-250.5)));
            // One entry with a debit of 250.5 and no credit.
            OracleStandIn.Answer("as colddate", Table("DCASHBANKDATE,CVOUCHERNUMBER,CACCOUNTCODE,CACCOUNTNAME,CCHQNO,CENTRYDESCRIPTION,NCREDITAMOUNT,NDEBITAMOUNT,CBANKRECODATE,CCOL10,NORDERENTRYNUMBER,CFINANCIALYEAR,COLDDATE,NENTRYNUMBER",
                Row(new DateTime(2026, 12, 2), "PA0004", "C0001", "Asha Rao", "000124", "Refund", 0.0, 250.5, "", "", 1, "2026-2027", "", 88)));
            var vRequest = new BankRecoManualParamSC { NFIRMNUMBER = 1, CACCTCODE = "HDFC01", CFINANCIALYEAR = "2026-2027", CMONTH = "December", DClearanceDate = new DateTime(2026, 12, 15) };

            double vOpening, vClosing, vRunning;
            ListContainer vReply = Unpack<ListContainer>(new BankRecoManualBLL(User()).GetDataForManualBankReco(vRequest, out vOpening, out vClosing, out vRunning));

            Assert.Equal(1000.0, vOpening);
            // The null closing balance is reported as 0.0.
            Assert.Equal(0.0, vClosing);
            Assert.Equal(-250.5, vRunning);
            BankRecoManualSC vEntry = Assert.Single((List<BankRecoManualSC>)vReply[0]);
            Assert.Equal("PA0004", vEntry.CVOUCHER);
            // CPAYMENT takes the debit amount of 250.5.
            Assert.Equal(250.5, vEntry.CPAYMENT);
            Assert.Equal(88, vEntry.NENTRYNUMBER);
            // The closing balance uses the clearance date as a dd/mm/yyyy to_date literal, and the
            // running balance compares nbankreco with the same date written as an eight-digit
            // yyyymmdd number.
            Assert.Contains("dledgerdate <= to_date('15/12/2026','dd/mm/yyyy')", Sent("as nCloseBal").CommandText);
            Assert.Contains("nbankreco > to_number('20261215')", Sent("as nRunBal").CommandText);
        }
    }
}
