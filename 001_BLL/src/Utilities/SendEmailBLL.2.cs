/*
 * Loads the data for a report-mailing screen and mails report files as zip attachments, either one
 * archive per client or one per branch and one per family. GetSendMailDetails reads five result
 * sets in a fixed order and returns them serialized. SendMail asks the data layer to produce the
 * report files, then reads a comma-separated sent-log to group file names into archives with
 * ZipFiles or ZipFilesBr. Each archive path is stored in a dictionary field keyed by client,
 * branch or family, and SendEmail mails it to the address matched on that key. Every send attempt
 * appends to a daily Emailstatus log; SendMail deletes that log before sending and hands it to the
 * data layer afterwards.
 */
using BLL.Authentication;
using DAL;
using static DAL.DALBase;
using DAL.Utilities;
using Ionic.Zip;
using BelmeRa.Model;
using BelmeRa.Model.Admin;
using BelmeRa.Model.Helpers;
using BelmeRa.Model.Utilities;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Xml.Linq;

namespace BLL.Utilities
{
    /// <summary>
    /// Keeps per-call state in fields: SendMail replaces the zip dictionaries and _EmailBody on
    /// each call, and the private helpers read them. An instance therefore serves one SendMail run
    /// at a time.
    /// </summary>
    public sealed class SendEmailBLL
    {
        /// <summary>
        /// Client id to archive path, filled by ZipFiles for the client path of SendMail. It stays
        /// null until SendMail assigns it, and ZipFiles calls Add on it.
        /// </summary>
        Dictionary<string, string> ZipFileDetails = null;
        /// <summary>
        /// Branch code to archive path, filled by ZipFilesBr. It must be created before ZipFilesBr
        /// runs, because that method calls Add without a null check.
        /// </summary>
        Dictionary<string, string> ZipFileBrDetails = null;
        /// <summary>
        /// Family key to archive path. Each key is the branch padded to ten characters followed by
        /// the family code, as ZipFilesBr builds it.
        /// </summary>
        Dictionary<string, string> ZipFileFmDetails = null;
        /// <summary>
        /// Subject of every message SendEmail sends. Nothing in this class changes it.
        /// </summary>
        string _EmailSubject = "Reports";
        /// <summary>
        /// Set from CNOTES1 just before the send loops, so SendEmail must only run after SendMail
        /// has assigned it.
        /// </summary>
        string _EmailBody = string.Empty;
        /// <summary>
        /// The user passed to every DAL and BLL object this class creates, and whose LoginName goes
        /// into the error log.
        /// </summary>
        BelmeRa.Model.Authentication.UserSC CurrUserObj { get; set; }

