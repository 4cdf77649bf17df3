/*
 * Covers two parts of the charge master report. One is the printable list filtered by firm and by
 * a charge-code range. The other is the single-charge list, which sets the requested firm number
 * on each row and returns null when nothing is found. Both tests register answers by SQL fragment
 * and read the command back.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Reports;
using BLL.Reports.Main_Reports;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Reports.MainReports
{
    public class ReportChargeMasterBLLTests
    {
        [Fact]
        public void GetChargeMasterDataPrintListsTheChargesInTheCodeRange()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("select tblClFees.cFeesmaincode,tblClFees.cFeesDescription,tblClFees.nFixedamount",
                Table("nFirmnumber,cFeesmaincode,cFeesDescription,cDpFees,nFixedamount,nMinimum,nMaximum,nPercentage,nPercertificate,dfromdate,dtodate",
                    Row(1, "C01", "Debit charge", "Debit", 15.0, 10.0, 500.0, 0.04, 0.0, new DateTime(2026, 4, 1), null)));
            // BCODE turns on the code-range filter, and CFROMCHARGECODE is its lower bound, which
            // is checked at the end of the test.
            RChargeMasterSC vCriteria = new RChargeMasterSC { NFIRMNUMBER = 1, BCODE = true, CFROMCHARGECODE = "C01", CTOCHARGECODE = "C09" };

            ListContainer vReply = Unpack<ListContainer>(new ReportChargeMasterBLL(User()).GetChargeMasterDataPrint(Request(vCriteria)));

            ReportChargeMasterSC vCharge = Assert.Single((List<ReportChargeMasterSC>)vReply[0]);
            Assert.Equal("Debit", vCharge.CDPFEES);
            Assert.Equal(0.04, vCharge.NCHARGEPERCENTAGE);
            Assert.Equal(new DateTime(2026, 4, 1), vCharge.DFROMDATE);
            Assert.Null(vCharge.DTODATE);
            string vSql = Sent("select tblClFees.cFeesmaincode,tblClFees.cFeesDescription,tblClFees.nFixedamount").CommandText;
            Assert.Contains("tblClFees.nfirmnumber = 1", vSql);
            Assert.Contains("(tblClFees.cFeesmaincode >= 'C01'", vSql);
        }

        [Fact]
        public void GetSingleChargeListStampsTheAskedFirmAndGivesNothingWhenThereAreNoCharges()
        {
            OracleStandIn.Reset();
            // Both answers use the same fragment, and the two calls below get them in turn. The
            // first call gets one row for firm 9 and the second gets an empty table.
            OracleStandIn.Answer("from tblClFees where nfirmnumber=", Table("NFIRMNUMBER,cFeesmaincode,cFeesDescription", Row(9, "C01", "Debit charge")));
            OracleStandIn.Answer("from tblClFees where nfirmnumber=", Table("NFIRMNUMBER,cFeesmaincode,cFeesDescription"));
            var vBLL = new ReportChargeMasterBLL(User());

            List<SingleChargeMasterSC> vCharges = Unpack<List<SingleChargeMasterSC>>(vBLL.GetSingleChargeList(new RChargeMasterSC { NFIRMNUMBER = 2 }));

            SingleChargeMasterSC vCharge = Assert.Single(vCharges);
            Assert.Equal("Debit charge", vCharge.CCHARGENAME);
            // The row says firm 9, but the result carries 2, the firm in the request, so the
            // request's firm number replaces the value from the database.
            Assert.Equal(2, vCharge.NFIRMNUMBER);
            // An empty result gives null rather than an empty list, so callers must check for
            // null.
            Assert.Null(vBLL.GetSingleChargeList(new RChargeMasterSC { NFIRMNUMBER = 2 }));
        }
    }
}
