/*
 * Checks that SlipInfoBLL.GetSlipInfoByNo first looks up a slip's book through sp_slipinformation
 * and then reads that book's stops through sp_stoppedslipinformation, returning both in one
 * ListContainer. When no book is found it throws a CustomException instead. Each test calls
 * OracleStandIn.Reset first, so rows and logged commands from other tests cannot carry over.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Masters.SlipInformation;
using BLL.Masters;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Masters
{
    public class SlipInfoBLLTests
    {
        [Fact]
        public void GetSlipInfoByNoAnswersTheBookAndTheSlipsStops()
        {
            OracleStandIn.Reset();
            // The dispatch date in the book row is null, so the test can check that it reaches the
            // model as null and not as a default date.
            OracleStandIn.Answer("sp_slipinformation", Table(
                "NBOOKNUMBER,DISSUEDON,NSTARTCHEQUENO,NENDCHEQUENO,NTOTALCHEQUES,COPERATOR,DDISPATCHDATE,CDESPATCHDESC,CREFERENCE,NFILETYPE,NFIRMNUMBER,CCLIENTBOID,CCLIENTNAME,CDPSTATUSDESCRIPTION,CBRANCHCODE,CBRANCHNAME,CFAMILYCODE,CFAMILYNAME,CINSTRUCTIONTYPE,CSLIPNO",
                Row(14, new DateTime(2026, 1, 5), 1001L, 1025L, 25, "DPUSER", null, "Courier", "C-77", 5, 1, "1201090000000011", "Asha Rao", "Active", "HO", "Head Office", "F1", "Rao Family", "Off Market", "AB01")));
            OracleStandIn.Answer("sp_stoppedslipinformation", Table("CREMARKS,COPERATOR,CSLIPDESTRUCTION,DSTOPPEDDATE",
                Row("Lost", "DPUSER", "N", new DateTime(2026, 2, 1))));

            // The arguments are firm 1, slip 1010, book prefix AB01, the login and the financial
            // year. Slip 1010 lies inside the book's range of 1001 to 1025.
            ListContainer vReply = Unpack<ListContainer>(new SlipInfoBLL(User()).GetSlipInfoByNo(1, 1010L, "AB01", Login, "2026-2027"));

            // The reply has three slots: the book, the list of stops, and a third slot this call
            // leaves null.
            SlipInfoSC vBook = (SlipInfoSC)vReply[0];
            Assert.Equal(14, vBook.NBOOKNUMBER);
            // The NENDCHEQUENO column surfaces on the model as NENDNO.
            Assert.Equal(1025L, vBook.NENDNO);
            Assert.Equal("Asha Rao", vBook.CCLIENTNAME);
            Assert.Null(vBook.DDISPATCHDATE);
            Assert.Equal("Lost", Assert.Single((List<ChqStopSC>)vReply[1]).CREMARKS);
            Assert.Null(vReply[2]);
            // The same slip number is bound as inslipnumber to both procedures.
            LoggedCommand vCall = Sent("sp_slipinformation");
            Assert.Equal(1010L, vCall["inslipnumber"]);
            Assert.Equal("AB01", vCall["icslipno"]);
            Assert.Equal("2026-2027", vCall["icfinyear"]);
            Assert.Equal(1010L, Sent("sp_stoppedslipinformation")["inslipnumber"]);
        }

        [Fact]
        public void GetSlipInfoByNoReportsASlipOfNoBook()
        {
            // No rows are primed here, so the slip lookup finds no book.
            OracleStandIn.Reset();

            CustomException vError = Assert.Throws<CustomException>(() => new SlipInfoBLL(User()).GetSlipInfoByNo(1, 999L, "", Login, "2026-2027"));

            Assert.Equal("No Slip Info Found", vError.FaultDetail.Header);
            // A slip without its book prefix goes as four blanks; the stops are not looked up.
            Assert.Equal("    ", Sent("sp_slipinformation")["icslipno"]);
            Assert.DoesNotContain(OracleStandIn.Log, c => c.CommandText.Contains("sp_stoppedslipinformation"));
        }
    }
}
