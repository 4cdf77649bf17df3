/*
 * Tests LdDematUpdateBLL and LdDematDeleteBLL against the same canned demat rows from Demats().
 * Each test checks the mapped rows, the ocresult text after OK, and the parameters sent.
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
    /// <summary>The screens that update and delete the demat requests carried to the ledger (LD).</summary>
    public class LdDematBLLTests
    {
        /// <summary>
        /// One request row with depository and ledger values side by side; numbers are decimals,
        /// and NDPID is numeric while CLDCOUNTERDPID is text.
        /// </summary>
        private static System.Data.DataTable Demats()
        {
            return Table("DEXECUTIONDATE,NSERIALNO,CISINCODE,CISINSHORTNAME,NDPID,CCOUNTERBOID,NQUANTITY,DLDEXECUTIONDATE,CLDISINCODE,CLDCOUNTERDPID,CLDCOUNTERBOID,NLDQUANTITY",
                Row(new DateTime(2026, 4, 10), 901m, "INE002A01018", "RELIANCE", 12012345m, "1201234500000009", 50m, new DateTime(2026, 4, 11), "INE002A01018", "12012345", "1201234500000009", 40m));
        }

        [Fact]
        public void UpdateLdDematGivesTheUpdatedRequestsAndTheResult()
        {
            OracleStandIn.Reset();
            GrantDba();
            OracleStandIn.Answer("dpcdsl.sp_lddematupdate", Demats()).Out("ocresult", "OK 1 updated");

            // The dates are passed already as dd/MM/yyyy strings and are sent unchanged; slot 1
            // holds the ocresult text after OK.
            ListContainer vReply = Unpack<ListContainer>(new LdDematUpdateBLL(User()).UpdateLdDemat(1, "U", "01/04/2026", "30/04/2026"));

            LdDematSC vDemat = Assert.Single((List<LdDematSC>)vReply[0]);
            Assert.Equal(901, vDemat.NSERIALNO);
            Assert.Equal(40, vDemat.NLDQUANTITY);
            Assert.Equal("1 updated", vReply[1]);
            Assert.Equal("30/04/2026", Sent("sp_lddematupdate")["ITODate"]);
        }

        [Fact]
        public void LdDematDeleteOfEveryFirmUsesTheAllFirmsProcedure()
        {
            OracleStandIn.Reset();
            // Unlike the update test, this test grants no DBA role.
            OracleStandIn.Answer("dpcdsl.sp_lddematDeleteAll", Demats()).Out("ocresult", "OK 1 deleted");

            // Firm number 0 sends the delete to sp_lddematDeleteAll; the option and the index 2
            // pass through as ICOPTION and ICINDEX.
            ListContainer vReply = Unpack<ListContainer>(new LdDematDeleteBLL(User()).LdDematDelete(0, "D", "01/04/2026", "30/04/2026", "ISIN", 2));

            Assert.Equal("INE002A01018", Assert.Single((List<LdDematSC>)vReply[0]).CLDISINCODE);
            Assert.Equal("1 deleted", vReply[1]);
            LoggedCommand vCall = Sent("sp_lddematDeleteAll");
            Assert.Equal("ISIN", vCall["ICOPTION"]);
            // ICINDEX is compared through Convert.ToString, so the numeric type it is stored as
            // does not matter to the assertion.
            Assert.Equal("2", Convert.ToString(vCall["ICINDEX"]));
        }
    }
}
