/*
 * Checks SwitchInSwitchOutISINVerifyUnverifyBLL.GetSwitchInVerifyUnverfyDetails when it is asked
 * for one switch number. sp_getswisinverifywpf receives the number and the V option. The ISIN rows
 * of its second result are returned in slot 1 of a ListContainer.
 */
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
    public class SwitchInSwitchOutISINVerifyUnverifyBLLTests
    {
        [Fact]
        public void GetSwitchInVerifyUnverfyDetailsForOneSwitchReadsItsIsinsFromTheSecondResult()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("sp_getswisinverifywpf",
                Rows("cswrefnumber,cclientboid,nfirmnumber,cclientname,cshname,cthname,cmaker,cchecker", new { cswrefnumber = "SW0042", nfirmnumber = 1 }),
                Rows("cisincodein,cisinshortnamein,cqtyflag,nquantity,namount,camccode,cisincodeout,cisinshortnameout",
                    new { cisincodein = "INF200K01RJ1", cqtyflag = "A", nquantity = 310.0, camccode = "SBIMF", cisincodeout = "INF200K01RK9" }));

            ListContainer vReply = Unpack<ListContainer>(new SwitchInSwitchOutISINVerifyUnverifyBLL(User()).GetSwitchInVerifyUnverfyDetails(1, new DateTime(2026, 10, 5), "V", "SW0042"));

            // Slot 0 stays null for a single-switch request even though the first result holds a
            // header row; only the ISIN list is filled.
            Assert.Null(vReply[0]);
            SwitchInSwitchOutISINVerifyUnverifyISINDetails vIsin = Assert.Single((List<SwitchInSwitchOutISINVerifyUnverifyISINDetails>)vReply[1]);
            Assert.Equal("INF200K01RJ1", vIsin.CISINCODEIN);
            Assert.Equal(310.0, vIsin.NQUANTITY);
            Assert.Equal("SBIMF", vIsin.CAMCCODE);
            LoggedCommand vSent = Sent("sp_getswisinverifywpf");
            Assert.Equal("SW0042", vSent["icswrefnumber"]);
            // The option letter goes out unchanged as icoption.
            Assert.Equal("V", vSent["icoption"]);
        }
    }
}
