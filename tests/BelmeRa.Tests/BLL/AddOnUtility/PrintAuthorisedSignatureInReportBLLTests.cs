/*
 * Checks that SaveAuthorisedSignatureInReport saves each dictionary image under
 * CUploadPathAuthSignImg by its key, writes the report list text to a file in the upload folder,
 * calls sp_setreportsignature and returns ocresult without its first word.
 */
using System.Collections.Generic;
using System.IO;
using BLL.AddOnUtility;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.AddOnUtility
{
    public class PrintAuthorisedSignatureInReportBLLTests
    {
        [Fact]
        public void SaveAuthorisedSignatureInReportStoresTheScanAndTheReportList()
        {
            using (UploadFolder vFolder = new UploadFolder())
            {
                // The image folder is a "sign" subfolder ending in a separator, so each key is
                // appended straight onto it.
                string vImages = Path.Combine(vFolder.Folder, "sign") + Path.DirectorySeparatorChar;
                vFolder.User.CUploadPathAuthSignImg = vImages;
                OracleStandIn.Reset();
                OracleStandIn.Answer("dpcdsl.pk_authorisedsignatory.sp_setreportsignature").Out("ocresult", "OK Saved");

                string vResult = new PrintAuthorisedSignatureInReportBLL(vFolder.User).SaveAuthorisedSignatureInReport(1, "E", "R. MEHTA", "4,Y\n5,N",
                    new Dictionary<string, byte[]> { { "1_sign.jpg", new byte[] { 0xFF, 0xD8, 0x01 } } });

                Assert.Equal("Saved", vResult);
                Assert.Equal(new byte[] { 0xFF, 0xD8, 0x01 }, File.ReadAllBytes(Path.Combine(vImages, "1_sign.jpg")));
                // Directory.GetFiles does not search subfolders, so the image under "sign" is not
                // counted and the one file found is the report list.
                Assert.StartsWith("4,Y\n5,N", File.ReadAllText(Assert.Single(Directory.GetFiles(vFolder.Folder))));
                LoggedCommand vCall = Sent("sp_setreportsignature");
                Assert.Equal("Y", vCall["icscan"]);
                Assert.Equal("R. MEHTA", vCall["icauthorsiedsignatory"]);
            }
        }
    }
}
