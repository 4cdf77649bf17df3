/*
 * Checks AuditTrailBLL.GetAuditTrail against one canned procedure reply of four result sets,
 * showing which slots of the returned ListContainer each form status fills. Both tests reset
 * OracleStandIn and load the same answer before calling, so neither depends on what the other left
 * in the log.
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
    public class AuditTrailBLLTests
    {
        /// <summary>
        /// Shared filter for both tests; its from and to dates are DateTime values that the
        /// procedure call must carry as dd/MM/yyyy text, and the option goes out unchanged.
        /// </summary>
        private static readonly AuditTrailStruc Filter = new AuditTrailStruc
        {
            NFIRMNUMBER = 1, COPTION = "CLIENT MASTER", CFROMDATE = new DateTime(2026, 4, 1), CTODATE = new DateTime(2026, 4, 30), CCLIENTBOID = "1201234500000001"
        };

        private static void AnswerAuditTrail()
        {
            // Four result sets in this order: option names, changed client rows, then two caption
            // and value lists; the client-selection test reads the third as the new values and the
            // fourth as the old ones.
            OracleStandIn.Answer("dpcdsl.pk_executequeryutils.sp_getaudittrail",
                Table("COPTION", Row("CLIENT MASTER")),
                Table("CCLIENTBOID,CCLIENTNAME,DDATECHANGED,CUSERNAME,CROWID", Row("1201234500000001", "ASHA RAO", new DateTime(2026, 4, 12), "CLERK", "AAAX1")),
                Table("CCAPTION,CCOLUMNVALUE", Row("Mobile", "9820000001")),
                Table("CCAPTION,CCOLUMNVALUE", Row("Mobile", "9820000000")));
        }

        [Fact]
        public void GetAuditTrailOnRefreshGivesTheChangedRowsInTheSecondPlace()
        {
            OracleStandIn.Reset();
            AnswerAuditTrail();

            // On refresh only slot 1 is filled, with the changed client rows; the row's voucher
            // number is asserted null, and the answer carries no voucher column.
            ListContainer vReply = Unpack<ListContainer>(new AuditTrailBLL(User()).GetAuditTrail(Filter, AuditTrailFormStatus.OnRefresh));

            Assert.Null(vReply[0]);
            AuditTrailSC vRow = Assert.Single((List<AuditTrailSC>)vReply[1]);
            Assert.Equal("ASHA RAO", vRow.CCLIENTNAME);
            Assert.Equal(new DateTime(2026, 4, 12), vRow.DDATECHANGED);
            Assert.Null(vRow.CVOUCHERNUMBER);
            Assert.Null(vReply[2]);
            // The logged call keeps its parameters by name, so the date filter is checked as its
            // dd/MM/yyyy text.
            LoggedCommand vCall = Sent("sp_getaudittrail");
            Assert.Equal("01/04/2026", vCall["ICFROMDATE"]);
            Assert.Equal("CLIENT MASTER", vCall["ICOPTION"]);
        }

        [Fact]
        public void GetAuditTrailOnAClientGivesItsNewAndOldValues()
        {
            OracleStandIn.Reset();
            AnswerAuditTrail();

            // On client selection slot 1 stays null while slots 2 and 3 hold the third and fourth
            // result sets.
            ListContainer vReply = Unpack<ListContainer>(new AuditTrailBLL(User()).GetAuditTrail(Filter, AuditTrailFormStatus.OnClientSelection));

            Assert.Null(vReply[1]);
            Assert.Equal("9820000001", Assert.Single((List<AuditDataValues>)vReply[2]).CCOLUMNVALUE);
            Assert.Equal("9820000000", Assert.Single((List<AuditDataValues>)vReply[3]).CCOLUMNVALUE);
        }
    }
}
