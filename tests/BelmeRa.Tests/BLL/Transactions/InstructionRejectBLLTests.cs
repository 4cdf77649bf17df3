/*
 * Checks that GetInstructionRejectDetails with action "I" calls the instruction details procedure
 * and the BO details procedure. It returns the slip's client values in slot 0 and the holdings in
 * slot 1. The client BO id, last transaction, ledger balance and result text come from output
 * parameters, with the numbers sent as text.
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
    public class InstructionRejectBLLTests
    {
        [Fact]
        public void GetInstructionRejectDetailsLoadsTheSlipsClientAndHoldingsForANewRejection()
        {
            OracleStandIn.Reset();
            // The instruction details reply only needs a row; its content is not checked.
            OracleStandIn.Answer("DPCDSL.PK_EXECUTEQUERYTRANSACTIONS.sp_GetInstructionDetails", Table("X", Row(1)));
            OracleStandIn.Answer("DPCDSL.PK_BODETAILS.SP_GETRECS",
                    Table("CISINCODE,CISINSHORTNAME,NHOLDINGQTY,NCLOSINGRATE,NVALUE", Row("INE000A01001", "CONTOSO", 80.0, 12.5, 1000.0)))
                .Out("ocresult", "Y").Out("occlientboid", "1201234500000001").Out("occlientname", "Asha Rao").Out("onlasttran", "41").Out("oledgerbalance", "250");
            var vRequest = new InstructionRejectSC { NFIRMNUMBER = 1, NSLIPNO = 1234, NFILETYPE = 5, COPTION = "R", DEXECDATE = new DateTime(2026, 12, 18) };

            ListContainer vReply = Unpack<ListContainer>(new InstructionRejectBLL(User()).GetInstructionRejectDetails(vRequest, "I"));

            var vSlip = (InstructionRejectSC)vReply[0];
            Assert.Equal("1201234500000001", vSlip.CCLIENTBOID);
            // onlasttran "41" is expected as NTRANSACTION 41, and oledgerbalance "250" as
            // NCDSLLEDGBAL 250.0.
            Assert.Equal(41, vSlip.NTRANSACTION);
            Assert.Equal(250.0, vSlip.NCDSLLEDGBAL);
            Assert.Equal("Y", vSlip.Metadata);
            InstructionRejectSC vHolding = Assert.Single((List<InstructionRejectSC>)vReply[1]);
            // NHOLDINGQTY from the holdings table becomes NQUANTITY.
            Assert.Equal(80.0, vHolding.NQUANTITY);
            LoggedCommand vRecords = Sent("SP_GETRECS");
            // NSLIPNO goes to SP_GETRECS as a long, and DEXECDATE goes as the holding date in
            // dd/MM/yyyy form.
            Assert.Equal(1234L, vRecords["inslipno"]);
            Assert.Equal("18/12/2026", vRecords["idholdingdate"]);
            // The action argument reaches the instruction details procedure as Icuact.
            Assert.Equal("I", Sent("sp_GetInstructionDetails")["Icuact"]);
        }
    }
}
