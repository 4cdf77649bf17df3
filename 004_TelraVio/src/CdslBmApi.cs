/*
 * Sends a batch export file to a remote upload API and later collects the API's verdict on it.
 * UploadBoModifyFile reads the API and proxy settings for a firm and upload type from the
 * database. It then pulls the export file through WebClient into the application folder,
 * optionally runs an external encryptor, zips a copy, and calls getToken and UploadFile in that
 * order. UploadFile posts the zip with a signed header and records the returned acknowledgement ID
 * through a stored procedure. CheckUploadStatus is called separately with that token and ID: it
 * polls until the reply contains "Closed", then downloads and extracts the response zip and
 * records each entry through UpdateUploadStatus. Most failures come back as strings starting with
 * "ERROR" instead of exceptions, and the one instance field lcFolder must be set by
 * UploadBoModifyFile before CreateZip reads it.
 */
using System;
using BelmeRa.Model;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.Text.RegularExpressions;
using System.IO;
using Ionic.Zip;
using System.Configuration;
using System.Security.Cryptography;
using System.Data;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Data.Common;

namespace TelraVio
{
    /// <summary>
    /// Uses ExecuteDataTable, vCurUserObj and OraConnection from ValidateConnection. Its only
    /// instance state is lcFolder, which is written by one upload and read by CreateZip, so two
    /// uploads should not run on the same instance at once.
    /// </summary>
    public class CdslBmApi : ValidateConnection
    {
        /// <summary>
        /// Runs the whole upload for one export file: check settings, fetch the file, zip it, get a
        /// token, post the zip. Each step returns a string that is tested for an "ERROR" prefix
        /// before the next step runs, and the first failure is returned as is. On success the
        /// result is a fixed sentence naming lcExportFile; the acknowledgement ID that UploadFile
        /// returns is not passed back, because UploadFile has already saved it through the stored
        /// procedure.
        /// </summary>
        public string UploadBoModifyFile(int lnFirmNumber, string lcExportFile, long lnDpId, string lcApiUploadType)
        {
            string lcMethodStatus = string.Empty;
            string lcUploadFile = string.Empty;
            string lcErrorMsg = String.Empty;
            string lcTable = string.Empty;
            string lcLogFileName = string.Empty;
            string lcSqlErrorMessage = string.Empty;
            string lccdslbmapiAuthurl = String.Empty;
            string lccdslbmapiUploadurl = String.Empty;
            string lccdslbmapiStatusurl = String.Empty;
            string lccdslbmapirequser = String.Empty;
            string lccdslbmapireqPwd = String.Empty;
            string lccdslbmapireqkey = String.Empty;
            string lccdslbmapiresurl = String.Empty;
            string lccdslbmapirefurl = String.Empty;
            string lcproxyipaddress = String.Empty;
            int lnproxyport = 0;
            string lcproxyuserid = String.Empty;
            string lcproxypassword = String.Empty;
            string lcToken = string.Empty;
            // Starts as "N" but is always overwritten from the settings row before it is used.
            string lcEncryptInstFiles = "N";
            string lcUploadStatus = string.Empty;
            try
            {
                StringBuilder lcSqlStr = new StringBuilder();
                string lcCurSqlErrorMessage = string.Empty;
                // Single quotes in the upload type are doubled so the value stays inside its
                // quoted SQL literal, and the type is trimmed to match the trim() applied to the
                // column. The firm number is an int, so it is formatted straight into the text.
                lcSqlStr.Append(string.Format("select tblcdslapisetting.*, tblcdslparameter.CFTPEXPINSTPATH, tblCdslParameter.cEncryptInstFiles, tblcdslappsetting.cproxyipaddress, tblcdslappsetting.nproxyport, tblcdslappsetting.cproxyuserid, tblcdslappsetting.cproxypassword from tblcdslapisetting ,tblcdslparameter, tblcdslappsetting where tblcdslapisetting.nfirmnumber={0} and trim(tblcdslapisetting.capiuploadtype) = '{1}' and tblcdslapisetting.nfirmnumber = tblcdslparameter.nfirmnumber ", lnFirmNumber, lcApiUploadType.Trim().Replace("'", "''")));

               
                // Only the first row is read. An empty result makes Rows[0] throw, and the outer
                // catch turns that into an ERROR string.
                DataTable dt = ExecuteDataTable(lcSqlStr.ToString());
                lccdslbmapiAuthurl = dt.Rows[0]["ccdslapiAuthurl"].ToString();
                lccdslbmapiUploadurl = dt.Rows[0]["ccdslapiUploadurl"].ToString();
                lccdslbmapiStatusurl = dt.Rows[0]["ccdslapiStatusurl"].ToString();
                lccdslbmapirequser = dt.Rows[0]["ccdslapirequser"].ToString();
                // Both stored passwords go through EncryptionUtility.Decrypt before use. The plain
                // values are never written to the log.
                lccdslbmapireqPwd = EncryptionUtility.Decrypt(dt.Rows[0]["ccdslapireqPwd"].ToString());
                lccdslbmapireqkey = dt.Rows[0]["ccdslapireqkey"].ToString();
                lccdslbmapiresurl = dt.Rows[0]["ccdslapiresurl"].ToString();
                lccdslbmapirefurl = dt.Rows[0]["ccdslapirefurl"].ToString();
                lcproxyipaddress = dt.Rows[0]["cproxyipaddress"].ToString();
                // A blank port becomes 0. Non-numeric text makes Convert.ToInt32 throw, which ends
                // in the outer catch.
                lnproxyport = string.IsNullOrWhiteSpace(dt.Rows[0]["nproxyport"].ToString()) ? 0 : Convert.ToInt32(dt.Rows[0]["nproxyport"].ToString());
                lcproxyuserid = dt.Rows[0]["cproxyuserid"].ToString();
                lcproxypassword = EncryptionUtility.Decrypt(dt.Rows[0]["cproxypassword"].ToString());
                lcEncryptInstFiles = dt.Rows[0]["cEncryptInstFiles"].ToString();

                // The two "****" entries stand in the positions of the request password and the
                // request key. The proxy password is left out of the log entirely.
                WriteMessageLog("Database Values picked up from table : " + Environment.NewLine + lccdslbmapiAuthurl + "," + lccdslbmapiUploadurl + "," + lccdslbmapiStatusurl + "," + lccdslbmapirequser + "," + "****" + "," + "****" + "," + lccdslbmapiresurl + "," + lccdslbmapirefurl + "," + lcproxyipaddress + "," + lnproxyport.ToString() + "," + lcproxyuserid+","+lcEncryptInstFiles);
              

                // These eight settings are required. The proxy fields and the encryption flag may
                // be empty: an empty proxy address makes UploadFile skip the proxy. The returned
                // text is "ERRORCheck API Settings", with no separator after the prefix.
                if (lccdslbmapiAuthurl == "" || lccdslbmapiUploadurl == "" || lccdslbmapiStatusurl == "" || lccdslbmapirequser == "" || lccdslbmapireqPwd == "" || lccdslbmapireqkey == "" || lccdslbmapiresurl == "" || lccdslbmapirefurl == "")
                {
                    lcMethodStatus = "ERROR" + "Check API Settings";

                }
                else
                {
                    // The "Download" action copies the export file into the application base
                    // directory. It returns either the bare file name or, when encryption is on,
                    // the full path of the encrypted file.
                    string lcStatus = UploadDownloadFile(lcExportFile, "Download", lcEncryptInstFiles);
                    // Returns early so that no zip, token or upload is attempted for a file that
                    // could not be fetched.
                    if (lcStatus.StartsWith("ERROR"))
                        {
                            lcMethodStatus = lcStatus;
                            WriteMessageLog(lcMethodStatus);
                            return lcMethodStatus;
                            
                        }
                    WriteMessageLog("File " + lcStatus + " Created Successfully ....");
                    // The folder name is the part of lcStatus from the first "11" onward, for
                    // example "ab11x.txt" gives BaseDirectory + "Upload\11x.txt". If lcStatus has
                    // no "11", IndexOf returns -1 and Substring(-1) throws into the outer catch.
                    // The field must be set here because CreateZip reads it.
                    lcFolder = AppDomain.CurrentDomain.BaseDirectory + "Upload\\" + lcStatus.Substring(lcStatus.IndexOf("11"));
                    // lcStatus is reassigned to the zip path, for example
                    // "...\Upload\11x.txt.zip". Everything after this line uses that zip rather
                    // than the exported file.
                    lcStatus = CreateZip(lcStatus);
                    // The token is only requested once the zip exists. getToken logs its own
                    // failures, so this branch returns without logging again.
                    lcToken = getToken(lccdslbmapiAuthurl, lccdslbmapireqkey, lccdslbmapirequser, lccdslbmapireqPwd,  lnDpId);
                    if (lcToken.StartsWith("ERROR"))
                        {
                            lcMethodStatus = lcToken;
                            return lcMethodStatus;
                        }
                    WriteMessageLog("Received Token " + lcToken);
                    // The upload file name is the text after the last backslash of the zip path,
                    // so "...\Upload\11x.txt.zip" is sent as "11x.txt.zip".
                    lcUploadStatus = UploadFile(lcStatus, lccdslbmapireqkey, lcToken, lccdslbmapiUploadurl, lccdslbmapiStatusurl, lccdslbmapirefurl, lccdslbmapiresurl, lcproxyipaddress, lnproxyport, lcproxyuserid, lcproxypassword, lcStatus.Substring(lcStatus.LastIndexOf("\\") + 1), lnDpId, lnFirmNumber);
                    if (lcUploadStatus.StartsWith("ERROR"))
                    {
                        lcMethodStatus = lcUploadStatus;
                    }
                    else
                    {
                        // The success text does not depend on the acknowledgement ID. Results are
                        // fetched later through CheckUploadStatus.
                        lcMethodStatus = "Batch File " + lcExportFile + " Uploaded Successfully, Check the File Status/Response in Response Option";
                    }
                    WriteMessageLog("Upload Status : " + lcMethodStatus);
                }
            }
            catch (Exception ex)
            {
                // Any exception from the query, the parsing or the helper calls ends here, and the
                // message and stack trace are returned with the "ERROR" prefix.
                lcErrorMsg = "ERROR" + "Message : " + ex.Message.ToString() + Environment.NewLine + "Trace : " + ex.StackTrace.ToString();

                WriteMessageLog(lcErrorMsg);
             

                return lcErrorMsg;
            }
            return lcMethodStatus;
        }

