/*
 * Moves files between the application and its storage, which is either a Windows folder reached
 * under an impersonated logon or an FTP server, chosen by the ISFTPUPLOAD flag of the shared
 * BLLPathHelper.vUserSC. The public upload helpers only pick a target folder from BLLPathHelper
 * and hand off to Upload, and the CSV helpers hand off to GenerateCSVFile. On the local side these
 * call CreateUserToken first, then use IsWithinFolder to check that the final path stays under the
 * folder before writing. FTP requests are all built by GetFtpWebRequest with credentials from the
 * same user object. DownloadChunk and its variant return a file in offset windows, while FTPUPload
 * and NormalUpload take an HTTP request body in numbered packages, creating the file for the first
 * and appending afterwards.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.IO;
using System.Configuration;
using System.Security.Principal;
using System.Net;
using System.Runtime.InteropServices;
using DAL;
using BelmeRa.Model;
using System.Diagnostics;
using System.Text.RegularExpressions;





namespace BLL
{
    #region UploadFileBLL
/// <summary>
/// Static members do one-shot file work; the instance properties feed FTPUPload and NormalUpload,
/// so _FileName and _PackageNumber must be set before either is called.
/// </summary>
public sealed class UploadFileBLL
    {
        #region Private Constants

        /// <summary>
        /// 10 * 1024 * 1024 = 10,485,760 bytes.
        /// </summary>
        private const int _ChunkSize = 10 * 1024 * 1024;

        #endregion Private Constants

        #region Public Fields

        public static bool IsFTPEnabled;

        #endregion Public Fields


        #region Methods

        /// <summary>
        /// Win32 LogonUser fills phToken with a logon token for the account; SetLastError lets a
        /// failure code be read afterwards with Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern bool LogonUser(String lpszUsername, String lpszDomain,String lpszPassword, int dwLogonType, int dwLogonProvider, ref IntPtr phToken);

        /// <summary>
        /// Releases the raw token handle returned by LogonUser.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool CloseHandle(IntPtr hObject);

        /// <summary>
        /// Returns FTP Web Request
        /// </summary>
        /// <param name="url">URL</param>
        /// <param name="rqstmethod">Method to be </param>
        /// <returns></returns>
        public static FtpWebRequest GetFtpWebRequest(string url, string rqstmethod)
        {
            // The URL and method come from the caller, and the credentials from the current
            // BLLPathHelper.vUserSC.
            FtpWebRequest reqFTP = (FtpWebRequest)FtpWebRequest.Create(url);
            reqFTP.Method = rqstmethod;
            reqFTP.Credentials = GetFTPNetworkCredential;
            // Passive mode makes the client open the data connection to a port the server names,
            // instead of the server connecting back.
            reqFTP.UsePassive = true;
            return reqFTP;
        }

        public static NetworkCredential GetFTPNetworkCredential
        {
            get
            {
                // A new credential is built on every read, so a change to the FTP name or password
                // on vUserSC applies to the next request.
                return new NetworkCredential(BLLPathHelper.vUserSC.FTPUSERNAME, BLLPathHelper.vUserSC.FTPPASSWORD);
            }
        }

        /// <summary>
        /// Retrieves the userName and password for Login has Domain User. 
        /// </summary>
        /// <param name="UserName"></param>
        /// <param name="Password"></param>
        /// <param name="Domain"></param>
        private static void GetAuthenticationToken(out string UserName, out string Password, out string Domain)
        {
            // The network logon uses the database-server account and the user's domain, not the
            // FTP account.
            UserName = BLLPathHelper.vUserSC.CDBServerUsername;
            Password = BLLPathHelper.vUserSC.CDBServerPassword;
            Domain = BLLPathHelper.vUserSC.CUSERDOMAINNAME;
        }

        /// <summary>
        /// Login has Domain User
        /// </summary>
        /// <returns></returns>
        public static bool CreateUserToken()
        {
            // The database upload location becomes the fallback domain argument when the user has
            // no domain set.
            return CreateUserToken(BLLPathHelper.DBUploadLocation);
        }

        /// <summary>
        /// Returns false only when LogonUser fails; when IsBranchLogin is "N" it does nothing and
        /// returns true.
        /// </summary>
        public static bool CreateUserToken(string vPath)
        {
            if (!BelmeRa.User.Current.IsBranchLogin.Equals("N"))
            {
                string UserName = null;
                string Password = null;
                string Domain = string.Empty;
                IntPtr tokenHandle = IntPtr.Zero;
                GetAuthenticationToken(out UserName, out Password, out Domain);
                // Logon type 9 is LOGON32_LOGON_NEW_CREDENTIALS and provider 0 is the default
                // provider. Under this logon the thread keeps its local identity, and the given
                // account is used only for outbound network access. A blank or whitespace domain
                // is replaced by vPath.
                bool returnValue = LogonUser(UserName, (string.IsNullOrWhiteSpace(Domain)) ? vPath : Domain, Password, 9, 0, ref tokenHandle);
                if (!returnValue)
                    return false;
                // The returned context is neither stored nor undone, so the thread stays
                // impersonated after return and later file calls on it use the logged-on account.
                WindowsImpersonationContext vcontext = System.Security.Principal.WindowsIdentity.Impersonate(tokenHandle);
                CloseHandle(tokenHandle);
            }
            return true;

        }


        /// <summary>
        /// Upload File
        /// </summary>
        /// <param name="vFilename">Filename</param>
        /// <param name="vContent">Contents of the File</param>
        /// <param name="vAppend">True: Append to exist file, False: Create New file</param>
        /// <returns>Filename after Upload</returns>
        public static string UploadFile(string vFilename, byte[] vContent, bool vAppend)
        {
            // Targets the database upload location; the other Upload* wrappers differ only in the
            // BLLPathHelper folder they pass.
            return Upload(vFilename, vContent, vAppend, BLLPathHelper.DBUploadLocation);            
        }

        /// <summary>
        /// Upload File
        /// </summary>
        /// <param name="vFilename">Filename</param>
        /// <param name="vContent">Contents of the File</param>
        /// <param name="vAppend">True: Append to exist file, False: Create New file</param>
   /// <returns>Filename after Upload</returns>
        public static string UploadImage(string vFilename, byte[] vContent, bool vAppend)
        {
            return Upload(vFilename, vContent, vAppend, BLLPathHelper.UploadImgPath);            
        }

        /// <summary>
        /// Upload File
        /// </summary>
        /// <param name="vFilename">Filename</param>
        /// <param name="vContent">Contents of the File</param>
        /// <param name="vAppend">True: Append to exist file, False: Create New file</param>
   /// <returns>Filename after Upload</returns>
        public static string UploadPOAImage(string vFilename, byte[] vContent, bool vAppend)
        {
            return Upload(vFilename, vContent, vAppend, BLLPathHelper.UploadPOAImgPath);
        }

        public static string UploadAuthorisedSignatureImage(string vFileName, byte[] vContent, bool vAppend)
        {
            return Upload(vFileName, vContent, vAppend, BLLPathHelper.UploadAuthSignPath);
        }

        public static string UploadCompanyLogo(string vFileName, byte[] vContent, bool vAppend)
        {
            // Any earlier logo of the same name is deleted, so with vAppend true the bytes start a
            // fresh file. The delete uses plain concatenation, so CompanyLogoPath must end with a
            // separator to hit the same file Upload writes. It runs in both local and FTP mode.
            if (IsWithinFolder(BLLPathHelper.CompanyLogoPath, BLLPathHelper.CompanyLogoPath + vFileName) && System.IO.File.Exists(BLLPathHelper.CompanyLogoPath + vFileName))
                System.IO.File.Delete(BLLPathHelper.CompanyLogoPath + vFileName);
            return Upload(vFileName, vContent, vAppend, BLLPathHelper.CompanyLogoPath);
        }

        /// <summary>
        /// Works like UploadCompanyLogo, except the caller names the folder and no earlier file is
        /// deleted.
        /// </summary>
        public static string UploadCompanyLogoNew(string vFileName, string vFolder, byte[] vContent, bool vAppend)
        {
            return Upload(vFileName, vContent, vAppend, vFolder);
        }

        public static string UploadInstruction(string vFileName, byte[] vContent, bool vAppend)
        {
            return Upload(vFileName, vContent, vAppend, BLLPathHelper.UploadInstructionPath);
        }

        /// <summary>
        /// Returns vFilename unchanged, not the full path. In local mode vAppend picks
        /// FileMode.Append (extend or create) or FileMode.Create (truncate or create).
        /// </summary>
        private static string Upload(string vFilename, byte[] vContent, bool vAppend, string vFolder)
        {
            // Disk or FTP follows the current user's ISFTPUPLOAD flag.
            if (!BLLPathHelper.vUserSC.ISFTPUPLOAD)
            {
                FileMode vfileMode;
                if (vAppend)
                    vfileMode = FileMode.Append;
                else
                    vfileMode = FileMode.Create;
                // Impersonation comes first so that folder creation and the write both run as the
                // network account.
                CreateUserToken(vFolder);
                BLLPathHelper.CreateFolder(vFolder);
                string vTargetPath = Path.Combine(vFolder, vFilename);
                // Path.Combine returns vFilename itself when it is rooted, and ".." segments can
                // climb out. For example, folder D:\Up with name ..\x.txt resolves to D:\x.txt,
                // fails this check and throws before anything is written.
                if (!IsWithinFolder(vFolder, vTargetPath))
                    throw new ArgumentException("Invalid file name.", "vFilename");
                using (var vFileStream = new FileStream(vTargetPath, vfileMode, FileAccess.Write))
                {
                    vFileStream.Write(vContent, 0, vContent.Length);
                }
            }
            else
            {
                // Lists the FTP folder and creates it when the listing fails.
                FTPDirectoryExists(vFolder,true);                
                // The remote path joins folder and name with a backslash; AppendFile or UploadFile
                // follows vAppend as in the local branch.
                UploadFileInFTP(vContent, string.Format(@"{0}\{1}", vFolder, vFilename), vAppend ? WebRequestMethods.Ftp.AppendFile : WebRequestMethods.Ftp.UploadFile);
            }
            return vFilename;
        }

        /// <summary>
        /// True when vPath, fully resolved, lies under vFolder; an empty folder means the current
        /// directory.
        /// </summary>
        private static bool IsWithinFolder(string vFolder, string vPath)
        {
            string vBase = Path.GetFullPath(string.IsNullOrEmpty(vFolder) ? "." : vFolder);
            // The trailing separator stops a sibling with a longer name from matching: D:\Up\ does
            // not prefix D:\Upload\a.txt, whereas D:\Up would.
            if (!vBase.EndsWith(Path.DirectorySeparatorChar.ToString()))
                vBase += Path.DirectorySeparatorChar;
            // The comparison ignores case, as Windows file names do.
            return Path.GetFullPath(vPath).StartsWith(vBase, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Creates CSV Files
        /// </summary>
        /// <param name="vFileContents"></param>
        /// <returns></returns>
        public static string GenerateCSVFile(string vFileContents)
        {
            // An empty name makes the private overload use DefaultValue.NewFileName.
            return GenerateCSVFile(vFileContents, BLLPathHelper.DBUploadLocation, string.Empty);
        }
        /// <summary>
        /// Creates CSV Files
        /// </summary>
        /// <param name="vFileContents"></param>
        /// <param name="vFileName"></param>
        /// <returns></returns>
        public static string GenerateCSVFile(string vFileContents, string vFileName)
        {
            return GenerateCSVFile(vFileContents, BLLPathHelper.DBUploadLocation, vFileName);
        }
        /// <summary>
        /// Creates CSV Files
        /// </summary>
        /// <param name="vFileContents"></param>
        /// <param name="vFolder"></param>
        /// <returns></returns>
        /// 
        private static string GenerateCSVFile(string vFileContents, string vFolder, string vFileName)
        {
           // Both public overloads pass the database upload location as vFolder.
           var vNewFileName = DefaultValue.NewFileName;
            if (!string.IsNullOrEmpty(vFileName))
            {
                vNewFileName = vFileName;
            }
                
            // Local mode opens the file in Append, so another call with the same name adds a line
            // instead of replacing the file. FileShare.ReadWrite lets other readers and writers
            // keep the file open meanwhile.
            if (!BLLPathHelper.vUserSC.ISFTPUPLOAD)
            {
                CreateUserToken(vFolder);
                BLLPathHelper.CreateFolder(vFolder);
                // Folder and name are joined with a backslash, and WriteLine adds a line break
                // after the contents.
                using (var vFileWrite = new FileStream(string.Format(@"{0}\{1}", vFolder, vNewFileName), FileMode.Append, FileAccess.Write, FileShare.ReadWrite))
                {
                    using (var vWriter = new StreamWriter(vFileWrite))
                    {
                        vWriter.WriteLine(Convert.ToString(vFileContents));
                    }
                }
                return vNewFileName;
            }
            else
            {
                // The FTP branch sends the text as UTF-8 with UploadFile, so no line break is
                // added and a remote file of that name is replaced, not extended.
                return GenerateCSVFileUsingFTP(vFileContents, vFolder, vNewFileName);
            }
        }

        /// <summary>
        /// Returns up to BufferSize bytes of uploadPath + DocUrl starting at Offset, with the whole
        /// file length in vFileSize. The path is plain concatenation, so vUploadPath must end with
        /// a separator.
        /// </summary>
        public static byte[] DownloadChunk(string DocUrl, long Offset, int BufferSize, string vUploadPath, out long vFileSize)
        {
            string uploadPath = vUploadPath;
            vFileSize = 0;
            string filename = string.Format("{0}{1}", uploadPath, DocUrl);
            CreateUserToken(uploadPath);
            // Null here means either a path outside the upload folder or a missing file; vFileSize
            // stays 0 in both cases.
            if (!IsWithinFolder(uploadPath, filename) || !System.IO.File.Exists(filename))
                return null;
            var fileSize = new System.IO.FileInfo(filename).Length;
            vFileSize = fileSize;
            // An Offset beyond the end gives null with vFileSize already set. An Offset equal to
            // the length reads nothing and returns an empty array.
            if (Offset > fileSize)
            {
                return null;
            }

            byte[] buffer;
            int read;
            using (var fileStream = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                fileStream.Seek(Offset, SeekOrigin.Begin);
                buffer = new byte[BufferSize];
                // The window is filled with a single Read call.
                read = fileStream.Read(buffer, 0, BufferSize);
            }

            //Crop last chunk
            if (read != BufferSize)
            {
                // Short read at the end of the file: a 25-byte file read at Offset 20 with
                // BufferSize 10 gives read 5, and only those 5 bytes are returned.
                var smallerBuffer = new byte[read];
                Array.Copy(buffer, smallerBuffer, read);
                return smallerBuffer;
            }

            return buffer;
        }

        /// <summary>
        /// Uses the same window logic as DownloadChunk, but every CR LF pair inside the returned
        /// bytes becomes a single LF. A chunk can therefore come back shorter than the file bytes
        /// it covers. A CR ending one chunk and an LF starting the next stay as they are.
        /// </summary>
        public static byte[] DownloadChunkforCommonFileUpload(string DocUrl, long Offset, int BufferSize, string vUploadPath, out long vFileSize)
        {
            byte[] rawBuffer = null;
            string uploadPath = vUploadPath;
            vFileSize = 0;
            string filename = string.Format("{0}{1}", uploadPath, DocUrl);
            CreateUserToken(uploadPath);
            if (!IsWithinFolder(uploadPath, filename) || !System.IO.File.Exists(filename))
                return null;
            var fileSize = new System.IO.FileInfo(filename).Length;
            vFileSize = fileSize;
            if (Offset > fileSize)
            {
                return null;
            }

            byte[] buffer;
            int read;
            using (var fileStream = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                fileStream.Seek(Offset, SeekOrigin.Begin);
                buffer = new byte[BufferSize];
                read = fileStream.Read(buffer, 0, BufferSize);

                // The raw bytes are kept before the rewrite replaces buffer, because the
                // short-read path crops from them. ISO-8859-1 maps each byte to one character and
                // back, so only the CR LF replacement changes the bytes.
                rawBuffer = buffer;
                // Convert byte[] to string
                string temp = System.Text.Encoding.GetEncoding("ISO-8859-1").GetString(buffer);
                // Replace "\r\n" to "\n" by Regex
                temp = Regex.Replace(temp, "\r\n", "\n");
                // Convert string to byte[]
                buffer = System.Text.Encoding.GetEncoding("ISO-8859-1").GetBytes(temp);
                

            }

            //Crop last chunk
            if (read != BufferSize)
            {
                var smallerBuffer = new byte[read];
                // Crops the raw bytes to the read count, then applies the same rewrite; for
                // example, 10 read bytes holding two CR LF pairs come back as 8.
                Array.Copy(rawBuffer, smallerBuffer, read);
                // Convert byte[] to string
                string temp = System.Text.Encoding.GetEncoding("ISO-8859-1").GetString(smallerBuffer);
                // Replace "\r\n" to "\n" by Regex
                temp = Regex.Replace(temp, "\r\n", "\n");
                // Convert string to byte[]
                smallerBuffer = System.Text.Encoding.GetEncoding("ISO-8859-1").GetBytes(temp);
                return smallerBuffer;
                
               
            }

            // A full window is returned after conversion, so its length is BufferSize minus the
            // number of CR LF pairs it held.
            return buffer;
        }
       

        /// <summary>
        /// Lists the files of a subfolder of the database upload location. This method tests
        /// BLLPathHelper.ISFTPUPLOAD, while the other methods test vUserSC.ISFTPUPLOAD.
        /// </summary>
        public static string[] GetFilesForBoExport(string foldername)
        {
            string[] directoryListing;
                       
            if (BLLPathHelper.ISFTPUPLOAD == true)
            {
                // CreateUserToken runs in both branches, so the thread is impersonated even for
                // the FTP listing.
                CreateUserToken();
                string FileName = BLLPathHelper.DBUploadLocation + foldername + "/";
                FtpWebRequest request = GetFtpWebRequest(FileName, WebRequestMethods.Ftp.ListDirectory);
                FtpWebResponse response = (FtpWebResponse)request.GetResponse();

                using (StreamReader streamReader = new StreamReader(response.GetResponseStream()))
                {
                    // The listing is split on both CR and LF with empty entries dropped, so either
                    // line-ending style gives one entry per listed name.
                    directoryListing = streamReader.ReadToEnd().Split(Environment.NewLine.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                }

                string FileName1 = BLLPathHelper.DBUploadLocation + foldername + "/";
               FtpWebRequest request1 = GetFtpWebRequest(FileName1, WebRequestMethods.Ftp.DownloadFile);
               FtpWebResponse response1 = (FtpWebResponse)request.GetResponse();
               
                response.Close();
               return directoryListing;
             }
                else
                {
                    CreateUserToken();
                    // Directory.GetFiles returns full paths, whereas the FTP branch returns names
                    // as the server lists them.
                    directoryListing = Directory.GetFiles(Path.Combine(BLLPathHelper.DBUploadLocation, foldername));
                    return directoryListing;
                }
        }

        /// <summary>
        /// Sends an UploadFile request to FolderName/File without writing a body. It then downloads
        /// File from the root of the upload location and appends that text to FolderName\File, and
        /// finally returns File.
        /// </summary>
        public static string ftpFilesUploadForBoExport(string FolderName,string File)
        {
                        
            byte[] filecontents;
            var filecontent = string.Empty;
            string Foldername = BLLPathHelper.DBUploadLocation + FolderName + "/" + File;
            FtpWebRequest request = GetFtpWebRequest(Foldername, WebRequestMethods.Ftp.UploadFile);

            FtpWebResponse response = (FtpWebResponse)request.GetResponse();
            response.Close();

            // read the Nt File//
            string FilesName = BLLPathHelper.DBUploadLocation + File;
            // The source is read from the upload-location root, not from FolderName.
            FtpWebRequest request1 = GetFtpWebRequest(FilesName, WebRequestMethods.Ftp.DownloadFile);
            FtpWebResponse response1 = (FtpWebResponse)request1.GetResponse();
            using (StreamReader streamReader = new StreamReader(response1.GetResponseStream()))
            {
               filecontent = streamReader.ReadToEnd();

            }

            // StreamReader decodes the download, and the text is encoded again as UTF-8 before the
            // append.
            filecontents = System.Text.Encoding.UTF8.GetBytes(filecontent);
            UploadFileInFTP(filecontents, string.Format(@"{0}\{1}", BLLPathHelper.DBUploadLocation +FolderName, File), WebRequestMethods.Ftp.AppendFile);
            return File;
   
        }

        /// <summary>
        /// The text of a file in the upload location (a sent-mail log, say), read over FTP when
        /// uploads go by FTP; empty when the file is not there.
        /// </summary>
        public string DownloadFIleByteRead(string vFileName)
        {
            // In FTP mode a missing file surfaces as the WebException thrown by GetResponse; the
            // empty-string result comes only from the local branch, after impersonation.
            if (BLLPathHelper.vUserSC.ISFTPUPLOAD)
            {
                FtpWebRequest request = GetFtpWebRequest(BLLPathHelper.DBUploadLocation + vFileName, WebRequestMethods.Ftp.DownloadFile);
                using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
                using (StreamReader streamReader = new StreamReader(response.GetResponseStream()))
                    return streamReader.ReadToEnd();
            }
            CreateUserToken();
            string vPath = Path.Combine(BLLPathHelper.DBUploadLocation, vFileName);
            return System.IO.File.Exists(vPath) ? System.IO.File.ReadAllText(vPath) : string.Empty;
        }

        /// <summary>
        /// Copies the file vFileName of the FTP upload location to vLocalPath on this machine.
        /// </summary>
        public void DownloadFIleInLocal(string vFileName, string vLocalPath)
        {
            // Always uses FTP, regardless of ISFTPUPLOAD. File.Create creates or truncates
            // vLocalPath, and CopyTo streams the download without holding it all in memory.
            FtpWebRequest request = GetFtpWebRequest(BLLPathHelper.DBUploadLocation + vFileName, WebRequestMethods.Ftp.DownloadFile);
            using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
            using (Stream responseStream = response.GetResponseStream())
            using (FileStream localStream = System.IO.File.Create(vLocalPath))
                responseStream.CopyTo(localStream);
        }

        /// <summary>
        /// Sends the local file vLocalFolder + vFileName to the FTP folder vFtpPath under the same
        /// name and returns the address written.
        /// </summary>
        public string UploadFIleFTP(string vFileName, string vFtpPath, string vLocalFolder)
        {
            // Trailing slashes on vFtpPath are trimmed so the join does not double them: exports/
            // with a.txt gives exports/a.txt. The local path is plain concatenation, so
            // vLocalFolder must end with a separator, and the whole file is read into memory.
            string vAddress = string.Format("{0}/{1}", vFtpPath.TrimEnd('/'), vFileName);
            UploadFileInFTP(System.IO.File.ReadAllBytes(vLocalFolder + vFileName), vAddress, WebRequestMethods.Ftp.UploadFile);
            return vAddress;
        }

        #endregion Methods


        #region UploadFileBLL
            #region Public Properties
            public string _FilePath { get; set; }
            public string _FileName { get; set; }
            public int _PackageCount { get; set; }
            /// <summary>
            /// Zero marks the first package, which creates the file; higher numbers append in
            /// FTPUPload, and in NormalUpload only when the file already exists.
            /// </summary>
            public int _PackageNumber { get; set; }        
            #endregion Public Properties

            #region Internal Method
            /// <summary>
            /// Streams the HTTP request body, in 4096-byte blocks, to the FTPPath app setting plus
            /// _FileName.
            /// </summary>
            internal void FTPUPload(HttpContext context)
            {
                // Package 0 uses UploadFile, which starts or replaces the remote file; later
                // packages use AppendFile, so pieces join in the order the calls are made.
                FtpWebRequest ftpRequest = GetFtpWebRequest(ConfigurationManager.AppSettings["FTPPath"] + _FileName, (_PackageNumber > 0 ? WebRequestMethods.Ftp.AppendFile : WebRequestMethods.Ftp.UploadFile));
                using (BinaryReader binaryReader = new BinaryReader(context.Request.InputStream))
                {
                    Byte[] fileContent = new Byte[4096];
                    int bytesRead;
                    ftpRequest.ContentLength = fileContent.Length;
                    using (Stream ftpStream = ftpRequest.GetRequestStream())
                    {
                    while ((bytesRead = binaryReader.Read(fileContent, 0, fileContent.Length)) != 0)
                        ftpStream.Write(fileContent, 0, bytesRead);
                    }
                    // The response is requested only after the request stream is closed, which
                    // ends the transfer; it is closed straight away without reading the status.
                    FtpWebResponse uploadResponse = (FtpWebResponse)ftpRequest.GetResponse();
                  
                    uploadResponse.Close();
                }
            }

            /// <summary>
            /// Writes the whole array as the body of one FTP request; callers pass UploadFile or
            /// AppendFile as rqstmethod.
            /// </summary>
            private static void UploadFileInFTP(byte[] content, string filepath, string rqstmethod)
            {
                FtpWebRequest ftpRequest = GetFtpWebRequest(filepath, rqstmethod);
                using (Stream requestStream = ftpRequest.GetRequestStream())
                {
                    requestStream.Write(content, 0, content.Length);
                    requestStream.Close();
                }
            }

            /// <summary>
            /// Does the same transfer as UploadFileInFTP but is public.
            /// </summary>
            public static string UploadFileInAutoFTP(byte[] content, string filepath, string rqstmethod)
            {
                FtpWebRequest ftpRequest = GetFtpWebRequest(filepath, rqstmethod);
                using (Stream requestStream = ftpRequest.GetRequestStream())
                {
                    requestStream.Write(content, 0, content.Length);
                    requestStream.Close();
                }
                // The result is always a single space.
                return " ";
            }

            /// <summary>
            /// Repeats GenerateCSVFile's default, so an empty name also gets
            /// DefaultValue.NewFileName here.
            /// </summary>
            private static string GenerateCSVFileUsingFTP(string vFileContents, string vFolder, string vFileName)
            {
                var vNewFileName = DefaultValue.NewFileName;
                if (!string.IsNullOrEmpty(vFileName))
                {
                    vNewFileName = vFileName;
                }
               // Called without createdirectory, so FTPDirectoryExists returns at once and no
               // folder is checked or created.
               FTPDirectoryExists(vFolder);               
                byte[] filecontents = Encoding.UTF8.GetBytes(vFileContents);
                // Unlike Upload, this joins folder and name with a forward slash.
                UploadFileInFTP(filecontents, string.Format(@"{0}/{1}", vFolder, vNewFileName), WebRequestMethods.Ftp.UploadFile);
                return vNewFileName;
            }

            /// <summary>
            /// Writes the HTTP request body to DefaultDBPath + _FileName under a Windows logon
            /// built from the DBUser and DBPassword app settings. DefaultDBPath serves as both the
            /// LogonUser domain argument and the target folder.
            /// </summary>
            internal void NormalUpload(HttpContext context)
            {
                // this is the id of the user
                string username = Convert.ToString(ConfigurationManager.AppSettings["DBUser"]);
                // this is the password of the user
                string password = Convert.ToString(ConfigurationManager.AppSettings["DBPassword"]);
                // this is domain, for local access you may use with your pc name
                string domain = Convert.ToString(ConfigurationManager.AppSettings["DefaultDBPath"]);
                IntPtr tokenHandle = IntPtr.Zero;
               
                // Uses the same logon type 9 and default provider as CreateUserToken.
                LogonUser(username, domain, password, 9, 0, ref tokenHandle);
                // WindowsIdentity keeps its own duplicate of the token, which is why the raw
                // handle can be closed straight after.
                WindowsIdentity tempWindowsIdentity = new WindowsIdentity(tokenHandle);
                CloseHandle(tokenHandle);
                WindowsImpersonationContext impersonatedUser = tempWindowsIdentity.Impersonate();  
                // The finally block undoes impersonation and disposes the identity even when the
                // path check throws or the copy fails.
                try
                {
                string serverFolder = domain + _FileName;
                // DefaultDBPath must end with a separator for the concatenated name to land inside
                // it.
                if (!IsWithinFolder(domain, serverFolder))
                    throw new ArgumentException("Invalid file name.", "_FileName");
                FileMode vfileMode;
                // Append needs both an existing file and a package number above 0. For example,
                // package 2 arriving when no file exists creates it afresh, and package 0 always
                // truncates.
                if (System.IO.File.Exists(serverFolder) && _PackageNumber > 0)
                    vfileMode = FileMode.Append;
                else
                    vfileMode = FileMode.Create;

                using (BinaryReader binaryReader = new BinaryReader(context.Request.InputStream))
                using (BinaryWriter binaryWriter = new BinaryWriter(System.IO.File.Open(serverFolder, vfileMode)))
                {
                    Byte[] bytes = new Byte[4096];
                    int bytesRead;       
                    
                    while ((bytesRead = binaryReader.Read(bytes, 0, bytes.Length)) != 0)
                        binaryWriter.Write(bytes, 0, bytesRead);
                }
                }
                finally
                {
                    impersonatedUser.Undo();
                    tempWindowsIdentity.Dispose();
                }
            }
            
            #endregion Internal Method-
        #endregion UploadFileBLL
        /// <summary>
        /// Chooses local or FTP folder creation by vUserSC.ISFTPUPLOAD; Directory.CreateDirectory
        /// also makes missing parents and does nothing when the folder exists.
        /// </summary>
        public static void CreateDirectory(string dirpath)
        {
            if (!BLLPathHelper.vUserSC.ISFTPUPLOAD)
                System.IO.Directory.CreateDirectory(dirpath);
            else
                CreateFTPDirectory(dirpath);
        }

        /// <summary>
        /// Creates one remote folder. Any exception, including a server refusal for an existing
        /// folder, goes with its stack trace to DALException.SendException rather than being
        /// rethrown here.
        /// </summary>
        public static void CreateFTPDirectory(string dirpath)
        {
            try
            {
                FtpWebRequest reqFTP = GetFtpWebRequest(dirpath, WebRequestMethods.Ftp.MakeDirectory);
                FtpWebResponse response = (FtpWebResponse)reqFTP.GetResponse();
                response.Close();
            }
            catch (Exception ex)
            {
                DALException.SendException(ex.Message, string.Join(Environment.NewLine, ex.Message, ex.StackTrace));

            }
            
        }

        /// <summary>
        /// With createdirectory false it returns true at once without contacting the server. With
        /// true it lists dirpath: success gives true, and a WebException leads to
        /// CreateFTPDirectory followed by true. Other exceptions propagate.
        /// </summary>
        public static bool FTPDirectoryExists(string dirpath,bool createdirectory=false)
        {
            if(!createdirectory)
            {
                return true;
            }
            FtpWebRequest reqFTP = GetFtpWebRequest(dirpath, WebRequestMethods.Ftp.ListDirectory);
            try
            {
                FtpWebResponse response = (FtpWebResponse)reqFTP.GetResponse();
                response.Close();
                return true;
            }
            catch (WebException)
            {
                if (createdirectory)
                {
                    CreateFTPDirectory(dirpath);
                    return true;
                }
                else
                {
                    return false;
                }
                
            }
        }
    }
    #endregion UploadFileBLL
}
