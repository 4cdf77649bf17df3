/*
 * Copies an export file to the local machine, sends it to a remote HTTPS API and records the
 * outcome in the database. UploadCommonFile reads the API and proxy settings for a firm and upload
 * type, brings the file into the local Upload folder through UploadDownloadFile, gets a token from
 * getToken, and posts the file through UploadFile, which saves the acknowledgement through a
 * stored procedure. CheckUploadStatus is a separate later step that takes the token and
 * acknowledgement id, polls the status URL until the upload reads Closed, then downloads and
 * unzips the response file and saves that result. Each request is signed the same way: the JSON
 * body is hashed with SHA-256, the uppercase hex digest is AES-encrypted with the configured key,
 * and the result goes in an AuthSign header. Failures travel back as strings beginning with ERROR
 * rather than as exceptions, and the code checks for that prefix at each step.
 */
using System;
using BelmeRa.Model;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Net;
using System.Linq;
using System.Text;
using System.IO;
using System.Security.Principal;
using System.Security.Cryptography;
using System.Diagnostics;
using System.Net.Http;
using Ionic.Zip;
using System.Text.RegularExpressions;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;

namespace TelraVio
{
    /// <summary>
    /// The class keeps no fields of its own; state passes through parameters, through the Upload
    /// and download folders under the application base directory, and through the process-wide
    /// ServicePointManager settings that each API method sets again.
    /// </summary>
    public class CdslCfAPI : ValidateConnection
    {
        /// <summary>
        /// Runs the whole upload for one export file and returns either a success sentence or an
        /// ERROR-prefixed message. lcApiUploadType picks the settings row, lnDpId goes into the
        /// login body, and lnFirmNumber selects the settings and is stored with the status.
        /// </summary>
        public string UploadCommonFile(int lnFirmNumber, string lcExportFile, Int64 lnDpId, string lcApiUploadType)
        {
            string lcRetVal = string.Empty;
            string lccdslapiAuthurl = string.Empty;
            string lccdslapiUploadurl = string.Empty;
            string lccdslapiStatusurl = string.Empty;
            string lccdslapirequser = string.Empty;
            string lccdslapireqPwd = string.Empty;
            string lccdslapireqkey = string.Empty;
            string lccdslapiresurl = string.Empty;
            string lccdslapirefurl = string.Empty;
            string lcproxyipaddress = string.Empty;
            int lnproxyport = 0;
            string lcproxyuserid = string.Empty;
            string lcproxypassword = string.Empty;
            // Stays N, meaning no local encryption step, unless the settings row says Y.
            string lcEncryptInstFiles = "N";
            string lcToken = string.Empty;
            try
            {
                var loSb = new System.Text.StringBuilder();
                // Single quotes in the upload type are doubled before the value is placed in the
                // literal, so O'X becomes O''X; the firm number is an int and is inserted as
                // digits.
                loSb.Append(string.Format("select tblcdslapisetting.*, tblcdslparameter.CFTPEXPINSTPATH, tblCdslParameter.cEncryptInstFiles, tblcdslappsetting.cproxyipaddress, tblcdslappsetting.nproxyport, tblcdslappsetting.cproxyuserid, tblcdslappsetting.cproxypassword " +
                    "from tblcdslapisetting ,tblcdslparameter, tblcdslappsetting where tblcdslapisetting.nfirmnumber={0} and tblcdslapisetting.capiuploadtype = '{1}'" +
                    " and tblcdslapisetting.nfirmnumber = tblcdslparameter.nfirmnumber ", lnFirmNumber, (lcApiUploadType ?? string.Empty).Replace("'", "''")));
                // Only the first row is read; if the query returns no rows, Rows[0] throws and the
                // outer catch turns it into an ERROR message.
                DataTable lodthdProv = ExecuteDataTable(loSb.ToString());
                lccdslapiAuthurl = lodthdProv.Rows[0]["ccdslapiAuthurl"].ToString();
                lccdslapiUploadurl = lodthdProv.Rows[0]["ccdslapiUploadurl"].ToString();
                lccdslapiStatusurl = lodthdProv.Rows[0]["ccdslapiStatusurl"].ToString();
                lccdslapirequser = lodthdProv.Rows[0]["ccdslapirequser"].ToString();
                // Both stored passwords are decrypted through EncryptionUtility here; the log line
                // below replaces them with asterisks.
                lccdslapireqPwd = EncryptionUtility.Decrypt(lodthdProv.Rows[0]["ccdslapireqPwd"].ToString());
                lccdslapireqkey = lodthdProv.Rows[0]["ccdslapireqkey"].ToString();
                lccdslapiresurl = lodthdProv.Rows[0]["ccdslapiresurl"].ToString();
                lccdslapirefurl = lodthdProv.Rows[0]["ccdslapirefurl"].ToString();
                lcproxyipaddress = lodthdProv.Rows[0]["cproxyipaddress"].ToString();
                // A blank port becomes 0; a non-numeric port makes Convert.ToInt32 throw into the
                // catch.
                lnproxyport = string.IsNullOrWhiteSpace(lodthdProv.Rows[0]["nproxyport"].ToString()) ? 0 : Convert.ToInt32(lodthdProv.Rows[0]["nproxyport"].ToString());
                lcproxyuserid = lodthdProv.Rows[0]["cproxyuserid"].ToString();
                lcproxypassword = EncryptionUtility.Decrypt(lodthdProv.Rows[0]["cproxypassword"].ToString());
                lcEncryptInstFiles = lodthdProv.Rows[0]["cEncryptInstFiles"].ToString();
                // Written before validation, so empty settings still show up in the log as empty
                // items between commas.
                WriteMessageLog("Database Values picked up from table : " + Environment.NewLine + lccdslapiAuthurl + "," + lccdslapiUploadurl + "," +
                lccdslapiStatusurl + "," +
                lccdslapirequser + "," +
                "*****" + "," +
                "*****" + "," +
                lccdslapiresurl + "," +
                lccdslapirefurl + "," +
                lcproxyipaddress + "," +
                lnproxyport.ToString() + "," +
                lcproxyuserid + "," +
                lcEncryptInstFiles);

                // Any of the eight API settings being empty stops the run before a file is copied
                // or a request is made; the proxy fields are optional and not checked.
                if (lccdslapiAuthurl == "" || lccdslapiUploadurl == "" || lccdslapiStatusurl == "" || lccdslapirequser == "" || lccdslapireqPwd == "" || lccdslapireqkey == ""
                    || lccdslapiresurl == "" || lccdslapirefurl == "")
                {
                    // ERROR is followed directly by the text with no separator, which still
                    // satisfies the StartsWith("ERROR") checks used throughout.
                    lcRetVal = "ERROR" + "Check API Settings";
                }
                else
                {
                    // The file is copied locally before any network call; the returned path,
                    // either the plain local copy or the .enc. file when encryption is on, is what
                    // gets read and sent.
                    string lcExportUploadFile = UploadDownloadFile(lcExportFile, "Download", lcEncryptInstFiles);
                    if (lcExportUploadFile.StartsWith("ERROR"))
                    {
                        lcRetVal = lcExportUploadFile;
                        return lcRetVal;
                    }

                    WriteMessageLog("File " + lcExportUploadFile + " Created Successfully ....");
                    // getToken returns an ERROR string rather than throwing; Trim removes
                    // surrounding whitespace before the token is placed in headers.
                    lcToken = getToken(lccdslapiAuthurl, lccdslapireqkey, lccdslapirequser, lccdslapireqPwd, lnDpId).Trim();
                    if (lcToken.StartsWith("ERROR"))
                    {
                        lcRetVal = lcToken;
                        return lcRetVal;
                    }
                    WriteMessageLog("Received Token " + lcToken);
                    // The text after the last backslash becomes the name sent with the multipart
                    // file part, e.g. a path ending in \Upload\A.B.1.X.Y gives A.B.1.X.Y.
                    string lcUploadFileName = lcExportUploadFile.Substring(lcExportUploadFile.LastIndexOf(@"\") + 1);
                    // On success UploadFile returns the ocresult output of the save-status
                    // procedure, not the acknowledgement id itself, so that value is what appears
                    // in the success sentence.
                    string lcAcknowledgementId = UploadFile(lcExportUploadFile, lccdslapireqkey, lcToken, lccdslapiUploadurl, lccdslapiStatusurl, lccdslapirefurl,
                        lccdslapiresurl, lcproxyipaddress, lnproxyport, lcproxyuserid, lcproxypassword, lcUploadFileName, lnFirmNumber).ToString();
                    if (!lcAcknowledgementId.StartsWith("ERROR"))
                    {
                        lcRetVal = "Batch File " + lcExportFile + " Uploaded Successfully and Response " + lcAcknowledgementId + " Received in Download Folder";
                        WriteMessageLog("Upload Status  I : " + lcRetVal);
                    }
                    else
                    {
                        lcRetVal = lcAcknowledgementId;
                    }
                    WriteMessageLog("Upload Status : " + lcRetVal);
                }
            }
            catch (Exception lo)
            {
                // Catches database, settings-parsing and unexpected errors; the message carries
                // the stack trace and is logged before it is returned.
                lcRetVal = "ERROR" + "Message : " + lo.Message.ToString() + Environment.NewLine + "Trace : " + lo.StackTrace.ToString();
                WriteMessageLog(lcRetVal);
                return lcRetVal;
            }
            return lcRetVal;
        }

        // Fetches the export file from the remote path into the local Upload folder, or uploads it back
        private string UploadDownloadFile(string lcExportFile, string lcAction, string lcEncryptInstFiles = "N")
        {
            // lcAction is compared with Download and Upload exactly; any other value leaves the
            // result empty with no error.
            WriteMessageLog("UploadDownload Method Parmeter : " + Environment.NewLine + lcExportFile + "," + lcAction + "," + lcEncryptInstFiles);

            string lcRetVal = string.Empty;

            string lcRemoteServer;
            // A non-empty FTPPATH switches all four remote values to the FTP settings; otherwise
            // the upload path and the database server credentials are used. A null FTPPATH also
            // compares unequal to an empty string and so takes the FTP branch.
            if (vCurUserObj.FTPPATH != "")
            {
                lcRemoteServer = vCurUserObj.FTPPATH;
            }
            else
            {
                lcRemoteServer = vCurUserObj.CUploadPath;
            }
            string lcRemoteUser;
            if (vCurUserObj.FTPPATH != "")
            {
                lcRemoteUser = vCurUserObj.FTPUSERNAME;
            }
            else
            {
                lcRemoteUser = vCurUserObj.CDBServerUsername;
            }

            string lcRemotePass;
            if (vCurUserObj.FTPPATH != "")
            {
                lcRemotePass = vCurUserObj.FTPPASSWORD;
            }
            else
            {
                lcRemotePass = vCurUserObj.CDBServerPassword;
            }

            string lcSourcePath;
            if (vCurUserObj.FTPPATH != "")
            {
                // The base path and the file name are joined by plain concatenation, so the
                // configured path must already end with a separator for the name to land in the
                // right folder.
                lcSourcePath = vCurUserObj.FTPPATH + lcExportFile;
            }
            else
            {
                lcSourcePath = vCurUserObj.CUploadPath + lcExportFile;
            }
      
            // The local copy always goes to the Upload folder under the application base
            // directory, whichever action is chosen; that folder has to exist for the file to be
            // opened.
            string targetPath = AppDomain.CurrentDomain.BaseDirectory + @"Upload\" + lcExportFile;

            try
            {
                if (lcAction == "Download")
                {
                    using (var client = new WebClient())
                    {
                        client.Credentials = getNetworkCredintials(lcRemoteServer, lcRemoteUser, lcRemotePass);
                        // DownloadString reads the remote file as text, and the next line turns
                        // each Environment.NewLine (CR LF on Windows) into a bare LF, so a file
                        // with CR LF line endings is written locally with LF endings.
                        string tmpstr = client.DownloadString(lcSourcePath);
                        tmpstr = tmpstr.Replace(Environment.NewLine, "\n");
                        //Write to local file
                        using (StreamWriter fm = new StreamWriter(targetPath))
                        {
                            fm.Write(tmpstr);
                            fm.Close();
                        }
                    }

                    // With encryption on, an external program is started through cmd start, which
                    // returns at once; the code then waits for the program's output file to appear
                    // rather than for the process to end.
                    if (lcEncryptInstFiles == "Y")
                    {
                        string lna2Arguments = string.Format(@"/c start """" {0} ""{1}""", @"C:\Windows\Encrypt.exe", targetPath);
                        ProcessStartInfo psi = new ProcessStartInfo("cmd.exe");
                        psi.Arguments = lna2Arguments;
                        Process.Start(psi);
                        WriteMessageLog("App Directory : " + AppDomain.CurrentDomain.BaseDirectory + "," + lcExportFile + "," + AppDomain.CurrentDomain.BaseDirectory + @"Upload\" + lcExportFile + ".enc.*");
                        string lcToUpload = string.Empty;

                        // Polls the Upload folder until a path containing the export name followed
                        // by .enc. shows up, compared in lower case, e.g. for A.txt a file
                        // A.txt.enc.1 matches. The loop ends only when such a file is found, and
                        // the full path it found is returned.
                        while (String.IsNullOrWhiteSpace(lcToUpload))
                        {
                            var file = Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory + @"Upload\");

                            foreach (string s in file)
                            {
                                string tmpstr = (lcExportFile + ".enc.").ToLower();
                                string tmpnew = s.ToLower();

                                if (tmpnew.Contains(tmpstr))
                                {
                                    lcToUpload = s;
                                    break;
                                }
                            }
                        }
                        WriteMessageLog("File To Upload : " + lcToUpload);
                        lcRetVal = lcToUpload;
                    }
                    else
                    {
                        // Without encryption the plain local copy at targetPath is the file that
                        // gets uploaded.
                        lcRetVal = targetPath;
                    }
                }
                else if (lcAction == "Upload")
                {
                    using (var client = new WebClient())
                    {
                        // Upload sends the local Upload-folder copy to the remote source path with
                        // no proxy, and the method then returns the bare export name rather than a
                        // path.
                        client.Proxy = null;
                        client.Credentials = getNetworkCredintials(lcRemoteServer, lcRemoteUser, lcRemotePass);

                        client.UploadFile(lcSourcePath, targetPath);
                    }
                    lcRetVal = lcExportFile;
                }
            }
            catch (Exception lopsi)
            {
                // The error is returned as a string and is not logged here; UploadCommonFile
                // passes it back unchanged.
                lcRetVal = "ERROR" + "Message : " + lopsi.Message.ToString() + Environment.NewLine + "Trace : " + lopsi.StackTrace.ToString();
                return lcRetVal;
            }

            return lcRetVal;
        }


        /// <summary>
        /// Builds a NetworkCredential from the user name and password; WebClient uses it when
        /// reading from or writing to the remote path.
        /// </summary>
        public static NetworkCredential getNetworkCredintials(String lcServer, String lcUser, String lcPwd)
        {

            NetworkCredential networkCredential = new NetworkCredential(lcUser, lcPwd);
            return networkCredential;

        }
       

        /// <summary>
        /// Logs in and returns the AuthToken from the reply, or an ERROR string. Every exception is
        /// caught here, including the one APIDetails throws when no token is found.
        /// </summary>
        private string getToken(string lccdslcfapiAuthurl, string lccdslcfapireqkey, string lccdslcfapirequser, string lccdslcfapireqPwd, Int64 lnDpId)
        {

            WriteMessageLog("Token Parameters : " + lccdslcfapiAuthurl + "," + "*****" + "," + lccdslcfapirequser + "," + "*****");

            string lcRetVal = string.Empty;
            string lcSHA256Body = string.Empty;
            string lcEncryptBody = string.Empty;
            string lcBody = string.Empty;

            // The DP id number goes into the body as a quoted string, e.g. 12345 becomes "12345".
            string lcVdpid = lnDpId.ToString();

            try
            {

                WriteMessageLog("dpid Parameters : " + lcVdpid);
                // Write HTTP request to Login Authentication
                ServicePointManager.Expect100Continue = true;
                // These ServicePointManager settings are static and affect every later
                // HttpWebRequest in the process, which is why each API method sets them again
                // before its own calls.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Ssl3 | SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                // validate the CDSL server certificate
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(ValidateServerCertificate);

                // The password is replaced by its AES-encrypted Base64 form before the body is
                // built; an 8-character password pads to one 16-byte block and becomes 24 Base64
                // characters.
                lccdslcfapireqPwd = PassEncryptString(lccdslcfapireqPwd, lccdslcfapireqkey);

                // The JSON is assembled by concatenation, so the values are inserted as they are;
                // the body and its signature both carry the encrypted password.
                lcBody = "{\"DPID\":" + "\"" + lcVdpid + "\"" + ",\"UserID\":" + "\"" + lccdslcfapirequser + "\"" + ",\"Password\":" + "\"" + lccdslcfapireqPwd + "\"}";

                // The signature is the 64-character uppercase hex SHA-256 of the body, encrypted
                // with the same key: 64 input bytes plus a full PKCS7 padding block give 80 bytes,
                // which is 108 Base64 characters in the AuthSign header.
                lcSHA256Body = AuthSHA256Encode(lcBody);
                lcEncryptBody = AuthEncryptString(lcSHA256Body, lccdslcfapireqkey);
                // The body is sent as UTF-8 while the hash was taken over Encoding.Default bytes;
                // the two give identical bytes when the body is plain ASCII.
                Byte[] buffer = System.Text.Encoding.UTF8.GetBytes(lcBody);
                // The encrypted password is masked in the logged body; the AuthSign value is
                // logged in full.
                WriteMessageLog("Request : " + lcBody.Replace(lccdslcfapireqPwd, "*****") + "AES Key : " + lcEncryptBody);

                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(lccdslcfapiAuthurl);
                // The login call bypasses any proxy; within this class the configured proxy is
                // used only by UploadFile.
                request.Proxy = null;
                request.ContentType = "application/json";
                request.Headers.Add("AuthSign", lcEncryptBody);
                request.Method = "POST";
                // The body has to be written and the stream closed before GetResponse, which sends
                // the request and waits for the reply.
                System.IO.Stream reqstream = request.GetRequestStream();
                reqstream.Write(buffer, 0, buffer.Length);
                reqstream.Close();
                request.KeepAlive = true;
                string response;
                using (HttpWebResponse loResponse = (HttpWebResponse)request.GetResponse())
                {
                    response = new StreamReader(loResponse.GetResponseStream(), System.Text.Encoding.UTF8).ReadToEnd().ToString();
                }
                // APIDetails throws when no token is found, which ends up in the catch below.
                lcRetVal = APIDetails(response);

                if (String.IsNullOrWhiteSpace(lcRetVal))
                {
                    lcRetVal = "ERROR" + "Login Authentication Failed... Please check" + lcRetVal;
                }
            }

            catch (Exception lo)
            {
                lcRetVal = "ERROR" + "Message : " + lo.Message.ToString() + Environment.NewLine + "Trace : " + lo.StackTrace.ToString();
                WriteMessageLog(lcRetVal);
            }
            return lcRetVal;
        }

        //Assign the retrieved JSON Token value in LoginAuth to variabel Token
        private string APIDetails(string LoginAuth)
        {
            // The reply goes through the split-based JsonStringToDataTable, so only flat JSON
            // objects are read. A row is accepted when both the AuthToken and success columns
            // exist and success holds any non-empty text, e.g.
            // {"success":"true","AuthToken":"abc"} gives abc.
            DataTable dt = JsonStringToDataTable(LoginAuth);

            string lcToken = string.Empty;

            if (dt != null && dt.Rows.Count > 0 && dt.Columns.Contains("AuthToken") && dt.Columns.Contains("success") && Convert.ToString(dt.Rows[0]["success"]) != "")
            {
                lcToken = Convert.ToString(dt.Rows[0]["AuthToken"]);
            }
            // Throws instead of returning an ERROR string, so the caller has to catch; getToken
            // does.
            if (String.IsNullOrWhiteSpace(lcToken))
            {
                throw new Exception("Issue in Login Authentication Please check");
            }
            return lcToken;

        }

        //Upload InstallationFile to CDSL api
        private string UploadFile(string lcFileName, string lccdslcfapireqkey, string lcToken, string lccdslcfapiUploadurl, string lccdslcfapiStatusurl,
            string lccdslcfapirefurl, string lccdslcfapiresurl, string lcproxyipaddress, int lnproxyport, string lcproxyuserid, string lcproxypassword,
            string lcUploadFileName, int lnFirmNumber)
        {
            // Posts the file as multipart form data with AuthToken, AuthSign and FileComputeHash
            // headers, then saves the acknowledgement through sp_saveuploadstatus and returns that
            // procedure's ocresult. The key and proxy password are masked in this log line; the
            // token is written out.
            WriteMessageLog("Upload File Parmeter : " + Environment.NewLine + lcFileName + "," + "*****" + "," + lcToken + "," + lccdslcfapiUploadurl +
                "," + lccdslcfapiStatusurl + "," + lccdslcfapirefurl + "," + lccdslcfapiresurl + "," + lcproxyipaddress + "," + lnproxyport.ToString() + "," +
                        lcproxyuserid + "," + "*****" + "," + lcUploadFileName);

            String lcRetVal = string.Empty;
            string lcFileComputedHash = string.Empty;
            // The same fixed UploadId goes into both the signed JSON and the UploadId form field;
            // changing one without the other makes the signature describe a different body.
            string lcUploadId = "18";
            string lcSignature = string.Empty;
            string lcUPSHA256Body = string.Empty;
            string lcUPEncryptBody = string.Empty;
            string lcAcknowledgementId = string.Empty;
            string lcResponse = string.Empty;
            byte[] ldbuffer = null;
            Int64 lnBatchNumber = 0;

            try
            {
                ServicePointManager.Expect100Continue = true;
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Ssl3 | SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                // validate the CDSL server certificate
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(ValidateServerCertificate);

                // Open file for reading
                WriteMessageLog("Reading File : " + lcFileName);
                // The file is read into memory once, and the same bytes feed both the hash header
                // and the File part, so the two always describe the same content.
                ldbuffer = System.IO.File.ReadAllBytes(lcFileName);
                lcFileComputedHash = SHA256EncodeFile(ldbuffer);

                // What gets signed is this fixed JSON with an empty Signature, not the multipart
                // body, so AuthSign is the same for every upload that uses the same key.
                lcSignature = "{\"UploadId\":\"" + lcUploadId + "\",\"Signature\":\"\"}";
                lcUPSHA256Body = UploadSHA256Encode(lcSignature);
                lcUPEncryptBody = UploadEncryptString(lcUPSHA256Body, lccdslcfapireqkey);

                HttpClientHandler httpClientHandler = new HttpClientHandler();
                // The default handler is kept unless a proxy address is set, in which case a
                // WebProxy at that address and port (0 when the port was blank) replaces it.
                if (lcproxyipaddress != "")
                {
                    WriteMessageLog("Accessing Proxy... ");
                    // In the initializer Credentials is assigned after UseDefaultCredentials, so
                    // the configured user and password are the credentials the proxy ends up with.
                    var proxy = new WebProxy(lcproxyipaddress, lnproxyport)
                    {
                        UseDefaultCredentials = true,
                        Credentials = new NetworkCredential(lcproxyuserid, lcproxypassword)
                    };
                    WriteMessageLog("Proxy Setting 1... ");
                    httpClientHandler = new HttpClientHandler { Proxy = proxy, UseProxy = true, PreAuthenticate = true, UseDefaultCredentials = false };
                    WriteMessageLog("Proxy Setting 2... ");

                }
                using (HttpClient client = new HttpClient(httpClientHandler))
                {
                    using (var content = new MultipartFormDataContent())
                    {
                        // These headers belong to this client only; the client and the content are
                        // disposed when the using blocks end.
                        client.DefaultRequestHeaders.Add("Content", @"multipart/form-data");
                        client.DefaultRequestHeaders.Add("AuthToken", lcToken.Trim());
                        client.DefaultRequestHeaders.Add("AuthSign", lcUPEncryptBody);

                        client.DefaultRequestHeaders.Add("FileComputeHash", lcFileComputedHash);

                        content.Add(new StringContent(lcUploadId), "UploadId");

                        // The part is named File and carries the bare file name from
                        // UploadCommonFile, not the local path.
                        content.Add(new ByteArrayContent(ldbuffer), "File", lcUploadFileName);

                        content.Add(new StringContent(""), "Signature");
                        //Call CDSL Upload File API
                        WriteMessageLog("Calling Upload File API... ");
                        // .Result blocks until the reply arrives. The HTTP status code is not
                        // examined, so the body is parsed either way, and a failure reply is
                        // recognised by UpStatusDetails finding no AcknowledgmentID.
                        HttpResponseMessage response = client.PostAsync(lccdslcfapiUploadurl, content).Result;
                        WriteMessageLog("Upload File API called ... Body Text : " + lcSignature);

                        HttpContent responseContent = response.Content;

                        WriteMessageLog("Upload File API called ... Content Received");
                        lcResponse = responseContent.ReadAsStringAsync().Result;
                        WriteMessageLog("Upload File API called ... Response Received");
                        // UpStatusDetails returns the id, or an ERROR string carrying the raw
                        // reply; the ERROR string is returned without touching the database.
                        lcAcknowledgementId = UpStatusDetails(lcResponse);
                        WriteMessageLog("API Response ... " + lcAcknowledgementId);
                        if (lcAcknowledgementId.StartsWith("ERROR"))
                        {
                            lcRetVal = lcAcknowledgementId;
                            return lcRetVal;
                        }


                    }
                }

                WriteMessageLog("Received Acknowledgment ID : " + lcAcknowledgementId + " File Name : " + lcFileName);
                // Takes the text between the second dot and the second-to-last dot, counting over
                // the whole string passed in. For A.B.123.X.Y the second dot is at 3 and the
                // second-to-last at 7, so the start is 4 and the length is 7-2-3+1 = 3, giving
                // 123. A name without such a numeric segment makes Substring or Convert.ToInt64
                // throw into the general catch.
                lnBatchNumber = Convert.ToInt64(lcFileName.Substring(lcFileName.IndexOf(".", lcFileName.IndexOf(".") + 1) + 1, lcFileName.LastIndexOf(".", lcFileName.LastIndexOf(".") - 1) - 2 - lcFileName.IndexOf(".", lcFileName.IndexOf(".") + 1) + 1));
                WriteMessageLog("Batch Number : " + lnBatchNumber.ToString());
                // Saves the acknowledgement, token, file name and batch number under the fixed
                // file code COFE; the ocresult out parameter, up to 500 characters, is what this
                // method returns.
                DbCommand updateCommand = OraConnection.GetStoredProcCommand("dpcdsl.pk_cdslapiupload.sp_saveuploadstatus");
                OraConnection.AddOutParameter(updateCommand, "ocresult", DbType.AnsiString, 500);
                OraConnection.AddInParameter(updateCommand, "infirmnumber", DbType.Int64, lnFirmNumber);
                OraConnection.AddInParameter(updateCommand, "icfilecode", DbType.String, "COFE");
                OraConnection.AddInParameter(updateCommand, "inbatchnumber", DbType.String, lnBatchNumber);
                OraConnection.AddInParameter(updateCommand, "icfilename", DbType.String, lcFileName);
                OraConnection.AddInParameter(updateCommand, "ictokennumber ", DbType.String, lcToken);
                OraConnection.AddInParameter(updateCommand, "icacknowledgementid", DbType.String, lcAcknowledgementId);
                OraConnection.ExecuteReader(updateCommand);

                lcRetVal = OraConnection.GetParameterValue(updateCommand, "ocresult");

                return lcRetVal;
            }

            catch (WebException we)
            {
                // lcResponse is still empty here if the failure happened before the reply was
                // read.
                lcRetVal = "ERROR" + "Response from Server : " + lcResponse + Environment.NewLine + "Message : " + we.Message.ToString() + Environment.NewLine + "Trace : " + we.StackTrace.ToString();
                WriteMessageLog("Web Exception : " + lcRetVal);
            }
            catch (Exception lo)
            {
                lcRetVal = "ERROR" + "Exception Message : " + lo.Message.ToString() + Environment.NewLine + "Exception Trace : " + lo.StackTrace.ToString();
                WriteMessageLog(lcRetVal);
            }

            return lcRetVal;
        }

        //Check Outfile, Upload Fail/Success, Download Response Status and extract file in designated folder
        public String CheckUploadStatus(string lcFileName, string lccdslcfapireqkey, string lcToken, string lccdslcfapiStatusurl,
            string lccdslcfapirefurl, string lccdslcfapiresurl, string lcUploadFileName, Int64 lnDpId, int lnFirmNumber, string lcAcknowledgementId, string lcUploadDate)
        {

            // Runs after an upload, using the same token, acknowledgement id and sent file name.
            // It returns ocresult~extracted file name, or an ERROR string, or an empty string when
            // the acknowledgement passed in already starts with ERROR. lnDpId appears only in the
            // log.
            WriteMessageLog("Check Upload Status Parmeter : " + Environment.NewLine + lcFileName + "," + "*****" + "," + lcToken + "," + lccdslcfapiStatusurl +
                "," + lccdslcfapiStatusurl + "," + lccdslcfapirefurl + "," + lccdslcfapiresurl + "," + lcUploadFileName + "," + lnDpId.ToString() + "," + lnFirmNumber.ToString() +
                "," + lcAcknowledgementId + "," + lcUploadDate);

            string lcRetVal = string.Empty;
            string lcUploadId = "18";
            string lcDownSHA256Body = string.Empty;
            string lcDownEncryptBody = string.Empty;
            string lcUploadReq;
            string lcDownReq;
            string lcUploadSignature;
            // Response zips are written to and extracted into the download folder under the
            // application base directory; that folder must exist before File.WriteAllBytes below,
            // which runs before ExtractFileToDirectory creates it.
            string lcServer = AppDomain.CurrentDomain.BaseDirectory + "download";

            string lcResponseFile = string.Empty;
            HttpWebRequest request;
            string lcUploadFileStatus = string.Empty;
            string lcResponseExtractFileName = string.Empty;
            Byte[] ldbuffer = null;
            Byte[] lcbuffer = null;
            Int64 lnBatchNumber = 0;
            try
            {
                ServicePointManager.Expect100Continue = true;
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Ssl3 | SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                // validate the CDSL server certificate
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(ValidateServerCertificate);

                if (!lcAcknowledgementId.StartsWith("ERROR"))
                {
                    lcUploadFileStatus = string.Empty;
                    // Repeats the status call until the reply text contains Closed anywhere, or
                    // until the counter reaches 99999999. Each attempt builds and signs a new
                    // request because an HttpWebRequest can be sent only once. A failed attempt is
                    // logged and the next one starts at once.
                    for (int counter = 0; counter < 99999999; counter++)
                    {
                        // The signed body is {"AcknowledgmentID":"<id>","Signature":""}, so the id
                        // must contain no quotes for the JSON to stay valid.
                        lcUploadReq = "{\"AcknowledgmentID\":" + "\"" + lcAcknowledgementId + "\",\"Signature\":" + "\"\"}";
                        ldbuffer = System.Text.Encoding.UTF8.GetBytes(lcUploadReq);
                        String UplodStatusSha256HashedData = UploadStatusSHA256Encode(lcUploadReq);
                        lcUploadSignature = UploadStatusEncryptString(UplodStatusSha256HashedData, lccdslcfapireqkey);

                        request = (HttpWebRequest)WebRequest.Create(lccdslcfapiStatusurl);
                        request.Proxy = null;
                        request.ContentType = "application/json";
                        // The status call is the only request here that sets a Referer, taken from
                        // the ref URL setting.
                        request.Referer = lccdslcfapirefurl;
                        request.Headers.Add("AuthToken", lcToken);
                        request.Headers.Add("AuthSign", lcUploadSignature);
                        WriteMessageLog("AuthSign :" + lcUploadSignature);
                        WriteMessageLog("Body :" + lcUploadReq);
                        WriteMessageLog("Sha256Data :" + UplodStatusSha256HashedData);
                        request.Method = "POST";
                        WriteMessageLog("Calling Upload Status Response ....");
                        System.IO.Stream reqstream = request.GetRequestStream();
                        reqstream.Write(ldbuffer, 0, ldbuffer.Length);
                        reqstream.Close();
                        request.KeepAlive = true;
                        try
                        {                            
                            using (HttpWebResponse loStatusResponse = (HttpWebResponse)request.GetResponse())
                            {
                                lcUploadFileStatus = new StreamReader(loStatusResponse.GetResponseStream(), System.Text.Encoding.UTF8).ReadToEnd().ToString();
                            }
                            WriteMessageLog("Called Upload Status Response ...." + lcUploadFileStatus);
                            if (lcUploadFileStatus.Contains("Closed"))
                            {
                                break;
                            }
                        }
                        catch(Exception ex)
                        {
                            WriteMessageLog("Status Exception Message : " + ex.Message.ToString() + Environment.NewLine + "Status Exception Trace : " + ex.StackTrace.ToString());
                            
                        }
                    }
                    // If the loop ends without Closed, the last status text, possibly empty, is
                    // still saved, and the response download is attempted anyway.
                    WriteMessageLog("File Upload Status : " + lcUploadFileStatus);


                    // The download request names the file as it was sent in the upload, so
                    // lcUploadFileName must match that earlier multipart file name.
                    lcDownReq = "{\"UploadID\":" + "\"" + lcUploadId + "\",\"UploadFileName\":" + "\"" + lcUploadFileName + "\",\"Signature\":" + "\"\"}";
                    lcbuffer = System.Text.Encoding.UTF8.GetBytes(lcDownReq);
                    lcDownSHA256Body = DownResSHA256Encode(lcDownReq);
                    lcDownEncryptBody = DownResEncryptString(lcDownSHA256Body, lccdslcfapireqkey);

                    // One download call with no retry; any failure here skips the database save
                    // and returns an ERROR string from the catch.
                    HttpWebRequest requestDown = (HttpWebRequest)WebRequest.Create(lccdslcfapiresurl);
                    requestDown.Proxy = null;
                    requestDown.ContentType = "application/json";
                    requestDown.Headers.Add("AuthToken", lcToken);
                    requestDown.Headers.Add("AuthSign", lcDownEncryptBody);
                    WriteMessageLog("Calling Upload Request Download Response ....");
                    requestDown.Method = "POST";
                    System.IO.Stream reqstreamDown = requestDown.GetRequestStream();
                    reqstreamDown.Write(lcbuffer, 0, lcbuffer.Length);
                    reqstreamDown.Close();
                    requestDown.KeepAlive = true;
                    using (HttpWebResponse responseDown = (HttpWebResponse)requestDown.GetResponse())
                    {
                        WriteMessageLog("Called Upload Request Download Response ....");
                        lcResponseFile = new StreamReader(responseDown.GetResponseStream(), System.Text.Encoding.UTF8).ReadToEnd().ToString();
                    }
                    WriteMessageLog("File Upload Success/Failuer Resonse : " + lcResponseFile);
                    // Base64 text contains no commas, colons, quotes or braces, so
                    // ResponseFileBuffer comes through the split-based parser intact.
                    DataTable resultset = JsonStringToDataTable(lcResponseFile);
                    // Rows[0] throws on an empty table, and Convert.FromBase64String throws on
                    // malformed text; both end in the catch.
                    Byte[] bytes = Convert.FromBase64String(resultset.Rows[0]["ResponseFileBuffer"].ToString());

                    // DataTable column lookup falls back to a case-insensitive match, so
                    // ResponseFileNAme finds a column named ResponseFileName.
                    lcResponseExtractFileName = lcServer + "\\" + resultset.Rows[0]["ResponseFileNAme"].ToString();
                    System.IO.File.WriteAllBytes(lcResponseExtractFileName, bytes);
                    // ExtractFileToDirectory returns the name of the last entry extracted or an
                    // ERROR~ string, and either one is saved and returned.
                    lcResponseFile = ExtractFileToDirectory(lcResponseExtractFileName, lcServer);
                    lcRetVal = lcResponseFile;
                    WriteMessageLog("Response DPM6 Received and Extracted : " + lcRetVal);

                    // Same second-dot to second-to-last-dot extraction as in UploadFile; here the
                    // value is passed to the procedure as Int64.
                    lnBatchNumber = Convert.ToInt64(lcFileName.Substring(lcFileName.IndexOf(".", lcFileName.IndexOf(".") + 1) + 1, lcFileName.LastIndexOf(".", lcFileName.LastIndexOf(".") - 1) - 2 - lcFileName.IndexOf(".", lcFileName.IndexOf(".") + 1) + 1));
                    DbCommand upresponseCommand = OraConnection.GetStoredProcCommand("dpcdsl.pk_cdslapiupload.sp_saveuploadresponse");
                    OraConnection.AddOutParameter(upresponseCommand, "ocresult", DbType.AnsiString, 500);
                    OraConnection.AddInParameter(upresponseCommand, "infirmnumber", DbType.Int64, lnFirmNumber);
                    OraConnection.AddInParameter(upresponseCommand, "icuploaddate", DbType.String, lcUploadDate);
                    OraConnection.AddInParameter(upresponseCommand, "icfilecode", DbType.String, "COFE");
                    OraConnection.AddInParameter(upresponseCommand, "inbatchnumber", DbType.Int64, lnBatchNumber);
                    OraConnection.AddInParameter(upresponseCommand, "icfilename", DbType.String, lcFileName);
                    OraConnection.AddInParameter(upresponseCommand, "ictokennumber ", DbType.String, lcToken);
                    OraConnection.AddInParameter(upresponseCommand, "icacknowledgementid", DbType.String, lcAcknowledgementId);
                    // The status reply text is saved both as the file status and as the response.
                    OraConnection.AddInParameter(upresponseCommand, "icfilestatus", DbType.String, lcUploadFileStatus);
                    OraConnection.AddInParameter(upresponseCommand, "icresponse", DbType.String, lcUploadFileStatus);
                    OraConnection.AddInParameter(upresponseCommand, "icresponsefile", DbType.String, lcResponseFile);
                    // A cursor output is registered alongside ocresult; only ocresult is read
                    // afterwards.
                    DALDatabase.AddCursor(upresponseCommand, "cur_out_response");

                    OraConnection.ExecuteReader(upresponseCommand);
                    lcRetVal = OraConnection.GetParameterValue(upresponseCommand, "ocresult");
                    // The tilde joins the procedure result and the extracted name, e.g. OK~X.txt.
                    lcRetVal = lcRetVal + "~" + lcResponseFile;
                }
            }
            catch (Exception lo)
            {
                lcRetVal = "ERROR" + "Exception Message : " + lo.Message.ToString() + Environment.NewLine + "Exception Trace : " + lo.StackTrace.ToString();
                WriteMessageLog(lcRetVal);
            }
            return lcRetVal;
        }

        //Accept the CDSL server certificate only when the platform finds no policy errors
        private bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            // Set through ServicePointManager before each call, so it applies to every
            // HttpWebRequest made in the process from then on.
            return sslPolicyErrors == SslPolicyErrors.None;
        }

        // Convert JSON string to Datatable
        public DataTable JsonStringToDataTable(string jsonString)
        {

            // Parses flat JSON by text splitting rather than with a JSON parser. Square brackets
            // are removed, objects are split on },{ and fields on commas, so values containing
            // commas, brackets or braces are cut apart. All values become strings with their
            // quotes removed.
            DataTable dt = new DataTable();
            // An empty string still yields one empty piece, which has no colon, fails the column
            // parse and throws; a null string throws on Replace.
            string[] jsonStringArray = Regex.Split(jsonString.Replace("[", "").Replace("]", ""), "},{");
            List<string> ColumnsName = new List<string>();
            foreach (string jSA in jsonStringArray)
            {
                string[] jsonStringData = Regex.Split(jSA.Replace("{", "").Replace("}", ""), ",");
                foreach (string ColumnsNameData in jsonStringData)
                {
                    try
                    {
                        int idx = ColumnsNameData.IndexOf(":");
                        // Substring(0, idx - 1) drops the character just before the colon,
                        // normally the closing quote, and the remaining quotes are then stripped,
                        // so "success":true gives success. A piece without a colon gives idx -1,
                        // the Substring throws, and the whole parse fails with Error Parsing
                        // Column Name.
                        string ColumnsNameString = ColumnsNameData.Substring(0, idx - 1).Replace("\"", "");
                        if (!ColumnsName.Contains(ColumnsNameString))
                        {
                            ColumnsName.Add(ColumnsNameString);
                        }
                    }
                    catch (Exception)
                    {
                        throw new Exception(string.Format("Error Parsing Column Name : {0}", ColumnsNameData));
                    }
                }
                // The break stops after the first object, so keys that appear only in later
                // objects get no column.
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
                        int idx = rowData.IndexOf(":");
                        string RowColumns = rowData.Substring(0, idx - 1).Replace("\"", "");
                        // Everything after the first colon is the value, so a value with its own
                        // colon keeps it, e.g. "t":"10:30" gives 10:30.
                        string RowDataString = rowData.Substring(idx + 1).Replace("\"", "");
                        nr[RowColumns.Trim()] = RowDataString;
                    }
                    catch (Exception)
                    {
                        // A field whose key has no column, or that has no colon, is skipped,
                        // leaving that cell DBNull; each object still adds one row.
                        continue;
                    }
                }
                dt.Rows.Add(nr);
            }
            return dt;

        }