        /// <summary>
        /// Copies lcFileName into lcFolder, overwriting any earlier copy, under the name taken from
        /// its first "11". It then zips the whole folder into lcFolder + ".zip" and returns that
        /// path, or an ERROR string on any exception. lcFolder must already be set by
        /// UploadBoModifyFile.
        /// </summary>
        private string CreateZip(string lcFileName)
        {
            string lcZipFileName = "";
            string lcMethodStatus = "";
            try
            {
                
                if (!Directory.Exists(lcFolder))
                {
                    Directory.CreateDirectory(lcFolder);
                }
                // lcFileName is used as given. A bare name is resolved against the process's
                // current directory, while a full path from the encrypted branch is read directly.
                File.Copy(lcFileName,  lcFolder + "\\" + lcFileName.Substring(lcFileName.IndexOf("11")), true);
                lcZipFileName = lcFolder + ".zip";
                ZipFile zip = new ZipFile();
                // The empty directory path puts entries at the root of the archive instead of
                // under the folder's name. Every file already in the folder is added, including
                // copies left from earlier runs.
                zip.AddDirectory(lcFolder, "");
                zip.Save(lcZipFileName);
                lcMethodStatus = lcZipFileName;
            }
            catch (Exception ex)
            {
                lcMethodStatus = "ERROR" + Environment.NewLine + "Message : " + ex.Message.ToString() + Environment.NewLine + ex.StackTrace.ToString();
            }
            return lcMethodStatus;
        }

        /// <summary>
        /// Holds the working folder for the current upload. It is set in UploadBoModifyFile just
        /// before CreateZip runs, and CreateZip both fills it and names the zip after it.
        /// </summary>
        private string lcFolder = string.Empty;

        /// <summary>
        /// Moves one export file between the configured remote path and the application base
        /// directory, depending on lcAction, which is either "Download" or "Upload". Any other
        /// action returns an empty string. Exceptions come back as ERROR strings.
        /// </summary>
        private string UploadDownloadFile(string lcExportFile, string lcAction, string lcEncryptInstFiles = "N")
        {
            WriteMessageLog("UploadDownload Method Parmeter : " + Environment.NewLine + lcExportFile + "," + lcAction+ ","+ lcEncryptInstFiles );


            string lcMethodStatus = string.Empty;
            // When FTPPATH is empty, the upload path is used as the remote location and the
            // database server user name and password serve as credentials. Otherwise the FTP
            // settings are used for all three values.
            string lcFTPPath = (vCurUserObj.FTPPATH == "" ? vCurUserObj.CUploadPath : vCurUserObj.FTPPATH);
            string lcFTPUserName = (vCurUserObj.FTPPATH == "" ? vCurUserObj.CDBServerUsername : vCurUserObj.FTPUSERNAME);
            string lcFTPPassword = (vCurUserObj.FTPPATH == "" ? vCurUserObj.CDBServerPassword : vCurUserObj.FTPPASSWORD);
            // The base path and file name are joined with no separator, so the configured path
            // must end with one.
            string lcUploadPath = (vCurUserObj.FTPPATH == "" ? vCurUserObj.CUploadPath + lcExportFile : vCurUserObj.FTPPATH + lcExportFile);
            string lcExportFilePath = AppDomain.CurrentDomain.BaseDirectory + lcExportFile;
            try
            {

                if (lcAction == "Download")
                {
                    using (WebClient client = new WebClient())
                    {
                        client.Credentials = getNetworkCredintials(lcFTPPath, lcFTPUserName, lcFTPPassword);
                        // The whole file is read as text. Environment.NewLine, which is CRLF on
                        // Windows, is replaced by LF before writing, so "a\r\nb" is stored as
                        // "a\nb".
                        string lcFileContent = client.DownloadString(lcUploadPath);
                        lcFileContent = lcFileContent.Replace(Environment.NewLine, "\n");
                        // The file is written beside the executable under its own name and
                        // replaces any existing file with that name.
                        using (StreamWriter writer = new StreamWriter(lcExportFilePath))
                        {
                            writer.Write(lcFileContent);
                            writer.Close();
                        }
                    }

                    // Only the exact value "Y" turns encryption on. Any other value, including
                    // "y", uploads the plain file.
                    if (lcEncryptInstFiles == "Y")
                    {
                        string lcEncParameters = "\"" + lcExportFilePath + "\"";
                        // The path is wrapped in quotes so that spaces in the base directory reach
                        // the tool as one argument. WaitForExit holds the search below until the
                        // tool has finished writing its output. Process.Start can return null,
                        // which is why the result is checked.
                        var procStartInfo = new System.Diagnostics.ProcessStartInfo(@"C:\Windows\Encrypt.exe")
                        {
                            Arguments = lcEncParameters
                        };
                        using (System.Diagnostics.Process loEncProcess = System.Diagnostics.Process.Start(procStartInfo))
                        {
                            if (loEncProcess != null)
                            {
                                loEncProcess.WaitForExit();
                            }
                        }

                        WriteMessageLog("App Directory : " + AppDomain.CurrentDomain.BaseDirectory + "," + lcExportFile + "," + AppDomain.CurrentDomain.BaseDirectory + "Upload\\" + lcExportFile + ".enc.*");

                        var lcEncFileToUpload = string.Empty;

                        // Looks for a file whose lower-cased full path contains "<export>.enc.",
                        // so "11ab.txt" matches "11ab.txt.enc.1" in any letter case. If nothing
                        // matches on the first pass, the exception is thrown, so the loop body
                        // runs at most once.
                        while (string.IsNullOrWhiteSpace(lcEncFileToUpload))
                        {
                            foreach (string file_name in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory))
                            {
                                var lcFileName = (lcExportFile + ".enc.").ToLower();
                                var loFileName = file_name.ToLower();

                                if (loFileName.Contains(lcFileName))
                                {
                                    lcEncFileToUpload = file_name;
                                    break;
                                }
                            }
                            if (string.IsNullOrWhiteSpace(lcEncFileToUpload))
                            {
                                throw new Exception("Encrypted file not found for " + lcExportFile);
                            }
                        }

                        WriteMessageLog("File To Upload : " + lcEncFileToUpload);
                        // Returns a full path, not a bare name, so the caller's search for "11"
                        // runs over the whole path, directory part included.
                        lcMethodStatus = lcEncFileToUpload;
                    }
                    else
                    {
                        // Returns the bare file name, relative to the application folder where it
                        // was just written.
                        lcMethodStatus = lcExportFile;
                    }
                    
                }
                else if(lcAction == "Upload")
                {
                   

                    using (WebClient client = new WebClient())
                    {
                        // Setting the proxy to null sends this transfer directly, bypassing any
                        // system proxy. The target is the FTP path joined directly with the file
                        // name.
                        client.Proxy = null;
                        client.Credentials = getNetworkCredintials(lcFTPPath, lcFTPUserName, lcFTPPassword);

                        client.UploadFile(lcFTPPath+lcExportFile, lcExportFilePath);
                    }
                  
                    lcMethodStatus = lcExportFile;
                }
            }
            catch (Exception ex)
            {
                // Returns from inside the catch so the error text is not overwritten by the normal
                // path.
                lcMethodStatus = "ERROR" + "Message : " + ex.Message.ToString() + Environment.NewLine + "Trace : " + ex.StackTrace.ToString();

                return lcMethodStatus;
            }
            return lcMethodStatus;
        }


