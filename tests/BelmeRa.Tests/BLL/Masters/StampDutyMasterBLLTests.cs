/*
 * Checks that StampDutyMasterBLL.GetStampDutyDetails reads sp_getstampduty and returns, in the
 * first slot of a ListContainer, stamp duties whose periods are text and whose missing duty stays
 * null.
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
    public class StampDutyMasterBLLTests
    {
        [Fact]
        public void GetStampDutyDetailsGivesThePeriodsAsDayMonthYearText()
        {
            OracleStandIn.Reset();
            // The second row has a null nstampduty next to zero-valued split duties, to show that
            // null and zero are kept apart.
            OracleStandIn.Answer("sp_getstampduty", Table("nfeescode,cfeesdescription,dfromdate,dtodate,nstampduty,nstampdutydeb,nstampdutygov",
                Row(7, "Transaction", new DateTime(2026, 4, 1), new DateTime(2027, 3, 31), 0.015, 0.01, 0.005),
                Row(9, "Pledge", new DateTime(2026, 4, 1), new DateTime(2027, 3, 31), null, 0.0, 0.0)));

            ListContainer vReply = Unpack<ListContainer>(new StampDutyMasterBLL(User()).GetStampDutyDetails());

            var vDuties = (List<StampDutyMasterSC>)vReply[0];
            // Dates come back as dd/MM/yyyy text, so 1 April 2026 becomes "01/04/2026".
            Assert.Equal("01/04/2026", vDuties[0].DFROMDATE);
            Assert.Equal("31/03/2027", vDuties[0].DTODATE);
            Assert.Equal(0.015, vDuties[0].NSTAMPDUTY);
            Assert.Null(vDuties[1].NSTAMPDUTY);
            // cfeesdescription fills CDPFEESDESCRIPTION.
            Assert.Equal("Pledge", vDuties[1].CDPFEESDESCRIPTION);
            // This only asserts that the procedure was sent; its parameters are not checked.
            Sent("sp_getstampduty");
        }
    }
}
