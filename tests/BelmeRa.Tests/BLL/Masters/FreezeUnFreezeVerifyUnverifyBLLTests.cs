/*
 * Tests the administrator path of verifying freezes. The BLL first queries whether the user holds
 * the dba role. It then writes the listed BO id and freeze id to one file in the upload folder and
 * passes that file, the window option and the checker to SP_instverify. It returns the result text
 * without its "OK " prefix.
 */
using System.IO;
using BelmeRa.Model.Masters.Client;
using BLL.Masters;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Masters
{
    public class FreezeUnFreezeVerifyUnverifyBLLTests
    {
        [Fact]
        public void SaveFreezeUnFreezeVerifyUnverifyVerifiesTheListedFreezesForAnAdministrator()
        {
            using (UploadFolder vFolder = new UploadFolder())
            {
                OracleStandIn.Reset();
                // GrantDba makes the role query report the dba role, so the administrator path is
                // taken.
                GrantDba();
                OracleStandIn.Answer("dpcdsl.SP_instverify").Out("ocresult", "OK 1 verified");

                string vReply = new FreezeUnFreezeVerifyUnverifyBLL(vFolder.User).SaveFreezeUnFreezeVerifyUnverify(new FreezeUnFreezeVerifyUnverifyParam
                {
                    NFIRMNUMBER = 1, FileType = 1, WindowType = "FV", WindowTypeOption = "MastersFreezeVerify", Checker = Login, FileName = "1201234500000001,14"
                }, "V");

                Assert.Equal("1 verified", vReply);
                // The role check names the grantee inside the query text rather than binding it.
                Assert.Contains("grantee= 'DPUSER'", Sent("granted_role=upper('dba')").CommandText);
                string vFile = Assert.Single(Directory.GetFiles(vFolder.Folder));
                // FileName carries the file's content, not a name: a BO id and a freeze id.
                Assert.StartsWith("1201234500000001,14", File.ReadAllText(vFile));
                LoggedCommand vCall = Sent("SP_instverify");
                Assert.EndsWith((string)vCall["Icfilename"], vFile);
                // WindowType "FV" is what goes out as Icoption. The action "V" is passed
                // separately as the second argument.
                Assert.Equal("FV", vCall["Icoption"]);
                Assert.Equal(Login, vCall["Icchecker"]);
            }
        }
    }
}
