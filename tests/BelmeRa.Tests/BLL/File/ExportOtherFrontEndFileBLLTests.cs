/*
 * Checks ExportOtherFrontEndFileBLL.ExportOtherFrontEndFile for two options. The new ODIN export's
 * procedure names a POA file and a non-POA file, and the class zips them into NewODIN.zip in the
 * upload folder. The DION export returns its single file name unchanged. The class owns a
 * temporary upload folder, which it disposes after each test.
 */
using System;
using System.IO;
using System.Linq;
using BelmeRa.Model;
using BelmeRa.Model.Export;
using BLL.File;
using Ionic.Zip;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Files
{
    public class ExportOtherFrontEndFileBLLTests : IDisposable
    {
        private readonly UploadFolder mUpload = new UploadFolder();

        public ExportOtherFrontEndFileBLLTests()
        {
            OracleStandIn.Reset();
        }

        public void Dispose()
        {
            mUpload.Dispose();
        }

        [Fact]
        public void TheNewODINExportZipsThePOAAndNonPOAFilesTheProcedureWrote()
        {
            GrantDba();
            OracleStandIn.Answer("dpcdsl.pk_expoholding.sp_expholdingodinnew")
                .Out("ocresult", "OK").Out("ocfilepoa", "ODINPOA.TXT").Out("ocfilenonpoa", "ODINNONPOA.TXT");
            // The zip step reads these files from the upload folder under the names that ocfilepoa
            // and ocfilenonpoa return, so they must exist before the call.
            File.WriteAllText(mUpload.FileOf("ODINPOA.TXT"), "1201234500000001|INE002A01018|100");
            File.WriteAllText(mUpload.FileOf("ODINNONPOA.TXT"), "1201234500000002|INE009A01021|25");
            var vParam = new TempExportOtherFrontEndFileParam
            {
                CurrWindowType = WindowType.ExportODINFileNew, COPTION = "New", NFIRMNUMBER = 1,
                UserName = "DPUSER", DHOLDINGDATE = new DateTime(2024, 3, 31)
            };

            // The upload folder's user is passed, so the files are read and the zip is written in
            // that folder.
            string vResult = new ExportOtherFrontEndFileBLL(mUpload.User).ExportOtherFrontEndFile(vParam);

            Assert.Equal("NewODIN.zip", vResult);
            using (ZipFile vZip = ZipFile.Read(mUpload.FileOf("NewODIN.zip")))
            {
                // Each entry is extracted to memory and read as ASCII. Sorting the texts makes the
                // check independent of entry order in the zip.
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
            // The holding date is sent as dd/MM/yyyy text, and the user name comes from the
            // parameter object.
            LoggedCommand vCall = Sent("sp_expholdingodinnew");
            Assert.Equal("31/03/2024", vCall["idholdingdate"]);
            Assert.Equal("DPUSER", vCall["icusername"]);
        }

        // The DION option hands back the one file its procedure wrote, without zipping it.
        [Fact]
        public void TheDIONExportReturnsItsFileAsItIs()
        {
            GrantDba();
            OracleStandIn.Answer("dpcdsl.pk_expoholding.sp_expholdingdion").Out("ocresult", "OK").Out("ocexportfile", "DION0331.TXT");
            // COPTION DION leads to the DION procedure, even though no window type is set.
            var vParam = new TempExportOtherFrontEndFileParam { COPTION = "DION", NFIRMNUMBER = 1, DHOLDINGDATE = new DateTime(2024, 3, 31) };

            string vResult = new ExportOtherFrontEndFileBLL(mUpload.User).ExportOtherFrontEndFile(vParam);

            Assert.Equal("DION0331.TXT", vResult);
            // An empty upload folder shows that nothing was zipped or written there for this
            // option.
            Assert.Empty(Directory.GetFiles(mUpload.Folder));
            Assert.Equal("31/03/2024", Sent("sp_expholdingdion")["idholdingdate"]);
        }
    }
}
