/*
 * Checks that GetExternalUnPledgorAcceptRejectDetails reads the external unpledge procedure and
 * that a pledge with status "I" shows a quantity of zero. The procedure's first table has one wide
 * row filled column by column. The four later tables have one column and no rows, and slot 3 is
 * expected to be null.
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
    public class ExternalUnPledgorAcceptRejectBLLTests
    {
        [Fact]
        public void GetExternalUnPledgorAcceptRejectDetailsShowsNoQuantityForAnInactivePledge()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("DPCDSL.PK_PLEDGE.spunpledgeexternal",
                WideRow("NFIRMNUMBER,NPLEDGESEQUENCENO,NTRANSACTION,NSUBTRANSACTION,CPLEDGORBOID,CPLEDGEEBOID,CPLEDGECODE,CPLEDGESUBCODE,DDATEOFUNPLEDGE,CSECURITYTYPE,CAGREEMENTNO,CREMARKS,CSTATUSFLAG,CMAKER,CCHECKER,NDPID,CPLEDGETYPE,CPLEDGESUBTYPE,CCLIENTNAME,CPLEDGORNAME,CINTERNALSLIPNO,NQUANTITYAR,CISINCODE,CISINSHORTNAME,NQUANTITY,NCLOSINGRATE,NEXTUNPLVALUE,CPLEDGESTATUS,CMAINSTATUS",
                    "NPLEDGESEQUENCENO", 31L, "DDATEOFUNPLEDGE", new DateTime(2026, 12, 15), "NQUANTITY", 25.0, "CPLEDGESTATUS", "I", "CPLEDGORBOID", "1201234500000001"),
                Table("X"), Table("X"), Table("X"), Table("X"));
            var vRequest = new ExternalUnPledgorAcceptRejectParam { NFirmNumber = 1, NSequenceNo = 31, ICoption = "UnPledgeWPF" };

            ListContainer vReply = Unpack<ListContainer>(new ExternalUnPledgorAcceptRejectBLL(User()).GetExternalUnPledgorAcceptRejectDetails(vRequest));

            ExternalUnPledgorAcceptRejectSC vRequestRow = Assert.Single((List<ExternalUnPledgorAcceptRejectSC>)vReply[0]);
            // The row carried NQUANTITY 25 with CPLEDGESTATUS "I", yet the result must be 0.0.
            Assert.Equal(0.0, vRequestRow.NQUANTITY);
            Assert.Equal(31L, vRequestRow.NPLEDGESEQUENCENO);
            Assert.Equal(new DateTime(2026, 12, 15), vRequestRow.DDATEOFUNPLEDGE);
            // With the later tables empty, slot 3 is null rather than an empty list.
            Assert.Null(vReply[3]);
            LoggedCommand vQuery = Sent("spunpledgeexternal");
            // NSequenceNo 31 must go out as a long in inpledgesequenceno.
            Assert.Equal(31L, vQuery["inpledgesequenceno"]);
            Assert.Equal("UnPledgeWPF", vQuery["icoption"]);
        }
    }
}