        // Check JSON for APIDetails returned from CDSL

        public string UpStatusDetails(string lcUpStatus)
        {
            // Accepts a reply that parses to a row with AcknowledgmentID and success columns and a
            // non-empty success, and returns the id; otherwise returns an ERROR string with the
            // raw reply attached. Exceptions from the converter are not caught here, so
            // UploadFile's catch handles them.
            string lcRetVal = string.Empty;
            DataTable dt = UPStatusJsonStringToDataTable(lcUpStatus);
            if (dt != null && dt.Rows.Count > 0 && dt.Columns.Contains("AcknowledgmentID") && dt.Columns.Contains("success"))
            {
                if (Convert.ToString(dt.Rows[0]["success"]) != "")
                {
                    lcRetVal = Convert.ToString(dt.Rows[0]["AcknowledgmentID"]);
                }

                if (String.IsNullOrWhiteSpace(lcRetVal))
                {
                    lcRetVal = "ERROR" + "Issue in Upload Status Please check. Data Table has a Response reord" + Environment.NewLine + "Response " + lcUpStatus;
                }
            }
            else
            {
                lcRetVal = "ERROR" + "Issue in Upload Status Please check. Data Table does not contain a Response reord" + Environment.NewLine + "Response " + lcUpStatus;
            }
            return lcRetVal;
        }

