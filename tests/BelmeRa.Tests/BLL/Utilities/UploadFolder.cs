using System;
using System.IO;
using System.Linq;
using BelmeRa.Model.Authentication;
using BLL;

namespace BelmeRa.Tests.BLL
{
    /// <summary>
    /// The signed-in user whose upload location is a fresh temporary folder, set where the upload
    /// and CSV helpers read it; the previous user comes back and the folder goes on Dispose.
    /// </summary>
    internal sealed class UploadFolder : IDisposable
    {
        private readonly UserSC mPathUser = BLLPathHelper.vUserSC;
        private readonly UserSC mCurrent = BelmeRa.User.Current;

        public UploadFolder()
        {
            Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "belmera-util-" + Guid.NewGuid().ToString("N")) + System.IO.Path.DirectorySeparatorChar;
            Directory.CreateDirectory(Path);
            User = TestSupport.User();
            User.CUploadPath = Path;
            BLLPathHelper.vUserSC = User;
            BelmeRa.User.Current = User;
        }

        public string Path { get; private set; }

        public UserSC User { get; private set; }

        /// <summary>The text of the one file the job wrote into the folder.</summary>
        public string OnlyFile()
        {
            return File.ReadAllText(Directory.GetFiles(Path).Single());
        }

        public void Dispose()
        {
            BLLPathHelper.vUserSC = mPathUser;
            BelmeRa.User.Current = mCurrent;
            if (Directory.Exists(Path))
                Directory.Delete(Path, true);
        }
    }
}
