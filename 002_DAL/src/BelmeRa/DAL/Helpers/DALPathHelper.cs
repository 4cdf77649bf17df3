/*
 * Supplies file-system and FTP locations and helpers for the data layer through static members, so
 * every caller in the process shares the same state. The upload paths are read on each access from
 * the static vCurrUserObj, which must be assigned first or the getters throw
 * NullReferenceException. The local log, report, upload and logo folders are fixed once from the
 * application base directory. FTP requests take their credentials from the separate static
 * gCurrUser. Folder and FTP directory creation swallow errors, while session file cleanup rethrows
 * them.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using BelmeRa.Model.Authentication;
using System.Net;

namespace BelmeRa.DAL.Helpers
{
    public sealed class DALPathHelper  
    {
        #region Declarations

        /// <summary>
        /// This field is shared by every thread and request in the process, so assigning it for one
        /// user changes the paths every later getter returns.
        /// </summary>
        public static UserSC  vCurrUserObj;

        #endregion

        #region Path Variables and Properties

        public static string DBUploadLocation
        {
            get
            {
                string lcUploadLocation = String.Empty;
                lcUploadLocation = vCurrUserObj.CUploadPath;
                return  lcUploadLocation;
            }
        }

        public static string TempReportLocation = AppDomain.CurrentDomain.BaseDirectory + @"Log\TempRpt\";

        public static string UploadImgPath
        {
            get
            {
                string lcUploadLocation = String.Empty;
                lcUploadLocation = vCurrUserObj.CUploadPathImg;
                return lcUploadLocation;
            }
        }

        public static string UploadAuthSignPath
        {
            get
            {
                string lcUploadLocation = String.Empty;
                lcUploadLocation = vCurrUserObj.CUploadPathAuthSignImg;
                return lcUploadLocation;
            }
        }

        public static string UploadInstructionPath
        {
            get
            {
                string lcUploadLocation = String.Empty;
                lcUploadLocation = vCurrUserObj.CUploadPathInstruction;
                return lcUploadLocation;
            }
        }
        public static string UploadPOAImgPath
        {
            get
            {
                string lcUploadLocation = String.Empty;
                lcUploadLocation = vCurrUserObj.CUploadPathPOAImg;
                return lcUploadLocation;
            }
        }

        public static string LogoLocation = AppDomain.CurrentDomain.BaseDirectory + @"Logo\";       
        public static string CompanyLogoPath
        {
             get
             {
                 return ConfigurationManager.AppSettings["CompanyLogoPath"];
             }
        }

        /// <summary>
        /// Like the other folder fields, this is computed once when the type is first used. Unlike
        /// them it has no trailing backslash, so a file name cannot be appended to it by plain
        /// concatenation.
        /// </summary>
        public static string LogLocation = AppDomain.CurrentDomain.BaseDirectory + "Log";
        public static string AppUploadLocation = AppDomain.CurrentDomain.BaseDirectory + @"Log\Uploads\";

        public static bool ISFTPUPLOAD
        {
            get
            {
                return vCurrUserObj.ISFTPUPLOAD;
            }

        }
        #endregion

        /// <summary>
        /// Directory.CreateDirectory also creates any missing parent folders. Every exception is
        /// swallowed, so a caller cannot tell whether the folder now exists.
        /// </summary>
        public static void CreateFolder(string vFolder)
        {
            try
            {
                if (!Directory.Exists(vFolder))  //Cretae the folder iff it does not exists
                    Directory.CreateDirectory(vFolder);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Deletes the files that are in the List
        /// This methon deletes all files based on the current Process Session ID, that is set to all files that are created for the report
        /// If the report is ready or the report download has failed, these files need to be purged, this method purges these files
        /// </summary>
        /// <param name="DirectoryInfo">A List containing the folders in which the files to delete are searched</param>
        /// <param name="vSessionID">The session ID contained in the names of the files to delete</param>
        public static void ClearSessionFiles(List<string> DirectoryInfo, string  vSessionID)
        {            
            try
            {
                // Each list entry is appended to the base directory without adding a separator, so
                // entries are expected to be relative folders such as "Log\TempRpt\".
                foreach (var item in DirectoryInfo)
                {
                    string lcFilePath = AppDomain.CurrentDomain.BaseDirectory + item;
                    DirectoryInfo lcDirectory = new DirectoryInfo(lcFilePath);
                        // Only files directly in the folder are checked, not subfolders. The match
                        // is on the full path, so a session ID that also appears in the folder
                        // path matches every file there, and an empty session ID matches all
                        // files. A missing folder throws, and the exception is rethrown.
                        Array.ForEach(Directory.GetFiles(lcFilePath), delegate(string path)
                        {
                            if (path.Contains(vSessionID))
                                System.IO.File.Delete(path);
                        });
                }
            }
            catch (Exception loExc)
            {
                throw loExc;
            }
        }
 
        #region Create DB User Context Menu

        public static bool CreateUserToken(UserSC vCurrUserObj)
        {
            // The comparisons are exact and case-sensitive, so any value other than "N" in either
            // flag, including "n", takes this branch, and a null flag throws
            // NullReferenceException. The vCurrUserObj parameter hides the static field of the
            // same name, which is neither read nor changed here. The method returns true on every
            // path.
            if (!vCurrUserObj.IsBranchLogin.Equals("N") || !vCurrUserObj.IsCloudDatabase.Equals("N"))
            {
                IntPtr lpLogonToken = IntPtr.Zero;
                string userName = null;
                string password = null;
                string userDomain = string.Empty;
                GetAuthenticationToken(vCurrUserObj, out userName, out password, out userDomain);
            }
            return true;
        }

        //Get the OS Login UserName and Password and Domain
        //for the current DB login user

        private static void GetAuthenticationToken(UserSC vCurrUserObj, out string UserName, out string Password,out string Domain)
        {
            UserName = vCurrUserObj.CDBServerUsername;
            Password = vCurrUserObj.CDBServerPassword;
            Domain = vCurrUserObj.CUSERDOMAINNAME;            
        }

        public static void CreateFTPDirectory(string dirpath)
        {
            try
            {
                // MKD asks the FTP server to create the directory. Any failure, including a
                // directory that already exists, surfaces as an exception and is swallowed.
                FtpWebRequest request = DALPathHelper.GetFtpWebRequest(dirpath, "MKD");
                FtpWebResponse response = (FtpWebResponse)request.GetResponse();
                response.Close();
            }
            catch (Exception)
            {
                
            }
        }

        public static FtpWebRequest GetFtpWebRequest(string url,string rqstmethod)
        {
            FtpWebRequest lcFTPWebRequst = (FtpWebRequest)WebRequest.Create(url);
            lcFTPWebRequst.Proxy = null;
            lcFTPWebRequst.Method = rqstmethod;
            lcFTPWebRequst.Credentials = GetFTPNetworkCredential;
            lcFTPWebRequst.UsePassive = true;
            return lcFTPWebRequst;
        }

        public  static NetworkCredential GetFTPNetworkCredential
        {
            get {                
                // A new credential is built on every access from gCurrUser, which starts as an
                // empty UserSC, so FTP requests use whatever user name and password were last
                // assigned to it.
                return new NetworkCredential(gCurrUser.FTPUSERNAME, gCurrUser.FTPPASSWORD); 
            }
        }
        private static void UploadFileInFTP(byte[] content,string filepath,string rqstmethod)
        {
            FtpWebRequest request = DALPathHelper.GetFtpWebRequest(filepath,rqstmethod);
            using (var requestStream = request.GetRequestStream())
            {
                requestStream.Write(content, 0, content.Length);
                requestStream.Close();
            }
        }


        public static UserSC gCurrUser= new UserSC();
        #endregion

    }

}
