/*
 * Checks that the verify window for margin releases reads the release layout of the pledge-records
 * procedure. The window type "MarginUnPledge-Verify" is sent as the option, and the answered row
 * uses release columns such as Dunpledgesetupdate.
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
    public class MarginePledgeVerifyUnVerifyBLLTests
    {
        [Fact]
        public void TheReleaseVerifyWindowReadsTheReleaseLayout()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("Sp_getpledgerecords",
                Rows("NSERIALNO,NSUBTRANSACTION,Dunpledgesetupdate,CPLEDGORBOID,CPLEDGEEBOID,CSECURITYTYPE,CPLEDGETYPE,CPLEDGESUBTYPE,CISINCODE,CAGREEMENTNO,NQUANTITY,CCLIENTNAME,CMAKER,CVERIFY,CISINSHORTNAME,CNAME,CCHECKER,Npledgesequenceno,CINTERNALSLIPNO,CPLEDGEENAME1,CPLEDGEENAME2",
                    new { NSERIALNO = 64L, Dunpledgesetupdate = new DateTime(2026, 12, 1), CISINCODE = "INE001A01036", NQUANTITY = 12.0, Npledgesequenceno = 5001L, CPLEDGEENAME1 = "TM", CPLEDGEENAME2 = "BROKING", CNAME = "LTD", CVERIFY = "N" }));

            MarginePledgeVerifyUnVerifyParam vParam = new MarginePledgeVerifyUnVerifyParam { FirmNumber = 1, WindowType = "MarginUnPledge-Verify", TransactionDate = new DateTime(2026, 12, 1) };
            ListContainer vReply = Unpack<ListContainer>(new MarginePledgeVerifyUnVerifyBLL(User()).GetMarginePledgeVerifyUnverifyDetails(vParam));

            MarginePledgeVerifyUnVerifySC vRelease = Assert.Single((List<MarginePledgeVerifyUnVerifySC>)vReply[0]);
            // The release setup date fills DPLEDGESETUPDATE, and Npledgesequenceno fills
            // NMPSEQUENCENO.
            Assert.Equal(new DateTime(2026, 12, 1), vRelease.DPLEDGESETUPDATE);
            Assert.Equal(5001L, vRelease.NMPSEQUENCENO);
            // The pledgee name is made by joining the two name parts and CNAME with no separator:
            // "TM" + "BROKING" + "LTD".
            Assert.Equal("TMBROKINGLTD", vRelease.CPLEDGEENAME);
            LoggedCommand vSent = Sent("Sp_getpledgerecords");
            Assert.Equal("MarginUnPledge-Verify", vSent["Icoption"]);
            // The transaction date is sent as a dd/MM/yyyy string, so 1 December 2026 becomes
            // "01/12/2026".
            Assert.Equal("01/12/2026", vSent["Icdtransactiondate"]);
        }
    }
}