        public SendEmailBLL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Returns the screen data for one firm and end date. lcOption is passed to the DAL and
        /// also picks which client columns FillSendEmailClientSC reads.
        /// </summary>
        public ServiceResponse GetSendMailDetails(int vFirmNumber, string vEndDate,string lcOption)
        {
            ServiceResponse response = null;
            ListContainer list = new ListContainer();
            SendMailDAL varSendMailDAL = new SendMailDAL(CurrUserObj);
            SendMailSC SRUserSC = null;
            EmailStatSC EmailStat = null;
            int xPfirm = vFirmNumber;
            List<SendEmailClientSC> mySendEmailClientSC = null;
            List<SendMailRptTypeSC> mySendMailRptTypeSC = null;
            List<BranchSelectionSC> myBranchSelectionSC = null;
            // The DAL runs the query and hands back a single reader holding five result sets. They
            // are read in this order: notes, statistics, clients, report types, branches. Each
            // Fill method consumes one set, and NextResult moves on to the next, so the Fill calls
            // must keep this order to match the query.
            varSendMailDAL.GetSendEmailDetails(vFirmNumber, vEndDate, lcOption, reader =>
            {
                SRUserSC = FillEmailNotesSC(reader);
                reader.NextResult();
                EmailStat = FillEmailStatSC(reader);
                reader.NextResult();
                mySendEmailClientSC = FillSendEmailClientSC(reader, lcOption);
                reader.NextResult();
                mySendMailRptTypeSC = FillSendMailRptTypeSC(reader);
                reader.NextResult();
                myBranchSelectionSC = FillBranchSelection(reader);
                reader.NextResult();
            });
            // The position of each object in the container is the index the caller reads it back
            // by. Any of them may be null when its result set had no rows.
            list.AddCollection(new object[] { SRUserSC, EmailStat, mySendEmailClientSC, mySendMailRptTypeSC, myBranchSelectionSC });
            response = BLLCompressor.Serialize(ref list);
            return response;
        }
        /// <summary>
        /// Mails the zipped reports and returns the string from the DAL SendMail call with the
        /// SentEmailFile result appended. COPTION "SendEmailBranch" takes the branch and family
        /// path. Any other value takes the per-client path. Both paths fill
        /// vSendEmailData.SendBRFMEmailSC with one status row per recipient key.
        /// </summary>
        public string SendMail(ServiceRequest vServiceRequest, SendMailSC vSendEmailData)
        {
            DataSet ds = new DataSet();
            string lfilename = "Emailstatus";
            string filename;
            string logpath;
            string filenamezip=string.Empty;
            List<SendBRFMEmailSC> SendBRFMEmailSC = new List<SendBRFMEmailSC>();

            DateTime currentdate = DateTime.Today;
            currentdate = Convert.ToDateTime(currentdate.ToString());
            // The daily log name, e.g. Emailstatus followed by the eight-digit ddMMyyyy date and
            // ".log". WriteEmailMailLog builds the same name, so the file deleted here is the one
            // the send loop later appends to.
            filename = lfilename + currentdate.ToString("ddMMyyyy") + ".log";
            logpath = BLLPathHelper.DBUploadLocation;
            // With FTP upload on, files are handled in a temp folder under the application base
            // directory. When BaseDirectory already ends in a backslash only "temp\" is appended,
            // otherwise "\temp\". Either way logpath ends in a backslash.
            if ((BLLPathHelper.vUserSC.ISFTPUPLOAD))
            {
                string lcFullname = AppDomain.CurrentDomain.BaseDirectory;
                string lclocation = lcFullname.Substring(lcFullname.Length - 1, 1) == "\\" ? "temp\\" : "\\temp\\";
                logpath = AppDomain.CurrentDomain.BaseDirectory + lclocation;
            }
            // Removing the previous log for today means the appends made during this run are the
            // only lines in the file that is uploaded at the end.
            if ((System.IO.File.Exists(Path.Combine(logpath, filename))))
            { System.IO.File.Delete(Path.Combine(logpath, filename)); }
            ListContainer vcontainer = null;
            if (vSendEmailData.COPTION == "SendEmailBranch")
            {
                vcontainer = BLLCompressor.DeSerialize<ListContainer>(vServiceRequest);
                SendMailSC vSendMailData = vSendEmailData;
                // Container slots 1 and 2 hold the file contents turned into CSV files below. Slot
                // 3 and slot 4 are read but not used further in this path. Slot 6 maps branch
                // codes to recipient addresses, and slot 7 maps family keys to addresses.
                string FilePath = vcontainer[1] as string;
                string bankCustomer = vcontainer[2] as string;
                string branchemail = vcontainer[4] as string;
                Dictionary<string, string> branchdetails = vcontainer[3] as Dictionary<string, string>;
                Dictionary<string, string> customersreports = vcontainer[6] as Dictionary<string, string>;
                Dictionary<string, string> customerfamily = vcontainer[7] as Dictionary<string, string>;
                // Created fresh each call, so the Add calls in ZipFilesBr cannot collide with keys
                // from an earlier run on the same instance.
                ZipFileBrDetails = new Dictionary<string, string>();
                ZipFileFmDetails = new Dictionary<string, string>();
                FilePath = UploadFileBLL.GenerateCSVFile(FilePath);
                // The second argument gives this CSV its own file name. The client path calls
                // GenerateCSVFile for bankCustomer without one.
                bankCustomer = UploadFileBLL.GenerateCSVFile(bankCustomer, "stdata2.csv");
                string filelocation = BLLPathHelper.DBUploadLocation.Trim().Substring(BLLPathHelper.DBUploadLocation.Trim().Length - 1, 1);
                if (filelocation != "\\") filelocation = "\\"; else filelocation = string.Empty;
                // The DAL produces the report files and the sent-log that ZipFilesBr reads. The
                // string it returns becomes the start of this method's return value.
                filenamezip = new SendMailDAL(CurrUserObj).SendMail(vSendMailData, FilePath, bankCustomer);
                // ZipFilesBr returns false when the sent-log yields no table or no log path is
                // set. Otherwise it has filled both zip dictionaries.
                if (ZipFilesBr(ds))
                {
                    BelmeRa.Model.SmtpSetting smtp = new UserBLL(CurrUserObj).GetSmtpDetails(null);
                    _EmailBody = vSendMailData.CNOTES1;
                    // One SMTP connection setup is shared by all branch messages. A second client
                    // below handles the families.
                    using (SmtpClient vSmtpClient = new SmtpClient(smtp.CHOSTNAME, smtp.NPORTNO))
                    {
                        vSmtpClient.Credentials = new System.Net.NetworkCredential(smtp.CHOSTUSERNAME, smtp.CHOSTPASSWORD, smtp.CDOMAINNAME);
                        vSmtpClient.EnableSsl = smtp.ENABLESSL;
                        foreach (KeyValuePair<string, string> item in ZipFileBrDetails)
                        {
                            var kv = item.Key; // for branches

                            // Picks the address entry whose key equals the archive key. Because
                            // the source is a dictionary, the result has at most one entry, so
                            // brDict[item.Key] below is always present when Count is non-zero.
                            Dictionary<string, string> brDict = (from p in customersreports
                                                                 where p.Key == item.Key
                                                                 select new { p.Key, p.Value }).ToDictionary(p => p.Key, e => e.Value);

                            //check if dictionary has results
                            if (brDict != null && brDict.Count != 0)
                            {
                                SendEmail(brDict[item.Key], item.Value, smtp.CHOSTEMAILID, vSmtpClient, kv, "Branch");
                                // SendEmail catches its own failures, so "Send" here means a send
                                // was attempted. The real outcome is the status column in the
                                // Emailstatus log.
                                SendBRFMEmailSC.Add(new SendBRFMEmailSC { CBRFMCODE = item.Key, CBRFMNAME = "Branch ", CBRFMSTATUS = "Send" });
                            }
                        }
                        // The reverse check: every branch that was given an address but got no
                        // archive, because no sent-log line carried its code, is reported as
                        // "Email File Not Generated".
                        foreach (KeyValuePair<string, string> vBrDetails in customersreports)
                        {
                            List<KeyValuePair<string, string>> zipFindmRow = (from x in ZipFileBrDetails
                                                                              where x.Key == vBrDetails.Key
                                                                              select x).ToList();
                            if (zipFindmRow == null)
                                SendBRFMEmailSC.Add(new SendBRFMEmailSC { CBRFMCODE = vBrDetails.Key, CBRFMNAME = "Branch ", CBRFMSTATUS = "Email File Not Generated" });
                            if (zipFindmRow.Count == 0)
                                SendBRFMEmailSC.Add(new SendBRFMEmailSC { CBRFMCODE = vBrDetails.Key, CBRFMNAME = "Branch ", CBRFMSTATUS = "Email File Not Generated" });
                        }
                    }

                    using (SmtpClient vSmtpClient = new SmtpClient(smtp.CHOSTNAME, smtp.NPORTNO))
                    {
                        vSmtpClient.Credentials = new System.Net.NetworkCredential(smtp.CHOSTUSERNAME, smtp.CHOSTPASSWORD, smtp.CDOMAINNAME);
                        vSmtpClient.EnableSsl = smtp.ENABLESSL;
                        foreach (KeyValuePair<string, string> item in ZipFileFmDetails)
                        {
                            var kv = item.Key; // for Family 

                            // Family archive keys look like "B01" padded to ten characters
                            // followed by "F9", i.e. "B01       F9". The keys in customerfamily
                            // must have this same padded form to match.
                            Dictionary<string, string> brDict = (from p in customerfamily
                                                                 where p.Key == item.Key
                                                                 select new { p.Key, p.Value }).ToDictionary(p => p.Key, e => e.Value);
                            if (brDict != null && brDict.Count != 0)
                            {
                                SendEmail(brDict[item.Key], item.Value, smtp.CHOSTEMAILID, vSmtpClient, kv, "Family");
                                SendBRFMEmailSC.Add(new SendBRFMEmailSC { CBRFMCODE = item.Key, CBRFMNAME = "Family ", CBRFMSTATUS = "Send" });
                            }
                        }
                        foreach (KeyValuePair<string, string> vFmDetails in customerfamily)
                        {
                            List<KeyValuePair<string, string>> zipFindmRow = (from x in ZipFileFmDetails
                                                                              where x.Key == vFmDetails.Key
                                                                              select x).ToList();
                            if (zipFindmRow == null)
                                SendBRFMEmailSC.Add(new SendBRFMEmailSC { CBRFMCODE = vFmDetails.Key, CBRFMNAME = "Family ", CBRFMSTATUS = "Email File Not Generated" });
                            if (zipFindmRow.Count == 0)
                                SendBRFMEmailSC.Add(new SendBRFMEmailSC { CBRFMCODE = vFmDetails.Key, CBRFMNAME = "Family ", CBRFMSTATUS = "Email File Not Generated" });
                        }
                    }
                    // The status rows go back to the caller through the same SendMailSC object
                    // that was passed in.
                    vSendEmailData.SendBRFMEmailSC = (from o in SendBRFMEmailSC
                                                      select (o)).ToList<SendBRFMEmailSC>();
                }
                else
                {
                    // Reached when ZipFilesBr finds nothing to zip. No SMTP client is created and
                    // SendBRFMEmailSC stays unset.
                    DALException.SendMessage("No Data Found for this criteria");
                }
                SendMailDAL sendmail = new SendMailDAL(CurrUserObj);
                // With FTP upload on, the log lives in the temp folder. Its text is read back, or
                // taken as empty when no send wrote a line, and turned into a file through
                // GenerateCSVFile. The name that call returns replaces filename before it goes to
                // SentEmailFile.
                if (BLLPathHelper.vUserSC.ISFTPUPLOAD)
                {
                    String source_file = string.Empty;
                    string lcFullname = AppDomain.CurrentDomain.BaseDirectory;
                    string lclocation = lcFullname.Substring(lcFullname.Length - 1, 1) == "\\" ? "temp\\" : "\\temp\\";
                    source_file = System.IO.File.Exists(AppDomain.CurrentDomain.BaseDirectory + lclocation + filename) ? System.IO.File.ReadAllText(AppDomain.CurrentDomain.BaseDirectory + lclocation + filename) : string.Empty;
                    filename = UploadFileBLL.GenerateCSVFile(source_file, filename);
                }
                // Hands the day's send log to the data layer for the firm. The returned name is
                // trimmed and appended to the DAL SendMail result.
                string xfilename = sendmail.SentEmailFile(vSendEmailData.NFIRMNUMBER, filename);
                filenamezip = filenamezip + xfilename.Trim();
            }
            else
            {
                // Per-client path. Container slots 1 and 2 are file contents as above, and slot 3
                // maps client ids to recipient addresses.
                vcontainer = BLLCompressor.DeSerialize<ListContainer>(vServiceRequest);
                SendMailSC vSendMailData = vSendEmailData;
                string FilePath = vcontainer[1] as string;
                string bankCustomer = vcontainer[2] as string;
                Dictionary<string, string> param = vcontainer[3] as Dictionary<string, string>;
                ZipFileDetails = new Dictionary<string, string>();
                FilePath = UploadFileBLL.GenerateCSVFile(FilePath);
                bankCustomer = UploadFileBLL.GenerateCSVFile(bankCustomer);
                filenamezip = new SendMailDAL(CurrUserObj).SendMail(vSendMailData, FilePath, bankCustomer);
                // ZipFiles returns false only when the sent-log produces no table. It makes one
                // archive per client id.
                if (ZipFiles(ds))
                {
                    BelmeRa.Model.SmtpSetting smtp = new UserBLL(CurrUserObj).GetSmtpDetails(null);
                    _EmailBody = vSendMailData.CNOTES1;
                    using (SmtpClient vSmtpClient = new SmtpClient(smtp.CHOSTNAME, smtp.NPORTNO))
                    {
                        vSmtpClient.Credentials = new System.Net.NetworkCredential(smtp.CHOSTUSERNAME, smtp.CHOSTPASSWORD, smtp.CDOMAINNAME);
                        vSmtpClient.EnableSsl = smtp.ENABLESSL;
                        foreach (KeyValuePair<string, string> item in ZipFileDetails)
                        {
                            // The client id is written to the log as the first pipe field, with
                            // "BoId" as the option.
                            string kk = item.Key;
                            Dictionary<string, string> brdict = (from p in param
                                                                 where p.Key == item.Key
                                                                 select new { p.Key, p.Value }).ToDictionary(p => p.Key, e => e.Value);
                            if (brdict != null && brdict.Count != 0)
                            {
                                SendEmail(brdict[item.Key], item.Value, smtp.CHOSTEMAILID, vSmtpClient, kk, "BoId");
                                SendBRFMEmailSC.Add(new SendBRFMEmailSC { CBRFMCODE = item.Key, CBRFMNAME = "Client", CBRFMSTATUS = "Send" });
                            }
                        }
                        // Clients that have an address but no archive get a "Email File Not
                        // Generated" row, the same rule as the branch and family loops.
                        foreach (KeyValuePair<string, string> vBrDetails in param)
                        {
                            List<KeyValuePair<string, string>> zipFindRow = (from x in ZipFileDetails
                                                                             where x.Key == vBrDetails.Key
                                                                             select x).ToList();
                            if (zipFindRow == null)
                                SendBRFMEmailSC.Add(new SendBRFMEmailSC { CBRFMCODE = vBrDetails.Key, CBRFMNAME = "Client ", CBRFMSTATUS = "Email File Not Generated" });
                            if (zipFindRow.Count == 0)
                                SendBRFMEmailSC.Add(new SendBRFMEmailSC { CBRFMCODE = vBrDetails.Key, CBRFMNAME = "Client ", CBRFMSTATUS = "Email File Not Generated" });

                        }
                    }
                    vSendEmailData.SendBRFMEmailSC = (from o in SendBRFMEmailSC
                                                      select (o)).ToList<SendBRFMEmailSC>();

                }
                else
                {
                    DALException.SendMessage("No Data Found for this criteria");
                }
                SendMailDAL sendmail = new SendMailDAL(CurrUserObj);
                if (BLLPathHelper.vUserSC.ISFTPUPLOAD)
                {
                    String source_file = string.Empty;
                    string lcFullname = AppDomain.CurrentDomain.BaseDirectory;
                    string lclocation = lcFullname.Substring(lcFullname.Length - 1, 1) == "\\" ? "temp\\" : "\\temp\\";
                    source_file = System.IO.File.Exists(AppDomain.CurrentDomain.BaseDirectory + lclocation + filename) ? System.IO.File.ReadAllText(AppDomain.CurrentDomain.BaseDirectory + lclocation + filename) : string.Empty;
                    filename = UploadFileBLL.GenerateCSVFile(source_file, filename);
                }
                string xfilename = sendmail.SentEmailFile(vSendEmailData.NFIRMNUMBER, filename);
                filenamezip = filenamezip + xfilename.Trim();
            }
            return filenamezip;
        }


