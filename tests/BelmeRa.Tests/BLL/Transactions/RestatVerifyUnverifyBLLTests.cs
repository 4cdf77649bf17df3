/*
 * Checks that RestatVerifyUnverifyBLL.GetRestatVerifyUnverify turns the rows of sp_getrestatverify
 * into RestatVerifyUnVerifySC items in the first slot of a ListContainer, and that the
 * RestatVerify window sends status flag V.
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
    public class RestatVerifyUnverifyBLLTests
    {
        [Fact]
        public void GetRestatVerifyUnverifyListsTheRequestsWaitingForTheChecker()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("sp_getrestatverify",
                Rows("nfirmnumber,dentrydate,cmfrrfnumber,cclientboid,cclientname,cshfirstname,cthfirstname,cisincode,cisinshortname,clockinstatus,clockincode,clockinid,ddispatchdate,cremarks,cmaker,nvalue,callqtyflag,nquantity,ntransaction,nrejectioncode,drejectdate,crejectremarks,CCHECKER,DDATEOFRECEIPT,CMFTYPEDATA",
                    new { nfirmnumber = 1, cmfrrfnumber = "MFR0009", cclientname = "RAVI DAS", nquantity = 120.5, ntransaction = 12L, nrejectioncode = 4, cmaker = "MAKER" }));

            ListContainer vReply = Unpack<ListContainer>(new RestatVerifyUnverifyBLL(User()).GetRestatVerifyUnverify(1, WindowType.RestatVerify));

            RestatVerifyUnVerifySC vRequest = Assert.Single((List<RestatVerifyUnVerifySC>)vReply[0]);
            Assert.Equal("MFR0009", vRequest.CMFRRFNUMBER);
            // The rejection code is read as the number 4 and comes back as the string "4", so the
            // mapping converts the column to text.
            Assert.Equal("4", vRequest.CREJECTIONCODE);
            // A fractional quantity such as 120.5 comes through unrounded.
            Assert.Equal(120.5, vRequest.NQUANTITY);
            Assert.Equal("V", Sent("sp_getrestatverify")["icstatusflag"]);
        }
    }
}