        /// <summary>
        /// Wraps the user name and password in a NetworkCredential for WebClient.
        /// </summary>
        public static NetworkCredential getNetworkCredintials(string lcServer, string lcUser, string lcPwd)
        {
            return new NetworkCredential(lcUser, lcPwd);
        }

        /// <summary>
        /// Gets an auth token for the given DP ID. The password is encrypted with the request key
        /// and placed in a JSON body. That exact JSON is hashed with SHA-256, the hex hash is
        /// encrypted with the same key and sent as the AuthSign header, and the JSON is posted as
        /// the body. The reply goes through APIDetails. The result is the token, or an ERROR string
        /// on any failure.
        /// </summary>
        public string getToken(string lccdslbmapiAuthurl, string lccdslbmapireqkey, string lccdslbmapirequser, string lccdslbmapireqPwd,  long lnDpId)
        {
            WriteMessageLog("Token Parameters : " + lccdslbmapiAuthurl + "," + "****" + "," +  lccdslbmapirequser + "," + "****");
            string lcMethodStatus = string.Empty;
            string lcErrorMsg = String.Empty;
            string lccdslbmapiAuthinput = "";
            string lcbody = "";
            string lcSha256Data = "";
            string lndpIDStr = lnDpId.ToString();
            try
            {
                // These ServicePointManager settings are static for the whole process, so they
                // also affect every later request. UploadFile and CheckUploadStatus set the same
                // values again.
                System.Net.ServicePointManager.Expect100Continue = true;
                System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Ssl3 | SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                // The callback accepts a server certificate only when SslPolicyErrors is None.
                ServicePointManager.ServerCertificateValidationCallback = ValidateServerCertificate;
                lccdslbmapireqPwd = PassEncryptString(lccdslbmapireqPwd, lccdslbmapireqkey);

                // Values are concatenated without JSON escaping, so a quote or backslash in the
                // user ID would break the body. The encrypted password is Base64 and contains
                // neither.
                lccdslbmapiAuthinput = "{\"DPID\":\"" + lndpIDStr + "\",\"UserID\":\"" + lccdslbmapirequser + "\",\"Password\":\"" + lccdslbmapireqPwd + "\"}";

                WriteMessageLog("Request : DPID " + lndpIDStr + ", UserID " + lccdslbmapirequser);
                // The signature covers this exact string. If the body text changes in any way,
                // including spacing, the signature has to be rebuilt from the same string. The
                // hash uses Encoding.Default bytes while the body is sent as UTF-8, and the two
                // give the same bytes for ASCII text.
                lcSha256Data = AuthSHA256Encode(lccdslbmapiAuthinput);
                lcbody = AuthEncryptString(lcSha256Data, lccdslbmapireqkey);

                byte[] request = Encoding.UTF8.GetBytes(lccdslbmapiAuthinput);
                HttpWebRequest myHttpWebRequest = (HttpWebRequest)WebRequest.Create(lccdslbmapiAuthurl);
                myHttpWebRequest.Proxy = null;
                myHttpWebRequest.ContentType = "application/json";
                myHttpWebRequest.Headers.Add("AuthSign", lcbody);
                myHttpWebRequest.Method = "POST";
                Stream myrequestStream = myHttpWebRequest.GetRequestStream();
                myrequestStream.Write(request, 0, request.Length);
                myrequestStream.Close();
                myHttpWebRequest.KeepAlive = true;
                String lcLoginauth;
                using (HttpWebResponse response = (HttpWebResponse)myHttpWebRequest.GetResponse())
                {
                    var responseStream = response.GetResponseStream();
                    using (var reader = new StreamReader(responseStream, Encoding.UTF8))
                    {
                        lcLoginauth = reader.ReadToEnd().ToString();
                    }
                }
                WriteMessageLog("Token Response : " + lcLoginauth);

                // APIDetails throws if no token is found. Substring(1) drops the first character:
                // for a reply like "AuthToken": "abc", the parser yields " abc", and this produces
                // "abc".
                lcMethodStatus = APIDetails(lcLoginauth);

                lcMethodStatus = lcMethodStatus.Substring(1);

                // A one-character token becomes empty after Substring(1) and is reported as a
                // failed login here.
                if (String.IsNullOrWhiteSpace(lcMethodStatus))
                {
                    lcMethodStatus = "ERROR" + "Login Authentication Failed... Please check" + lcMethodStatus;
                }
            }
            catch (Exception ex)
            {
                lcMethodStatus = "ERROR" + "Message : " + ex.Message.ToString() + Environment.NewLine + "Trace : " + ex.StackTrace.ToString();
                WriteMessageLog(lcMethodStatus);
            }
            return lcMethodStatus;
        }

