/*
 * Checks the group-wise trial balance. Each group's opening side and period movement are netted to
 * a single debit or credit figure, and the ledger query starts at the from date.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Reports;
using BLL.Reports;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Reports
{
    public class TrialBalanceReportBLLTests
    {
        private const string GroupQuery = "TBLCDSLGENERALACCT.CGROUPCODE as caccountcode";

        [Fact]
        public void GetDataForTrialBalanceReportNetsEachGroupToItsDebitOrCreditSide()
        {
            OracleStandIn.Reset();
            // Two level-one groups: one ends on the credit side, the other on the debit side.
            OracleStandIn.Answer(GroupQuery, Rows("NDPID,NFIRMNUMBER,CACCOUNTCODE,CACCOUNTNAME,CBRANCHCODE,NOPDEBIT,NOPCREDIT,NDRAMT,NCRAMT,CDPSTATUS,CLDCLIENTCODE,CFAMILYCODE,NLEVELNO",
                new { NDPID = 12345L, NFIRMNUMBER = 1, CACCOUNTCODE = "BANKACCTS", NOPDEBIT = 500.0, NDRAMT = 200.0, NCRAMT = 1000.0, NLEVELNO = 1 },
                new { NDPID = 12345L, NFIRMNUMBER = 1, CACCOUNTCODE = "CLIENTS", NOPCREDIT = 100.0, NDRAMT = 400.0, NLEVELNO = 1 }));
            DateTime vYearStart = new DateTime(2026, 4, 1);
            TrialBalanceReportParamSC vParam = new TrialBalanceReportParamSC { CurrWindowType = WindowType.TrailBalanceGroupWiseReport, NFIRMNUMBER = 1, FinancialYear = "2026-2027", DSTARTDATE = vYearStart, DFROMDATE = vYearStart, DTODATE = new DateTime(2026, 4, 30) };

            ListContainer vReply = Unpack<ListContainer>(new TrialBalanceReportBLL(User()).GetDataForTrialBalanceReport(vParam));

            List<TrialBalanceReportSC> vGroups = (List<TrialBalanceReportSC>)vReply[0];
            // BANKACCTS nets 500 + 200 - 1000 = -300, which lands on the credit side as 300,
            // leaving debit at 0.
            Assert.Equal(300.0, vGroups[0].NNETCRAMT);
            Assert.Equal(0.0, vGroups[0].NNETDRAMT);
            // CLIENTS nets 400 - 100 = 300 on the debit side.
            Assert.Equal(300.0, vGroups[1].NNETDRAMT);
            // Its opening debit was left null in the row and comes back as 0.
            Assert.Equal(0.0, vGroups[1].NOPDEBIT);
            Assert.Contains("WHERE dledgerdate >= to_date('01/04/2026', 'dd/mm/yyyy')", Sent(GroupQuery).CommandText);
        }
    }
}
