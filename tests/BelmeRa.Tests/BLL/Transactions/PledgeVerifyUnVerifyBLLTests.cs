/*
 * Checks that the pledge verify window lists the pledges for a date, with the pledgee name built
 * from its parts. One row is answered for the pledge-records procedure. WindowType is sent as the
 * option, and the date is sent as a dd/MM/yyyy string.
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
    public class PledgeVerifyUnVerifyBLLTests
    {
        [Fact]
        public void GetPledgeVerifyUnverifyDetailsListsThePledgesWithThePledgeeNameJoined()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("Sp_getpledgerecords",
                Rows("NFIRMNUMBER,NSERIALNO,NSUBTRANSACTION,DDATEOFPLEDGE,CPLEDGORBOID,CPLEDGEEBOID,CPLEDGETYPE,CPLEDGESUBTYPE,CSECURITYTYPE,DPLEDGEEXPDATE,CISINCODE,CAGREEMENTNO,NQUANTITY,NPLEDGEVALUE,CCLIENTNAME,NTRANSACTION,CMAKER,CVERIFY,CCHECKER,CINTERNALSLIPNO,NPLEDGESEQUENCENO,CISINSHORTNAME,CPLEDGEENAME1,CPLEDGEENAME2,CNAME,CREASONCODE",
                    new { NSERIALNO = 301L, NTRANSACTION = 7001, CISINCODE = "INE001A01036", NQUANTITY = 100.0, CMAKER = "MAKER", CVERIFY = "N", CPLEDGEENAME1 = "ALPHA ", CPLEDGEENAME2 = "CAPITAL", CNAME = "LTD", CREASONCODE = "R1" }));

            // The window is "Verify" with VerifyOption "N", and the answered row is unverified,
            // with CVERIFY set to "N".
            PledgeVerifyUnVerifyParam vParam = new PledgeVerifyUnVerifyParam { FirmNumber = 1, WindowType = "Verify", TransactionDate = new DateTime(2026, 2, 10), VerifyOption = "N" };
            ListContainer vReply = Unpack<ListContainer>(new PledgeVerifyUnVerifyBLL(User()).GetPledgeVerifyUnverifyDetails(vParam));

            PledgeVerifyUnVerifySC vPledge = Assert.Single((List<PledgeVerifyUnVerifySC>)vReply[0]);
            // The name parts are trimmed and joined as they are.
            Assert.Equal("ALPHACAPITALLTD", vPledge.CPLEDGEENAME);
            // NTRANSACTION is answered as the int 7001 but compared as a long, so the mapping
            // widens it.
            Assert.Equal(7001L, vPledge.NTRANSACTION);
            Assert.Equal("R1", vPledge.CREASONCODE);
            LoggedCommand vSent = Sent("Sp_getpledgerecords");
            Assert.Equal("Verify", vSent["Icoption"]);
            // 10 February 2026 is sent as "10/02/2026".
            Assert.Equal("10/02/2026", vSent["Icdtransactiondate"]);
        }
    }
}