        // Convert JSON string to Datatable
        public DataTable UPStatusJsonStringToDataTable(string UPStatusjsonString)
        {

            // Same split-based conversion as JsonStringToDataTable, step for step; a change to the
            // parsing rules has to be made in both for login and upload replies to be read alike.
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
                    catch (Exception)
                    {
                        throw new Exception(string.Format("Error Parsing Column Name : {0}", ColumnsNameData));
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
                        int idx = rowData.IndexOf(":");
                        string RowColumns = rowData.Substring(0, idx - 1).Replace("\"", "");
                        string RowDataString = rowData.Substring(idx + 1).Replace("\"", "");
                        nr[RowColumns.Trim()] = RowDataString;
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                }
                dt.Rows.Add(nr);
            }
            return dt;

        }

        //Extract Zip file to designated folder
        public string ExtractFileToDirectory(string zipFileName, string outputDirectory)
        {
            // Opens the zip with Ionic.Zip, creates the output folder if needed and overwrites
            // existing files. It returns the FileName of the last entry, which can include a
            // folder path inside the archive, or an empty string for an empty archive. Errors
            // return ERROR followed by the message and trace joined by ~.
            string lcRetVal = string.Empty;
            try
            {
                using (ZipFile zip = ZipFile.Read(zipFileName))
                {
                    System.IO.Directory.CreateDirectory(outputDirectory);
                    foreach (ZipEntry entry in zip)
                    {
                        entry.Extract(outputDirectory, ExtractExistingFileAction.OverwriteSilently);
                        lcRetVal = entry.FileName;
                    }
                }
            }
            catch (Exception lo)
            {
                lcRetVal = "ERROR" + lo.Message.ToString() + "~" + lo.StackTrace.ToString();
            }
            return lcRetVal;
        }

