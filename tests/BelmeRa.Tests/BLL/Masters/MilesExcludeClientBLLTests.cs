using System;
using System.IO;
using BelmeRa.Model;
using BelmeRa.Model.Masters;
using BLL;
using BLL.Masters;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Masters
{
    public class MilesExcludeClientBLLTests : IDisposable
    {
        private readonly string mFolder = Path.Combine(Path.GetTempPath(), "belmera-miles-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
        private readonly BelmeRa.Model.Authentication.UserSC mPathUser = BLLPathHelper.vUserSC;

        public void Dispose()
        {
            BLLPathHelper.vUserSC = mPathUser;
            if (Directory.Exists(mFolder))
                Directory.Delete(mFolder, true);
        }

        [Fact]
        public void SaveexcludecllistWritesTheUploadedListToAFileAndImportsThatFile()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("dpcdsl.pk_expoholding.sp_saveexcludecllist").Out("ocresult", "OK 2 accounts excluded");
            var vUser = User();
            vUser.CUploadPath = mFolder;
            BLLPathHelper.vUserSC = vUser;
            BelmeRa.User.Current = vUser;

            string vReply = new MilesExcludeClientBLL(vUser).Saveexcludecllist(
                SerializationHelper.Serialize("1201234500000001,5\n1201234500000002,5"), "ignored.csv", new MilesExcludeClientSC { NFIRMNUMBER = 1 });

            Assert.Equal("2 accounts excluded", vReply);
            string vFile = Assert.Single(Directory.GetFiles(mFolder));
            Assert.Equal("1201234500000001,5\n1201234500000002,5" + Environment.NewLine, File.ReadAllText(vFile));
            LoggedCommand vCall = Sent("sp_saveexcludecllist");
            Assert.EndsWith((string)vCall["icimportfilename"], vFile);
            Assert.NotEqual("ignored.csv", vCall["icimportfilename"]);
        }
    }
}
