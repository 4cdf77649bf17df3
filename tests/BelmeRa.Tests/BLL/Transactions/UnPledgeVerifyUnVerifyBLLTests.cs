/*
 * Checks UnPledgeVerifyUnVerifyBLL on both sides. Listing sends the filter's transaction date as
 * day/month/year text and its CWindowType as Icoption to SPVERIFYUNPLEDGE, then returns each row
 * as an UnPledgeVerifyUnVerifySC in slot 0. Saving checks the user's roles first. A user who is
 * neither DBA nor holds the verify role gets a CustomException before any verify procedure runs.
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
    public class UnPledgeVerifyUnVerifyBLLTests
    {
        [Fact]
        public void GetUnPledgeVerifyUnVerifyDetailsListsTheReleasesTheVerifyWindowAsksFor()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("SPVERIFYUNPLEDGE",
                Rows("NFIRMNUMBER,NSERIALNO,NSUBTRANSACTION,NPLEDGESEQUENCENO,CPLEDGORBOID,CPLEDGEEBOID,CSECURITYTYPE,CPLEDGECODE,CPLEDGESUBCODE,CINTERNALSLIPNO,CISINCODE,CISINSHORTNAME,NQUANTITY,NPLEDGEVALUE,CCLIENTNAME,CMAKER,CPLEDGETYPE,CPLEDGESUBTYPE,DTRANSACTIONDATE,CPLEDGEENAME,CCHECKER,NINVOCATIONAMT",
                    new { NFIRMNUMBER = 1, NSERIALNO = 31L, CISINCODE = "INE001A01036", NQUANTITY = 10.0, CMAKER = "MAKER", CPLEDGEENAME = "BANK OF X", DTRANSACTIONDATE = new DateTime(2026, 5, 4) }));

            // The option sent is the CWindowType text UP, not the WindowType value.
            UnPledgeVerifyUnVerifySC vFilter = new UnPledgeVerifyUnVerifySC { NFIRMNUMBER = 1, WindowType = WindowType.TransactionsUnPledgeVerify, TransactionDate = new DateTime(2026, 5, 4), CWindowType = "UP" };
            ListContainer vReply = Unpack<ListContainer>(new UnPledgeVerifyUnVerifyBLL(User()).GetUnPledgeVerifyUnVerifyDetails(vFilter));

            UnPledgeVerifyUnVerifySC vRelease = Assert.Single((List<UnPledgeVerifyUnVerifySC>)vReply[0]);
            Assert.Equal(31L, vRelease.NSERIALNO);
            // NTRANSACTION carries the serial number, 31, so the two fields match.
            Assert.Equal(31L, vRelease.NTRANSACTION);
            Assert.Equal("BANK OF X", vRelease.CPLEDGEENAME);
            // TransactionDate is read back from DTRANSACTIONDATE.
            Assert.Equal(new DateTime(2026, 5, 4), vRelease.TransactionDate);
            LoggedCommand vSent = Sent("SPVERIFYUNPLEDGE");
            Assert.Equal("04/05/2026", vSent["idate"]);
            Assert.Equal("UP", vSent["Icoption"]);
        }

        [Fact]
        public void SaveUnPledgeVerifyUnVerifyDetailsIsRefusedWithoutTheVerifyRole()
        {
            using (new UploadFolder())
            {
                OracleStandIn.Reset();
                // The user is no DBA and the verify role is not in the roles lookup.
                OracleStandIn.Answer("granted_role=upper('dba')", Table("CNT", Row(0)));
                // An empty role result, together with the DBA count of zero above, leaves the user
                // without the needed role.
                OracleStandIn.Answer("from TBLCDSLMENUROLES", Table("CROLECODE"));
                UnPledgeVerifyUnVerifyParam vParam = new UnPledgeVerifyUnVerifyParam { FirmNumber = 1, WindowTypeString = "TransactionsUnPledgeVerify", FileName = "31|V" };

                CustomException vError = Assert.Throws<CustomException>(() => new UnPledgeVerifyUnVerifyBLL(User()).SaveUnPledgeVerifyUnVerifyDetails(vParam, "V"));

                Assert.Contains("Role does not exist", vError.Message);
                // No command containing SP_instverify, in any letter case, was sent, so the
                // refusal happens before the save.
                Assert.DoesNotContain(OracleStandIn.Log, c => c.CommandText.IndexOf("SP_instverify", StringComparison.OrdinalIgnoreCase) >= 0);
            }
        }
    }
}
