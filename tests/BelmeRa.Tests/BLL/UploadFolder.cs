using System;
using System.IO;
using System.Linq;
using BelmeRa.Model.Authentication;
using BLL;

namespace BelmeRa.Tests.BLL
{
    /// <summary>
    /// A fresh temporary folder, made now or left for the code under test to make (vCreate false);
    /// on Dispose the static path set to it (if any) is set back and the folder goes.
    /// </summary>
    internal class TempFolder : IDisposable
    {
        private Action mRestore = () => { };

        public TempFolder(string vPrefix, bool vCreate = true)
        {
            Folder = Path.Combine(Path.GetTempPath(), vPrefix + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            if (vCreate)
                Directory.CreateDirectory(Folder);
        }

        /// <summary>The folder, with its closing separator (an UploadFolder's CUploadPath).</summary>
        public string Folder { get; private set; }

        /// <summary>The folder as BLLPathHelper.AppUploadLocation, where jobs put exports and zipped replies.</summary>
        public static TempFolder AsUploadLocation(string vPrefix, bool vCreate = true)
        {
            return Pointed(vPrefix, vCreate, BLLPathHelper.AppUploadLocation, f => BLLPathHelper.AppUploadLocation = f);
        }

        /// <summary>The folder, not made yet, as BLLPathHelper.TempReportLocation, where reports write their data.</summary>
        public static TempFolder AsTempReportLocation(string vPrefix)
        {
            return Pointed(vPrefix, false, BLLPathHelper.TempReportLocation, f => BLLPathHelper.TempReportLocation = f);
        }

        private static TempFolder Pointed(string vPrefix, bool vCreate, string vPrevious, Action<string> vSet)
        {
            TempFolder vTemp = new TempFolder(vPrefix, vCreate);
            vSet(vTemp.Folder);
            vTemp.mRestore = () => vSet(vPrevious);
            return vTemp;
        }

        public virtual void Dispose()
        {
            mRestore();
            if (Directory.Exists(Folder))
                Directory.Delete(Folder, true);
        }
    }

    /// <summary>
    /// The signed-in user whose upload folders are a fresh temporary folder, set where the jobs and
    /// the upload and CSV helpers read them; images go to its "images" subfolder, scanned
    /// instructions to "Instructions". The previous user comes back and the folder goes on Dispose.
    /// </summary>
    internal sealed class UploadFolder : TempFolder
    {
        private readonly UserSC mPathUser = BLLPathHelper.vUserSC;
        private readonly UserSC mCurrent = BelmeRa.User.Current;

        public UploadFolder() : base("belmera-upload-")
        {
            User = TestSupport.User();
            User.CUploadPath = Folder;
            User.CUploadPathImg = Path.Combine(Folder, "images");
            User.CUploadPathInstruction = Path.Combine(Folder, "Instructions");
            BLLPathHelper.vUserSC = User;
            BelmeRa.User.Current = User;
        }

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

        public override void Dispose()
        {
            BLLPathHelper.vUserSC = mPathUser;
            BelmeRa.User.Current = mCurrent;
            base.Dispose();
        }
    }
}
