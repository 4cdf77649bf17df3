using System;
using System.IO;
using BelmeRa.Model.Authentication;
using BLL;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Masters
{
    /// <summary>
    /// The user's upload folder, under the temporary folder, for the jobs that write what the
    /// client sends to a file there (UploadFileBLL.GenerateCSVFile) and hand its name to the
    /// database. That method joins folder and name with '\', so under Linux the file lands beside
    /// the folder under that joined name; Read and Dispose use the same path. Images go to a
    /// subfolder.
    /// </summary>
    internal sealed class UploadFolder : IDisposable
    {
        private readonly UserSC mPathUser = BLLPathHelper.vUserSC;
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "belmera-masters-" + Guid.NewGuid().ToString("N"));

        public UploadFolder()
        {
            UserSC vUser = User();
            vUser.CUploadPath = Folder;
            vUser.CUploadPathImg = Path.Combine(Folder, "images");
            BLLPathHelper.vUserSC = vUser;
            BelmeRa.User.Current = vUser;
        }

        public string Read(string vFileName)
        {
            return File.ReadAllText(Folder + "\\" + vFileName);
        }

        public void Dispose()
        {
            BLLPathHelper.vUserSC = mPathUser;
            if (Directory.Exists(Folder))
                Directory.Delete(Folder, true);
            foreach (string vFile in Directory.GetFiles(Path.GetDirectoryName(Folder), Path.GetFileName(Folder) + "\\*"))
                File.Delete(vFile);
        }
    }
}
