/*
 * Checks that SaveResetSignatureDetails writes the client list to an upload file and calls
 * SP_ALLREIMPSIGN with that file's name, the option and the directory, returning ocresult without
 * its first word.
 */
using BLL.AddOnUtility;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.AddOnUtility
{
    public class ReImportSignatureBLLTests
    {
        [Fact]
        public void SaveResetSignatureDetailsSendsTheChosenClientsToTheReImport()
        {
            using (UploadFolder vFolder = new UploadFolder())
            {
                OracleStandIn.Reset();
                // GrantDba is called before this procedure, as in the digital-flag removal test,
                // which checks that a dba granted_role query was logged.
                GrantDba();
                OracleStandIn.Answer("dpcdsl.SP_ALLREIMPSIGN").Out("ocresult", "OK 1 signature reset");

                string vResult = new ReImportSignatureBLL(vFolder.User).SaveResetSignatureDetails(1, "R", "BO", "ALL", "1201234500000001", "/scans/out");

                Assert.Equal("1 signature reset", vResult);
                Assert.StartsWith("1201234500000001", vFolder.OnlyFile());
                LoggedCommand vCall = Sent("SP_ALLREIMPSIGN");
                Assert.Equal("BO", vCall["ibopooption"]);
                Assert.Equal("/scans/out", vCall["icfiledir"]);
                Assert.NotEqual("1201234500000001", vCall["icfilename"]);
            }
        }
    }
}
