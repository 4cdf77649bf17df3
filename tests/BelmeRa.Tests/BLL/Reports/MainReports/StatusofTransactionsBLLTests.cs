/*
 * Covers the status-of-transactions reports, which call one stored procedure that returns five
 * cursors. The summary method joins the on-market and off-market cursors into one list labelled by
 * kind. It fails with "No Data found" when the on-market cursor is empty. The EOD detail method
 * puts each kind of instruction in its own list. For a branch login, it adds an operator clause to
 * the report note parameter. The firm number, file type and operator are checked in named
 * parameters of the logged call.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Reports;
using BelmeRa.Model.Reports.Main_Reports;
using BLL.Reports.Main_Reports;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Reports.MainReports
{
    public class StatusofTransactionsBLLTests
    {
        /// <summary>
        /// The shared column list for every instruction cursor in these tests, including the empty
        /// ones.
        /// </summary>
        private const string Instruction = "NSERIALNO,DDATEOFISSUE,DEXECUTIONDATE,NTRANSACTION,NSUBTRANSACTION";

        /// <summary>The procedure's five cursors: on-market, off-market, inter-depository, early pay-in, the file type.</summary>
        private static void AnswerInstructions(object[][] vOnMarket, object[][] vOffMarket)
        {
            // The cursors come back in the order given: on-market, off-market, two empty tables,
            // and a one-row table with file type 3.
            OracleStandIn.Answer("dpcdsl.pk_executequeryutils.sp_getclientholdingquery",
                Table(Instruction, vOnMarket), Table(Instruction, vOffMarket), Table(Instruction), Table(Instruction), Table("NFILETYPE", Row(3)));
        }

        [Fact]
        public void GetDataForStatusOfTransactionAndSubTransactionsListsEveryInstructionWithItsKindOnScreen()
        {
            DateTime vDay = new DateTime(2026, 11, 3);
            OracleStandIn.Reset();
            // Two on-market instructions (101 and 102) and one off-market instruction (205).
            AnswerInstructions(new[] { Row(101L, vDay, vDay, 1, 1), Row(102L, vDay, vDay, 2, 1) }, new[] { Row(205L, vDay, vDay, 1, 2) });

            ListContainer vReply = Unpack<ListContainer>(new StatusofTransactionsBLL(User()).GetDataForStatusOfTransactionAndSubTransactions(
                new StatusofTransactionsParam { NFIRMNUMBER = 1, NFILETYPE = 3, REPORTOUTPUTTYPE = ReportOutputType.View, CBRANCHCODE = "B01" }));

            List<StatusTranSC> vInstructions = (List<StatusTranSC>)vReply[0];
            // On-market rows come first in cursor order, followed by the off-market rows.
            Assert.Equal(new[] { 101L, 102L, 205L }, vInstructions.ConvertAll(i => i.NSERIALNO));
            Assert.Equal(new[] { "On Market", "On Market", "Off Market" }, vInstructions.ConvertAll(i => i.CINSTRUCTIONTYPE));
            LoggedCommand vCall = Sent("sp_getclientholdingquery");
            // The firm number reaches the procedure as a long value, 1L.
            Assert.Equal(1L, vCall["infirmnumber"]);
            // The file type is passed as SQL text, "select 3 as nfiletype", inside the
            // icclientaddr parameter.
            Assert.Contains("select 3 as nfiletype", (string)vCall["icclientaddr"]);
        }

        [Fact]
        public void GetDataForStatusOfTransactionAndSubTransactionsReportsNoOnMarketInstructionForThatFileType()
        {
            OracleStandIn.Reset();
            // The on-market cursor is empty and the off-market cursor has one row, instruction
            // 205.
            AnswerInstructions(new object[0][], new[] { Row(205L, DateTime.Today, DateTime.Today, 1, 2) });

            // The off-market row does not stop the error. With no on-market instructions for file
            // type 3, the call throws CustomException.
            CustomException vError = Assert.Throws<CustomException>(() => new StatusofTransactionsBLL(User()).GetDataForStatusOfTransactionAndSubTransactions(
                new StatusofTransactionsParam { NFIRMNUMBER = 1, NFILETYPE = 3, REPORTOUTPUTTYPE = ReportOutputType.View }));

            Assert.Contains("No Data found", vError.Message);
        }

        /// <summary>The EOD detail: one on-market instruction, 101, and empty other cursors.</summary>
        private static void AnswerDetailEOD()
        {
            // The full EOD detail column list. Only the serial number and the two dates are set on
            // the single on-market row.
            const string vColumns = "NSERIALNO,DDATEOFISSUE,DEXECUTIONDATE,NTRANSACTION,NSUBTRANSACTION,CCLIENTBOID,NQUANTITY,NQUANTITYPASSED,NENTRYMETHOD,CSETTLEMENTTYPE,CCMID,NBATCHNO,CEARLYPAYINBOID,CINSTRUCTIONREFERENCENO,CMAKER,CCHECKER,CRECHECKER,CISINCODE,CCOUNTERCDSLBOID,CCOUNTERBOID,CCOUNTERDPID,CCLIENTNAME,CISINSHORTNAME,CSTATUSSUCESS,CERRORDESC1,CERRORDESC2,CERRORDESC3,CERRORDESC4,NFILETYPE,CSTATUSFLAG,CRECOSERIALNO";
            DateTime vDay = new DateTime(2026, 11, 3);
            // The reset happens here, so the EOD tests that use this helper do not reset
            // separately.
            OracleStandIn.Reset();
            OracleStandIn.Answer("dpcdsl.pk_executequeryutils.sp_getclientholdingquery",
                WideRow(vColumns, "NSERIALNO", 101L, "DDATEOFISSUE", vDay, "DEXECUTIONDATE", vDay), Table(Instruction), Table(Instruction), Table(Instruction), Table("NFILETYPE", Row(3)));
        }

        [Fact]
        public void GetStatusofTransactionDetailEODShowsTheDetailOnScreen()
        {
            AnswerDetailEOD();

            ListContainer vReply = Unpack<ListContainer>(new StatusofTransactionsBLL(User()).GetStatusofTransactionDetailEOD(
                new StatusofTransactionsParam { NFIRMNUMBER = 1, NFILETYPE = 3, CHKREPORTSTATUS = 1, REPORTOUTPUTTYPE = ReportOutputType.View }));

            StatusofTransactionDetailEODSC vDetail = Assert.Single((List<StatusofTransactionDetailEODSC>)vReply[0]);
            Assert.Equal(101L, Assert.Single(vDetail.OnMarketList).NSERIALNO);
            // An empty off-market cursor gives a null list, not an empty one.
            Assert.Null(vDetail.OffMarketList);
        }

        [Fact]
        public void GetStatusofTransactionDetailEODKeepsABranchLoginToItsOwnEarlyPayIns()
        {
            AnswerDetailEOD();

            // Branch login with file type 10. The result is not read, because only the report note
            // sent to the procedure is checked.
            new StatusofTransactionsBLL(BranchUser()).GetStatusofTransactionDetailEOD(
                new StatusofTransactionsParam { NFIRMNUMBER = 1, NFILETYPE = 10, CHKREPORTSTATUS = 1, REPORTOUTPUTTYPE = ReportOutputType.View });

            // The note holds an operator clause built from the branch user's login name.
            Assert.Contains("TBLCDSLIESUBBRANCH.cOperator='" + BranchUser().LoginName + "'", (string)Sent("sp_getclientholdingquery")["icreportnote"]);
        }
    }
}