        private static void WriteMessageLog(string lcMessage)
        {
            // hh gives a 12-hour clock with no AM or PM marker; the date part uses day/month/year
            // order.
            string lcStr = "Date : " + Convert.ToDateTime(DateTime.Today.ToString()).ToString("dd/MM/yyyy") +
            " Time : " + Convert.ToDateTime(DateTime.Now.ToString()).ToString("hh:mm:ss") +
            " Message : " + lcMessage;
            // Appends to one file per day under Log\Err, named MessageLog_ followed by the day,
            // month and year digits.
            String lcLogDirectory = AppDomain.CurrentDomain.BaseDirectory +
                       @"\Log\Err\MessageLog_" + Convert.ToDateTime(DateTime.Today.ToString()).ToString("ddMMyyyy") + ".log";
            // FileShare.ReadWrite lets other writers keep the file open; the folder has to exist,
            // and any failure here is not caught but passes to the calling method.
            using (StreamWriter w = new StreamWriter(File.Open(lcLogDirectory, FileMode.Append, FileAccess.Write, FileShare.ReadWrite)))
            {
                w.WriteLine(lcStr);
                w.Close();
            }
        }


        /// <summary>
        /// Runs the same sp_saveuploadresponse call that CheckUploadStatus builds inline, saving
        /// the status reply as both file status and response, and returns ocresult; it has no try
        /// block, so database errors propagate.
        /// </summary>
        private string UpdateUploadStatus(int lnFirmNumber, string lcUploadDate, long lnBatchNumber, string lcFileName, string lcToken, string lcAcknowledgementId, string lcUpStatusResponse, string lcResponseFile)
        {
            string lcRetVal = string.Empty;
            DbCommand upresponseCommand = OraConnection.GetStoredProcCommand("dpcdsl.pk_cdslapiupload.sp_saveuploadresponse");
            OraConnection.AddOutParameter(upresponseCommand, "ocresult", DbType.AnsiString, 500);
            OraConnection.AddInParameter(upresponseCommand, "infirmnumber", DbType.Int64, lnFirmNumber);
            OraConnection.AddInParameter(upresponseCommand, "icuploaddate", DbType.String, lcUploadDate);
            OraConnection.AddInParameter(upresponseCommand, "icfilecode", DbType.String, "COFE");
            OraConnection.AddInParameter(upresponseCommand, "inbatchnumber", DbType.Int64, lnBatchNumber);
            OraConnection.AddInParameter(upresponseCommand, "icfilename", DbType.String, lcFileName);
            OraConnection.AddInParameter(upresponseCommand, "ictokennumber ", DbType.String, lcToken);
            OraConnection.AddInParameter(upresponseCommand, "icacknowledgementid", DbType.String, lcAcknowledgementId);
            OraConnection.AddInParameter(upresponseCommand, "icfilestatus", DbType.String, lcUpStatusResponse);
            OraConnection.AddInParameter(upresponseCommand, "icresponse", DbType.String, lcUpStatusResponse);
            OraConnection.AddInParameter(upresponseCommand, "icresponsefile", DbType.String, lcResponseFile);
            DALDatabase.AddCursor(upresponseCommand, "cur_out_response");
            OraConnection.ExecuteReader(upresponseCommand);
            lcRetVal = OraConnection.GetParameterValue(upresponseCommand, "ocresult");
            return lcRetVal;
        }

