/*
 * Tests LDFinancialTranStatusReportBLL.GetDataForLdFinancialTranData, which reads
 * tblcdslfnjvstatus through an inline SQL query, not a procedure. The answer is matched on the
 * query's from clause.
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
    public class LDFinancialTranStatusReportBLLTests
    {
        /// <summary>
        /// Shared period filter for both tests; its dates are written into the SQL text.
        /// </summary>
        private static readonly LDFinancialTranStatusReportSC Period = new LDFinancialTranStatusReportSC { NFIRMNUMBER = 1, DFROMDATE = new DateTime(2026, 4, 1), DTODATE = new DateTime(2026, 4, 30) };

        [Fact]
        public void GetDataForLdFinancialTranDataListsTheTransfersOfThePeriod()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("from tblcdslfnjvstatus",
                Table("NFIRMNUMBER,CCLIENTBOID,CCLIENTNAME,DENTRYDATE,CREMARKS,CSTATUS", Row(1m, "1201234500000001", "ASHA RAO", new DateTime(2026, 4, 30), "JV 42", "S")));

            ListContainer vReply = Unpack<ListContainer>(new LDFinancialTranStatusReportBLL(User()).GetDataForLdFinancialTranData(Period));

            LDFinancialTranStatusReportSC vTransfer = Assert.Single((List<LDFinancialTranStatusReportSC>)vReply[0]);
            Assert.Equal("JV 42", vTransfer.CREMARKS);
            Assert.Equal(new DateTime(2026, 4, 30), vTransfer.DENTRYDATE);
            // The to-date appears in the command text as a to_date call with a dd/mm/yyyy mask,
            // not as a bound parameter.
            Assert.Contains("to_date('30/04/2026','dd/mm/yyyy')", Sent("from tblcdslfnjvstatus").CommandText);
        }

        [Fact]
        public void APeriodWithoutTransfersGivesNoReply()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("from tblcdslfnjvstatus", Table("NFIRMNUMBER,CCLIENTBOID,CCLIENTNAME,DENTRYDATE,CREMARKS,CSTATUS"));

            // A result with columns but no rows makes the method return null, not an empty
            // container.
            Assert.Null(new LDFinancialTranStatusReportBLL(User()).GetDataForLdFinancialTranData(Period));
        }
    }
}
