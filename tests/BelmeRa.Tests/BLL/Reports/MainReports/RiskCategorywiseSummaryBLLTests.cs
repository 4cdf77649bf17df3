/*
 * Checks the risk-category summary, which returns one row per occupation type with a record count
 * and a count for each risk level. The query is filtered by the requested firm, and Sent reads
 * that filter back from the command.
 */
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Reports;
using BLL.Reports.Main_Reports;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Reports.MainReports
{
    public class RiskCategorywiseSummaryBLLTests
    {
        [Fact]
        public void GetDataForClientRiskCategorywiseSummaryCountsTheClientsOfEachOccupationByRisk()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("with clrecords as", Table("CCUSTOMEROCCUPATIONTYPE,NRECS,LOWRISK,MEDIUMRISK,HIGHRISK,SPCATEGORY",
                Row("Salaried", 12, "10", "2", "0", "0"), Row("Business", 4, "1", "1", "2", "1")));

            ListContainer vReply = Unpack<ListContainer>(new RiskCategorywiseSummaryBLL(User()).GetDataForClientRiskCategorywiseSummary(new RiskCategorywiseSummarySC { NFIRMNUMBER = 5 }));

            List<RiskCategorywiseSummarySC> vSummary = (List<RiskCategorywiseSummarySC>)vReply[0];
            Assert.Equal(new[] { 12, 4 }, vSummary.ConvertAll(s => s.NRECS));
            Assert.Equal("2", vSummary[1].CHIGHRISK);
            // The SQL is expected to have no space after the equals sign: "nfirmnumber =5".
            Assert.Contains("where tblcdslcldetails.nfirmnumber =5", Sent("with clrecords as").CommandText);
        }
    }
}
