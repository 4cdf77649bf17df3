/*
 * Checks that the auto email master fills one of two lists depending on the account argument. An
 * empty account gives the account list and leaves the reports list null. A given account gives its
 * reports and leaves the account list null.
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
    public class AutoEmailMasterBLLTests
    {
        /// <summary>
        /// Both result sets are always answered, so each test shows which one the BLL chooses to
        /// keep.
        /// </summary>
        private static void AnswerAutoEmail()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("Sp_getautoemail",
                Table("CCLIENTBOID,NFIRMNUMBER,CCLIENTNAME", Row("1201090000000011", 1, "Asha Rao")),
                Table("NREPORTCODE,CREPORTNAME,CSENDMAIL,NDAYNUM,DSTARTDATE", Row(4, "Holding", "Y", 5, new DateTime(2026, 5, 1))));
        }

        [Fact]
        public void GetAutoEmailMasterWithoutAnAccountListsTheAccounts()
        {
            AnswerAutoEmail();

            ListContainer vReply = Unpack<ListContainer>(new AutoEmailMasterBLL(User()).GetAutoEmailMaster(1, ""));

            Assert.Equal("Asha Rao", Assert.Single((List<AutoEmailMasterSC>)vReply[0]).CCLIENTNAME);
            // With no account given, the reports entry stays null even though reports were
            // answered.
            Assert.Null(vReply[1]);
            // The empty account is passed to the procedure as an empty string.
            Assert.Equal("", Sent("Sp_getautoemail")["Icclientboid"]);
        }

        [Fact]
        public void GetAutoEmailMasterForAnAccountListsItsReports()
        {
            AnswerAutoEmail();

            ListContainer vReply = Unpack<ListContainer>(new AutoEmailMasterBLL(User()).GetAutoEmailMaster(1, "1201090000000011"));

            // With an account given, the account list entry stays null.
            Assert.Null(vReply[0]);
            AutoEmailReportsSC vReport = Assert.Single((List<AutoEmailReportsSC>)vReply[1]);
            Assert.Equal("Holding", vReport.CREPORTNAME);
            // The day number 5 maps straight onto NDAYNUM.
            Assert.Equal(5, vReport.NDAYNUM);
            Assert.Equal("1201090000000011", Sent("Sp_getautoemail")["Icclientboid"]);
        }
    }
}
