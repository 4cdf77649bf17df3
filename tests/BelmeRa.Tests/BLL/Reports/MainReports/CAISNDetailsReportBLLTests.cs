/*
 * Checks that the corporate-action ISIN report lists its procedure's rows in order and prints
 * dates day first. It also checks that the period is passed to the procedure as text dates.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Reports.Main_Reports;
using BLL.Reports.Main_Reports;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Reports.MainReports
{
    public class CAISNDetailsReportBLLTests
    {
        [Fact]
        public void GetCaisinDetailsReportListsTheCorporateActionsSetUpInThePeriod()
        {
            OracleStandIn.Reset();
            // The second row carries DateTime.MinValue as its end date, so the blank-date case is
            // tried alongside a real one.
            OracleStandIn.Answer("dpcdsl.pk_corporateaction.sp_getcaisindetails",
                Table("NCASEQUENCE,CISINCODE,CISINSHORTNAME,DSETUPDATE,CCATYPE,CCATYPEDESC,DBCSTARTDATE,DBCENDDATE,CISINSECTYPE,CISINISSUERNAME,CRTANAME,NDIVINTAMT,DBENPOSDATE,CREMARKS",
                    Row(4, "INE001A01036", "ACME", new DateTime(2026, 10, 1), "D", "Dividend", new DateTime(2026, 10, 5), new DateTime(2026, 10, 9), "EQ", "Acme Ltd", "Link Intime", 12, new DateTime(2026, 10, 4), "final"),
                    Row(5, "INE002A01018", "BETA", new DateTime(2026, 10, 2), "B", "Bonus", new DateTime(2026, 10, 6), DateTime.MinValue, "EQ", "Beta Ltd", "KFin", 0, new DateTime(2026, 10, 4), null)));

            ListContainer vReply = Unpack<ListContainer>(new CAISNDetailsReportBLL(User()).GetCaisinDetailsReport(
                new CAISNDetailsReportParam { DFROMDATE = new DateTime(2026, 10, 1), DTODATE = new DateTime(2026, 10, 31) }));

            // The actions are expected in the reply's first list, in the order the procedure
            // returned them.
            List<CAISNDetailsReportSC> vActions = (List<CAISNDetailsReportSC>)vReply[0];
            Assert.Equal(new[] { "Dividend", "Bonus" }, vActions.ConvertAll(a => a.CCATYPEDESC));
            Assert.Equal("09/10/2026", vActions[0].DBCENDDATE);
            Assert.Equal(string.Empty, vActions[1].DBCENDDATE);
            LoggedCommand vCall = Sent("sp_getcaisindetails");
            // The date parameters are expected as dd/MM/yyyy strings, so 1 October 2026 is sent as
            // "01/10/2026" rather than as a DateTime.
            Assert.Equal("01/10/2026", vCall["idsetupdatefrom"]);
            Assert.Equal("31/10/2026", vCall["idsetupdateto"]);
        }
    }
}