        /// <summary>
        /// Parses the login reply and returns AuthToken from the first row. The reply must have
        /// both AuthToken and success columns, and success must be non-empty. Otherwise the method
        /// throws, and getToken's catch turns that into an ERROR string.
        /// </summary>
        private string APIDetails(string LoginAuth)
        {
            DataTable dLoginAuth = JsonStringToDataTable(LoginAuth);
            string APIToken = string.Empty;
            if (dLoginAuth != null && dLoginAuth.Rows.Count > 0 && dLoginAuth.Columns.Contains(String.Format("AuthToken")) && dLoginAuth.Columns.Contains(String.Format("success")) &&  Convert.ToString(dLoginAuth.Rows[0][String.Format("success")]) != "")
            {
                APIToken = Convert.ToString(dLoginAuth.Rows[0][String.Format("AuthToken")]);
            }
            if (string.IsNullOrWhiteSpace(APIToken))
            {
                throw new Exception("Issue in Login Authentication Please check");
            }
            return APIToken;
        }
        /// <summary>
        /// Posts the zip at lcFileName as multipart form data and returns "token~acknowledgementId"
        /// on success, or an ERROR string. After the post, it derives a batch number from the file
        /// name and saves the upload status through sp_saveuploadstatus, whatever the API replied.
        /// The procedure's result is logged only.
        /// </summary>
        public string UploadFile(string lcFileName, string lccdslbmapireqkey, string lcToken, string lccdslbmapiUploadurl, string lccdslbmapiStatusurl, string lccdslbmapirefurl, string lccdslbmapiresurl, string lcproxyipaddress, int lnproxyport, string lcproxyuserid, string lcproxypassword, string lcUploadFileName, long lnDpId, int lnFirmNumber)
        {
            WriteMessageLog("UploadFile Parmeter : " + Environment.NewLine + lcFileName + "," + "****" + "," + lcToken + "," + lccdslbmapiUploadurl + "," + lccdslbmapiStatusurl + "," +  lccdslbmapirefurl + "," + lccdslbmapiresurl + "," + lcproxyipaddress + "," + lnproxyport.ToString() + "," + lcproxyuserid + "," + "****" + "," +  lcUploadFileName );
            string lcMethodStatus = string.Empty;
            string lcUploadFileInput = string.Empty;
            // A fixed upload id, sent both inside the signed JSON and as the "Uploadid" form
            // field.
            string lcUploadId = "11";
            string lcbody = string.Empty;
            string lcSha256Data = string.Empty;
            string lcBufferData = string.Empty;
            string lcFileComputeHash = string.Empty;
            string lcupStatusResponse = string.Empty;
            string lcupStatusResponseMessage = string.Empty;
            string lcfileupstatusbody = string.Empty;
            string lcupResSha256Data = string.Empty;
            string lcupResEncstring = string.Empty;
            string lcresponseDownloadFileName = AppDomain.CurrentDomain.BaseDirectory + "download";
            string lcresponseDownloadFilePath = lcresponseDownloadFileName + "\\" + "impdph1" + DateTime.Now.ToString("yyyyMMddHHmmssffff") + ".csv";
            string lcstrDPID = lnDpId.ToString();
            byte[] buffer = null;
            long lnBatchNumber = 0;
            string lcInsertErrMessage = string.Empty;

            try
            {
                System.Net.ServicePointManager.Expect100Continue = true;
                System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Ssl3 | SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                ServicePointManager.ServerCertificateValidationCallback = ValidateServerCertificate;
                WriteMessageLog("Reading File : " + lcFileName);
                buffer = File.ReadAllBytes(lcFileName);

                // The SHA-256 hex of the raw zip bytes, sent as the FileComputeHash header.
                lcFileComputeHash = SHA256EncodeFile(buffer);
                // The signature covers this JSON text. The request itself carries the same DPID
                // and id as separate form fields, with an empty Signature field.
                lcUploadFileInput = "{\"DPID\":\"" + lcstrDPID + "\",\"UploadId\":\"" + lcUploadId + "\",\"Signature\":\"\"}";
                WriteMessageLog("Message Body : " + lcUploadFileInput);
                // Same hash-then-encrypt steps as the login, but UploadEncryptString takes the key
                // bytes through Encoding.Default. That gives the same key as UTF-8 only when the
                // key is ASCII.
                lcSha256Data = UploadSHA256Encode(lcUploadFileInput);
                lcbody = UploadEncryptString(lcSha256Data, lccdslbmapireqkey);

                // Upload File

                HttpClientHandler httpClienthandler = new HttpClientHandler();
                // A proxy is configured only when an address is set, with port 0 when none was
                // stored. Without one, the default HttpClientHandler is kept and follows the
                // system proxy settings.
                if (lcproxyipaddress != "")
                    {

                    WriteMessageLog("Accessing Proxy... ");
                    var proxyObject = new WebProxy(lcproxyipaddress, lnproxyport)
                    {
                        UseDefaultCredentials = true,
                        Credentials = new NetworkCredential(lcproxyuserid, lcproxypassword)
                    };
                    WriteMessageLog("Proxy Setting 1... ");
                    httpClienthandler = new HttpClientHandler()
                    {
                        Proxy = proxyObject,
                        UseProxy = true,
                        PreAuthenticate = true,
                        UseDefaultCredentials = false
                    };
                    WriteMessageLog("Proxy Setting 2... ");

                }
                WriteMessageLog("AuthToken : " + lcToken.Trim());
                WriteMessageLog("AuthSign : " + lcbody);
                WriteMessageLog("FileComputeHash : " + lcFileComputeHash);
                // Logs the array's type name, not its contents.
                WriteMessageLog("Buffer : " + buffer.ToString());
                using (HttpClient client = new HttpClient(httpClienthandler))
                {
                    using (MultipartFormDataContent formData = new MultipartFormDataContent())
                    {
                        // Headers go on DefaultRequestHeaders, so every request from this client
                        // carries them. The multipart content sets its own Content-Type with the
                        // boundary.
                        client.DefaultRequestHeaders.Add("Content", "multipart/form-data");
                        client.DefaultRequestHeaders.Add("AuthToken", lcToken.Trim());
                        client.DefaultRequestHeaders.Add("AuthSign", lcbody);
                        client.DefaultRequestHeaders.Add("FileComputeHash", lcFileComputeHash);
                        formData.Add(new StringContent(lcstrDPID), "DPID");
                        formData.Add(new StringContent(lcUploadId), "Uploadid");
                        // The zip bytes are sent as the "File" part under lcUploadFileName, the
                        // name taken after the last backslash.
                        formData.Add(new ByteArrayContent(buffer), "File", lcUploadFileName);
                        formData.Add(new StringContent(""), "Signature");
                        WriteMessageLog("Calling Upload File API... ");

                        // .Result blocks until the reply arrives. HTTP error statuses do not throw
                        // here, so their bodies also reach UpStatusDetails. Transport failures
                        // arrive wrapped in an AggregateException and land in the general catch.
                        HttpResponseMessage response = client.PostAsync(lccdslbmapiUploadurl, formData).Result;

                        WriteMessageLog("Upload File API called ... ");

                        HttpContent responseContent = response.Content;
                        WriteMessageLog("Upload File API called ... Content Received");
                        string result = responseContent.ReadAsStringAsync().Result;
                        WriteMessageLog("Upload File API called ... Response Received");
                        // Returns the AcknowledgmentID, or an "ERROR..." string that includes the
                        // raw reply.
                        lcupStatusResponse = UpStatusDetails(result);
                        WriteMessageLog("API Response ... " + lcupStatusResponse);


                        if (lcupStatusResponse.StartsWith("ERROR"))
                        {
                            lcMethodStatus = lcupStatusResponse;

                        }
                        else
                        {
                            // The token and the ID are joined with "~", for example "tok~ack1".
                            lcMethodStatus = lcToken + "~" + lcupStatusResponse;
                        }
                    }
                }
                WriteMessageLog("Received Acknowledgment ID : " + lcupStatusResponse);

                //Updating Upload Status in PRocedure 
                int positionOfDot = lcFileName.IndexOf(".");
                // The batch number is the text between the first and second dots of the full path,
                // so "D:\App\Upload\11AB.123.zip" gives 123. A dot earlier in the directory part
                // would be used instead, and non-digit text makes Convert.ToInt64 throw into the
                // general catch.
                string lcFileExt = lcFileName.Substring(positionOfDot + 1);
                int positionOfDots = lcFileExt.IndexOf(".");
                if (positionOfDots == -1)
                {
                    lnBatchNumber = Convert.ToInt64(lcFileExt);
                }
                else
                {
                    lnBatchNumber = Convert.ToInt64(lcFileExt.Substring(0, positionOfDots));
                }


                DbCommand cmd = null;

                // The status is saved even when lcupStatusResponse holds ERROR text, which is then
                // passed as the acknowledgement ID. The "ocresult" output is read back only for
                // the log.
                cmd =OraConnection.GetStoredProcCommand("dpcdsl.pk_cdslapiupload.sp_saveuploadstatus");
                OraConnection.AddOutParameter(cmd, "ocresult", DbType.AnsiString, 500);
                OraConnection.AddInParameter(cmd, "infirmnumber", DbType.Int64, lnFirmNumber);
                OraConnection.AddInParameter(cmd, "icfilecode", DbType.String, "BOME");
                OraConnection.AddInParameter(cmd, "inbatchnumber", DbType.String, lnBatchNumber);
                OraConnection.AddInParameter(cmd, "icfilename", DbType.String, lcFileName);
                OraConnection.AddInParameter(cmd, "ictokennumber ", DbType.String, lcToken);
                OraConnection.AddInParameter(cmd, "icacknowledgementid", DbType.String, lcupStatusResponse);
                OraConnection.ExecuteReader(cmd);

                lcInsertErrMessage = OraConnection.GetParameterValue(cmd, "ocresult");
                WriteMessageLog("Save Upload Status : " + lcInsertErrMessage);
                return lcMethodStatus;
            }
            catch (WebException ex)
            {
                // The body of the error reply, if any, comes first, followed by the message and
                // trace. This text has no "ERROR" prefix.
                lcMethodStatus = ex.Response != null ? new StreamReader(ex.Response.GetResponseStream(), Encoding.UTF8).ReadToEnd().ToString() : string.Empty;
                lcMethodStatus = lcMethodStatus + Environment.NewLine + "Message : " + ex.Message.ToString() + "Trace : " + ex.StackTrace.ToString();
                WriteMessageLog("Web Exception : " + lcMethodStatus);
            }
            catch (Exception ex)
            {
                lcMethodStatus = "ERROR" + "Exception Message : " + ex.Message.ToString() + Environment.NewLine + "Exception Trace : " + ex.StackTrace.ToString();
                WriteMessageLog(lcMethodStatus);
            }
            return lcMethodStatus;
        }