        /// <summary>
        /// Groups the files in the branch sent-log into archives twice: first one zip per branch,
        /// then one zip per family. Both sets go into the same dated folder. ZipFileBrDetails and
        /// ZipFileFmDetails must already exist. The DataSet passed in receives the parsed log.
        /// </summary>
        bool ZipFilesBr(DataSet ds)
        {
            DataTable dtgrdData = new DataTable();
            DataTable dt = new DataTable();

            // The separator put between the upload location and a file name: "\" when
            // DBUploadLocation lacks a trailing backslash, otherwise nothing. It is taken from
            // DBUploadLocation even when logpath is switched to the temp folder.
            string filelocation = BLLPathHelper.DBUploadLocation.Trim().Substring(BLLPathHelper.DBUploadLocation.Trim().Length - 1, 1);
            if (filelocation != "\\") filelocation = "\\"; else filelocation = string.Empty;
            UploadFileBLL fileBLL = new UploadFileBLL();
            // The branch sent-log text. Each non-blank line must have at least ten comma-separated
            // fields, or the fields[9] lookup throws.
            string s = fileBLL.DownloadFIleByteRead("Bremailsentlog.txt");

            string logpath = BLLPathHelper.DBUploadLocation;
            if ((BLLPathHelper.vUserSC.ISFTPUPLOAD))
            {
                string lcFullname = AppDomain.CurrentDomain.BaseDirectory;
                string lclocation = lcFullname.Substring(lcFullname.Length - 1, 1) == "\\" ? "temp\\" : "\\temp\\";
                logpath = AppDomain.CurrentDomain.BaseDirectory + lclocation;
            }
            if (!string.IsNullOrWhiteSpace(logpath))
            {
                // Field 7 is the branch, fields 7 and 8 together form the family key, and field 9
                // is the file name. For a line whose fields 7, 8 and 9 are "B01", "F9" and
                // "r1.pdf", this gives Branch "B01", Family "B01" padded to ten plus "F9", and
                // FileName "r1.pdf".
                var rows = from items in s.Split('\n')
                           let fields = items.Split(',')
                           where !string.IsNullOrWhiteSpace(items)
                           select new XElement("rows",
                                  new XElement("Branch", fields[7]),
                                  new XElement("Family", fields[7].PadRight(10, ' ') + fields[8]),
                                  new XElement("FileName", fields[9]));

                var xmlTemplate = new XElement("Test", rows);
                // ReadXml infers a table named rows with Branch, Family and FileName string
                // columns from the repeated rows elements. Every column is a string, which is what
                // Field<string> below relies on.
                ds.ReadXml(new StringReader(xmlTemplate.ToString()));


                // An empty log gives a root with no child rows, and the code treats a DataSet with
                // no table as having nothing to send.
                if (ds.Tables.Count == 0) { return false; }

                dtgrdData = ds.Tables[0];

                DateTime dt1 = System.DateTime.Now;
                // The folder name is the eight-digit day, month and year: ddMMyyyy.
                string ddmmyyyy = dt1.ToString("ddMMyyyy");


                string[] filePaths = { "" };
                DataRow[] FilteredRows;
                // ToTable(true, "Branch") returns one row per distinct branch. This is why the Add
                // at the end of the loop never sees the same key twice within a run.
                foreach (DataRow tpBrRows in dtgrdData.DefaultView.ToTable(true, "Branch").Rows)
                {
                    // Single quotes are doubled for the DataTable filter syntax, so a branch "O'K"
                    // becomes the filter Branch='O''K'.
                    FilteredRows = dtgrdData.Select("Branch='" + @tpBrRows.Field<string>("Branch").Replace("'", "''") + "'");
                    Array.Clear(filePaths, 0, filePaths.Length);
                    // Resized to exactly the number of matching rows, so every slot is filled by
                    // the loop below before the zip is built.
                    Array.Resize(ref filePaths, FilteredRows.Count<DataRow>());
                    for (int a = 0; a < FilteredRows.Count<DataRow>(); a++)
                    {


                        if ((BLLPathHelper.vUserSC.ISFTPUPLOAD))
                        {

                            UploadFileBLL UploadFileBLL1 = new UploadFileBLL();
                            // In FTP mode each file is first downloaded from the remote store into
                            // the local temp folder. The zip then reads it through logpath, which
                            // points at that same temp folder.
                            UploadFileBLL1.DownloadFIleInLocal(FilteredRows[a].Field<string>("FileName"), AppDomain.CurrentDomain.BaseDirectory + (AppDomain.CurrentDomain.BaseDirectory.Substring(AppDomain.CurrentDomain.BaseDirectory.Length - 1, 1) == "\\" ? "temp\\" : "\\temp\\") + FilteredRows[a].Field<string>("FileName"));
                            filePaths[a] = logpath + filelocation + FilteredRows[a].Field<string>("FileName");
                        }
                        else
                        {
                            filePaths[a] = logpath + filelocation + FilteredRows[a].Field<string>("FileName");
                        }
                    }
                    // Archives go under BaseDirectory\log\Uploads\Email\<ddMMyyyy>\<branch>.zip.
                    // The same path is stored as the dictionary value that SendEmail attaches and
                    // then deletes.
                    AddFilesToZip(AppDomain.CurrentDomain.BaseDirectory + "log\\Uploads\\Email\\" + ddmmyyyy + "\\" + tpBrRows.Field<string>("Branch") + ".zip", filePaths);
                    ZipFileBrDetails.Add(tpBrRows.Field<string>("Branch"), AppDomain.CurrentDomain.BaseDirectory + "log\\Uploads\\Email\\" + ddmmyyyy + "\\" + tpBrRows.Field<string>("Branch") + ".zip");


                }
                // The same grouping done again on the padded family key, so a file can end up in
                // both a branch archive and a family archive.
                foreach (DataRow row in dtgrdData.DefaultView.ToTable(true, "Family").Rows)
                {
                    FilteredRows = dtgrdData.Select("Family='" + @row.Field<string>("Family").Replace("'", "''") + "'");
                    Array.Clear(filePaths, 0, filePaths.Length);
                    Array.Resize(ref filePaths, FilteredRows.Count<DataRow>());
                    for (int a = 0; a < FilteredRows.Count<DataRow>(); a++)
                    {

                        if ((BLLPathHelper.vUserSC.ISFTPUPLOAD))
                        {

                            UploadFileBLL UploadFileBLL1 = new UploadFileBLL();
                            UploadFileBLL1.DownloadFIleInLocal(FilteredRows[a].Field<string>("FileName"), AppDomain.CurrentDomain.BaseDirectory + (AppDomain.CurrentDomain.BaseDirectory.Substring(AppDomain.CurrentDomain.BaseDirectory.Length - 1, 1) == "\\" ? "temp\\" : "\\temp\\") + FilteredRows[a].Field<string>("FileName"));
                            filePaths[a] = logpath + filelocation + FilteredRows[a].Field<string>("FileName");
                        }
                        else
                        {
                            filePaths[a] = logpath + filelocation + FilteredRows[a].Field<string>("FileName");
                        }

                    }
                    // The family key contains the padding spaces, so the archive name contains
                    // them too.
                    AddFilesToZip(AppDomain.CurrentDomain.BaseDirectory + "log\\Uploads\\Email\\" + ddmmyyyy + "\\" + row.Field<string>("Family") + ".zip", filePaths);
                    ZipFileFmDetails.Add(row.Field<string>("Family"), AppDomain.CurrentDomain.BaseDirectory + "log\\Uploads\\Email\\" + ddmmyyyy + "\\" + row.Field<string>("Family") + ".zip");
                }
                return true;
            }
            else { return false; }
        }

