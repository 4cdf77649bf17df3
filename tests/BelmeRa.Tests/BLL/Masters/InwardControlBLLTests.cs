/*
 * Tests GetChqBookInwardDet. It reads the slip books in a range from one procedure and derives a
 * destroy flag and prefixed slip numbers for each. It then calls a second procedure with the first
 * book's number to learn whom that book was issued to. Each procedure gets its own registered
 * answer.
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
    public class InwardControlBLLTests
    {
        [Fact]
        public void GetChqBookInwardDetGivesTheSlipsAndWhomTheFirstBookWentTo()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("dpcdsl.pk_chequebook.sp_getchqinwarddet",
                Table("NTOTALSLIPS,CALLOTED,NBOOKNUMBER,NENDSLIPNO,NSTARTSLIPNO,NFILETYPE,CSLIPNO",
                    Row(20, "D", 40L, 1020L, 1001L, 1, "IN"), Row(20, "Y", 41L, 1040L, 1021L, 1, "IN")));
            OracleStandIn.Answer("dpcdsl.pk_chequebook.sp_getchqissuedto",
                Table("CCLIENTBOID,CCLIENTNAME,COPERATOR,DISSUEDON,PSCANNEDIMAGE", Row("1201234500000001", "Asha Rao", "DPUSER", new DateTime(2026, 11, 2), null)));

            ListContainer vReply = Unpack<ListContainer>(new InwardControlBLL(User())
                .GetChqBookInwardDet(new InwardControlMstSC { NFIRMNUMBER = 1, NSTARTSLIPNO = 1001, NENDSLIPNO = 1040, NFILETYPE = 1, CSLIPNO = "IN" }));

            var vSlips = (List<InwardControlDetSC>)vReply[0];
            // A book allotted "D" is a destroyed one.
            Assert.Equal(new[] { "Y", "N" }, vSlips.ConvertAll(s => s.CDESTROY));
            // The slip series "IN" is prefixed to start slip 1001, giving "IN1001".
            Assert.Equal("IN1001", vSlips[0].CSTARTSLIPNO);
            Assert.Equal("IN1040", vSlips[1].CENDSLIPNO);
            var vIssue = (InwardControlIssueSC)vReply[1];
            Assert.Equal("Asha Rao", vIssue.CCLIENTNAME);
            // A null scanned image stays null.
            Assert.Null(vIssue.PSCANNEDIMAGE);
            // Book 40 is the first row's book, so the issue lookup uses the first book in the
            // range.
            Assert.Equal(40L, Convert.ToInt64(Sent("sp_getchqissuedto")["inbooknumber"]));
            Assert.Equal("IN", Sent("sp_getchqinwarddet")["incslipno"]);
        }
    }
}
