/*
 * Checks three entries of the shared report logic. The first is the lookup list offered for a
 * report's code selection. The second is the SQL sent for the company address. The third is the
 * refusal of a report type that has no lookup list.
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
    public class ReportCommonBLLTests
    {
        [Fact]
        public void GetOtherDetailsListOffersTheFirmsBankAccountsForTheBankReconciliation()
        {
            OracleStandIn.Reset();
            // Bank accounts are found through their account group, so the answer keys on that
            // condition.
            OracleStandIn.Answer("(cgroupcode='BANKACCTS'", Table("NFIRMNUMBER,CACCOUNTCODE,CACCOUNTNAME", Row(1, "HDFC01", "HDFC Bank")));
            OtherDetailsParamSC vParam = new OtherDetailsParamSC { NFIRMNUMBER = 1, ReportType = ReportListType.BankReconcilationReport, CODE = "HDFC01" };

            List<OtherDetailsSelectionSC> vList = Unpack<List<OtherDetailsSelectionSC>>(new ReportCommonBLL(User()).GetOtherDetailsList(vParam));

            OtherDetailsSelectionSC vAccount = Assert.Single(vList);
            Assert.Equal("HDFC01", vAccount.CCODE);
            Assert.Equal("HDFC Bank", vAccount.CDESC);
            string vSql = Sent("(cgroupcode='BANKACCTS'").CommandText;
            Assert.Contains("TBLCDSLGENERALACCT.caccountcode = 'HDFC01'", vSql);
            // Here the firm number is quoted as a string, unlike the unquoted form in the other
            // report queries.
            Assert.Contains("TBLCDSLGENERALACCT.nfirmnumber = '1'", vSql);
        }

        [Fact]
        public void GetCompanyAddrDataAsksForTheCompanyRowOfOneFirm()
        {
            OracleStandIn.Reset();
            // Three tables are answered, but only the SQL text sent in icclientaddr is checked.
            OracleStandIn.Answer("sp_getclientbillquery", Table("NFIRMNUMBER"), Table("NFIRMNUMBER"), Table("CCODE"));

            new ReportCommonBLL(User()).GetCompanyAddrData(1, "01/04/2026", "31/03/2027", ReportNames.NONE, 0);

            // The match is exact up to the end, including the doubled space before And and the
            // trailing space.
            Assert.EndsWith("where TBLCDSLCOMPANY.nfirmnumber=TBLCDSLPARAMETER.nfirmnumber  And TBLCDSLCOMPANY.nfirmnumber = '1' ", Convert.ToString(Sent("sp_getclientbillquery")["icclientaddr"]));
        }

        [Fact]
        public void GetOtherDetailsListHasNoListForAReportItDoesNotKnow()
        {
            OracleStandIn.Reset();

            CustomException vError = Assert.Throws<CustomException>(() => new ReportCommonBLL(User()).GetOtherDetailsList(new OtherDetailsParamSC { NFIRMNUMBER = 1, ReportType = ReportListType.ClPledgeDet }));

            Assert.Contains("No Data Found", vError.Message);
            // Nothing is logged, so the report type is rejected before any database call.
            Assert.Empty(OracleStandIn.Log);
        }
    }
}
