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
    public class ReportRejectionBLLTests
    {
        [Fact]
        public void GetDataForRejectionReportListsTheRejectedDematRequestsWithTheirReason()
        {
            OracleStandIn.Reset();
            // Columns the row omits, such as CREMARKS and CREJECTEDBY, reach the report as null.
            OracleStandIn.Answer("from TBLCDSLDEMATREJECT, TBLCDSLCLMAST", Rows("NFIRMNUMBER,DREJECTDATE,DENTRYDATE,CDRFNUMBER,NTRANSACTION,CCLIENTBOID,CCLIENTNAME,CISINCODE,CISINSHORTNAME,NQUANTITY,NREJECTIONCODE,CREJECTIONDESC,CREMARKS,CREJECTEDBY",
                new { NFIRMNUMBER = 1, CDRFNUMBER = "DRF0042", CCLIENTBOID = "1201090000000011", NQUANTITY = 50.0, NREJECTIONCODE = 12, CREJECTIONDESC = "Signature mismatch" }));
            // The option is passed as the text "Demat Rejection", and the checks below expect the
            // query keyed on TBLCDSLDEMATREJECT.
            RejectionReportParamSC vParam = new RejectionReportParamSC { NFIRMNUMBER = 1, CREJECTIONOPTION = "Demat Rejection", DFROMDATE = new DateTime(2026, 4, 1), DTODATE = new DateTime(2026, 4, 30) };

            ListContainer vReply = Unpack<ListContainer>(new ReportRejectionBLL(User()).GetDataForRejectionReport(vParam));

            DematRejectionSC vReject = Assert.Single((List<DematRejectionSC>)vReply[0]);
            Assert.Equal("DRF0042", vReject.CDRFNUMBER);
            // The numeric NREJECTIONCODE 12 comes back as the text "12".
            Assert.Equal("12", vReject.CREJECTIONCODE);
            Assert.Equal("Signature mismatch", vReject.CREJECTIONDESC);
            string vSql = Sent("from TBLCDSLDEMATREJECT, TBLCDSLCLMAST").CommandText;
            Assert.Contains("TBLCDSLDEMATREJECT.drejectdate >= to_date('01/04/2026', 'dd/mm/yyyy')", vSql);
            // The upper bound is the day after To, taken as exclusive, so a reject stamped at any
            // time on 30 April still falls inside the period.
            Assert.Contains("TBLCDSLDEMATREJECT.drejectdate < to_date('30/04/2026', 'dd/mm/yyyy') + 1", vSql);
            Assert.Contains("TBLCDSLDEMATREJECT.nfirmnumber = 1", vSql);
        }
    }
}