        /// <summary>
        /// Fetches the API's verdict for an earlier upload. It polls the status URL until a reply
        /// contains "Closed", requests the response file, writes its Base64 buffer to the download
        /// folder, and extracts it. Each extracted entry is recorded through UpdateUploadStatus.
        /// The result is "procedureResult~DPH1EntryName" or an ERROR string. An acknowledgement ID
        /// starting with "ERROR" skips all of this, and an empty string is returned.
        /// </summary>
        public string CheckUploadStatus(string lcFileName, string lccdslbmapireqkey, string lcToken, string lccdslbmapiStatusurl, string lccdslbmapiresurl, string lcUploadFileName, long lnDpId, int lnFirmNumber, string lcAcknowledgementId, string lcUploadDate)
        {
            WriteMessageLog("Check Upload Status Parmeter : " + Environment.NewLine + lcFileName + "," + "****" + "," + "****" + "," + lccdslbmapiStatusurl + "," + lccdslbmapiresurl + "," + lcUploadFileName + "," + lnDpId.ToString() + "," + lnFirmNumber.ToString() + "," + lcAcknowledgementId);

            string lcMethodStatus = string.Empty;
            string lcErrorMsg = String.Empty;

            // A fixed id, sent as UploadID in the download request body.
            string lcBOMEUploadFileName = "11";
            string lcbody = string.Empty;
            string lcuploadstatusbody = string.Empty;
            string lcSha256Data = string.Empty;
            string lcupStatusSha256Data = string.Empty;
            string lcDownloadValue = string.Empty;
            string lcDownResSha256Data = string.Empty;
            string lcupStatusResponse = string.Empty;
            string lcBufferData = string.Empty;
            string lcfileupstatusbody = string.Empty;
            string lcupResEncstring = string.Empty;
            string lcResponseFile = string.Empty;
            long lnBatchNumberResponse = 0;
            string lccdslbmapiRetVal1 = "";
            string lcresponseDownloadFileName = AppDomain.CurrentDomain.BaseDirectory + "download";
            string lcresponseDownloadFilePath = lcresponseDownloadFileName + "\\" + "impdph1" + DateTime.Now.ToString("yyyyMMddHHmmssffff") + ".csv";

            byte[] bufferUpStatus = null;
            byte[] bufferDownResponse = null;

            try
            {
                System.Net.ServicePointManager.Expect100Continue = true;
                System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Ssl3 | SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                ServicePointManager.ServerCertificateValidationCallback = ValidateServerCertificate;
             
                    if (!lcAcknowledgementId.StartsWith("ERROR"))
                {
                    #region To Check Upload Status of a File
                    
                    lcupStatusResponse = string.Empty;
                    HttpWebRequest myUploadStatusRequest = null;
                    HttpWebResponse httpResponseUpload = null;
                    // Each pass builds and signs a fresh request. The loop ends only when a reply
                    // contains "Closed", checked as a case-sensitive substring anywhere in the
                    // reply; otherwise it runs up to 99,999,999 passes.
                    for (int i = 0; i < 99999999; i++)
                        {
                            // As with the login, the signature is computed over this exact JSON
                            // text, and these same bytes are sent as the body.
                            lcuploadstatusbody = "{\"AcknowledgmentID\":\"" + lcAcknowledgementId + "\",\"Signature\":\"\"}";
                            bufferUpStatus = System.Text.Encoding.UTF8.GetBytes(lcuploadstatusbody);
                            lcupStatusSha256Data = UploadStatusSHA256Encode(lcuploadstatusbody);
                            lcupResEncstring = UploadStatusEncryptString(lcupStatusSha256Data, lccdslbmapireqkey);

                            myUploadStatusRequest = (HttpWebRequest)WebRequest.Create(lccdslbmapiStatusurl);
                            myUploadStatusRequest.Proxy = null;
                            myUploadStatusRequest.ContentType = "application/json";
                            myUploadStatusRequest.Headers.Add("AuthToken", lcToken);
                            myUploadStatusRequest.Headers.Add("AuthSign", lcupResEncstring);
                            WriteMessageLog("AuthSign :" + lcupResEncstring);
                            WriteMessageLog("Body :" + lcuploadstatusbody);
                            WriteMessageLog("Sha256Data :" + lcupStatusSha256Data);
                            myUploadStatusRequest.Method = "POST";
                            WriteMessageLog("Calling Upload Status Response ....");
                            Stream myrequestUpStatusStream = myUploadStatusRequest.GetRequestStream();
                            myrequestUpStatusStream.Write(bufferUpStatus, 0, bufferUpStatus.Length);
                            myrequestUpStatusStream.Close();
                            myUploadStatusRequest.KeepAlive = true;
                            // Failures of a single poll are logged and do not stop the loop.
                            // lcupStatusResponse keeps the previous reply, or stays empty, so the
                            // "Closed" check below uses that text.
                            try
                            {
                                WriteMessageLog("Entered Try/Catch Status Response ....");
                                httpResponseUpload = (HttpWebResponse)myUploadStatusRequest.GetResponse();
                                lcupStatusResponse = new StreamReader(httpResponseUpload.GetResponseStream(), Encoding.UTF8).ReadToEnd().ToString();
                                httpResponseUpload.Close();
                            }
                            catch (Exception exUploadStatus)
                            {

                                WriteMessageLog("Status Exception Message : " + exUploadStatus.Message.ToString() + Environment.NewLine + "Status Exception Trace : " + exUploadStatus.StackTrace.ToString());

                            }
                            WriteMessageLog("Called Upload Status Response ...." + lcupStatusResponse);

                            if (lcupStatusResponse.Contains("Closed"))
                            {
                                break;
                            }

                        }
                    WriteMessageLog("File Upload Status : " + lcupStatusResponse);

                    #endregion

                    #region To Download the File


                    // Request to download the response file

                    lcfileupstatusbody = "{\"UploadID\":\"" + lcBOMEUploadFileName + "\",\"UploadFileName\":\"" + lcUploadFileName + "\",\"Signature\":\"\"}";
                    // Asks for the response file by upload id and the uploaded file name. That
                    // name must match the one sent in UploadFile, for example "11x.txt.zip".
                    bufferDownResponse = System.Text.Encoding.UTF8.GetBytes(lcfileupstatusbody);
                    lcDownResSha256Data = DownResSHA256Encode(lcfileupstatusbody);
                    lcDownloadValue = DownResEncryptString(lcDownResSha256Data, lccdslbmapireqkey);

                    
                    HttpWebRequest httpDownloadFileRequest = (HttpWebRequest)WebRequest.Create(lccdslbmapiresurl);
                    httpDownloadFileRequest.Proxy = null;


                    httpDownloadFileRequest.ContentType = "application/json";
                    httpDownloadFileRequest.Headers.Add("AuthToken", lcToken);
                    httpDownloadFileRequest.Headers.Add("AuthSign", lcDownloadValue);
                    WriteMessageLog("Calling Upload Request Download Response ....");
                    httpDownloadFileRequest.Method = "POST";
                    Stream myrequestDownResponseStream = httpDownloadFileRequest.GetRequestStream();
                    myrequestDownResponseStream.Write(bufferDownResponse, 0, bufferDownResponse.Length);
                    myrequestDownResponseStream.Close();
                    httpDownloadFileRequest.KeepAlive = true;
                    // A non-success status throws WebException here. The outer catch returns that
                    // reply's body followed by the message and trace.
                    HttpWebResponse httpDownloadResponse = (HttpWebResponse)httpDownloadFileRequest.GetResponse();
                    WriteMessageLog("Called Upload Request Download Response ....");
                    #region  Decode Base64 Buffer

                    string lcCurResponse = new StreamReader(httpDownloadResponse.GetResponseStream(), Encoding.UTF8).ReadToEnd().ToString();
                    httpDownloadResponse.Close();
                    WriteMessageLog("File Upload Success/Failuer Resonse : " + lcCurResponse);
                    DataTable curResposeata = JsonStringToDataTable(lcCurResponse);
                    // The reply must have ResponseFileBuffer and ResponseFileNAme columns in its
                    // first row. Convert.FromBase64String ignores the leading space the parser can
                    // leave in a value.
                    var lcCurResponseData = Convert.FromBase64String(curResposeata.Rows[0]["ResponseFileBuffer"].ToString());
                    lcResponseFile = lcresponseDownloadFileName + "\\" + curResposeata.Rows[0]["ResponseFileNAme"].ToString();
                    // Rejects names that resolve outside the download folder. For example,
                    // "..\x.zip" under "C:\app\download" resolves to "C:\app\x.zip" and throws.
                    if (!IsWithinFolder(lcresponseDownloadFileName, lcResponseFile))
                    {
                        throw new Exception("Invalid response file name : " + curResposeata.Rows[0]["ResponseFileNAme"].ToString());
                    }
                    // The download folder must already exist here, because WriteAllBytes does not
                    // create folders. ExtractFileToDirectory creates it only later.
                    File.WriteAllBytes(lcResponseFile, lcCurResponseData);
                    #endregion

                    // Same derivation as in UploadFile: the digits between the first and second
                    // dots of lcFileName become the batch number, so "...\11AB.45.zip" gives 45.
                    int lnPositionOfDot = lcFileName.IndexOf(".");
                    string lcFileExt = lcFileName.Substring(lnPositionOfDot + 1);
                    int positionOfDots = lcFileExt.IndexOf(".");
                    if (positionOfDots == -1)
                    {
                        lnBatchNumberResponse = Convert.ToInt64(lcFileExt);
                    }
                    else
                    {
                        lnBatchNumberResponse = Convert.ToInt64(lcFileExt.Substring(0, positionOfDots));
                    }

                    // Extracts the downloaded zip into the same download folder and records each
                    // entry. The "status~name" result is returned unchanged.
                    lccdslbmapiRetVal1 = ExtractFileToDirectory(lcResponseFile, lcresponseDownloadFileName, lnFirmNumber, lcUploadDate, lnBatchNumberResponse, lcFileName, lcToken, lcAcknowledgementId, lcupStatusResponse, lccdslbmapiRetVal1);
                    lcMethodStatus = lccdslbmapiRetVal1;
                    WriteMessageLog("Response Received and Extracted : " + lcMethodStatus);

                    #endregion
                }

            }
            catch (WebException ex)
            {
                // As in UploadFile, the error reply body comes first, with no "ERROR" prefix.
                lcMethodStatus = ex.Response != null ? new StreamReader(ex.Response.GetResponseStream(), Encoding.UTF8).ReadToEnd().ToString() : string.Empty;
                lcMethodStatus = lcMethodStatus + Environment.NewLine + "Message : " + ex.Message.ToString() + "Trace : " + ex.StackTrace.ToString();
                WriteMessageLog("Web Exception : " + lcMethodStatus);

            }
            catch (Exception ex)
            {
                lcMethodStatus = "ERROR" + "Exception Message : " + ex.Message.ToString() + Environment.NewLine + "Exception Trace : " + ex.StackTrace.ToString();
                WriteMessageLog(lcMethodStatus);

            }
            return lcMethodStatus;
        }

