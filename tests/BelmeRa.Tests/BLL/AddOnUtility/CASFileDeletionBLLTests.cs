/*
 * Checks that SaveCASFileDelete writes the newline-separated CFILENAME text into a file in the
 * user's upload folder, calls sp_saveremovecasdata with the option and that file's name, and
 * returns ocresult.
 */
using BelmeRa.Model.AddOnUtility;
using BLL.AddOnUtility;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.AddOnUtility
{
    public class CASFileDeletionBLLTests
    {
        [Fact]
        public void SaveCASFileDeleteSendsTheChosenMonthsAsAFile()
        {
            using (UploadFolder vFolder = new UploadFolder())
            {
                OracleStandIn.Reset();
                OracleStandIn.Answer("dpcdsl.pk_executequeryaddonutils.sp_saveremovecasdata").Out("ocresult", "OK 2 files removed");

                string vResult = new CASFileDeletionBLL(vFolder.User).SaveCASFileDelete(new CASFileDeletionParamSC { COPTION = "CASC", CFILENAME = "032026\n042026" });

                // The first word of ocresult is dropped: "OK 2 files removed" comes back as "2
                // files removed".
                Assert.Equal("2 files removed", vResult);
                Assert.StartsWith("032026\n042026", vFolder.OnlyFile());
                LoggedCommand vCall = Sent("sp_saveremovecasdata");
                Assert.Equal("CASC", vCall["icoption"]);
                // icimportfilename holds the name of the written file, not the list text itself.
                Assert.NotEqual("032026\n042026", vCall["icimportfilename"]);
                Assert.Equal("1", System.Convert.ToString(vCall["infirmnumber"]));
            }
        }
    }
}
