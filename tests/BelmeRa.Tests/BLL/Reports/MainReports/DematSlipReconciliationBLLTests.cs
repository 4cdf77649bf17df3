using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Reports;
using BelmeRa.Model.Reports.Main_Reports.ClientDet;
using BLL.Reports.Main_Reports.ClientDet;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Reports.MainReports
{
    public class DematSlipReconciliationBLLTests
    {
        [Fact]
        public void GetDematSlipSummaryCountsTheSlipsIssuedAndReconciledForTheSummaryWindow()
        {
            DateTime vDay = new DateTime(2026, 11, 3);
            OracleStandIn.Reset();
            OracleStandIn.Answer("with mainloop as", Table("CBRANCHCODE,CENTRYDESC,CFILEDESC,CRECONCILEDBY,DDATEOFISSUE,DEXECUTIONDATE,DRECONCILEDON,NDPID,NENTRYMETHOD,NMAINCONT,NPENDQTY,NSUBCONT",
                Row("B01", "Manual", "On Market", "CHECKER", vDay, vDay, null, 12345L, 0, 5, 2, 3)));

            // A spreadsheet goes back as it is, not compressed.
            ServiceResponse vResponse = new DematSlipReconciliationBLL(User()).GetDematSlipSummary(
                new DematSlipReconciliationParam { NFIRMNUMBER = 1, NFILETYPE = 3, NInstMode = 0, chkPendingQty = true, REPORTOUTPUTTYPE = ReportOutputType.Excel }, WindowType.SummaryReport);

            Assert.False(vResponse.IsCompressed);
            DematSlipReconciliationSummarySC vLine = Assert.Single((List<DematSlipReconciliationSummarySC>)Unpack<ListContainer>(vResponse)[0]);
            Assert.Equal(3, vLine.NSUBCONT);
            Assert.Null(vLine.DRECONCILEDON);
            string vSql = Sent("with mainloop as").CommandText;
            Assert.Contains("and mainloop.nfiletype = 3", vSql);
            Assert.Contains("(mainloop.maincont - nvl(recoloop.subcont,0)) >0", vSql);
        }

        [Fact]
        public void GetDematSlipSummaryReportsThatNoSlipIsFoundForTheDetailWindow()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("'On Market' as cfiletype", Table("CBRANCHCODE,NDPID,CCLIENTBOID"));

            CustomException vError = Assert.Throws<CustomException>(() => new DematSlipReconciliationBLL(User()).GetDematSlipSummary(
                new DematSlipReconciliationParam { NFIRMNUMBER = 1, NFILETYPE = 3 }, WindowType.None));

            Assert.Contains("No Data Found", vError.Message);
        }
    }
}
