/*
 * Checks five master-list reports, each in the same way. The test registers a table for the
 * command text the report runs, calls the report with a firm and sometimes a code range, then
 * reads the first list out of the returned ListContainer along with the SQL that was logged. The
 * answered row comes back whatever the WHERE clause says. Filtering is therefore proved only by
 * searching the logged command text for the literal conditions the report inlines. The
 * opening-balance test also passes the serialized criteria itself and checks that the response is
 * not compressed.
 */
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Reports;
using BLL.Reports;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Reports
{
    /// <summary>The master list reports: branch, courier, family, general account and opening balance.</summary>
    public class MasterListReportsBLLTests
    {
        [Fact]
        public void GetBranchMasterDataPrintListsTheBranchesInTheCodeRange()
        {
            OracleStandIn.Reset();
            // The fragment must occur verbatim in the SQL the report builds, so rewording the
            // report's FROM clause makes this answer stop matching and the test fail.
            OracleStandIn.Answer("from tblbrmast a where", Rows("NFIRMNUMBER,CBRANCHCODE,CBRANCHNAME,CBRANCHADDRESS1", new { NFIRMNUMBER = 1, CBRANCHCODE = "PN", CBRANCHNAME = "Pune", CBRANCHADDRESS1 = "Fc Road" }));

            // BCODE turns on the range from CFROMBRANCHCODE to CTOBRANCHCODE. The answered branch
            // lies inside that range, but only the SQL checks below show the range was applied.
            ListContainer vReply = Unpack<ListContainer>(new ReportBranchMasterBLL(User()).GetBranchMasterDataPrint(Request(new RBranchMasterSC { NFIRMNUMBER = 1, BCODE = true, CFROMBRANCHCODE = "MU", CTOBRANCHCODE = "PZ" })));

            ReportBranchMasterSC vBranch = Assert.Single((List<ReportBranchMasterSC>)vReply[0]);
            Assert.Equal("Pune", vBranch.CBRANCHNAME);
            Assert.Equal("Fc Road", vBranch.CBRANCHADDRESS1);
            string vSql = Sent("from tblbrmast a where").CommandText;
            // The firm number and the lower range bound are inlined as literals with this exact
            // spacing, so any reformatting of the generated SQL fails these checks.
            Assert.Contains("a.nfirmnumber= 1", vSql);
            Assert.Contains("a.cbranchcode >= 'MU'", vSql);
        }

        [Fact]
        public void GetDataForCourierMasterListsTheCouriers()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("from tblcourier,tblcourierdtl", Rows("CCOURIERCODE,CCOURIERNAME,CCOURIERADDRESS1,CCOURIERCITYPIN,CCOURIERPHONEFAXMAIL", new { CCOURIERCODE = "BD", CCOURIERNAME = "Blue Dart", CCOURIERPHONEFAXMAIL = "022-1234" }));

            ListContainer vReply = Unpack<ListContainer>(new ReportCourierMasterBLL(User()).GetDataForCourierMaster(Request(new ReportCourierMasterParamSC { NFIRMNUMBER = 1 })));

            ReportCourierMasterSC vCourier = Assert.Single((List<ReportCourierMasterSC>)vReply[0]);
            Assert.Equal("Blue Dart", vCourier.CCOURIERNAME);
            // The column CCOURIERPHONEFAXMAIL is expected in the property CCOURIERPHONEFAX, so the
            // mapping renames it rather than matching by name.
            Assert.Equal("022-1234", vCourier.CCOURIERPHONEFAX);
            // Called only to require that the courier query was sent; its text is not inspected.
            Sent("from tblcourier,tblcourierdtl");
        }

        [Fact]
        public void GetFamilyMasterDataPrintListsTheFamiliesOfTheFirm()
        {
            OracleStandIn.Reset();
            // The column names here are lower case, so the test also requires the row to reach
            // CFAMILYNAME despite the case difference.
            OracleStandIn.Answer("from TBLCDSLFAMILY,TBLCDSLBRMAST", Rows("nfirmnumber,cfamilycode,cfamilyname,cbranchcode,cbranchname,cfamilyaddress1", new { nfirmnumber = 1, cfamilycode = "F001", cfamilyname = "Rao Family", cbranchcode = "PN" }));

            ListContainer vReply = Unpack<ListContainer>(new ReportFamilyMasterBLL(User()).GetFamilyMasterDataPrint(Request(new RFamilyMasterSC { NFIRMNUMBER = 1 })));

            ReportFamilyMasterSC vFamily = Assert.Single((List<ReportFamilyMasterSC>)vReply[0]);
            Assert.Equal("Rao Family", vFamily.CFAMILYNAME);
            Assert.Contains("a.nfirmnumber= 1", Sent("from TBLCDSLFAMILY,TBLCDSLBRMAST").CommandText);
        }

        [Fact]
        public void GetDataForGeneralMasterReportListsTheAccountsInTheCodeRange()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("from TBLCDSLGENERALACCT, TBLCDSLACCOUNTGROUP, TBLCDSLBRMAST", Rows("NFIRMNUMBER,CACCOUNTCODE,CACCOUNTNAME,CGROUPCODE,CGROUPTYPE,CBRANCHCODE,CBRANCHNAME", new { NFIRMNUMBER = 1, CACCOUNTCODE = "HDFC01", CACCOUNTNAME = "HDFC Bank", CGROUPCODE = "BANKACCTS", CGROUPTYPE = "A" }));

            // CODE enables the account-code range from CFROMCODE to CTOCODE, here A to Z.
            ListContainer vReply = Unpack<ListContainer>(new ReportGeneralMasterBLL(User()).GetDataForGeneralMasterReport(Request(new ReportGeneralMasterParamSC { NFIRMNUMBER = 1, CODE = true, CFROMCODE = "A", CTOCODE = "Z" })));

            ReportGeneralMasterSC vAccount = Assert.Single((List<ReportGeneralMasterSC>)vReply[0]);
            Assert.Equal("HDFC Bank", vAccount.CACCOUNTNAME);
            Assert.Equal("BANKACCTS", vAccount.CGROUPCODE);
            // A shorter fragment than the registered one still finds the same command, since it is
            // the leading part of it.
            string vSql = Sent("from TBLCDSLGENERALACCT, TBLCDSLACCOUNTGROUP").CommandText;
            Assert.Contains("TBLCDSLGENERALACCT.CACCOUNTCODE >= 'A'", vSql);
            Assert.Contains("TBLCDSLGENERALACCT.nfirmnumber= 1", vSql);
        }

        [Fact]
        public void GetDataForOpeningBalanceMasterReportSendsADataSetOutputUncompressed()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("from TBLCDSLopening, TBLCDSLGENERALACCT, TBLCDSLBRMAST", Rows("CACCOUNTCODE,CACCOUNTNAME,CBRANCHCODE,CBRANCHNAME,NDEBIT,NCREDIT", new { CACCOUNTCODE = "HDFC01", CACCOUNTNAME = "HDFC Bank", NDEBIT = 0.0, NCREDIT = 2500.0 }));
            ReportOpeningBalanceMasterParamSC vParam = new ReportOpeningBalanceMasterParamSC { NFIRMNUMBER = 1, FinancialYear = "2026-2027", REPORTOUTPUTTYPE = ReportOutputType.DATASET };

            // The criteria go in serialized directly rather than through Request. The whole
            // ServiceResponse is kept so that its compression flag can be read before unpacking.
            ServiceResponse vResponse = new ReportOpeningBalanceMasterBLL(User()).GetDataForOpeningBalanceMasterReport(SerializationHelper.Serialize(vParam));

            // DATASET output is expected to come back uncompressed, and the same response is then
            // unpacked below.
            Assert.False(vResponse.IsCompressed);
            ReportOpeningBalanceMasterSC vBalance = Assert.Single((List<ReportOpeningBalanceMasterSC>)Unpack<ListContainer>(vResponse)[0]);
            Assert.Equal(2500.0, vBalance.NCREDIT);
            // The financial year reaches the SQL as a quoted literal compared against the opening
            // table's column.
            Assert.Contains("TBLCDSLopening.cfinancialyear = '2026-2027'", Sent("from TBLCDSLopening").CommandText);
        }
    }
}
