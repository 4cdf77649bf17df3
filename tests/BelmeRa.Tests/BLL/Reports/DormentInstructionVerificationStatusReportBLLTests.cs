/*
 * Checks that DormentInstructionVerificationStatusReportBLL, for file type 5, builds only the
 * off-market part of its SQL with the firm written into the text. It maps dormant-verification
 * rows into the report model and sets the login on the parameter object it was given.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Reports;
using BLL.Reports;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Reports
{
    public class DormentInstructionVerificationStatusReportBLLTests
    {
        [Fact]
        public void GetDataForInstructionVerificationStatusReportListsTheDormantVerifiedOffMarketInstructions()
        {
            OracleStandIn.Reset();
            // The query is identified by its fixed 'Off Market' status column.
            OracleStandIn.Answer("select 'Off Market' as cstatus", Rows("CSTATUS,NSERIALNO,DDATEOFISSUE,DEXECUTIONDATE,CCLIENTBOID,CCLIENTNAME,CISINCODE,CISINSHORTNAME,CSETTLEMENTTYPE,NQUANTITY,CINSTRUCTIONREFERENCENO,CPOA,CMAKER,CCHECKER,CREVERIFY,CRECHECKER,CDORMANTVERIFY,CDORMANTCHECKER,CSTATUSFLAG",
                new { CSTATUS = "Off Market", NSERIALNO = 88L, CCLIENTBOID = "1201090000000011", NQUANTITY = 10.0, CDORMANTVERIFY = "Y", CDORMANTCHECKER = "SUPER", CSTATUSFLAG = "Dormant Verify" }));
            // File type 5 covers April 2026 for firm 1.
            DormentInstructionVerificationStatusReportParamSC vParam = new DormentInstructionVerificationStatusReportParamSC { NFIRMNUMBER = 1, NFILETYPE = 5, DFROMDATE = new DateTime(2026, 4, 1), DTODATE = new DateTime(2026, 4, 30) };

            ListContainer vReply = Unpack<ListContainer>(new DormentInstructionVerificationStatusReportBLL(User()).GetDataForInstructionVerificationStatusReport(vParam));

            DormentInstructionVerificationStatusReportSC vLine = Assert.Single((List<DormentInstructionVerificationStatusReportSC>)vReply[0]);
            Assert.Equal(88L, vLine.NSERIALNO);
            Assert.Equal("SUPER", vLine.CDORMANTCHECKER);
            Assert.Equal("Dormant Verify", vLine.CSTATUSFLAG);
            string vSql = Sent("select 'Off Market' as cstatus").CommandText;
            // No on-market part is built for this file type.
            Assert.DoesNotContain("On Market", vSql);
            Assert.Contains("TBLCDSLOFFMARKET.nfirmnumber = 1", vSql);
            // The BLL writes the login back onto the parameter object passed in.
            Assert.Equal(Login, vParam.UserName);
        }
    }
}
