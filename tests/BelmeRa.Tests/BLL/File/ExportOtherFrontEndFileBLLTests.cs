using System;
using System.IO;
using System.Linq;
using BelmeRa.Model;
using BelmeRa.Model.Export;
using BLL;
using BLL.File;
using Ionic.Zip;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Files
{
    public class ExportOtherFrontEndFileBLLTests : IDisposable
    {
        private readonly string mFolder = Path.Combine(Path.GetTempPath(), "belmera-odin-" + Guid.NewGuid().ToString("N"));
        private readonly BelmeRa.Model.Authentication.UserSC mPathUser = BLLPathHelper.vUserSC;
        private readonly BelmeRa.Model.Authentication.UserSC mUser = User();

        public ExportOtherFrontEndFileBLLTests()
        {
            OracleStandIn.Reset();
            Directory.CreateDirectory(mFolder);
            // The code joins the upload folder and a file name with a backslash, as on Windows;
            // here that makes "up\name" a file of the test folder.
            mUser.CUploadPath = Path.Combine(mFolder, "up");
            BLLPathHelper.vUserSC = mUser;
            BelmeRa.User.Current = mUser;
        }

        public void Dispose()
        {
            BLLPathHelper.vUserSC = mPathUser;
            Directory.Delete(mFolder, true);
        }

        private string Uploaded(string vName)
        {
            return mUser.CUploadPath + "\\" + vName;
        }

        [Fact]
        public void TheNewODINExportZipsThePOAAndNonPOAFilesTheProcedureWrote()
        {
            OracleStandIn.Answer("granted_role=upper('dba')", Table("N", Row(1)));
            OracleStandIn.Answer("dpcdsl.pk_expoholding.sp_expholdingodinnew")
                .Out("ocresult", "OK").Out("ocfilepoa", "ODINPOA.TXT").Out("ocfilenonpoa", "ODINNONPOA.TXT");
            File.WriteAllText(Uploaded("ODINPOA.TXT"), "1201234500000001|INE002A01018|100");
            File.WriteAllText(Uploaded("ODINNONPOA.TXT"), "1201234500000002|INE009A01021|25");
            var vParam = new TempExportOtherFrontEndFileParam
            {
                CurrWindowType = WindowType.ExportODINFileNew, COPTION = "New", NFIRMNUMBER = 1,
                UserName = "DPUSER", DHOLDINGDATE = new DateTime(2024, 3, 31)
            };

            string vResult = new ExportOtherFrontEndFileBLL(mUser).ExportOtherFrontEndFile(vParam);

            Assert.Equal("NewODIN.zip", vResult);
            using (ZipFile vZip = ZipFile.Read(Uploaded("NewODIN.zip")))
            {
                string[] vContents = vZip.Entries.Select(e =>
                {
                    using (var vStream = new MemoryStream())
                    {
                        e.Extract(vStream);
                        return System.Text.Encoding.ASCII.GetString(vStream.ToArray());
                    }
                }).OrderBy(x => x).ToArray();
                Assert.Equal(new[] { "1201234500000001|INE002A01018|100", "1201234500000002|INE009A01021|25" }, vContents);
            }
            LoggedCommand vCall = Sent("sp_expholdingodinnew");
            Assert.Equal("31/03/2024", vCall["idholdingdate"]);
            Assert.Equal("DPUSER", vCall["icusername"]);
        }

        // The DION option hands back the one file its procedure wrote, without zipping it.
        [Fact]
        public void TheDIONExportReturnsItsFileAsItIs()
        {
            OracleStandIn.Answer("dpcdsl.pk_expoholding.sp_expholdingdion").Out("ocresult", "OK").Out("ocexportfile", "DION0331.TXT");
            var vParam = new TempExportOtherFrontEndFileParam { COPTION = "DION", NFIRMNUMBER = 1, DHOLDINGDATE = new DateTime(2024, 3, 31) };

            string vResult = new ExportOtherFrontEndFileBLL(mUser).ExportOtherFrontEndFile(vParam);

            Assert.Equal("DION0331.TXT", vResult);
            Assert.Empty(Directory.GetFiles(mFolder));
            Assert.Equal("31/03/2024", Sent("sp_expholdingdion")["idholdingdate"]);
        }
    }
}
