/*
 * Checks that GetInstructionRevokeDetails, given a firm and a file type, lists the rejected
 * instructions and keeps the slip prefix and the serial number as two fields.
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
    public class InstructionRevokeBLLTests
    {
        [Fact]
        public void GetInstructionRevokeDetailsListsTheRejectedInstructionsOfTheFileType()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("DPCDSL.PK_INTERNALREJECTION.sp_getinstrevoke",
                Table("cslipno,nserialno,DEXECUTIONDATE,cisincode,cisinshortname,NQUANTITY,cremarks,crejectedby,crejectedusing,CCLIENTBOID,ntransaction,nsubtransaction",
                    Row("AB  ", 1234L, new DateTime(2026, 12, 18), "INE000A01001", "CONTOSO", 25.0, "wrong ISIN", "CHECKER", "S", "1201234500000001", 41, 1)));

            ListContainer vReply = Unpack<ListContainer>(new InstructionRevokeBLL(User()).GetInstructionRevokeDetails(1, 5));

            InstructionRevokeSC vSlip = Assert.Single((List<InstructionRevokeSC>)vReply[0]);
            // cslipno keeps its trailing spaces, and nserialno becomes NSLIPNO.
            Assert.Equal("AB  ", vSlip.CSLIPNO);
            Assert.Equal(1234L, vSlip.NSLIPNO);
            // The reply has no reason code or reject date columns, so both fields stay null.
            Assert.Null(vSlip.NREASONCODE);
            Assert.Null(vSlip.DREJECTDATE);
            Assert.Equal(25.0, vSlip.NQUANTITY);
            // The file type argument, 5, is sent as infiletype.
            Assert.Equal(5, Sent("sp_getinstrevoke")["infiletype"]);
        }
    }
}
