/*
 * Checks three paths of InstructionVerifyBLL. The off-market verify query splits a text serial
 * into a prefix and a number. The settlement lookup for the dormant re-verify window returns its
 * rows as combo entries. An instruction type with no verify query is refused before any database
 * call.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Masters;
using BelmeRa.Model.Transactions;
using BLL.Transactions;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Transactions
{
    public class InstructionVerifyBLLTests
    {
        [Fact]
        public void GetInstructionVerifyLoadsOffMarketInstructionsThroughTheOffMarketQuery()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("dpcdsl.pk_executequeryverify.sp_getinstoffmarket",
                Table("NSERIALNO,DEXECUTIONDATE,CCLIENTBOID,CISINCODE,NQUANTITY,CSTATUSFLAG,NTRANSACTION,CCOUNTERCDSLBOID",
                    Row("AB  00001234", new DateTime(2026, 12, 18), "1201234500000001", "INE000A01001", 25.0, "U", 41, "1201234500000777"),
                    Row("CLOS", new DateTime(2026, 12, 18), "1201234500000002", "INE000A01001", 5.0, "U", 42, "")));
            var vRequest = new InstructionVerifyParamSC { NFIRMNUMBER = 1, InstructionType = Instructions.OffMarket, DDATEOFISSUE = new DateTime(2026, 12, 18), NSLIPFROM = 1, NSLIPTO = 9999 };

            var vInstructions = Unpack<List<InstructionVerifySC>>(new InstructionVerifyBLL(User()).GetInstructionVerify(vRequest));

            // "AB  00001234" splits into the prefix "AB", without its spaces, and the number 1234.
            // "CLOS" has no digits, so its number is 0.
            Assert.Equal(new[] { "AB", "CLOS" }, vInstructions.ConvertAll(i => i.CSERIALNOCHAR));
            Assert.Equal(new[] { 1234L, 0L }, vInstructions.ConvertAll(i => i.NSERIALNO));
            Assert.Equal("1201234500000777", vInstructions[0].CCOUNTERCDSLBOID);
            // CMAKER is not a returned column, so it stays null.
            Assert.Null(vInstructions[0].CMAKER);
            // The date of issue is sent as dd/MM/yyyy text.
            Assert.Equal("18/12/2026", Sent("sp_getinstoffmarket")["Icdateofissue"]);
        }

        [Fact]
        public void GetSettlementDetailsOfTheDormantReVerifyWindowListsTheDormantInstructions()
        {
            OracleStandIn.Reset();
            // This reply is keyed on the text cstatusflag='D', so the dormant window must issue a
            // command containing that filter.
            OracleStandIn.Answer("cstatusflag='D'", Table("cSet1,cSet2", Row("NR", "NR")));

            var vTypes = Unpack<ComboBoxSource>(new InstructionVerifyBLL(User()).GetSettlementDetails(WindowType.InstructionVerifyCriteria_SettlementDetailsForDormantRe, 1, Instructions.OffMarket, 1));

            // The one row becomes one combo entry shown as "NR".
            Assert.Equal("NR", Assert.Single(vTypes).DisplayMember);
        }

        [Fact]
        public void GetInstructionVerifyRefusesAnInstructionTypeWithoutAVerifyQuery()
        {
            OracleStandIn.Reset();
            var vRequest = new InstructionVerifyParamSC { NFIRMNUMBER = 1, InstructionType = Instructions.Demat };

            // Demat has no verify query here, so the call must throw.
            CustomException vError = Assert.Throws<CustomException>(() => new InstructionVerifyBLL(User()).GetInstructionVerify(vRequest));

            Assert.StartsWith("No Criteria Selected", vError.Message);
            // An empty log proves the type is checked before any command is sent.
            Assert.Empty(OracleStandIn.Log);
        }
    }
}