        /// <summary>
        /// Per-client version of ZipFilesBr. It reads the client sent-log, where field 1 is the
        /// client id and field 7 the file name, so each non-blank line needs at least eight fields.
        /// It then builds one archive per distinct client id into ZipFileDetails, which must
        /// already exist.
        /// </summary>
        bool ZipFiles(DataSet ds)
        {
            
            UploadFileBLL ObjCHN = new UploadFileBLL();
            string s = ObjCHN.DownloadFIleByteRead("emailsentlog.txt");
            string logpath = BLLPathHelper.DBUploadLocation;
            if ((BLLPathHelper.vUserSC.ISFTPUPLOAD))
            {
                string lcFullname = AppDomain.CurrentDomain.BaseDirectory;
                string lclocation = lcFullname.Substring(lcFullname.Length - 1, 1) == "\\" ? "temp\\" : "\\temp\\";
                logpath = AppDomain.CurrentDomain.BaseDirectory + lclocation;
            }
            DataTable dtgrdData = new DataTable();
            var rows = from items in s.Split('\n')
                       let fields = items.Split(',')
                       where !string.IsNullOrWhiteSpace(items)
                       select new XElement("rows",
                              new XElement("ClientId", fields[1]),
                              new XElement("FileName", fields[7]));

            var xmlTemplate = new XElement("Test", rows);
            ds.ReadXml(new StringReader(xmlTemplate.ToString()));
            if (ds.Tables.Count == 0) { return false; }

            dtgrdData = ds.Tables[0];

            // Takes the day at position 0, the month at 3 and the year at 6 of the dd/MM/yyyy text
            // and joins them, giving the same eight-digit folder name that ZipFilesBr builds with
            // "ddMMyyyy".
            string ddmmyyyy = System.DateTime.Now.ToString("dd/MM/yyyy").Substring(0, 2) + System.DateTime.Now.ToString("dd/MM/yyyy").Substring(3, 2) + System.DateTime.Now.ToString("dd/MM/yyyy").Substring(6, 4);

            string[] filePaths = { "" };
            DataRow[] FilteredRows;
            foreach (DataRow tpRows in dtgrdData.DefaultView.ToTable(true, "ClientId").Rows)
            {
                FilteredRows = dtgrdData.Select("ClientId='" + @tpRows.Field<string>("ClientId").Replace("'", "''") + "'");
                Array.Clear(filePaths, 0, filePaths.Length);
                Array.Resize(ref filePaths, FilteredRows.Count<DataRow>());
                for (int a = 0; a < FilteredRows.Count<DataRow>(); a++)
                {

                    if ((BLLPathHelper.vUserSC.ISFTPUPLOAD))
                    {
                        UploadFileBLL UploadFileBLL = new UploadFileBLL();
                        UploadFileBLL.DownloadFIleInLocal(FilteredRows[a].Field<string>("FileName"), AppDomain.CurrentDomain.BaseDirectory + (AppDomain.CurrentDomain.BaseDirectory.Substring(AppDomain.CurrentDomain.BaseDirectory.Length - 1, 1) == "\\" ? "temp\\" : "\\temp\\") + FilteredRows[a].Field<string>("FileName"));
                        // In FTP mode logpath is the temp folder, which already ends in a
                        // backslash, so plain concatenation gives a valid path. The local case
                        // uses Path.Combine instead.
                        filePaths[a] = logpath + FilteredRows[a].Field<string>("FileName");
                    }
                    else
                    {
                        filePaths[a] = Path.Combine(logpath, FilteredRows[a].Field<string>("FileName"));
                    }

                }
                // A client id shared by several log lines gives one archive holding all of their
                // files.
                AddFilesToZip(AppDomain.CurrentDomain.BaseDirectory + "log\\Uploads\\Email\\" + ddmmyyyy + "\\" + tpRows.Field<string>("ClientId") + ".zip", filePaths);
                ZipFileDetails.Add(tpRows.Field<string>("ClientId"), AppDomain.CurrentDomain.BaseDirectory + "log\\Uploads\\Email\\" + ddmmyyyy + "\\" + tpRows.Field<string>("ClientId") + ".zip");

            }
            return true;
        }

