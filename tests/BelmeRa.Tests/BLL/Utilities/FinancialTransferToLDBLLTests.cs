/*
 * Tests the debit and credit posts of FinancialTransferToLDBLL. Both tests start from the same
 * transfer built by Transfer(), grant the DBA role first, and check what each procedure receives.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Utilities;
using BLL.Utilities;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Utilities
{
    public class FinancialTransferToLDBLLTests
    {
        /// <summary>
        /// Builds a fresh object on each call, so the credit test can set its amounts without
        /// touching the transfer the debit test uses.
        /// </summary>
        private static FinancialTransferToLDSC Transfer()
        {
            return new FinancialTransferToLDSC
            {
                NFIRMNUMBER = 1, IUACT = "A", CBCODE = "JV", LASTNUMBER = "41", IJVDATE = new DateTime(2026, 4, 30), CDSLCACCCODE = "LDOFFSET",
                LDLASTNUMBER = "77", OWNCODE = "CDSL", ICFINYEAR = "2026-2027", LDFIRMNUMBER = "01", IDLDBALDATE = new DateTime(2026, 4, 29)
            };
        }

        [Fact]
        public void SaveDebitFinancialTransferToLDPostsTheVoucherAndGivesEachClientsOutcome()
        {
            OracleStandIn.Reset();
            GrantDba();
            // An ocresult of "OK JV 42" gives slot 0 the text "JV 42", and the client rows fill
            // slot 1.
            OracleStandIn.Answer("dpcdsl.pk_LdFinancialTran.SP_LDJV",
                Table("CCLIENTBOID,CCLIENTNAME,CREMARKS,CSTATUS", Row("1201234500000001", "ASHA RAO", "Debit 250.00 posted", "S")))
                .Out("ocresult", "OK JV 42");

            ListContainer vReply = Unpack<ListContainer>(new FinancialTransferToLDBLL(User()).SaveDebitFinancialTransferToLD(Transfer()));

            Assert.Equal("JV 42", Assert.Single((List<string>)vReply[0]));
            FinancialTransferToLDSC vClient = Assert.Single((List<FinancialTransferToLDSC>)vReply[1]);
            Assert.Equal("Debit 250.00 posted", vClient.CREMARKS);
            LoggedCommand vCall = Sent("SP_LDJV");
            // Both dates go out as dd/MM/yyyy text. inarration is sent as a single space, although
            // the transfer sets no narration.
            Assert.Equal("30/04/2026", vCall["ijvdate"]);
            Assert.Equal("29/04/2026", vCall["idldbaldate"]);
            Assert.Equal(" ", vCall["inarration"]);
        }

        [Fact]
        public void SaveCreditFinancialTransferToLDSendsTheMinimumAndMaximumUnderTheirOwnNames()
        {
            OracleStandIn.Reset();
            GrantDba();
            FinancialTransferToLDSC vTransfer = Transfer();
            // NMINAMT and NMAXAMT are strings and are sent unchanged as inminamt and inmaxamt of
            // sp_ldcrjv.
            vTransfer.NMINAMT = "100";
            vTransfer.NMAXAMT = "5000";

            new FinancialTransferToLDBLL(User()).SaveCreditFinancialTransferToLD(vTransfer);

            // No answer was loaded for sp_ldcrjv; the test only reads the logged call.
            LoggedCommand vCall = Sent("sp_ldcrjv");
            Assert.Equal("100", vCall["inminamt"]);
            Assert.Equal("5000", vCall["inmaxamt"]);
        }
    }
}
