/*
 * Tests that the confiscation verify load, opened from the verify window, lists the rows for the
 * transaction date and does not call the unverify procedure.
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
    public class ConfiscateVerifyUnVerifyBLLTests
    {
        [Fact]
        public void GetConfiscateVerifyUnverifyDetailsListsTheConfiscationsToVerifyOnTheDate()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("dpcdsl.pk_pledge.spverifyconfiscate",
                Table("NSERIALNO,NSUBTRANSACTION,NPLEDGESEQUENCENO,CPLEDGORBOID,CPLEDGEEBOID,CSECURITYTYPE,CPLEDGECODE,CPLEDGESUBCODE,CINTERNALSLIPNO,CISINCODE,CISINSHORTNAME,NQUANTITY,NPLEDGEVALUE,CCLIENTNAME,CMAKER,CPLEDGEENAME,CPLEDGETYPE,CPLEDGESUBTYPE",
                    Row(9001L, 1, 31, "1201234500000001", "1201234500000777", "EQ", "CF", "01", "SLIP-9", "INE000A01001", "CONTOSO", 40.0, 4000.0, "Asha Rao", "MAKER", "Lender Ltd", "Confiscate", "Normal")));
            // The window type decides which procedure is called.
            var vRequest = new ConfiscateVerifyUnverifySC { NFIRMNUMBER = 1, TransactionDate = new DateTime(2026, 12, 18), WindowType = WindowType.TransactionsConfiscateVerify };

            ListContainer vReply = Unpack<ListContainer>(new ConfiscateVerifyUnVerifyBLL(User()).GetConfiscateVerifyUnverifyDetails(vRequest));

            ConfiscateVerifyUnverifySC vConfiscation = Assert.Single((List<ConfiscateVerifyUnverifySC>)vReply[0]);
            Assert.Equal(9001L, vConfiscation.NSERIALNO);
            // The request's transaction date is copied onto each returned row.
            Assert.Equal(new DateTime(2026, 12, 18), vConfiscation.TransactionDate);
            // The firm number on each row stays 0 even though the request uses firm 1, because no
            // column sets it.
            Assert.Equal(0, vConfiscation.NFIRMNUMBER);
            // The date is sent as dd/mm/yyyy text in idate.
            Assert.Equal("18/12/2026", Sent("spverifyconfiscate")["idate"]);
            Assert.DoesNotContain(OracleStandIn.Log, c => c.CommandText.Contains("spunverifyconfiscate"));
        }
    }
}