        /// <summary>
        /// Sends one message with one attachment to a list of addresses, then writes one log line
        /// and deletes the attachment. Failures are caught and logged here rather than thrown, so
        /// the caller's loop carries on with the next key.
        /// </summary>
        void SendEmail(string vToEmailAddress, string vAttachment, string vFromEmailID, SmtpClient vSmtpClient, string mcclientboid, string mcoption)
        {
            using (MailMessage vMessage = new MailMessage())
            {
                try
                {
                    vMessage.From = new MailAddress(vFromEmailID);
                    vToEmailAddress = vToEmailAddress.Replace(";", ",");
                    if (vToEmailAddress.Trim().Substring(vToEmailAddress.Trim().Length - 1, 1) != ",") vToEmailAddress = vToEmailAddress.Trim() + ",";
                    string[] header = vToEmailAddress.ToString().Split(new char[] { ',' });
                    foreach (string s in header)
                    {
                        if (s.Trim().Length > 0)
                            vMessage.To.Add(new MailAddress(s));
                    }
                    vMessage.Subject = _EmailSubject;
                    vMessage.Body = _EmailBody;
                    vMessage.IsBodyHtml = false;
                    vMessage.Attachments.Add(new Attachment(vAttachment));
                    // Asks the SMTP server for a delivery status notice only when delivery fails.
                    vMessage.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure;
                    vSmtpClient.Send(vMessage);
                    WriteEmailMailLog(mcclientboid, mcoption, vToEmailAddress, vAttachment, "Send");
                }
                catch (Exception ex)
                {
                    ErrorBLL.WriteErrorLog(ErrorBLL.ErrorLogPath(), ErrorBLL.FormatError("SendMailError : Message :- " + ex.Message, ex, CurrUserObj.LoginName));
                    // The error message is trimmed, padded and cut so the status is exactly 59
                    // characters. A short message like "Timeout" is followed by spaces, and a
                    // longer one is truncated.
                    WriteEmailMailLog(mcclientboid, mcoption, vToEmailAddress, vAttachment, ex.Message.Trim().PadRight(60).Substring(0, 59));
                }
            }
            // Runs after the using block, because disposing the message also disposes its
            // attachments and releases the file. The archive is deleted whether or not the send
            // succeeded.
            System.IO.File.Delete(vAttachment);
        }

