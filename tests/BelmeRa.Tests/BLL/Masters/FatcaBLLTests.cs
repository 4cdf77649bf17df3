using System;
using System.IO;
using BelmeRa.Model.Masters.FATCA;
using BLL;
using BLL.Masters;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Masters
{
    public class FatcaBLLTests : IDisposable
    {
        private readonly string mFolder = Path.Combine(Path.GetTempPath(), "belmera-fatca-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
        private readonly BelmeRa.Model.Authentication.UserSC mPathUser = BLLPathHelper.vUserSC;

        public void Dispose()
        {
            BLLPathHelper.vUserSC = mPathUser;
            if (Directory.Exists(mFolder))
                Directory.Delete(mFolder, true);
        }

        [Fact]
        public void SaveFatcaDetailsWritesTheIndividualDeclarationToAFileAndSavesThatFile()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("dpcdsl.pk_clientmaster.sp_savefatcadetails").Out("ocresult", "OK FATCA saved");
            var vUser = User();
            vUser.CUploadPath = mFolder;
            BLLPathHelper.vUserSC = vUser;
            BelmeRa.User.Current = vUser;
            var vParam = new FatcaParam
            {
                FatcaBaseSC = new FatcaBaseSC { CCLIENTTPYE = "I" },
                CFILEHOLDER1DETAILSInd = "1201234500000001,IN,N",
                CFILEHOLDER1DETAILSNonInd = " "
            };

            string vReply = new FatcaBLL(vUser).SaveFatcaDetails(vParam, 1, "I");

            Assert.Equal("FATCA saved", vReply);
            string vFile = Assert.Single(Directory.GetFiles(mFolder));
            Assert.StartsWith("1201234500000001,IN,N", File.ReadAllText(vFile));
            // The blank non-individual part is left as it is.
            Assert.Equal(" ", vParam.CFILEHOLDER1DETAILSNonInd);
            LoggedCommand vCall = Sent("sp_savefatcadetails");
            Assert.EndsWith((string)vCall["icfilename"], vFile);
            Assert.Equal("I", vCall["icclienttype"]);
        }
    }
}
