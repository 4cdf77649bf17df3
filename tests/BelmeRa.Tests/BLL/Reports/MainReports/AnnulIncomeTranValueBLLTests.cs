/*
 * Checks that the annual income transaction report turns the rows of its closing-rate query into
 * AnnulIncomeTranValueSC items, and that it writes the client and the start date into the SQL it
 * sends.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Reports.Main_Reports;
using BLL.Reports.Main_Reports;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Reports.MainReports
{
    public class AnnulIncomeTranValueBLLTests
    {
        [Fact]
        public void GetAnnualIncomeTranValueDataListsTheClientsTransactionsForTheirIncomeBand()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("tblclosingrate as", Table("CCLIENTBOID,CLDCLIENTCODE,CCLIENTNAME,CAIDESCRIPTION,CCATEGORYDESC,DTRANSACTIONDATE,NDEBITQTY,NCREDIRQTY,NCLOSINGAMT",
                Row("1201234500000001", "LD01", "Asha Rao", "Below 1 Lac", "Individual", new DateTime(2026, 11, 3), 100, 0, 25000.75)));

            ListContainer vReply = Unpack<ListContainer>(new AnnulIncomeTranValueBLL(User()).GetAnnualIncomeTranValueData(
                new AnnulIncomeTranValueSC { NFIRMNUMBER = 1, CCLIENTBOID = "1201234500000001", DFROMDATE = new DateTime(2026, 4, 1), DTODATE = new DateTime(2026, 12, 1) }));

            AnnulIncomeTranValueSC vRow = Assert.Single((List<AnnulIncomeTranValueSC>)vReply[0]);
            Assert.Equal("Below 1 Lac", vRow.CAIDESCRIPTION);
            Assert.Equal(100, vRow.NDEBITQTY);
            Assert.Equal(25000.75, vRow.NCLOSINGAMT);
            string vSql = Sent("tblclosingrate as").CommandText;
            // The start date is expected day first inside TO_DATE: 1 April 2026 becomes
            // '01/04/2026'.
            Assert.Contains("TBLCDSLCLMAST.cclientboid = '1201234500000001'", vSql);
            Assert.Contains("dtransactiondate >= TO_DATE('01/04/2026'", vSql);
        }
    }
}