        /// <summary>
        /// Writes the given files into a new archive at vZipPath using DotNetZip.
        /// </summary>
        private void AddFilesToZip(string vZipPath, string[] vFilePath)
        {
            try
            {
                using (ZipFile zip = new ZipFile())
                {
                    // An empty directory-in-archive places every file at the root of the zip, so
                    // files with the same name from different folders would clash.
                    zip.AddFiles(vFilePath, "");
                    // Set before Save so it applies to the entries written there.
                    zip.CompressionLevel = Ionic.Zlib.CompressionLevel.BestSpeed;
                    zip.Save(vZipPath);
                    zip.Dispose();
                }
            }
            catch (Exception)
            {
                // Rethrows with the original stack, so a failed zip stops ZipFiles or ZipFilesBr
                // and SendMail.
                throw;
            }
        }

        #region Fill Entity
        /// <summary>
        /// Maps only the first row of the statistics result set. It returns null when the set is
        /// empty, which then sits in slot 1 of the container.
        /// </summary>
        private static EmailStatSC FillEmailStatSC(System.Data.Common.DbDataReader vDbDataReader)
        {
            EmailStatSC EmailStatSC = null;
            if (!vDbDataReader.HasRows) return null;

            EmailStatSC = (
                from dr in vDbDataReader.Cast<System.Data.Common.DbDataRecord>()
                select new EmailStatSC
                {
                    NTOTALCLIENTS = ReaderHelper.GetInt32(dr, "NTOTALCLIENTS"),
                    NTOTALREPORTS = ReaderHelper.GetInt32(dr, "NTOTALREPORTS")
                }
                ).FirstOrDefault();
            return EmailStatSC;
        }

