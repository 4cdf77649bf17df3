using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Transactions;
using BLL.Transactions;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Transactions
{
    public class SwitchInSwitchOutISINBLLTests
    {
        [Fact]
        public void CheckSwitchinOutRefNoLoadsTheSwitchAndItsIsinsForAnUpdate()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("sp_getswisin",
                Rows("nfirmnumber,cswrefnumber,dentrydate,ddateofreceipt,cclientboid,cclientname,cshname,cthname,cremarks",
                    new { nfirmnumber = 1, cswrefnumber = "SW0042", dentrydate = new DateTime(2026, 10, 5), cclientboid = "1201090000000011", cclientname = "ASHA RAO", cremarks = "SWITCH" }),
                Rows("CISINCODEIN,CISINSHORTNAMEIN,CQTYFLAG,NAMOUNT,CISINCODEOUT,CISINSHORTNAMEOUT,NHOLDINGQTY,CAMCCODE,NQUANTITY",
                    new { CISINCODEIN = "INF200K01RJ1", CQTYFLAG = "A", NAMOUNT = 5000.0, CISINCODEOUT = "INF200K01RK9", NHOLDINGQTY = 310.0 },
                    new { CISINCODEIN = "INF200K01RL7", CQTYFLAG = "P", NAMOUNT = 0.0, NHOLDINGQTY = 20.0 }));

            ListContainer vReply = Unpack<ListContainer>(new SwitchInSwitchOutISINBLL(User()).CheckSwitchinOutRefNo(1, "SW0042", "U"));

            SwitchInSwitchOutISINSC vSwitch = (SwitchInSwitchOutISINSC)vReply[0];
            Assert.Equal("SW0042", vSwitch.CSWITCHINREFNO);
            Assert.Equal("ASHA RAO", vSwitch.CCLIENTNAME);
            List<SwitchInSwitchOutISINDetailsSC> vIsins = (List<SwitchInSwitchOutISINDetailsSC>)vReply[1];
            // The two loaded rows are not flagged alike. The first, with an outgoing ISIN, flag A
            // and an amount, counts as old; the second does not.
            Assert.Equal(new[] { true, false }, vIsins.ConvertAll(i => i.IsOldRow));
            Assert.Equal(5000.0, vIsins[0].NAMOUNT);
            // The reference number is sent under the parameter named icclientboid.
            Assert.Equal("SW0042", Sent("sp_getswisin")["icclientboid"]);
        }

        [Fact]
        public void CheckSwitchinOutRefNoRefusesANewEntryUnderAnExistingNumber()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("from TBLCDSLSWITCHISINMAIN", Table("CSWREFNUMBER", Row("SW0042")));

            CustomException vError = Assert.Throws<CustomException>(() => new SwitchInSwitchOutISINBLL(User()).CheckSwitchinOutRefNo(1, "SW0042", "I"));

            Assert.Equal("Switch In Reference Number already exist.", vError.Message);
            // The lookup binds the number as cswrefnumber.
            Assert.Equal("SW0042", Sent("from TBLCDSLSWITCHISINMAIN")["cswrefnumber"]);
        }
    }
}
