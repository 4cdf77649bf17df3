/*
 * Checks UploadFileBLL.UploadFile, which returns the name it was given and writes the bytes into
 * the current user's upload folder. It creates the file when the append flag is false and adds to
 * it when the flag is true. A name that leads out of that folder is refused with an
 * ArgumentException and nothing is written.
 */
using System;
using System.IO;
using System.Text;
using BLL;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL
{
    public class UploadFileBLLTests : IDisposable
    {
        // As the service does for a call: the user whose folders the upload goes to.
        private readonly UploadFolder mUpload = new UploadFolder();

        public void Dispose()
        {
            mUpload.Dispose();
        }

        [Fact]
        public void UploadFileWritesAndAppendsChunksInTheUploadFolder()
        {
            Assert.Equal("BO01.txt", UploadFileBLL.UploadFile("BO01.txt", Encoding.ASCII.GetBytes("first;"), false));
            // The second chunk is appended, so the file reads the two chunks in call order.
            Assert.Equal("BO01.txt", UploadFileBLL.UploadFile("BO01.txt", Encoding.ASCII.GetBytes("second"), true));

            Assert.Equal("first;second", File.ReadAllText(Path.Combine(mUpload.Folder, "BO01.txt")));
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