        /// <summary>
        /// AES through RijndaelManaged with its default 128-bit block, CBC mode and PKCS7 padding.
        /// The key is the UTF-8 bytes of lckey, which must be 16, 24 or 32 bytes or setting Key
        /// throws. The IV is a newly created 16-byte array, so the same text and key always give
        /// the same Base64 output.
        /// </summary>
        public string PassEncryptString(string lcauthPassword1, string lckey)
        {
            RijndaelManaged myRijndael = new RijndaelManaged();
            myRijndael.Mode = CipherMode.CBC;
            myRijndael.Padding = PaddingMode.PKCS7;

            Byte[] keyArray = Encoding.UTF8.GetBytes(lckey);
            myRijndael.Key = keyArray;
            Byte[] ivArray = new byte[16];
            myRijndael.IV = ivArray;

            Byte[] encrypted;
            ICryptoTransform encryptor = myRijndael.CreateEncryptor(myRijndael.Key, myRijndael.IV);
            using (MemoryStream msEncrypt = new MemoryStream())
            {
                using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                {
                    using (StreamWriter swEncrypt = new StreamWriter(csEncrypt))
                    {
                        swEncrypt.Write(lcauthPassword1);
                    }
                    // ToArray comes after the writer's using block on purpose: disposing the
                    // writer flushes and closes the CryptoStream, which writes the final padded
                    // block; reading earlier would miss it.
                    encrypted = msEncrypt.ToArray();
                }
            }
            return Convert.ToBase64String(encrypted);
        }
        /// <summary>
        /// Same AES steps as PassEncryptString, applied to the hex digest from AuthSHA256Encode to
        /// form the login AuthSign.
        /// </summary>
        public string AuthEncryptString(string Sha256HashedData, string lckey)
        {
            RijndaelManaged myRijndael = new RijndaelManaged();
            myRijndael.Mode = CipherMode.CBC;
            myRijndael.Padding = PaddingMode.PKCS7;

            Byte[] keyArray = Encoding.UTF8.GetBytes(lckey);
            myRijndael.Key = keyArray;
            Byte[] ivArray = new byte[16];
            myRijndael.IV = ivArray;

            Byte[] encrypted;
            ICryptoTransform encryptor = myRijndael.CreateEncryptor(myRijndael.Key, myRijndael.IV);
            using (MemoryStream msEncrypt = new MemoryStream())
            {
                using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                {
                    using (StreamWriter swEncrypt = new StreamWriter(csEncrypt))
                    {
                        swEncrypt.Write(Sha256HashedData);
                    }
                    encrypted = msEncrypt.ToArray();
                }
            }
            return Convert.ToBase64String(encrypted);
        }




