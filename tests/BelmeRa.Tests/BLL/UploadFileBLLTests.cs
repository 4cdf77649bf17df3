using System;
using System.IO;
using System.Text;
using BelmeRa.Model.Authentication;
using BLL;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL
{
    public class UploadFileBLLTests : IDisposable
    {
        private readonly string mFolder = Path.Combine(Path.GetTempPath(), "belmera-upload-" + Guid.NewGuid().ToString("N"));
        private readonly UserSC mPathUser = BLLPathHelper.vUserSC;

        public UploadFileBLLTests()
        {
            // As the service does for a call: the user whose folders the upload goes to.
            UserSC vUser = User();
            vUser.CUploadPath = mFolder;
            BLLPathHelper.vUserSC = vUser;
            BelmeRa.User.Current = vUser;
        }

        public void Dispose()
        {
            BLLPathHelper.vUserSC = mPathUser;
            if (Directory.Exists(mFolder))
                Directory.Delete(mFolder, true);
        }

        [Fact]
        public void UploadFileWritesAndAppendsChunksInTheUploadFolder()
        {
            Assert.Equal("BO01.txt", UploadFileBLL.UploadFile("BO01.txt", Encoding.ASCII.GetBytes("first;"), false));
            Assert.Equal("BO01.txt", UploadFileBLL.UploadFile("BO01.txt", Encoding.ASCII.GetBytes("second"), true));

            Assert.Equal("first;second", File.ReadAllText(Path.Combine(mFolder, "BO01.txt")));
        }

        [Fact]
        public void UploadFileRefusesANameOutsideTheUploadFolder()
        {
            ArgumentException vError = Assert.Throws<ArgumentException>(() => UploadFileBLL.UploadFile("../escape.txt", new byte[] { 1 }, false));

            Assert.Equal("vFilename", vError.ParamName);
            Assert.False(File.Exists(Path.Combine(Path.GetTempPath(), "escape.txt")));
        }
    }
}
