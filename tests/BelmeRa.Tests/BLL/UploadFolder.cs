using System;
using System.IO;
using System.Linq;
using BelmeRa.Model.Authentication;
using BLL;

namespace BelmeRa.Tests.BLL
{
    /// <summary>
    /// The signed-in user whose upload folders are a fresh temporary folder, set where the jobs and
    /// the upload and CSV helpers read them; images go to its "images" subfolder, scanned
    /// instructions to "Instructions". The previous user comes back and the folder goes on Dispose.
    /// </summary>
    internal sealed class UploadFolder : IDisposable
    {
        private readonly UserSC mPathUser = BLLPathHelper.vUserSC;
        private readonly UserSC mCurrent = BelmeRa.User.Current;

        public UploadFolder()
        {
            Folder = Path.Combine(Path.GetTempPath(), "belmera-upload-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(Folder);
            User = TestSupport.User();
            User.CUploadPath = Folder;
            User.CUploadPathImg = Path.Combine(Folder, "images");
            User.CUploadPathInstruction = Path.Combine(Folder, "Instructions");
            BLLPathHelper.vUserSC = User;
            BelmeRa.User.Current = User;
        }

        /// <summary>The folder, with its closing separator: the user's CUploadPath.</summary>
        public string Folder { get; private set; }

        public UserSC User { get; private set; }

        /// <summary>
        /// Where the code puts the upload file vName: UploadFileBLL.GenerateCSVFile joins folder and
        /// name with a backslash, which under Linux is part of the name of a file in the folder.
        /// </summary>
        public string FileOf(string vName)
        {
            return Folder + "\\" + vName;
        }

        public string Read(string vName)
        {
            return File.ReadAllText(FileOf(vName));
        }

        /// <summary>The text of the one file the job wrote into the folder.</summary>
        public string OnlyFile()
        {
            return File.ReadAllText(Directory.GetFiles(Folder).Single());
        }

        public void Dispose()
        {
            BLLPathHelper.vUserSC = mPathUser;
            BelmeRa.User.Current = mCurrent;
            if (Directory.Exists(Folder))
                Directory.Delete(Folder, true);
        }
    }
}