        /// <summary>
        /// Builds a SendMailSC holding only CNOTES1, the text SendMail later uses as the message
        /// body.
        /// </summary>
        private static SendMailSC FillEmailNotesSC(System.Data.Common.DbDataReader vDbDataReader)
        {
            SendMailSC reportResultSC = ReaderHelper.Single
                   (vDbDataReader, dr =>
                       new SendMailSC
                       {
                           CNOTES1 = ReaderHelper.GetString(dr, "CNOTES1"),
                       });
            return reportResultSC;
        }

        /// <summary>
        /// With lcOption "SendEmail" each client row carries its own email address. With any other
        /// option it carries the branch and family addresses, names and the cbrfam code instead, so
        /// the query must return those columns for that option.
        /// </summary>
        private static List<SendEmailClientSC> FillSendEmailClientSC(System.Data.Common.DbDataReader vDbDataReader, string lcOption)
        {
            List<SendEmailClientSC> vSendEmailClientSC = null;
            if (!vDbDataReader.HasRows) return null;
            if (lcOption == "SendEmail")
            {
                vSendEmailClientSC = (
                    from dr in vDbDataReader.Cast<System.Data.Common.DbDataRecord>()
                    select new SendEmailClientSC
                    {
                        // True when CSENDEMAIL is "Y" or "y", since ToUpper makes the check
                        // case-insensitive.
                        Metadata = ReaderHelper.GetString(dr, "CSENDEMAIL").ToUpper() == "Y" ? true : false,
                        CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                        CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                        CSENDEMAIL = ReaderHelper.GetString(dr, "CSENDEMAIL"),
                        CBRANCHCODE = ReaderHelper.GetString(dr, "CBRANCHCODE"),
                        CFAMILYCODE = ReaderHelper.GetString(dr, "CFAMILYCODE"),
                        CEMAILADDRESS = ReaderHelper.GetString(dr, "CEMAILADDRESS"),
                    }
                    ).ToList();
            }
            else
            {
                vSendEmailClientSC = (
                    from dr in vDbDataReader.Cast<System.Data.Common.DbDataRecord>()
                    select new SendEmailClientSC
                    {
                        Metadata = ReaderHelper.GetString(dr, "CSENDEMAIL").ToUpper() == "Y" ? true : false,
                        CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                        CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                        CSENDEMAIL = ReaderHelper.GetString(dr, "CSENDEMAIL"),
                        CBRANCHCODE = ReaderHelper.GetString(dr, "CBRANCHCODE"),
                        CFAMILYCODE = ReaderHelper.GetString(dr, "CFAMILYCODE"),
                        CBREMAILADDRESS = ReaderHelper.GetString(dr, "cbranchemail"),
                        CFMEMAILADDRESS = ReaderHelper.GetString(dr, "cFamilyEmail"),
                        CFAMILYNAME = ReaderHelper.GetString(dr, "cfamilyname"),
                        CBRANCHNAME = ReaderHelper.GetString(dr, "cbranchname"),
                        CBRFMCODE = ReaderHelper.GetString(dr, "cbrfam")
                    }
                    ).ToList();
            }

            return vSendEmailClientSC;
        }
        private static List<SendMailRptTypeSC> FillSendMailRptTypeSC(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<SendMailRptTypeSC> vSendMailRptTypeSC = null;
            if (!vDbDataReader.HasRows) return null;

            vSendMailRptTypeSC = (
                from dr in vDbDataReader.Cast<System.Data.Common.DbDataRecord>()
                select new SendMailRptTypeSC
                {
                    NREPORTCODE = ReaderHelper.GetInt32(dr,"NREPORTCODE"),
                    CREPORTNAME = ReaderHelper.GetString(dr, "CREPORTNAME"),
                }).ToList<SendMailRptTypeSC>();
            return vSendMailRptTypeSC;
        }

