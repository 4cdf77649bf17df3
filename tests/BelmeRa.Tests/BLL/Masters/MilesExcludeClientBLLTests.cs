/*
 * Checks that saving an exclusion list writes the serialized upload text to a new file in the
 * upload folder, with a line break added at the end. The path of that file, not the file name the
 * caller passed, goes to the package procedure. The procedure's message comes back without its
 * leading "OK ".
 */
using System;
using System.IO;
using BelmeRa.Model;
using BelmeRa.Model.Masters;
using BLL.Masters;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Masters
{
    public class MilesExcludeClientBLLTests
    {
        [Fact]
        public void SaveexcludecllistWritesTheUploadedListToAFileAndImportsThatFile()
        {
            using (UploadFolder vFolder = new UploadFolder())
            {
                OracleStandIn.Reset();
                OracleStandIn.Answer("dpcdsl.pk_expoholding.sp_saveexcludecllist").Out("ocresult", "OK 2 accounts excluded");

                string vReply = new MilesExcludeClientBLL(vFolder.User).Saveexcludecllist(
                    SerializationHelper.Serialize("1201234500000001,5\n1201234500000002,5"), "ignored.csv", new MilesExcludeClientSC { NFIRMNUMBER = 1 });

                Assert.Equal("2 accounts excluded", vReply);
                string vFile = Assert.Single(Directory.GetFiles(vFolder.Folder));
                Assert.Equal("1201234500000001,5\n1201234500000002,5" + Environment.NewLine, File.ReadAllText(vFile));
                LoggedCommand vCall = Sent("sp_saveexcludecllist");
                // Assert.EndsWith takes the sent name as the expected tail of the written file's
                // full path, so a bare or relative name in the parameter also passes.
                Assert.EndsWith((string)vCall["icimportfilename"], vFile);
                Assert.NotEqual("ignored.csv", vCall["icimportfilename"]);
            }
        }
    }
}
