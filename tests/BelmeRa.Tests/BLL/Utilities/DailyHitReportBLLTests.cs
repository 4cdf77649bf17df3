/*
 * Tests that DailyHitReportBLL.GetDailyHitsDetails turns the six result sets of one procedure into
 * four lists: hit details, then totals by menu, by operator and by hour.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Utilities;
using BLL.Utilities;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Utilities
{
    public class DailyHitReportBLLTests
    {
        [Fact]
        public void GetDailyHitsDetailsGivesTheHitsAndTheirTotalsByMenuOperatorAndHour()
        {
            OracleStandIn.Reset();
            // The first two sets, menu names and operator names, are not asserted; sets three to
            // six fill reply slots 0 to 3 in order. Hit counts are given as decimals.
            OracleStandIn.Answer("dpcdsl.pk_executequeryutils.sp_getdailyhits",
                Table("CNAME", Row("Client Master")),
                Table("CNAME", Row("CLERK")),
                Table("MENUNAME,FIREDFROM,OPERATOR,TIMEACCESSED,ACCESSEDFROM,CLOGINCOMPUTER", Row("Client Master", "WPF", "CLERK", "10:15", "Branch", "PC01")),
                Table("MENUNAME,HITS", Row("Client Master", 7m)),
                Table("OPERATOR,HITS", Row("CLERK", 5m)),
                Table("HOURS,HITS", Row("10", 3m)));

            ListContainer vReply = Unpack<ListContainer>(new DailyHitReportBLL(User()).GetDailyHitsDetails(new DailyHitReportParamSC
            {
                NFIRMNUMBER = 1, COTHERDETAILS = "Y", DFROMDATE = new DateTime(2026, 4, 1), DTODATE = new DateTime(2026, 4, 2), AllSOFTWARE = "ALL"
            }));

            Assert.Equal("10:15", Assert.Single((List<DailyHitReportSC>)vReply[0]).CTIMEACCESSED);
            // Each total lands in a differently named field: menu HITS in NTIMES, operator HITS in
            // NHITS, and hourly HITS in NTOTALCOUNT.
            DailyHitReportSC vMenu = Assert.Single((List<DailyHitReportSC>)vReply[1]);
            Assert.Equal("Client Master", vMenu.COPTIONACCESSED);
            Assert.Equal(7, vMenu.NTIMES);
            Assert.Equal(5, Assert.Single((List<DailyHitReportSC>)vReply[2]).NHITS);
            Assert.Equal(3, Assert.Single((List<DailyHitReportSC>)vReply[3]).NTOTALCOUNT);
            LoggedCommand vCall = Sent("sp_getdailyhits");
            // The to-date goes out as dd/MM/yyyy text, and AllSOFTWARE goes out under the name
            // icfiredfrom.
            Assert.Equal("02/04/2026", vCall["IcTodate"]);
            Assert.Equal("ALL", vCall["icfiredfrom"]);
        }
    }
}