        /// <summary>
        /// Hashes the Encoding.Default bytes of the text and writes each of the 32 hash bytes as
        /// two uppercase hex digits, e.g. byte 10 becomes 0A, giving a 64-character string.
        /// </summary>
        public string AuthSHA256Encode(string lcbody)
        {
            SHA256 sHA256 = SHA256.Create();

            Byte[] bytes = Encoding.Default.GetBytes(lcbody);
            Byte[] hash = sHA256.ComputeHash(bytes);
            var result = new StringBuilder();
            for (int i = 0; i <= hash.Length - 1; i++)
            {
                result.Append(hash[i].ToString("X2"));
            }
            return result.ToString();
        }

        /// <summary>
        /// Same AES steps, except that the key bytes come from Encoding.Default rather than UTF-8;
        /// for an ASCII key both give the same bytes and the same output.
        /// </summary>
        public string UploadEncryptString(string uplodSha256HashedData, string lckey)
        {
            RijndaelManaged myRijndael = new RijndaelManaged();
            myRijndael.Mode = CipherMode.CBC;
            myRijndael.Padding = PaddingMode.PKCS7;

            Byte[] keyArray = Encoding.Default.GetBytes(lckey);
            myRijndael.Key = keyArray;
            Byte[] ivArray = new byte[16];
            myRijndael.IV = ivArray;

            Byte[] encrypted;
            ICryptoTransform encryptor = myRijndael.CreateEncryptor(myRijndael.Key, myRijndael.IV);
            using (MemoryStream msEncrypt = new MemoryStream())
            {
                using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                {
                    using (StreamWriter swEncrypt = new StreamWriter(csEncrypt))
                    {
                        swEncrypt.Write(uplodSha256HashedData);
                    }
                    encrypted = msEncrypt.ToArray();
                }
            }
            return Convert.ToBase64String(encrypted);
        }

