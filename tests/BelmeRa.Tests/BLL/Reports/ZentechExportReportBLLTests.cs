/*
 * Checks the first annexure of the export: an account opened inside April 2026 comes back from
 * GetZentechExportAnnexure1and2 as one ZentechExportReportSC, and the SQL names the firm and the
 * period's end date.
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
    public class ZentechExportReportBLLTests
    {
        private const string OpenedQuery = "TBLCDSLCLMAST , TBLCDSLCLFLAGDETAILS,tblcdslcldetails";

        [Fact]
        public void GetZentechExportAnnexure1ListsTheAccountsOpenedInThePeriod()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer(OpenedQuery, Rows("NFIRMNUMBER,CClientBOID,CClientName,CRESTRICTDISISSUE,DACCOUNTOPENINGDATE,CBRANCHCODE,CFAMILYCODE",
                new { NFIRMNUMBER = 1, CClientBOID = "1201090000000011", CClientName = "ASHA RAO", CRESTRICTDISISSUE = "N", DACCOUNTOPENINGDATE = new DateTime(2026, 4, 7) }));
            // DPMType.Annexure1 picks the first annexure from the method that serves both.
            ZentechExportReportSC vParam = new ZentechExportReportSC { VWindowType = DPMType.Annexure1, NFIRMNUMBER = 1, DFROMDATE = new DateTime(2026, 4, 1), DTODATE = new DateTime(2026, 4, 30) };

            ListContainer vReply = Unpack<ListContainer>(new ZentechExportReportBLL(User()).GetZentechExportAnnexure1and2(vParam));

            ZentechExportReportSC vAccount = Assert.Single((List<ZentechExportReportSC>)vReply[0]);
            Assert.Equal("ASHA RAO", vAccount.CCLIENTNAME);
            // The opening date passes through unchanged as 7 April 2026.
            Assert.Equal(new DateTime(2026, 4, 7), vAccount.DACCOUNTOPENINGDATE);
            string vSql = Sent(OpenedQuery).CommandText;
            Assert.Contains("TBLCDSLCLMAST.nfirmnumber = 1", vSql);
            // This to_date has no space after its comma, so the check matches that exact spacing.
            Assert.Contains("to_date('30/04/2026','dd/mm/yyyy')", vSql);
        }
    }
}