        /// <summary>
        /// Saves one response entry through sp_saveuploadresponse and returns the procedure's
        /// "ocresult" text. The status reply text is passed as both the file status and the
        /// response, and the entry name as the response file. A cursor parameter is added through
        /// DALDatabase.AddCursor before execution.
        /// </summary>
        private string UpdateUploadStatus(int lnFirmNumber, string lcUploadDate, long lnBatchNumber, string lcFileName, string lcToken, string lcAcknowledgementId, string lcUpStatusResponse, string lcResponseFile)
        {
            string lcInsertErrMessage = string.Empty;

            DbCommand cmd = null;

            cmd =OraConnection.GetStoredProcCommand("dpcdsl.pk_cdslapiupload.sp_saveuploadresponse");
            OraConnection.AddOutParameter(cmd, "ocresult", DbType.AnsiString, 500);
            OraConnection.AddInParameter(cmd, "infirmnumber", DbType.Int64, lnFirmNumber);
            OraConnection.AddInParameter(cmd, "icuploaddate", DbType.String, lcUploadDate); 
            OraConnection.AddInParameter(cmd, "icfilecode", DbType.String, "BOME");
            OraConnection.AddInParameter(cmd, "inbatchnumber", DbType.Int64, lnBatchNumber);
            OraConnection.AddInParameter(cmd, "icfilename", DbType.String, lcFileName);
            OraConnection.AddInParameter(cmd, "ictokennumber ", DbType.String, lcToken);
            OraConnection.AddInParameter(cmd, "icacknowledgementid", DbType.String, lcAcknowledgementId);
            OraConnection.AddInParameter(cmd, "icfilestatus", DbType.String, lcUpStatusResponse);
            OraConnection.AddInParameter(cmd, "icresponse", DbType.String, lcUpStatusResponse);
            OraConnection.AddInParameter(cmd, "icresponsefile", DbType.String, lcResponseFile);
            DALDatabase.AddCursor(cmd, "cur_out_response");
            OraConnection.ExecuteReader(cmd);
            lcInsertErrMessage = OraConnection.GetParameterValue(cmd, "ocresult");
            return lcInsertErrMessage;
        }

      
        /// <summary>
        /// Returns true only when there are no policy errors, so a name mismatch, an unavailable
        /// certificate or a chain error rejects the connection.
        /// </summary>
        private bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == SslPolicyErrors.None;
        }

        /// <summary>
        /// Turns a flat JSON object or array of objects into a DataTable of strings by splitting
        /// text, not by a JSON parser. All brackets are removed, objects are split on "},{", and
        /// only the first object supplies column names. For example,
        /// {"success":"true","AuthToken":"abc"} gives columns success and AuthToken and one row
        /// with "true" and "abc". Nested objects, or braces and brackets inside values, are not
        /// kept. An empty string gives a table with no columns and one empty row.
        /// </summary>
        public DataTable JsonStringToDataTable(string jsonString)
        {
            DataTable dt = new DataTable();
            string[] jsonStringArray = Regex.Split(jsonString.Replace("[", "").Replace("]", ""), "},{");
            List<string> ColumnsName = new List<string>();
            foreach (string jSA in jsonStringArray)
            {
                // Splits on a comma only when an even number of double quotes follows it, which
                // means the comma lies outside any quoted string. This lets values such as "a,b"
                // stay whole.
                string[] jsonStringData = Regex.Split(jSA.Replace("{", "").Replace("}", ""), ",(?=(?:[^\"]*\"[^\"]*\")*[^\"]*$)");
                foreach (string ColumnsNameData in jsonStringData)
                {
                    try
                    {
                        int idx = ColumnsNameData.IndexOf(":");
                        // Takes the text before the first colon, less one character, and then
                        // removes quotes. For "success":"true", the colon is at index 9, so
                        // Substring(0, 8) gives "success (with its opening quote), which becomes
                        // success. A piece with no colon makes Substring throw; the error is
                        // logged and the piece skipped.
                        string ColumnsNameString = ColumnsNameData.Substring(0, idx - 1).Replace("\"", "");
                        if (!ColumnsName.Contains(ColumnsNameString))
                        {
                            ColumnsName.Add(ColumnsNameString);
                        }
                    }
                    catch (Exception ex)
                    {
                        WriteMessageLog("ERRORException Message : " + ex.Message.ToString() + Environment.NewLine + "Exception Trace : " + ex.StackTrace.ToString());
                    }
                }
                // Stops after the first object, so keys that appear only in later objects have no
                // column.
                break;
            }
            foreach (string AddColumnName in ColumnsName)
            {
                dt.Columns.Add(AddColumnName.Trim());
            }
            foreach (string jSA in jsonStringArray)
            {
                string[] RowData = Regex.Split(jSA.Replace("{", "").Replace("}", ""), ",(?=(?:[^\"]*\"[^\"]*\")*[^\"]*$)");
                DataRow nr = dt.NewRow();
                foreach (string rowData in RowData)
                {
                    try
                    {
                        int idx1 = rowData.IndexOf(":");
                        string RowColumns1 = rowData.Substring(0, idx1 - 1).Replace("\"", "");
                        // Everything after the first colon is the value, with quotes removed, so
                        // values may themselves contain colons. A space after the colon stays in
                        // the value.
                        string RowDataString1 = rowData.Substring(idx1 + 1).Replace("\"", "");
                        // A key with no matching column throws here. The error is logged, and the
                        // row is still added without that value.
                        nr[RowColumns1.Trim()] = RowDataString1;
                    }
                    catch (Exception ex)
                    {
                        WriteMessageLog("ERRORException Message : " + ex.Message.ToString() + Environment.NewLine + "Exception Trace : " + ex.StackTrace.ToString());
                    }
                }
                dt.Rows.Add(nr);
            }
            return dt;
        }

        /// <summary>
        /// Returns the AcknowledgmentID from the first row of the upload reply when both
        /// AcknowledgmentID and success columns exist and success is non-empty. Otherwise it
        /// returns an "ERROR..." string that includes the raw reply, and the caller tests that
        /// prefix.
        /// </summary>
        public string UpStatusDetails(string lcUpStatus)
        {
            string lcUpToken = string.Empty;
            DataTable dUpStatus = UPStatusJsonStringToDataTable(lcUpStatus);
            if (dUpStatus != null && dUpStatus.Rows.Count > 0 && dUpStatus.Columns.Contains(String.Format("AcknowledgmentID")) && dUpStatus.Columns.Contains(String.Format("success")))
            {
                if (Convert.ToString(dUpStatus.Rows[0][String.Format("success")]) != "")
                {
                    lcUpToken = Convert.ToString(dUpStatus.Rows[0]["AcknowledgmentID"]);
                }
                if (string.IsNullOrWhiteSpace(lcUpToken))
                {
                    lcUpToken = "ERROR" + "Issue in Upload Status Please check. Data Table has a Response reord" + Environment.NewLine + "Response " + lcUpStatus;// if api response success not received
                }
            }
            else
            {
                lcUpToken = "ERROR" + "Issue in Upload Status Please check. Data Table does not contain a Response reord" + Environment.NewLine + "Response " + lcUpStatus; //if API response does not contain AckId
            }
            return lcUpToken;
        }

        /// <summary>
        /// Works like JsonStringToDataTable but splits on every comma. A quoted value containing a
        /// comma is cut, so "msg":"a,b" stores "a" for msg, and the leftover b" has no colon, so
        /// its Substring throws and is logged.
        /// </summary>
        public DataTable UPStatusJsonStringToDataTable(string UPStatusjsonString)
        {
            DataTable dt = new DataTable();
            string[] jsonStringArray = Regex.Split(UPStatusjsonString.Replace("[", "").Replace("]", ""), "},{");
            List<string> ColumnsName = new List<string>();
            foreach (string jSA in jsonStringArray)
            {
                string[] jsonStringData = Regex.Split(jSA.Replace("{", "").Replace("}", ""), ",");
                foreach (string ColumnsNameData in jsonStringData)
                {
                    try
                    {
                        int idx = ColumnsNameData.IndexOf(":");
                        string ColumnsNameString = ColumnsNameData.Substring(0, idx - 1).Replace("\"", "");
                        if (!ColumnsName.Contains(ColumnsNameString))
                        {
                            ColumnsName.Add(ColumnsNameString);
                        }
                    }
                    catch (Exception ex)
                    {
                        WriteMessageLog("ERRORException Message : " + ex.Message.ToString() + Environment.NewLine + "Exception Trace : " + ex.StackTrace.ToString());
                    }
                }
                break;
            }
            foreach (string AddColumnName in ColumnsName)
            {
                dt.Columns.Add(AddColumnName.Trim());
            }
            foreach (string jSA in jsonStringArray)
            {
                string[] RowData = Regex.Split(jSA.Replace("{", "").Replace("}", ""), ",");
                DataRow nr = dt.NewRow();
                foreach (string rowData in RowData)
                {
                    try
                    {
                        int idx1 = rowData.IndexOf(":");
                        string RowColumns1 = rowData.Substring(0, idx1 - 1).Replace("\"", "");
                        string RowDataString1 = rowData.Substring(idx1 + 1).Replace("\"", "");
                        nr[RowColumns1.Trim()] = RowDataString1;
                    }
                    catch (Exception ex)
                    {
                        WriteMessageLog("ERRORException Message : " + ex.Message.ToString() + Environment.NewLine + "Exception Trace : " + ex.StackTrace.ToString());
                    }
                }
                dt.Rows.Add(nr);
            }
            return dt;
        }

        /// <summary>
        /// Opens the zip, creates the output folder, and extracts every entry, overwriting files
        /// that already exist. After each entry it calls UpdateUploadStatus, so lcMethodStatus ends
        /// as the last entry's procedure result. The returned text is "status~name", where name is
        /// the last entry whose name contains "DPH1" (case-sensitive). An empty zip returns "~". An
        /// exception returns "ERROR" + message + "~" + trace, followed by "~" and any name found so
        /// far.
        /// </summary>
        public string ExtractFileToDirectory(string zipFileName, string outputDirectory, int lnFirmNumber, string lcUploadDate, long lnBatchNumber,  string lcFileName,  string lcToken, string lcAcknowledgementId, string lcUpStatusResponse, string lcResponseFile)
        {
            string lcMethodStatus = string.Empty;
            string lcExtractedFilename = "";
            try
            {
                using (ZipFile zip = ZipFile.Read(zipFileName))
                {
                    System.IO.Directory.CreateDirectory(outputDirectory);
                    foreach (ZipEntry file in zip)
                    {
                        // Stops at the first entry whose path leaves the output folder. Entries
                        // before it have already been extracted and recorded.
                        if (!IsWithinFolder(outputDirectory, Path.Combine(outputDirectory, file.FileName)))
                        {
                            throw new Exception("Invalid entry name in response file : " + file.FileName);
                        }
                        file.Extract(outputDirectory, ExtractExistingFileAction.OverwriteSilently);

                        if (file.FileName.Contains("DPH1"))
                        {
                            lcExtractedFilename = file.FileName;

                        }
                        lcMethodStatus = UpdateUploadStatus( lnFirmNumber, lcUploadDate, lnBatchNumber, lcFileName, lcToken, lcAcknowledgementId, lcUpStatusResponse, file.FileName);
                    }
                }
            }
            catch (Exception ex)
            {
                lcMethodStatus = "ERROR" + ex.Message.ToString() + "~" + ex.StackTrace.ToString();

            }
            return lcMethodStatus + "~" + lcExtractedFilename;
        }

        /// <summary>
        /// Compares full paths after adding a trailing separator to the base. For a base of
        /// "C:\app\download", a path in "C:\app\download2\x" fails while one in "C:\app\download\x"
        /// passes. The comparison ignores case.
        /// </summary>
        private static bool IsWithinFolder(string lcBaseFolder, string lcPath)
        {
            string lcBase = Path.GetFullPath(lcBaseFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(lcPath).StartsWith(lcBase, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Appends one line to a daily file under BaseDirectory\Log\Err, for example
        /// MessageLog_05032024.log. "hh" is a 12-hour clock with no AM/PM. File.Open in Append mode
        /// creates the file but not the folder, and an exception here escapes even from the catch
        /// blocks that call this method. FileShare.ReadWrite lets other writers use the file at the
        /// same time.
        /// </summary>
        private static void WriteMessageLog(string lcMessage)
        {
            string lcLogMessage = "Date : " + System.Convert.ToDateTime(DateTime.Today).ToString("dd/MM/yyyy") + " Time : " + System.Convert.ToDateTime(DateTime.Now).ToString("hh:mm:ss") + " Message : " + lcMessage;
            string lcPath = AppDomain.CurrentDomain.BaseDirectory + "\\Log\\Err\\MessageLog_" + System.Convert.ToDateTime(DateTime.Today).ToString("ddMMyyyy") + ".log";
            using (StreamWriter swErrotLog = new StreamWriter(System.IO.File.Open(lcPath, System.IO.FileMode.Append, System.IO.FileAccess.Write, FileShare.ReadWrite)))
            {
                swErrotLog.WriteLine(lcLogMessage);
                swErrotLog.Close();
            }
        }

        /// <summary>
        /// Encrypts a string with Rijndael in CBC mode with PKCS7 padding and returns Base64. The
        /// UTF-8 bytes of lckey are the key, so the key must be 16, 24 or 32 bytes long or setting
        /// Key throws. The IV is fixed at 16 zero bytes, so the same input and key always give the
        /// same output.
        /// </summary>
        public string PassEncryptString(string lcauthPassword1, string lckey)
        {
            byte[] returnBytes1;
            RijndaelManaged myRijndael1 = new RijndaelManaged();
            myRijndael1.Mode = CipherMode.CBC;
            myRijndael1.Padding = PaddingMode.PKCS7;
            byte[] keyBytes1 = System.Text.Encoding.UTF8.GetBytes(lckey);
            myRijndael1.Key = keyBytes1;
            byte[] initVectorBytes1 = new byte[16];
            myRijndael1.IV = initVectorBytes1;

            ICryptoTransform encryptor1 = myRijndael1.CreateEncryptor(myRijndael1.Key, myRijndael1.IV);

            using (MemoryStream msEncrypt1 = new MemoryStream())
            {
                using (CryptoStream csEncrypt1 = new CryptoStream(msEncrypt1, encryptor1, CryptoStreamMode.Write))
                {
                    using (StreamWriter swEncrypt1 = new StreamWriter(csEncrypt1))
                    {
                        swEncrypt1.Write(lcauthPassword1);
                    }
                    // Read after the writer's using block so that disposing the writer flushes the
                    // CryptoStream's final padded block into the MemoryStream.
                    returnBytes1 = msEncrypt1.ToArray();
                }
            }

            return Convert.ToBase64String(returnBytes1);
        }
        /// <summary>
        /// Same steps as PassEncryptString, applied to the hex hash used in the login AuthSign
        /// header. A 64-character hash pads to 80 bytes, which is 108 Base64 characters.
        /// </summary>
        public string AuthEncryptString(string Sha256HashedData, string lckey)
        {
            byte[] returnBytes1;
            RijndaelManaged myRijndael1 = new RijndaelManaged();
            myRijndael1.Mode = CipherMode.CBC;
            myRijndael1.Padding = PaddingMode.PKCS7;
            byte[] keyBytes1 = System.Text.Encoding.UTF8.GetBytes(lckey);
            myRijndael1.Key = keyBytes1;
            byte[] initVectorBytes1 = new byte[16];
            myRijndael1.IV = initVectorBytes1;

            ICryptoTransform encryptor1 = myRijndael1.CreateEncryptor(myRijndael1.Key, myRijndael1.IV);

            using (MemoryStream msEncrypt1 = new MemoryStream())
            {
                using (CryptoStream csEncrypt1 = new CryptoStream(msEncrypt1, encryptor1, CryptoStreamMode.Write))
                {
                    using (StreamWriter swEncrypt1 = new StreamWriter(csEncrypt1))
                    {
                        swEncrypt1.Write(Sha256HashedData);
                    }
                    returnBytes1 = msEncrypt1.ToArray();
                }
            }

            return Convert.ToBase64String(returnBytes1);
        }


        /// <summary>
        /// Hashes the Encoding.Default bytes of the text with SHA-256 and returns 64 uppercase hex
        /// characters. "X2" writes each byte as two digits, so 0x0A becomes "0A".
        /// </summary>
        public string AuthSHA256Encode(string lcbody)
        {
            SHA256 sha256Hash = SHA256.Create();
            // Convert the input string to a byte array and compute the hash.
            Byte[] data = sha256Hash.ComputeHash(Encoding.Default.GetBytes(lcbody));
            StringBuilder strbulsha256 = new StringBuilder();
            for (int i = 0; i <= data.Length - 1; i++)
            {
                strbulsha256.Append(data[i].ToString("X2"));
            }
            return strbulsha256.ToString();
        }

        /// <summary>
        /// Same steps as AuthEncryptString, except that the key bytes come from Encoding.Default
        /// rather than UTF-8. This makes no difference for an ASCII key.
        /// </summary>
        public string UploadEncryptString(string uplodSha256HashedData, string lckey)
        {
            byte[] returnBytes;
            RijndaelManaged myRijndael = new RijndaelManaged();
            myRijndael.Mode = CipherMode.CBC;
            myRijndael.Padding = PaddingMode.PKCS7;
            byte[] keyBytes = System.Text.Encoding.Default.GetBytes(lckey);
            myRijndael.Key = keyBytes;
            byte[] initVectorBytes = new byte[16];
            myRijndael.IV = initVectorBytes;

            ICryptoTransform encryptor = myRijndael.CreateEncryptor(myRijndael.Key, myRijndael.IV);

            using (MemoryStream msEncrypt = new MemoryStream())
            {
                using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                {
                    using (StreamWriter swEncrypt = new StreamWriter(csEncrypt))
                    {
                        swEncrypt.Write(uplodSha256HashedData);
                    }
                    returnBytes = msEncrypt.ToArray();
                }
            }

            return Convert.ToBase64String(returnBytes);
        }
        /// <summary>
        /// Same hashing as AuthSHA256Encode, used for the upload JSON signature.
        /// </summary>
        public string UploadSHA256Encode(string lcUPbody)
        {
            SHA256 sha256Hash = SHA256.Create();
            // Convert the input string to a byte array and compute the hash.
            Byte[] data = sha256Hash.ComputeHash(Encoding.Default.GetBytes(lcUPbody));
            StringBuilder strbulsha256 = new StringBuilder();
            for (int i = 0; i <= data.Length - 1; i++)
            {
                strbulsha256.Append(data[i].ToString("X2"));
            }
            return strbulsha256.ToString();
        }

        /// <summary>
        /// Hashes the raw file bytes with no text encoding, giving the 64-character uppercase hex
        /// value sent as FileComputeHash.
        /// </summary>
        public string SHA256EncodeFile(byte[] buffer)
        {
            SHA256 sha256Hash = SHA256.Create();
            Byte[] data = sha256Hash.ComputeHash(buffer);
            StringBuilder strbulsha256 = new StringBuilder();
            for (int i = 0; i <= data.Length - 1; i++)
            {
                strbulsha256.Append(data[i].ToString("X2"));
            }
            return strbulsha256.ToString();
        }
       
        /// <summary>
        /// Same hashing as AuthSHA256Encode, applied to each status poll's JSON body.
        /// </summary>
        public string UploadStatusSHA256Encode(string lcUPStatusbody)
        {
            SHA256 sha256UPStatusHash = SHA256.Create();
            // Convert the input string to a byte array and compute the hash.
            Byte[] data = sha256UPStatusHash.ComputeHash(Encoding.Default.GetBytes(lcUPStatusbody));
            StringBuilder strbulsha256UPStatus = new StringBuilder();
            for (int i = 0; i <= data.Length - 1; i++)
            {
                strbulsha256UPStatus.Append(data[i].ToString("X2"));
            }
            return strbulsha256UPStatus.ToString();
        }
        /// <summary>
        /// Same steps as AuthEncryptString, used for the AuthSign header of each status poll.
        /// </summary>
        public string UploadStatusEncryptString(string UplodStatusSha256HashedData, string lckey)
        {
            byte[] returnBytes;
            RijndaelManaged myRijndael = new RijndaelManaged();
            myRijndael.Mode = CipherMode.CBC;
            myRijndael.Padding = PaddingMode.PKCS7;
            byte[] keyBytes = System.Text.Encoding.UTF8.GetBytes(lckey);
            myRijndael.Key = keyBytes;
            byte[] initVectorBytes = new byte[16];
            myRijndael.IV = initVectorBytes;

            ICryptoTransform encryptor = myRijndael.CreateEncryptor(myRijndael.Key, myRijndael.IV);

            using (MemoryStream msEncrypt = new MemoryStream())
            {
                using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                {
                    using (StreamWriter swEncrypt = new StreamWriter(csEncrypt))
                    {
                        swEncrypt.Write(UplodStatusSha256HashedData);
                    }
                    returnBytes = msEncrypt.ToArray();
                }
            }

            return Convert.ToBase64String(returnBytes);
        }

        /// <summary>
        /// Same hashing as AuthSHA256Encode, applied to the response-file request body.
        /// </summary>
        public string DownResSHA256Encode(string lcDownResponsebody)
        {
            SHA256 sha256DownResponseHash = SHA256.Create();
            // Convert the input string to a byte array and compute the hash.
            Byte[] data = sha256DownResponseHash.ComputeHash(Encoding.Default.GetBytes(lcDownResponsebody));
            StringBuilder strbulsha256 = new StringBuilder();
            for (int i = 0; i <= data.Length - 1; i++)
            {
                strbulsha256.Append(data[i].ToString("X2"));
            }
            return strbulsha256.ToString();
        }

        /// <summary>
        /// Same steps as AuthEncryptString, used for the AuthSign header of the response-file
        /// request.
        /// </summary>
        public string DownResEncryptString(string DownResSha256HashedData, string lckey)
        {
            byte[] returnBytes;
            RijndaelManaged myRijndael = new RijndaelManaged();
            myRijndael.Mode = CipherMode.CBC;
            myRijndael.Padding = PaddingMode.PKCS7;
            byte[] keyBytes = System.Text.Encoding.UTF8.GetBytes(lckey);
            myRijndael.Key = keyBytes;
            byte[] initVectorBytes = new byte[16];
            myRijndael.IV = initVectorBytes;

            ICryptoTransform encryptor = myRijndael.CreateEncryptor(myRijndael.Key, myRijndael.IV);

            using (MemoryStream msEncrypt = new MemoryStream())
            {
                using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                {
                    using (StreamWriter swEncrypt = new StreamWriter(csEncrypt))
                    {
                        swEncrypt.Write(DownResSha256HashedData);
                    }
                    returnBytes = msEncrypt.ToArray();
                }
            }

            return Convert.ToBase64String(returnBytes);
        }

      
    }
}
