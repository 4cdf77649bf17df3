/*
 * Checks that the inward transaction window gets its journal voucher series, an empty second
 * result and its bank accounts from one procedure call. Three tables are answered for that
 * procedure in order, and the reply's slots 0 to 2 follow the same order.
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
    public class InwardTransactionProcessingBLLTests
    {
        [Fact]
        public void GetCBAndJVSeriesDetailsGivesTheVoucherSeriesAndBanksOfTheYear()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("dpcdsl.pk_executequerytransactions.sp_inwardotherdata",
                Table("CSERIESCODE,CSERIESCODEA,CSERIESMONTH,CSERIESTYPE,DSERIESDATE,NLASTSERIESNO,CBRANCHCODE,CBRANCHNAME",
                    Row("JV", "Journal", "DEC", "M", new DateTime(2026, 12, 1), 118L, "HO", "Head office")),
                Table("C1,C2,CSERIESMONTH,CSERIESTYPE,DSERIESDATE,NLASTSERIESNO,CBRANCHCODE,CBRANCHNAME"),
                Table("C1,C2,CACCOUNTNAME,CGROUPCODE,NLEDGERBALANCE", Row("HDFC01", "HDFC Bank", "HDFC current", "BANKACCTS", 15000.75)));
            var vRequest = new InwardTransactionProcessingSC { NFIRMNUMBER = 1, CFinancialyear = "2026-2027" };

            ListContainer vReply = Unpack<ListContainer>(new InwardTransactionProcessingBLL(User()).GetCBAndJVSeriesDetails(vRequest));

            // The CSERIESCODEA column arrives as the series description, and NLASTSERIESNO keeps
            // its long value 118.
            InwardJVSeriesSC vSeries = Assert.Single((List<InwardJVSeriesSC>)vReply[0]);
            Assert.Equal("Journal", vSeries.CSERIESCODEDESC);
            Assert.Equal(118L, vSeries.NLASTSERIESNO);
            // The second table has columns but no rows, and its slot comes back null rather than
            // as an empty list.
            Assert.Null(vReply[1]);
            InwardCashBankSC vBank = Assert.Single((List<InwardCashBankSC>)vReply[2]);
            Assert.Equal("HDFC01", vBank.CBANKCODE);
            Assert.Equal(15000.75, vBank.NLEDGERBALANCE);
            // The financial year reaches the procedure unchanged as icfinancialyear.
            Assert.Equal("2026-2027", Sent("sp_inwardotherdata")["icfinancialyear"]);
        }
    }
}