        /// <summary>
        /// Same uppercase hex SHA-256 as AuthSHA256Encode, applied to the fixed upload signature
        /// JSON.
        /// </summary>
        public string UploadSHA256Encode(string lcUPbody)
        {
            SHA256 sHA256 = SHA256.Create();

            Byte[] bytes = Encoding.Default.GetBytes(lcUPbody);
            Byte[] hash = sHA256.ComputeHash(bytes);
            var result = new StringBuilder();
            for (int i = 0; i <= hash.Length - 1; i++)
            {
                result.Append(hash[i].ToString("X2"));
            }
            return result.ToString();
        }
        /// <summary>
        /// Hashes the raw file bytes with no text-encoding step, giving the 64 uppercase hex
        /// characters sent in the FileComputeHash header.
        /// </summary>
        public string SHA256EncodeFile(byte[] buffer)
        {
            SHA256 sHA256 = SHA256.Create();

            Byte[] hash = sHA256.ComputeHash(buffer);
            var result = new StringBuilder();
            for (int i = 0; i <= hash.Length - 1; i++)
            {
                result.Append(hash[i].ToString("X2"));
            }
            return result.ToString();
        }

        /// <summary>
        /// Same hex SHA-256 routine, applied to each status request body inside the polling loop.
        /// </summary>
        public string UploadStatusSHA256Encode(string lcUPStatusbody)
        {
            SHA256 sHA256 = SHA256.Create();

            Byte[] bytes = Encoding.Default.GetBytes(lcUPStatusbody);
            Byte[] hash = sHA256.ComputeHash(bytes);
            var result = new StringBuilder();
            for (int i = 0; i <= hash.Length - 1; i++)
            {
                result.Append(hash[i].ToString("X2"));
            }
            return result.ToString();
        }

