/*
 * Checks that GetInstructionStatus lists the instruction slips of a date range for a user and
 * turns each serial number into display text. It also checks that this request makes no call to
 * the summary slips procedure.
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
    public class InstructionStatusBLLTests
    {
        [Fact]
        public void GetInstructionStatusListsTheSlipsAndShowsClosuresByName()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("dpcdsl.pk_inststatus.sp_instslips",
                Table("cinsttype,cslipno,nserialno,cpoainstruction,ceasislip,dexecutiondate,cclientboid,cclientname,cbranchcode,cfamilycode,crocode,cinstmodedesc,cremarks,ddateofissue,NCONSIDERATIONAMT,Exch,Settlement,MktType",
                    Row("OFF", "AB", 42L, "N", "N", new DateTime(2026, 12, 18), "1201234500000001", "Asha Rao", "HO", "F1", "", "Manual", "", new DateTime(2026, 12, 1), 0.0, "", "", ""),
                    Row("CLS", "", -5L, "N", "N", new DateTime(2026, 12, 18), "1201234500000002", "Ravi Rao", "HO", "F1", "", "Manual", "", new DateTime(2026, 12, 1), 0.0, "", "", "")));
            var vRequest = new InstructionStatusSC { NFIRMNUMBER = 1, ICOPTION = "A", ICINSTATUS = "V", ICPOA = "N", ICFROMDATE = new DateTime(2026, 12, 1), ICTODATE = new DateTime(2026, 12, 31) };

            ListContainer vReply = Unpack<ListContainer>(new InstructionStatusBLL(User()).GetInstructionStatus(vRequest, "CLERK", "2026-2027"));

            var vSlips = (List<InstructionStatusSC>)vReply[0];
            // Serial 42 shows as "42". The CLS row with serial -5 shows as "CLOSURE" while its
            // numeric serial stays -5.
            Assert.Equal(new[] { "42", "CLOSURE" }, vSlips.ConvertAll(s => s.CSERIALNO));
            Assert.Equal(-5L, vSlips[1].NSERIALNO);
            LoggedCommand vQuery = Sent("sp_instslips");
            // The from date goes out as dd/MM/yyyy text, and the user argument goes out as ICUSER.
            Assert.Equal("01/12/2026", vQuery["ICFROMDATE"]);
            Assert.Equal("CLERK", vQuery["ICUSER"]);
            // No logged command may mention the summary procedure.
            Assert.DoesNotContain(OracleStandIn.Log, c => c.CommandText.Contains("sp_instsummaryslips"));
        }
    }
}
