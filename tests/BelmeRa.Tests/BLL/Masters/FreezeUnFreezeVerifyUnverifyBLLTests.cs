using System;
using System.IO;
using BelmeRa.Model.Masters.Client;
using BLL;
using BLL.Masters;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Masters
{
    public class FreezeUnFreezeVerifyUnverifyBLLTests : IDisposable
    {
        private readonly string mFolder = Path.Combine(Path.GetTempPath(), "belmera-freezeverify-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
        private readonly BelmeRa.Model.Authentication.UserSC mPathUser = BLLPathHelper.vUserSC;

        public void Dispose()
        {
            BLLPathHelper.vUserSC = mPathUser;
            if (Directory.Exists(mFolder))
                Directory.Delete(mFolder, true);
        }

        [Fact]
        public void SaveFreezeUnFreezeVerifyUnverifyVerifiesTheListedFreezesForAnAdministrator()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("granted_role=upper('dba')", Table("N", Row(1)));
            OracleStandIn.Answer("dpcdsl.SP_instverify").Out("ocresult", "OK 1 verified");
            var vUser = User();
            vUser.CUploadPath = mFolder;
            BLLPathHelper.vUserSC = vUser;
            BelmeRa.User.Current = vUser;

            string vReply = new FreezeUnFreezeVerifyUnverifyBLL(vUser).SaveFreezeUnFreezeVerifyUnverify(new FreezeUnFreezeVerifyUnverifyParam
            {
                NFIRMNUMBER = 1, FileType = 1, WindowType = "FV", WindowTypeOption = "MastersFreezeVerify", Checker = Login, FileName = "1201234500000001,14"
            }, "V");

            Assert.Equal("1 verified", vReply);
            Assert.Contains("grantee= 'DPUSER'", Sent("granted_role=upper('dba')").CommandText);
            string vFile = Assert.Single(Directory.GetFiles(mFolder));
            Assert.StartsWith("1201234500000001,14", File.ReadAllText(vFile));
            LoggedCommand vCall = Sent("SP_instverify");
            Assert.EndsWith((string)vCall["Icfilename"], vFile);
            Assert.Equal("FV", vCall["Icoption"]);
            Assert.Equal(Login, vCall["Icchecker"]);
        }
    }
}
