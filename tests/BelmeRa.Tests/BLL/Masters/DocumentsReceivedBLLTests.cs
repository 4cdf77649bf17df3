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
    public class DocumentsReceivedBLLTests : IDisposable
    {
        private readonly string mFolder = Path.Combine(Path.GetTempPath(), "belmera-documents-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
        private readonly BelmeRa.Model.Authentication.UserSC mPathUser = BLLPathHelper.vUserSC;

        public void Dispose()
        {
            BLLPathHelper.vUserSC = mPathUser;
            if (Directory.Exists(mFolder))
                Directory.Delete(mFolder, true);
        }

        [Fact]
        public void SaveDocumentReceivedDetailsStoresTheReceivedPanScanAndRecordsTheDocuments()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("dpcdsl.pk_clientdocuments.sp_clientchecklist").Out("ocresult", "OK Saved");
            var vUser = User();
            vUser.CUploadPathImg = mFolder;
            BLLPathHelper.vUserSC = vUser;
            BelmeRa.User.Current = vUser;
            byte[] vScan = { 0xFF, 0xD8, 0xFF, 0xE0, 1, 2, 3 };

            string vReply = new DocumentsReceivedBLL(vUser).SaveDocumentReceivedDetails(new DocumentsReceivedSC
            {
                NFIRMNUMBER = 1, CCLIENTBOID = "1201234500000001", NPANNO = 1, CPANCARDNUMBER = "ABCDE1234F",
                DSPANCARDRECDATE = new DateTime(2026, 12, 3), CPANFILENAME = "1201234500000001_pan.jpg", PPANCARD = vScan
            }, "I");

            Assert.Equal("Saved", vReply);
            Assert.Equal(vScan, File.ReadAllBytes(mFolder + "1201234500000001_pan.jpg"));
            LoggedCommand vCall = Sent("sp_clientchecklist");
            Assert.Equal("ABCDE1234F", vCall["icpancardnumber"]);
            Assert.Equal("03/12/2026", vCall["icpancardrecdate"]);
            Assert.Equal("1201234500000001_pan.jpg", vCall["icimagefilepan"]);
            Assert.Equal(1, vCall["inpanno"]);
        }
    }
}
