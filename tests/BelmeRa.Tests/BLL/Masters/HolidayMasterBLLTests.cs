/*
 * Tests GetHolidayDetails. It passes the start and end dates as text to the holiday procedure and
 * maps the holiday cursor to HolidayMasterSC rows. It also hands back the database's current date,
 * read from the ocurrdate output, through an out parameter.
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
    public class HolidayMasterBLLTests
    {
        [Fact]
        public void GetHolidayDetailsListsTheHolidaysAndGivesTheDatabaseDate()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("dpcdsl.Pk_executequerymasters.sp_holidaymaster",
                Table("NDPID,NFIRMNUMBER,CHOLIDAYDESCRIPTION,COPERATOR,DHOLIDAYDATE,DLASTMODIFIEDDATE",
                    Row(12345L, 1, "Republic Day", "DPUSER", new DateTime(2027, 1, 26), new DateTime(2026, 12, 1))))
                .Out("ocurrdate", "15/12/2026");

            string vSysDate;
            ListContainer vReply = Unpack<ListContainer>(new HolidayMasterBLL(User()).GetHolidayDetails(1, "01/01/2027", "31/12/2027", out vSysDate));

            HolidayMasterSC vHoliday = Assert.Single((List<HolidayMasterSC>)vReply[0]);
            Assert.Equal("Republic Day", vHoliday.CHOLIDAYDESCRIPTION);
            // DHOLIDAYDATE stays a DateTime in the model, while the range bounds travel as text.
            Assert.Equal(new DateTime(2027, 1, 26), vHoliday.DHOLIDAYDATE);
            Assert.Equal("15/12/2026", vSysDate);
            LoggedCommand vCall = Sent("sp_holidaymaster");
            // The range bounds go out exactly as given, without being parsed into dates.
            Assert.Equal("01/01/2027", vCall["Icstartdate"]);
            Assert.Equal("31/12/2027", vCall["Icenddate"]);
        }
    }
}
