/*
 * Resolves the application's fixed log, report, logo and upload folders, and reads per-user upload
 * folders from the shared static vUserSC, which must be assigned before any of those properties is
 * read. ImportImageFileNames and ImportPOAImageFileNames list one upload folder either over FTP or
 * on disk, depending on vUserSC.ISFTPUPLOAD, and return only the longer file names. The remaining
 * methods create, empty or prune folders. Folder names for clearing are relative to the base
 * directory, while GenerateDirectories places them under the Log folder.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Configuration;
using System.Web;
using System.Net;
using System.Linq;
using Model.Authentication;
using DAL;

namespace BLL
{
    /// <summary>
    /// Static helper that holds the current user context and the folder locations the business
    /// layer reads and writes.
    /// </summary>
    public sealed class BLLPathHelper
    {
        /// <summary>
        /// Built from the application base directory, so it points to the same folder whatever the
        /// process's current directory is.
        /// </summary>
        public static string TempReportLocation = AppDomain.CurrentDomain.BaseDirectory + "Log\\TempRpt\\";

        public static string LogoLocation = AppDomain.CurrentDomain.BaseDirectory + "Logo\\";
        public static string LogLocation = AppDomain.CurrentDomain.BaseDirectory + "Log";
        public static string AppUploadLocation = AppDomain.CurrentDomain.BaseDirectory + "Log\\Uploads\\";

        /// <summary>
        /// To get the CurrUser[vUserSC] through out the application.
        /// </summary>
        public static UserSC vUserSC;
        /// <summary>
        /// Separate default instance; the path properties below read vUserSC, not this one.
        /// </summary>
        public static UserSC gCurrUser = new UserSC();
        /// <summary>
        /// The upload folder used by BussinessLogic.CheckSignature. That method joins file names
        /// straight onto it, so the stored value must end with a path separator.
        /// </summary>
        public static string DBUploadLocation
        {
            get
            {
                string path = string.Empty;
                path = BLLPathHelper.vUserSC.CUploadPath;
                return path;
            }
        }
        public static String UploadImgPath
        {
            get
            {
                String path = String.Empty;
                 path = vUserSC.CUploadPathImg;
                 return path;
            }
        }

        public static String UploadAuthSignPath
        {
            get
            {
                String path = String.Empty;
                path = vUserSC.CUploadPathAuthSignImg;
                return path;
            }
        }

        public static string UploadInstructionPath
        {
            get
            {
                string path = string.Empty;
                path = vUserSC.CUploadPathInstruction;
                return path;
            }
        }

        public static String UploadPOAImgPath
        {
            get
            {
                string path = String.Empty;
                path = vUserSC.CUploadPathPOAImg;
                return path;
            }
        }
        public static String CompanyLogoPath
        {
            get
            {
                String path = ConfigurationManager.AppSettings["CompanyLogoPath"];
                return path;
            }
        }
        /// <summary>
        /// Chooses the listing branch in the two Import methods: true lists the folder over FTP,
        /// false lists it on disk.
        /// </summary>
        public static bool ISFTPUPLOAD
        {
            get
            {
                return BLLPathHelper.vUserSC.ISFTPUPLOAD;
            }
        }
        /// <summary>
        /// Creates Folder if it does not exists.
        /// </summary>
        /// <param name="vFolder">Pass Folder Name that needs to be created.</param>
        public static void CreateFolder(string vFolder)
        {
            // A failure to create the folder is caught and not reported, so callers cannot tell
            // whether the folder exists afterwards.
            try
            {
                if (!Directory.Exists(vFolder))
                    Directory.CreateDirectory(vFolder);
            }
            catch (Exception ex)
            {              
            }  
        }

      

        #region public  static string[] ImportImageFileNames()

        /// <summary>
        /// used to get File Names from the Ftp or Upload Location
        /// </summary>
        /// <returns></returns>
        public static string[] ImportImageFileNames()
        {
            string[] DownloadFiles = null;
            string ImporttFilesToLocation = string.Empty;
            ImporttFilesToLocation = UploadImgPath;
            if (ISFTPUPLOAD)
            {
                // FTP branch: the folder value is handed to UploadFileBLL.GetFtpWebRequest
                // together with the ListDirectory method, and the reply is read as plain text.
                FtpWebRequest request = UploadFileBLL.GetFtpWebRequest(ImporttFilesToLocation, WebRequestMethods.Ftp.ListDirectory);
                FtpWebResponse response = (FtpWebResponse)request.GetResponse();
                try
                {
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    // Splitting on each character of the newline with RemoveEmptyEntries turns a
                    // listing such as "a.jpg\r\nb.jpg\r\n" into { "a.jpg", "b.jpg" } with no blank
                    // entries.
                    DownloadFiles = reader.ReadToEnd().Split(Environment.NewLine.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                }
                }
                finally
                {
                response.Close();
                }
            }
            else
            {
                // Disk branch: UploadFileBLL.CreateUserToken is called with the folder before the
                // files are listed, and only bare file names are kept so both branches return the
                // same form.
                UploadFileBLL.CreateUserToken(UploadImgPath);
                DirectoryInfo FtpDirectory = new DirectoryInfo(ImporttFilesToLocation);
                DownloadFiles = Directory.GetFiles(ImporttFilesToLocation).Select(filName => Path.GetFileName(filName)).ToArray();

            }
            // Names of 19 characters or fewer are dropped; a 20-character name is kept. If the
            // listing fails, the exception reaches the caller and no partial list is returned.
            string[] filteredImageFiles = DownloadFiles.Where(x => x.Length > 19).ToArray();

            return filteredImageFiles;
        }

        #endregion public  static string[] ImportImageFileNames()

        #region public  static string[] ImportPOAImageFileNames()

        /// <summary>
        /// used to get POA File Names from the Ftp or Upload Location
        /// </summary>
        /// <returns></returns>
        public static string[] ImportPOAImageFileNames()
        {
            string[] DownloadFiles = null;
            string ImporttFilesToLocation = string.Empty;
            // Same flow as ImportImageFileNames, including the length filter, but it reads the
            // power-of-attorney image folder.
            ImporttFilesToLocation = UploadPOAImgPath; 
            if (ISFTPUPLOAD)
            {
                FtpWebRequest request = UploadFileBLL.GetFtpWebRequest(ImporttFilesToLocation, WebRequestMethods.Ftp.ListDirectory);
                FtpWebResponse response = (FtpWebResponse)request.GetResponse();
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    DownloadFiles = reader.ReadToEnd().Split(Environment.NewLine.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                }
                response.Close();
            }
            else
            {
                UploadFileBLL.CreateUserToken(UploadPOAImgPath);
                DirectoryInfo FtpDirectory = new DirectoryInfo(ImporttFilesToLocation);
                DownloadFiles = Directory.GetFiles(ImporttFilesToLocation).Select(filName => Path.GetFileName(filName)).ToArray();

            }
            string[] filteredImageFiles = DownloadFiles.Where(x => x.Length > 19).ToArray();

            return filteredImageFiles;
        }
        #endregion public  static string[] ImportPOAImageFileNames()

        /// <summary>
        /// Each entry is appended directly to the base directory, so "Log\\TempRpt" empties the
        /// report folder. Only files at the top level are deleted and subfolders stay in place. The
        /// first failure, such as a missing folder, stops the loop and is rethrown, so "Deleted" is
        /// returned only after every folder has been emptied.
        /// </summary>
        public static string ClearDirectories(List<string> DirectoryInfo)
        {
            string path;
            DirectoryInfo directoryselected;
            try
            {
                foreach (string sDirectoryInfo in DirectoryInfo)
                {
                    path = AppDomain.CurrentDomain.BaseDirectory + sDirectoryInfo;
                    directoryselected = new DirectoryInfo(path);
                    Array.ForEach(Directory.GetFiles(path), filePath => { File.Delete(filePath); });
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            string Result = "Deleted";
            return Result;
        }
        /// <summary>
        /// Deletes only files whose full path contains vSessionID as a substring. Matching is on
        /// the whole path, so the ID must not appear in the folder names themselves. Errors are
        /// rethrown and stop the remaining folders.
        /// </summary>
        public static void ClearSessionFiles(List<string> DirectoryInfo, string vSessionID)
        {
            string path;
            DirectoryInfo directoryselected;
            try
            {
                foreach (string sDirectoryInfo in DirectoryInfo)
                {
                    path = AppDomain.CurrentDomain.BaseDirectory + sDirectoryInfo;
                    directoryselected = new DirectoryInfo(path);
                    Array.ForEach(Directory.GetFiles(path), filePath => { if(filePath.Contains(vSessionID))File.Delete(filePath); });
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        /// <summary>
        /// The Log folder is created first. Each entry is then created beneath Log, so to clear a
        /// folder made here, ClearDirectories must be given "Log\\" plus the same name.
        /// </summary>
        public static void GenerateDirectories(List<string> DirectoryInfo)
        {

            try
            {
                string path = LogLocation;
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                foreach (string sDirectoryInfo in DirectoryInfo)
                {
                    path = string.Format("{0}\\Log\\{1}", AppDomain.CurrentDomain.BaseDirectory, sDirectoryInfo);
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

    }
}