        /// <summary>
        /// Same AES routine with a UTF-8 key, encrypting the status digest into that request's
        /// AuthSign.
        /// </summary>
        public string UploadStatusEncryptString(string UplodStatusSha256HashedData, string lckey)
        {
            RijndaelManaged myRijndael = new RijndaelManaged();
            myRijndael.Mode = CipherMode.CBC;
            myRijndael.Padding = PaddingMode.PKCS7;

            Byte[] keyArray = Encoding.UTF8.GetBytes(lckey);
            myRijndael.Key = keyArray;
            Byte[] ivArray = new byte[16];
            myRijndael.IV = ivArray;

            Byte[] encrypted;
            ICryptoTransform encryptor = myRijndael.CreateEncryptor(myRijndael.Key, myRijndael.IV);
            using (MemoryStream msEncrypt = new MemoryStream())
            {
                using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                {
                    using (StreamWriter swEncrypt = new StreamWriter(csEncrypt))
                    {
                        swEncrypt.Write(UplodStatusSha256HashedData);
                    }
                    encrypted = msEncrypt.ToArray();
                }
            }
            return Convert.ToBase64String(encrypted);
        }


        /// <summary>
        /// Same hex SHA-256 routine, applied to the response-download request body.
        /// </summary>
        public string DownResSHA256Encode(string lcDownResponsebody)
        {
            SHA256 sHA256 = SHA256.Create();

            Byte[] bytes = Encoding.Default.GetBytes(lcDownResponsebody);
            Byte[] hash = sHA256.ComputeHash(bytes);
            var result = new StringBuilder();
            for (int i = 0; i <= hash.Length - 1; i++)
            {
                result.Append(hash[i].ToString("X2"));
            }
            return result.ToString();
        }

        /// <summary>
        /// Same AES routine with a UTF-8 key, encrypting the download digest into the AuthSign of
        /// the response-download request.
        /// </summary>
        public string DownResEncryptString(string DownResSha256HashedData, string lckey)
        {
            RijndaelManaged myRijndael = new RijndaelManaged();
            myRijndael.Mode = CipherMode.CBC;
            myRijndael.Padding = PaddingMode.PKCS7;

            Byte[] keyArray = Encoding.UTF8.GetBytes(lckey);
            myRijndael.Key = keyArray;
            Byte[] ivArray = new byte[16];
            myRijndael.IV = ivArray;

            Byte[] encrypted;
            ICryptoTransform encryptor = myRijndael.CreateEncryptor(myRijndael.Key, myRijndael.IV);
            using (MemoryStream msEncrypt = new MemoryStream())
            {
                using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                {
                    using (StreamWriter swEncrypt = new StreamWriter(csEncrypt))
                    {
                        swEncrypt.Write(DownResSha256HashedData);
                    }
                    encrypted = msEncrypt.ToArray();
                }
            }
            return Convert.ToBase64String(encrypted);
        }
    }
}
