/*
 * Checks that VoucherMasterBLL.GetVoucherDetails reads the five cursors of sp_getvoucherseries. It
 * returns the voucher series from the fifth cursor first and the branches from the first cursor
 * second. The financial year and branch-login flag are bound by name.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Masters;
using BLL.Masters;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Masters
{
    public class VoucherMasterBLLTests
    {
        [Fact]
        public void GetVoucherDetailsReadsTheBranchesAndTheFifthCursorsSeries()
        {
            OracleStandIn.Reset();
            // The cursors come in this order: branches, series tags, series types, series months,
            // then the series themselves.
            OracleStandIn.Answer("sp_getvoucherseries",
                Table("nFirmnumber,cBranchName,cBranchCode", Row(1, "Head Office", "HO")),
                Table("CSERIESTAG", Row("CB")),
                Table("CSERIESTYPE", Row("M")),
                Table("CSERIESMONTH", Row("04")),
                Table("NDPID,NFIRMNUMBER,CSERIESCODE,CSERIESDESCRIPTION,CSERIESTAG,CSERIESMONTH,CSERIESTYPE,DSERIESDATE,NLASTSERIESNO,CBRANCHCODE,NCORRELATE,CBANKCODE,CACCOUNTNAME",
                    Row(12010900L, 1, "BR01", "Bank receipts", "CB", "04", "M", new DateTime(2026, 4, 1), 125L, "HO", 0, "HDFC01", "HDFC Bank current account")));

            // The arguments are firm 1, branch-login flag "N" and the financial year.
            ListContainer vReply = Unpack<ListContainer>(new VoucherMasterBLL(User()).GetVoucherDetails(1, "N", "2026-2027"));

            VoucherMasterSC vSeries = Assert.Single((List<VoucherMasterSC>)vReply[0]);
            Assert.Equal("BR01", vSeries.CSERIESCODE);
            Assert.Equal(125L, vSeries.NLASTSERIESNO);
            Assert.Equal(new DateTime(2026, 4, 1), vSeries.DSERIESDATE);
            // CACCOUNTNAME fills CBANKNAME.
            Assert.Equal("HDFC Bank current account", vSeries.CBANKNAME);
            // The branches come second in the reply even though their cursor is first.
            Assert.Equal("HO", Assert.Single((List<BranchMasterSC>)vReply[1]).CBRANCHCODE);
            LoggedCommand vCall = Sent("sp_getvoucherseries");
            Assert.Equal("2026-2027", vCall["icfinancialyear"]);
            Assert.Equal("N", vCall["icbranchlogin"]);
        }
    }
}
