using System;
using System.IO;
using BelmeRa.Model;
using BLL;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL
{
    public class ExportExcelBLLTests : IDisposable
    {
        private readonly TempFolder mFolder = TempFolder.AsUploadLocation("belmera-export-", false);

        public void Dispose()
        {
            mFolder.Dispose();
        }

        private static ExcelOptionSC BranchExport()
        {
            return new ExcelOptionSC { ExcelOption = WindowType.BOMASTER_BRANCH, FirmNumber = 1 };
        }

        [Fact]
        public void GenerateExcelWritesTheBranchMasterToANewFileInTheUploadFolder()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("from tblcdslbrmast,TBLCDSLCOMPANY",
                Table("DP ID,Branch Code,Branch Name", Row(12345L, "HO", "Head Office"), Row(12345L, "PN", "Pune, Camp")));

            string vFileName = new ExportExcelBLL(User()).GenerateExcel(BranchExport());

            // The file name begins with the window type's name, and the test opens it from the
            // temporary folder.
            Assert.StartsWith("BOMASTER_BRANCH_", vFileName);
            string[] vLines = File.ReadAllLines(mFolder.Folder + vFileName);
            Assert.Equal("DP ID,Branch Code,Branch Name", vLines[0]);
            // Index 2 is the second data row. The long DP ID is written plainly, and the branch
            // name containing a comma is wrapped in quotes.
            Assert.Equal("12345,PN,\"Pune, Camp\"", vLines[2]);
            Assert.Contains("tblcdslbrmast.nfirmnumber = 1", Sent("from tblcdslbrmast").CommandText);
            // The read of the ExcelSettings row is made for the logged-in user.
            Assert.Equal(Login, Sent("CKEY = 'ExcelSettings'")["CUSER"]);
        }

        [Fact]
        public void GenerateExcelReportsAnExportWithoutRows()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("from tblcdslbrmast,TBLCDSLCOMPANY", Table("DP ID,Branch Code,Branch Name"));

            CustomException vError = Assert.Throws<CustomException>(() => new ExportExcelBLL(User()).GenerateExcel(BranchExport()));

            Assert.Contains("No data found", vError.Message);
        }
    }
}
