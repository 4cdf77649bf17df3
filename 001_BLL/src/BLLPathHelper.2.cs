/*
 * Supplies the file system locations the application uses. Upload folders come from the static
 * vUserSC, which must be assigned before any upload property, ISFTPUPLOAD or an import method is
 * used. Temp, logo, log and app-upload folders are fixed when the type initializes, under the
 * application base directory. The two import methods list either an FTP or a local upload folder,
 * depending on ISFTPUPLOAD, and keep only long names. The remaining helpers create, generate and
 * empty folders named relative to the base directory.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using BLL;
using BelmeRa.Model.Authentication;

namespace BLL
{
    public sealed class BLLPathHelper
    {
        /// <summary>
        /// Shared by every caller. Each upload-path getter and ISFTPUPLOAD dereferences it, so
        /// reading them while it is null throws NullReferenceException.
        /// </summary>
        public static UserSC vUserSC;

        public static string DBUploadLocation
        {
            get
            {
                var imageUploadPath = string.Empty;
                imageUploadPath = vUserSC.CUploadPath;
                return imageUploadPath;
            }
        }

        public static string UploadImgPath
        {
            get
            {
                var imageUploadPath = string.Empty;

                imageUploadPath = vUserSC.CUploadPathImg;

                return imageUploadPath;
            }
        }

        public static string UploadAuthSignPath
        {
            get
            {
                var imageUploadPath = string.Empty;
                imageUploadPath = vUserSC.CUploadPathAuthSignImg;

                return imageUploadPath;
            }
        }

        public static string UploadInstructionPath
        {
            get
            {
                var imageUploadPath = string.Empty;
                imageUploadPath = vUserSC.CUploadPathInstruction;

                return imageUploadPath;
            }
        }
        public static string UploadPOAImgPath
        {
            get
            {
                var imageUploadPath = string.Empty;
                imageUploadPath = vUserSC.CUploadPathPOAImg;

                return imageUploadPath;
            }
        }

        /// <summary>
        /// These four are computed once, when the type is first used. LogLocation has no trailing
        /// separator while the other three end in one, so append file names accordingly.
        /// </summary>
        public static string TempReportLocation = AppDomain.CurrentDomain.BaseDirectory + @"Log\TempRpt\";
        public static string LogoLocation = AppDomain.CurrentDomain.BaseDirectory + @"Logo\";
        public static string LogLocation = AppDomain.CurrentDomain.BaseDirectory + "Log";
        public static string AppUploadLocation = AppDomain.CurrentDomain.BaseDirectory + @"Log\Uploads\";

        /// <summary>
        /// Read from app settings on every access; it is null when the key is absent.
        /// </summary>
        public static string CompanyLogoPath { get { return ConfigurationManager.AppSettings["CompanyLogoPath"]; } }

        /// <summary>
        /// A separate instance from vUserSC; none of the path properties in this class read it.
        /// </summary>
        public static UserSC gCurrUser = new UserSC();

        public static bool ISFTPUPLOAD
        {
            get
            {
                return vUserSC.ISFTPUPLOAD;
            }
        }

        /// <summary>
        /// Any exception is caught and discarded, so the folder may still be missing when this
        /// returns.
        /// </summary>
        public static void CreateFolder(string vFolder)
        {
            try
            {
                if (!Directory.Exists(vFolder))
                    Directory.CreateDirectory(vFolder);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// With FTP on, sends an NLST request for the image folder. It splits the listing on CR and
        /// LF characters and drops empty entries, so both line-ending styles give clean names.
        /// Otherwise it lists the local folder's file names without their directory part.
        /// </summary>
        public static string[] ImportImageFileNames()
        {
            string[] directoryInfo = null;
            string vDestinationPath = string.Empty;
            vDestinationPath = UploadImgPath;

            if (ISFTPUPLOAD)
            {
                var request = UploadFileBLL.GetFtpWebRequest(vDestinationPath, "NLST");
                using (var response = (FtpWebResponse)request.GetResponse())
                {
                using (var sr = new StreamReader(response.GetResponseStream()))
                {
                    directoryInfo = sr.ReadToEnd().Split(Environment.NewLine.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                }
                response.Close();
                }
            }
            else
            {
                UploadFileBLL.CreateUserToken(UploadImgPath);
                DirectoryInfo di = new DirectoryInfo(vDestinationPath);
                var result = Directory.GetFiles(vDestinationPath).Select(fileName => Path.GetFileName(fileName)).ToArray();
                directoryInfo = result.ToArray();
            }

            // Keeps only names longer than 19 characters: a 20-character name is returned and a
            // 19-character one is dropped. An empty folder yields an empty array.
            var properDirs = directoryInfo.Where(x => x.Length > 19).ToArray();

            return properDirs;
        }
        /// <summary>
        /// Same flow as ImportImageFileNames, but against UploadPOAImgPath.
        /// </summary>
        public static string[] ImportPOAImageFileNames()
        {
            string[] directoryInfo = null;
            string vDestinationPath = string.Empty;
            vDestinationPath = UploadPOAImgPath;

            if (ISFTPUPLOAD)
            {
                var request = UploadFileBLL.GetFtpWebRequest(vDestinationPath, "NLST");
                var response = (FtpWebResponse)request.GetResponse();

                using (var sr = new StreamReader(response.GetResponseStream()))
                {
                    directoryInfo = sr.ReadToEnd().Split(Environment.NewLine.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                }
                response.Close();
            }
            else
            {
                UploadFileBLL.CreateUserToken(UploadPOAImgPath);
                DirectoryInfo di = new DirectoryInfo(vDestinationPath);
                var result = Directory.GetFiles(vDestinationPath).Select(fileName => Path.GetFileName(fileName)).ToArray();
                directoryInfo = result.ToArray();
            }

            var properDirs = directoryInfo.Where(x => x.Length > 19).ToArray();

            return properDirs;
        }

        /// <summary>
        /// Names are appended straight to the base directory with no Log segment, unlike
        /// GenerateDirectories, so callers pass the full relative path. Only files directly inside
        /// each folder are deleted and subfolders stay. A missing folder makes Directory.GetFiles
        /// throw; that exception is rethrown and the remaining folders are skipped.
        /// </summary>
        public static string ClearDirectories(List<string> DirectoryInfo)
        {
            try
            {
                foreach (string directory in DirectoryInfo)
                {
                    string directoryName = AppDomain.CurrentDomain.BaseDirectory + directory;

                    DirectoryInfo di = new DirectoryInfo(directoryName);

                    Array.ForEach(Directory.GetFiles(directoryName), path =>
                    {
                        System.IO.File.Delete(path);
                    });
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return "Deleted";
        }

        /// <summary>
        /// Creates the Log folder first, then each named subfolder under BaseDirectory\Log; for
        /// example "Err" becomes ...\Log\Err. Folders that already exist are left as they are.
        /// </summary>
        public static void GenerateDirectories(List<string> DirectoryInfo)
        {
            try
            {
                string vlogPath = LogLocation;

                if (!Directory.Exists(vlogPath))
                {
                    Directory.CreateDirectory(vlogPath);
                }

                foreach (string directory in DirectoryInfo)
                {
                    vlogPath = string.Format(@"{0}\Log\{1}", AppDomain.CurrentDomain.BaseDirectory, directory);

                    if (!Directory.Exists(vlogPath))
                    {
                        Directory.CreateDirectory(vlogPath);
                    }
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Deletes the files in each folder whose full path contains vSessionID anywhere. The ID
        /// therefore has to be distinctive enough not to match folder names or other sessions'
        /// files.
        /// </summary>
        public static void ClearSessionFiles(List<string> DirectoryInfo, string vSessionID)
        {
            try
            {
                foreach (string directory in DirectoryInfo)
                {

                    string directoryName = AppDomain.CurrentDomain.BaseDirectory + directory;

                    DirectoryInfo di = new DirectoryInfo(directoryName);
                    Array.ForEach(Directory.GetFiles(directoryName), path =>
                    {
                        if (path.Contains(vSessionID))
                            System.IO.File.Delete(path);
                    });
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