        /// <summary>
        /// Branch list for selection. The display name is read from the BCODE column, and the list
        /// is sorted ascending by it.
        /// </summary>
        private static List<BranchSelectionSC> FillBranchSelection(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<BranchSelectionSC> vBranchSelectionSC = null;
            if (!vDbDataReader.HasRows) return null;

            vBranchSelectionSC = (
                from dr in vDbDataReader.Cast<System.Data.Common.DbDataRecord>()
                select new BranchSelectionSC
                {
                    CBRANCHCODE = ReaderHelper.GetString(dr, "CBRANCHCODE"),
                    CBRANCHNAME = ReaderHelper.GetString(dr, "BCODE"),
                }
                ).ToList().OrderBy(x => x.CBRANCHNAME).ToList();
            return vBranchSelectionSC;
        }
        #endregion

        /// <summary>
        /// Appends one line to the daily Emailstatus log, resolved the same way SendMail resolves
        /// it: the temp folder under FTP upload, otherwise DBUploadLocation with a backslash added
        /// when missing.
        /// </summary>
        void WriteEmailMailLog(string lcclientboid, string lcOption, string lcemail, string lcfilename, string lcsendstatus)
        {
            string logpath = BLLPathHelper.DBUploadLocation;
            if ((BLLPathHelper.vUserSC.ISFTPUPLOAD))
            {
                string lcFullname = AppDomain.CurrentDomain.BaseDirectory;
                string lclocation = lcFullname.Substring(lcFullname.Length - 1, 1) == "\\" ? "temp\\" : "\\temp\\";
                logpath = AppDomain.CurrentDomain.BaseDirectory + lclocation;
            }
            string filelocation = logpath.Trim().Substring(logpath.Trim().Length - 1, 1);
            if (filelocation != "\\") filelocation = "\\"; else filelocation = string.Empty;

            string lfilename = logpath + filelocation + "Emailstatus";
            string filename;
            DateTime currentdate = DateTime.Today;
            currentdate = Convert.ToDateTime(currentdate.ToString());
            filename = lfilename + currentdate.ToString("ddMMyyyy") + ".log";

            // Append mode creates the file when it is absent. FileShare.ReadWrite lets other
            // handles open the file while this line is written.
            FileStream fs = System.IO.File.Open(filename, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
            using (StreamWriter sw = new StreamWriter(fs))
            {
                StreamWriter vStreamWriter = sw;
                // The line holds the key, option, date, address list, attachment path and status,
                // separated by "|".
                vStreamWriter.WriteLine(lcclientboid + "|" + lcOption + "|" + DateTime.Now.ToString("dd/MM/yyyy") + "|" + lcemail.Replace("|", "**Replace | with space ") + "|" + lcfilename.Replace("|", "**Replace | with space ") + "|" + lcsendstatus.Replace("|", "**Replace | with space "));
                // Closing the writer also closes the underlying FileStream, so the file is
                // released before the next send appends to it.
                sw.Close();
            }
        }
    }
}
