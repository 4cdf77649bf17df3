/*
 * Loads mail setup data for a firm and, on request, writes report data to CSV, groups report files
 * into zips and mails each zip to its recipients. GetSendMailDetails reads five result sets in a
 * fixed order and packs them for the caller. SendMail clears today's status log, writes the CSVs
 * and calls the DAL. It then calls ZipFilesBr or ZipFiles, which read a comma-separated sent-log
 * and fill this instance's zip maps keyed by branch, family or client code. Each map is mailed
 * through its own SmtpClient, SendEmail appends every attempt to the status log and deletes the
 * zip, and the DAL's status-file text ends the response.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Text;
using System.Xml.Linq;
using DAL.DALBase;
using Ionic.Zip;
using Model;
using Model.Admin;
using Model.Authentication;
using Model.Helpers;
using Model.Utilities;

#endregion

namespace BLL.Utilities
{
    /// <summary>
    /// The instance carries state between steps of one SendMail run: the zip maps and the mail body
    /// are set there and read by the zipping and sending helpers. The fields therefore hold
    /// whatever the last run left.
    /// </summary>
    public sealed class SendEmailBLL
    {
        /// <summary>
        /// The user passed to every DAL and BLL object built here, and whose login name goes into
        /// error log entries.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        /// <summary>
        /// Client code to zip path, filled by ZipFiles. It stays null until SendMail creates it, so
        /// ZipFiles must only run after that.
        /// </summary>
        private Dictionary<string, string> ZipFileDetails = null;

        /// <summary>
        /// Branch code to zip path, created by SendMail in branch mode and filled by ZipFilesBr.
        /// </summary>
        private Dictionary<string, string> ZipFileBrDetails = null;

        /// <summary>
        /// Family key to zip path. The key is the branch code padded to ten characters followed by
        /// the family code, as built in ZipFilesBr.
        /// </summary>
        private Dictionary<string, string> ZipFileFmDetails = null;

        /// <summary>
        /// Fixed subject used for every message SendEmail builds.
        /// </summary>
        private string _EmailSubject = "Reports";

        /// <summary>
        /// Set from the notes text in SendMail before any send, and read by SendEmail as the
        /// plain-text body.
        /// </summary>
        private string _EmailBody = string.Empty;

        public SendEmailBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Gathers everything the send-mail screen needs for one firm and end date. The result is a
        /// serialized container holding, in order, notes, counts, clients, report types and
        /// branches; callers read these by position.
        /// </summary>
        public ServiceResponse GetSendMailDetails(Int32 vFirmNumber , String vEndDate, string lcOption)
        {
            ServiceResponse lcServiceResponse = null;

            var serviceContainer = new ListContainer();

            var dalSDR = new DAL.Utilities.SendMailDAL(CurrUserObj);

            SendMailSC mSendMailSC = null;

            EmailStatSC mEmailStatSC = null;

            Int32 mFirmNumber = vFirmNumber;

            List<SendEmailClientSC> mSendEmailClientSC = null;

            List<SendMailRptTypeSC> mSendMailRptTypeSC = null;

            List<BranchSelectionSC> mBranchSelectionSC = null;

            // The DAL hands back one reader with several result sets. Each Fill call consumes one
            // set and NextResult moves to the next, so the fill order must match the order the
            // sets arrive. Reordering either side silently maps columns onto the wrong objects.
            dalSDR.GetSendEmailDetails(vFirmNumber, vEndDate, lcOption, vReader =>
            {
                mSendMailSC = FillEmailNotesSC(vReader);

                vReader.NextResult();

                mEmailStatSC = FillEmailStatSC(vReader);

                vReader.NextResult();

                // lcOption picks which columns are read for clients, so it must be the same option
                // that was passed to the DAL call above.
                mSendEmailClientSC = FillSendEmailClientSC(vReader, lcOption);

                vReader.NextResult();

                mSendMailRptTypeSC = FillSendMailRptTypeSC(vReader);

                vReader.NextResult();

                mBranchSelectionSC = FillBranchSelection(vReader);

                vReader.NextResult();
            });

            // The five objects go in at fixed positions. Any of them may be null when its result
            // set had no rows, because each Fill method returns null on an empty set.
            serviceContainer.AddCollection(new object[]
            {
                mSendMailSC, mEmailStatSC, mSendEmailClientSC, mSendMailRptTypeSC, mBranchSelectionSC
            });

            lcServiceResponse = BLLCompressor.Serialize(ref serviceContainer);

            return lcServiceResponse;
        }

        /// <summary>
        /// Runs one send cycle and returns the DAL's response text followed by the trimmed text
        /// from SentEmailFile. COPTION "SendEmailBranch" mails per branch and per family; any other
        /// value mails per client. In both modes vSendEmailData.SendBRFMEmailSC receives the
        /// per-recipient status list when zipping succeeds.
        /// </summary>
        public String SendMail(ServiceRequest vServiceRequest , SendMailSC vSendEmailData)
        {
            DataSet vDataSet = new DataSet();
            var lcfilename = "Emailstatus";
            DateTime ObjToday = DateTime.Today;
            ObjToday = System.Convert.ToDateTime(ObjToday.ToString());
            // Today's status log name, such as Emailstatus followed by ddMMyyyy and .log.
            // WriteEmailMailLog builds the same name, so each send attempt in this run appends to
            // this file.
            var file = lcfilename + ObjToday.ToString("ddMMyyyy") + ".log";

            // Removing the file first means the status log holds only this run's attempts, which
            // SentEmailFile then receives by name.
            if (File.Exists(Path.Combine(BLLPathHelper.DBUploadLocation, file)))
            {
                File.Delete(Path.Combine(BLLPathHelper.DBUploadLocation, file));
                WriteMessageLog("WPF", "Sendmail", "delete   lcsendmailresfile");
            }

            var lcSendMailResponse = string.Empty;

            var  lcbrandfmlistdata =  new List<SendBRFMEmailSC>();
         
            lcbrandfmlistdata = new List<SendBRFMEmailSC>();
          
            WriteMessageLog("WPF", "Sendmail", "sendmail file generate start " + lcSendMailResponse);
          
            // The option is an exact, case-sensitive string match. Any other value, including
            // null, takes the per-client branch below.
            if (vSendEmailData.COPTION == "SendEmailBranch")
            {
                // Positions in the deserialized container are a contract with the caller. Here 1
                // and 2 hold the data strings, 6 the recipient map used for branch zips and 7 the
                // map used for family zips.
                var vListData = BLLCompressor.DeSerialize<ListContainer>(vServiceRequest);

                var lcSendEmailData = vSendEmailData;

                var dsSendMail = vListData[1] as String;

                var dsStData = vListData[2] as String;

                var ldemailclient = vListData[4] as String;
                var ldemailclientbr = vListData[3] as Dictionary<String, String>;
                var ldemailclientfm = vListData[6] as Dictionary<String, String>;
                var ldemailclientbrfm = vListData[7] as Dictionary<String, String>;

                // Fresh maps per run. ZipFilesBr adds to them with Add, which would throw on a key
                // left from an earlier call.
                ZipFileBrDetails = new Dictionary<string, string>();
                ZipFileFmDetails= new Dictionary<string, string>();
                
                // The second call passes an explicit file name, so the existence check below looks
                // for stdata2.csv in the upload location.
                dsSendMail = UploadFileBLL.GenerateCSVFile(dsSendMail);

                dsStData = UploadFileBLL.GenerateCSVFile(dsStData, "stdata2.csv");

                string lcpath;
                // Takes the last character of the trimmed upload location. The location must not
                // be empty, or Substring throws. A separator is added only when the location does
                // not already end in a backslash: for example, C:\Up becomes C:\Up\stdata2.csv.
                string lcslath=BLLPathHelper.DBUploadLocation.Trim().Substring(BLLPathHelper.DBUploadLocation.Trim().Length-1, 1);
                if (lcslath != "\\")
                    lcpath = "\\";
                else
                    lcpath = "";
                // The FileInfo is used only to log whether the CSV exists; the send goes ahead
                // either way.
                FileInfo data = new FileInfo(BLLPathHelper.DBUploadLocation  + lcpath +"stdata2.csv");
                WriteMessageLog("WPF", "Sendmail", "file exists - data" + BLLPathHelper.DBUploadLocation + lcpath + "stdata2.csv");
                if (data.Exists)
                    WriteMessageLog("WPF", "Sendmail", "file exists y data " + BLLPathHelper.DBUploadLocation + lcpath + "stdata2.csv");
                lcSendMailResponse = new DAL.Utilities.SendMailDAL(CurrUserObj).SendMail(lcSendEmailData, dsSendMail, dsStData);
                
                WriteMessageLog("WPF", "Sendmail", "sendmail file generate" + dsSendMail);

                // The DataSet starts empty and ZipFilesBr fills it from the branch sent-log. A
                // false result skips all mailing, and the status list is not assigned.
                if (ZipFilesBr(vDataSet))
                {
                    var objUserBLL = new Authentication.UserBLL(CurrUserObj);

                    var lcSmtpSettings = objUserBLL.GetSmtpDetails(null);

                    // Must be set before SendEmail runs, because SendEmail reads the body from
                    // this field and not from a parameter.
                    _EmailBody = lcSendEmailData.CNOTES1;

                    SmtpClient oSmtpClient = new SmtpClient(lcSmtpSettings.CHOSTNAME, lcSmtpSettings.NPORTNO);

                    #region"sendmail br"
                   
                    // Disposing the client at the end of the block closes its connection. That is
                    // why the family sends below build a second client with the same settings
                    // instead of reusing this one.
                    using (oSmtpClient)
                    
                    {
                        oSmtpClient.Credentials = new NetworkCredential(lcSmtpSettings.CHOSTUSERNAME, lcSmtpSettings.CHOSTPASSWORD, lcSmtpSettings.CDOMAINNAME);
                        oSmtpClient.EnableSsl = lcSmtpSettings.ENABLESSL;
                        // Only zips whose key has an entry in the recipient map are mailed. A zip
                        // with no match is left on disk, since only SendEmail deletes zips.
                        foreach (var item in ZipFileBrDetails)
                        {
                            string mcclientboid=item.Key;
                            // Filtering by the exact key yields a dictionary of zero or one entry,
                            // so the indexer below only runs when the key exists.
                            var toMail = ldemailclientfm.Where(p => p.Key == item.Key).ToDictionary(p => p.Key, e => e.Value);

                            if (toMail != null)
                            {
                                if (toMail.Count > 0)
                                {

                                    // SendEmail catches its own failures, so the "Send" entry is
                                    // added after every attempt. The real outcome of each attempt
                                    // is in the status log.
                                    SendEmail((toMail[item.Key].ToString()), item.Value,lcSmtpSettings.CHOSTEMAILID,oSmtpClient, mcclientboid, "Branch");
                                    lcbrandfmlistdata.Add(new SendBRFMEmailSC {CBRFMCODE = item.Key, CBRFMNAME = "Branch ", CBRFMSTATUS = "Send"});
                                }
                            }
                            
                        }
                        
                        
                        // The reverse pass reports every recipient key with no branch zip. A
                        // recipient whose key never appeared in the sent-log gets "Email File Not
                        // Generated".
                        foreach (var item in ldemailclientfm)
                        {
                            var toMail = ZipFileBrDetails.Where(x => x.Key == item.Key).ToList();
                            if (toMail == null)
                            {
                                lcbrandfmlistdata.Add(new SendBRFMEmailSC { CBRFMCODE = item.Key, CBRFMNAME = "Branch ", CBRFMSTATUS = "Email File Not Generated" });
                            }
                            // Count is zero when no zip was built for this key.
                            if (toMail.Count == 0)
                            {
                                lcbrandfmlistdata.Add(new SendBRFMEmailSC { CBRFMCODE = item.Key, CBRFMNAME = "Branch ", CBRFMSTATUS = "Email File Not Generated" });
                            }
                        }
                        WriteMessageLog("WPF", "Sendmail", "boid" + oSmtpClient);
                    }
                    #endregion

                    #region"sendmail fm"
                    // A new client for the family pass, configured exactly like the branch client.
                    oSmtpClient = new SmtpClient(lcSmtpSettings.CHOSTNAME, lcSmtpSettings.NPORTNO);
                    using (oSmtpClient)
                    {
                        oSmtpClient.Credentials = new NetworkCredential(lcSmtpSettings.CHOSTUSERNAME, lcSmtpSettings.CHOSTPASSWORD, lcSmtpSettings.CDOMAINNAME);
                        oSmtpClient.EnableSsl = lcSmtpSettings.ENABLESSL;
                        foreach (var item in ZipFileFmDetails)
                        {
                            string mcclientboid = item.Key;
                            // Family zips are matched against the map from container position 7,
                            // using the padded branch-plus-family key built in ZipFilesBr.
                            var toMail = ldemailclientbrfm.Where(p => p.Key == item.Key).ToDictionary(p => p.Key, e => e.Value);

                            if (toMail != null)
                            {
                                if (toMail.Count > 0)
                                {

                                      SendEmail((toMail[item.Key].ToString()), item.Value, lcSmtpSettings.CHOSTEMAILID, oSmtpClient, mcclientboid, "Family");
                                    lcbrandfmlistdata.Add(new SendBRFMEmailSC { CBRFMCODE = item.Key, CBRFMNAME = "Family ", CBRFMSTATUS = "Send" });
                                }
                            }

                        }
                        WriteMessageLog("WPF", "Sendmail", "boid" + oSmtpClient);
                        // Same reverse pass as for branches: each family recipient without a zip
                        // is recorded as not generated.
                        foreach (var item in ldemailclientbrfm)
                        {
                            var toMail = ZipFileFmDetails.Where(x => x.Key == item.Key).ToList();
                            if (toMail == null)
                            {

                                lcbrandfmlistdata.Add(new SendBRFMEmailSC { CBRFMCODE = item.Key, CBRFMNAME = "Family ", CBRFMSTATUS = "Email File Not Generated" });
                            }
                            if (toMail.Count == 0)
                            {

                                lcbrandfmlistdata.Add(new SendBRFMEmailSC { CBRFMCODE = item.Key, CBRFMNAME = "Family ", CBRFMSTATUS = "Email File Not Generated" });
                            }
                        }
                    }
                    #endregion
                  
                    // Writes the status list onto the caller's object, so the caller sees every
                    // entry, both sent and not generated.
                    vSendEmailData.SendBRFMEmailSC = lcbrandfmlistdata.ToList();
                }
                else
                {
                    DAL.DALException.SendMessage("No Data Found for this criteria");
                    WriteMessageLog("WPF", "Sendmail", "boid over" + lcSendMailResponse);
                }

                DAL.Utilities.SendMailDAL drdal = new DAL.Utilities.SendMailDAL(CurrUserObj);
                // Gets text for today's status log by name. Its trimmed text is appended directly
                // after the DAL response, with no separator.
                var file1 = drdal.SentEmailFile(vSendEmailData.NFIRMNUMBER, file);

                var lcSendMailResponsedata = lcSendMailResponse + file1.Trim();
                return lcSendMailResponsedata;
            }
            else
            {
                // Per-client mode reads only positions 1, 2 and 3 of the container; position 3
                // maps client codes to address strings.
                var vListData = BLLCompressor.DeSerialize<ListContainer>(vServiceRequest);

                var lcSendEmailData = vSendEmailData;

                var dsSendMail = vListData[1] as String;

                var dsStData = vListData[2] as String;

                var ldemailclient = vListData[3] as Dictionary<String, String>;

              
                // Recreated every run, because ZipFiles adds keys with Add.
                ZipFileDetails = new Dictionary<string, string>();

                dsSendMail = UploadFileBLL.GenerateCSVFile(dsSendMail);

                // Unlike branch mode, both CSVs are written with GenerateCSVFile's single-argument
                // form.
                dsStData = UploadFileBLL.GenerateCSVFile(dsStData);

                lcSendMailResponse = new DAL.Utilities.SendMailDAL(CurrUserObj).SendMail(lcSendEmailData, dsSendMail, dsStData);

                
                WriteMessageLog("WPF", "Sendmail", "sendmail file generate" + dsSendMail);

                // ZipFiles reads emailsentlog.txt. On false no mail is sent and SendBRFMEmailSC is
                // left as it was.
                if (ZipFiles(vDataSet))
                {
                    var objUserBLL = new Authentication.UserBLL(CurrUserObj);

                    var lcSmtpSettings = objUserBLL.GetSmtpDetails(null);

                    _EmailBody = lcSendEmailData.CNOTES1;

                    SmtpClient oSmtpClient = new SmtpClient(lcSmtpSettings.CHOSTNAME, lcSmtpSettings.NPORTNO);
                    using (oSmtpClient)
                    {
                        oSmtpClient.Credentials = new NetworkCredential(lcSmtpSettings.CHOSTUSERNAME, lcSmtpSettings.CHOSTPASSWORD, lcSmtpSettings.CDOMAINNAME);
                        oSmtpClient.EnableSsl = lcSmtpSettings.ENABLESSL;
                        foreach (var item in ZipFileDetails)
                        {
                            string mcclientboid = item.Key;
                            // Exact-key lookup into the client address map. Only clients with both
                            // a zip and an address are mailed.
                            var toMail = ldemailclient.Where(p => p.Key == item.Key).ToDictionary(p => p.Key, e => e.Value);

                            if (toMail != null)
                            {
                                if (toMail.Count > 0)
                                {

                                    // The "BoId" option string ends up in the second column of
                                    // each status log line.
                                    SendEmail((toMail[item.Key].ToString()), item.Value,lcSmtpSettings.CHOSTEMAILID,oSmtpClient, mcclientboid, "BoId");
                                    lcbrandfmlistdata.Add(new SendBRFMEmailSC { CBRFMCODE = item.Key, CBRFMNAME = "Client", CBRFMSTATUS = "Send" });

                                }
                            }

                        }
                        WriteMessageLog("WPF", "Sendmail", "boid" + oSmtpClient);
                        // Reports each client with an address but no zip as not generated.
                        foreach (var item in ldemailclient)
                        {

                            var toMail = ZipFileDetails.Where(x => x.Key == item.Key).ToList();
                            if (toMail == null)
                            {
                                lcbrandfmlistdata.Add(new SendBRFMEmailSC { CBRFMCODE = item.Key, CBRFMNAME = "Client ", CBRFMSTATUS = "Email File Not Generated" });
                            }
                            if (toMail.Count == 0)
                            {
                                lcbrandfmlistdata.Add(new SendBRFMEmailSC { CBRFMCODE = item.Key, CBRFMNAME = "Client ", CBRFMSTATUS = "Email File Not Generated" });
                            }
                        }
                  
                    }
                    vSendEmailData.SendBRFMEmailSC = lcbrandfmlistdata.ToList();
                }
                else
                {
                    DAL.DALException.SendMessage("No Data Found for this criteria");
                    WriteMessageLog("WPF", "Sendmail", "boid over" + lcSendMailResponse);
                }

                DAL.Utilities.SendMailDAL drdal = new DAL.Utilities.SendMailDAL(CurrUserObj);
                var file1 = drdal.SentEmailFile(vSendEmailData.NFIRMNUMBER, file);

                var lcSendMailResponsedata = lcSendMailResponse + file1.Trim();
                return lcSendMailResponsedata;
            }
        }

        /// <summary>
        /// Builds one zip per branch and one per family from the branch sent-log and records each
        /// zip path in the branch and family maps. It returns false when the log is missing or
        /// yields no table. Each nonblank line must have at least ten comma-separated fields: field
        /// 7 is the branch, field 8 the family and field 9 the file name.
        /// </summary>
        private Boolean  ZipFilesBr(DataSet ds)
        {
            DataTable dt1 = new DataTable();
            DataTable dataTable = new DataTable();
            string lcpath;
            
            // Same trailing-backslash test as in SendMail, so the log and report paths get exactly
            // one separator.
            string lcslath = BLLPathHelper.DBUploadLocation.Trim().Substring(BLLPathHelper.DBUploadLocation.Trim().Length - 1, 1);
            if (lcslath != "\\")
                lcpath = "\\";
            else
                lcpath = "";

            FileInfo br = new FileInfo(BLLPathHelper.DBUploadLocation +lcpath + "Bremailsentlog.txt");
            WriteMessageLog("WPF", "Sendmail", "file exists email " + BLLPathHelper.DBUploadLocation + lcpath + "Bremailsentlog.txt");

            if (br.Exists)
            {
               
                    var filepath = BLLPathHelper.DBUploadLocation;
                    string logfile = BLLPathHelper.DBUploadLocation;
                    logfile = logfile  + lcpath +  "Bremailsentlog.txt";
            
                    string[] lines = File.ReadAllLines(logfile);

                    // Blank lines are dropped before the split fields are used. The family key
                    // pads the branch to ten characters before the family code: branch B01 and
                    // family F9 give B01 followed by seven spaces and F9. Families with the same
                    // code under different branches therefore stay apart.
                    var xml =
                        new XElement("TestFile",
                            from items in lines
                                let fields = items.Split(',')
                                where !string.IsNullOrWhiteSpace(items)
                                select new XElement("rows",
                                    new XElement("Branch", fields[7]) , new XElement("Family", fields[7].PadRight(10, ' ') + fields[8]), new XElement("FileName", fields[9])));
                    // ReadXml infers a table named rows with one string column per child element.
                    // The filter and Field calls below rely on those column names.
                    ds.ReadXml(new StringReader(xml.ToString()));


                    // No table is inferred when there were no row elements, for example when every
                    // line was blank.
                    if (ds.Tables.Count == 0)
                        return false;
                    // Builds the folder name as eight digits: a two-digit day, two-digit month and
                    // four-digit year, whatever the server's short date format.
                    var date3 = DateTime.Now.ToString("ddMMyyyy");
                        dataTable = ds.Tables[0];
                        string[] strArray = { "" };

                        // ToTable with distinct set to true yields each branch once. Because of
                        // that, the Add into ZipFileBrDetails below never meets a duplicate key
                        // within one call.
                        foreach (DataRow dtRow in dataTable.DefaultView.ToTable(true, "Branch").Rows)
                    
                          {
                            WriteMessageLog("WPF", "Sendmail", "br st " + dtRow.Field<string>("Branch"));
                            // The branch value is quoted in the filter, so its quotes are doubled
                            // first; otherwise a value containing ' would break the filter
                            // expression.
                            DataRow[] drow = dataTable.Select("Branch='" + EscapeFilterValue(dtRow.Field<string>("Branch")) + "'");
                            Array.Clear(strArray, 0, strArray.Length);
                            // Resize keeps the array's length equal to this group's row count. The
                            // loop then overwrites every slot, so no file names carry over from
                            // the previous group.
                            Array.Resize(ref strArray, drow.Length);
                            for (int i = 0; i < drow.Length; i++)
                            {
                                strArray[i] = filepath + lcpath + drow[i].Field<string>("FileName");
                                WriteMessageLog("WPF", "Sendmail", "br zip file name " + strArray[i]);
                            }
                            // The zip is named after the branch and placed under the application's
                            // log\Uploads\Email\<date> folder. If zipping fails, the exception
                            // from AddFilesToZip propagates out of SendMail.
                            AddFilesToZip(AppDomain.CurrentDomain.BaseDirectory + "log\\Uploads\\Email\\" + date3 + "\\" + dtRow.Field<string>("Branch") + ".zip", strArray);

                            ZipFileBrDetails.Add(dtRow.Field<string>("Branch"), AppDomain.CurrentDomain.BaseDirectory + "log\\Uploads\\Email\\" + date3 + "\\" + dtRow.Field<string>("Branch") + ".zip");
                        }

                        // Same grouping for families. The distinct key already includes the
                        // branch, so each family zip holds only files from one branch.
                        foreach (DataRow dtRow in dataTable.DefaultView.ToTable(true, "Family").Rows)
                    {
                            DataRow[] drow = dataTable.Select("Family='" + EscapeFilterValue(dtRow.Field<string>("Family")) + "'");
                            Array.Clear(strArray, 0, strArray.Length);
                            Array.Resize(ref strArray, drow.Length);
                            for (int i = 0; i < drow.Length; i++)
                            {
                                strArray[i] = filepath + lcpath + drow[i].Field<string>("FileName");
                            }
                            AddFilesToZip(AppDomain.CurrentDomain.BaseDirectory + "log\\Uploads\\Email\\" + date3 + "\\" + dtRow.Field<string>("Family") + ".zip", strArray);
                              ZipFileFmDetails.Add(dtRow.Field<string>("Family"), AppDomain.CurrentDomain.BaseDirectory + "log\\Uploads\\Email\\" + date3 + "\\" + dtRow.Field<string>("Family") + ".zip");
                            
                        }
                        return true;
                
            }
            else
            {
                WriteMessageLog("WPF", "Sendmail", "boid zip over err");
                return false;
            }
        }

        /// <summary>
        /// Builds one zip per client from emailsentlog.txt and records each path in ZipFileDetails.
        /// Each nonblank line needs at least eight comma-separated fields: field 1 is the client
        /// code and field 7 the file name. Unlike ZipFilesBr, it joins the upload location and file
        /// names directly, so the location must already end with a separator.
        /// </summary>
        private Boolean ZipFiles(DataSet ds)
        {
            DataTable dataTable = new DataTable();

            FileInfo br = new FileInfo(BLLPathHelper.DBUploadLocation + "emailsentlog.txt");

            if (br.Exists)
            {
                var filepath = BLLPathHelper.DBUploadLocation;
                string logfile = BLLPathHelper.DBUploadLocation;
                logfile = logfile  + "emailsentlog.txt";
            
                string[] lines = File.ReadAllLines(logfile);

                var xml =
                    new XElement("Test",
                        from items in lines
                            let fields = items.Split(',')
                            where !string.IsNullOrWhiteSpace(items)
                            select new XElement("rows",
                                new XElement("ClientId", fields[1]), new XElement("FileName", fields[7])));
                // As in ZipFilesBr, the inferred table is named rows, with string columns ClientId
                // and FileName.
                ds.ReadXml(new StringReader(xml.ToString()));


                if (ds.Tables.Count == 0)
                    return false;
            
                    dataTable = ds.Tables[0];

                    var date3 = DateTime.Now.ToString("ddMMyyyy");
                    string[] strArray = { "" };

                    // Distinct client codes, so each client gets exactly one zip that holds all of
                    // its listed files.
                    foreach (DataRow dtRow in dataTable.DefaultView.ToTable(true, "ClientId").Rows)
                    {
                          
                            DataRow[] drow = dataTable.Select("ClientId='" + EscapeFilterValue(dtRow.Field<string>("ClientId")) + "'");
                            Array.Clear(strArray, 0, strArray.Length);
                            Array.Resize(ref strArray, drow.Length);
                            for (int i = 0; i < drow.Length; i++)
                            {
                                // The file name is appended to the location with nothing in
                                // between, matching how the log path was built above.
                                strArray[i] = filepath + drow[i].Field<string>("FileName");
                            }
                            AddFilesToZip(AppDomain.CurrentDomain.BaseDirectory + "log\\Uploads\\Email\\" + date3 + "\\" + dtRow.Field<string>("ClientId") + ".zip", strArray);
                            ZipFileDetails.Add(dtRow.Field<string>("ClientId"), AppDomain.CurrentDomain.BaseDirectory + "log\\Uploads\\Email\\" + date3 + "\\" + dtRow.Field<string>("ClientId") + ".zip");
                            
                    }
                    WriteMessageLog("WPF", "Sendmail", "boid zip over");
                    return true;
                
            }
            else
            {
                WriteMessageLog("WPF", "Sendmail", "boid zip over err");
                return false;
            }
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted DataTable.Select filter: O'Neil
        /// becomes O''Neil. A null is returned as is.
        /// </summary>
        private static string EscapeFilterValue(string vValue)
        {
            return vValue == null ? vValue : vValue.Replace("'", "''");
        }

        /// <summary>
        /// Sends one zip to one or more addresses and appends the outcome to the status log,
        /// whether it succeeds or fails. Any exception inside the try is caught, logged to the
        /// error log and recorded as the status. The zip file is deleted afterwards in both cases.
        /// </summary>
        private void SendEmail(string vToEmailAddress, string vAttachment, string vFromEmailID, SmtpClient vSmtpClient, string mcclientboid, string mcoption)
        {

            using (MailMessage mailMsg = new MailMessage())
            {
                try
                {
                    mailMsg.From = new MailAddress(vFromEmailID);

                    vToEmailAddress = vToEmailAddress.Replace(";", ",");
                    if (vToEmailAddress.Trim().Substring(vToEmailAddress.Trim().Length - 1, 1) != ",")
                        vToEmailAddress = vToEmailAddress.Trim() + ",";


                    String[] ToMuliId = vToEmailAddress.ToString().Split(',');

                    foreach (String ToEMailId in ToMuliId)
                    {
                        if (ToEMailId.Trim().Length > 0)
                            mailMsg.To.Add(new MailAddress(ToEMailId));
                    }

                    mailMsg.Subject = _EmailSubject;

                    mailMsg.Body = _EmailBody;

                    mailMsg.IsBodyHtml = false;

                    // The attachment holds the zip file open until the message is disposed at the
                    // end of the using block. That is why File.Delete runs only after that block.
                    mailMsg.Attachments.Add(new Attachment(vAttachment));

                    // Asks the mail server for a delivery status notice only when delivery fails.
                    mailMsg.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure;

                    vSmtpClient.Send(mailMsg);

                    WriteMessageLog("WPF", "Sendmail", "boid send " + mcclientboid + "," + vToEmailAddress);

                    // On success, the status column holds the client's ToString text. SmtpClient
                    // does not override ToString, so this is its type name.
                    WriteEmailMailLog(mcclientboid, mcoption, vToEmailAddress, vAttachment, vSmtpClient.ToString());
                }
                catch (Exception oException)
                {
                    WriteMessageLog("WPF", "Sendmailerr", "boid send err ");

                    ErrorBLL.WriteErrorLog
                        (
                            path: ErrorBLL.ErrorLogPath(),
                            lcErrorEntry: ErrorBLL.FormatError("SendMailError : Message :- " + oException.Message,
                            oException,
                            CurrUserObj.LoginName)
                        );

                    // The failure text is padded to 60 characters and then cut to 59, so the
                    // status column never exceeds 59 characters. For example, a 21-character
                    // message is followed by 38 spaces.
                    WriteEmailMailLog(mcclientboid, mcoption, vToEmailAddress, vAttachment, oException.Message.Trim().PadRight(60).Substring(0,59));
                }
            }

            // Runs after both success and a caught failure, so a zip is never mailed twice from
            // the same run.
            File.Delete(vAttachment);
        }

        /// <summary>
        /// Writes all given files into a new zip at vZipPath. An empty archive folder path places
        /// every file at the zip root without its folders. Exceptions are rethrown with their
        /// original stack, so a missing source file stops the zipping loop that called this.
        /// </summary>
        private void AddFilesToZip(string vZipPath, string[] vFilePath)
        {
            try
            {
                using (ZipFile zip = new ZipFile())
                {
                    WriteMessageLog("WPF", "Sendmail", "br add zip file 1name " + vFilePath);
                    WriteMessageLog("WPF", "Sendmail", "br add zip file 2name " + vZipPath);
                
                    // The compression level is set before the files are added, because it applies
                    // only to entries added after it is set.
                    zip.CompressionLevel = Ionic.Zlib.CompressionLevel.BestSpeed;

                    zip.AddFiles(vFilePath, string.Empty);

                    zip.Save(vZipPath);

                    zip.Dispose();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads only the first row of the counts result set. Returns null when the set has no
        /// rows.
        /// </summary>
        private static EmailStatSC FillEmailStatSC(DbDataReader vDbDataReader)
        {
            EmailStatSC vEmailStatSC = null;
            if (!vDbDataReader.HasRows) return null;
            vEmailStatSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new EmailStatSC
            {
                NTOTALCLIENTS = ReaderHelper.GetInt32(dr, "NTOTALCLIENTS"),
                NTOTALREPORTS = ReaderHelper.GetInt32(dr, "NTOTALREPORTS"),
            }).FirstOrDefault();
            return vEmailStatSC;
        }

        /// <summary>
        /// Reads the notes text. SendMail later uses its CNOTES1 as the mail body.
        /// </summary>
        private static SendMailSC FillEmailNotesSC(DbDataReader vDbDataReader)
        {
            return ReaderHelper.Single(vDbDataReader, dr => new SendMailSC
            {
                CNOTES1 = ReaderHelper.GetString(dr, "CNOTES1"),
            });
        }

        /// <summary>
        /// lcOption decides which address columns are read. "SendEmail" takes the client's own
        /// address; any other option takes branch and family addresses, names and the cbrfam code
        /// instead. Returns null when the result set is empty.
        /// </summary>
        private static List<SendEmailClientSC> FillSendEmailClientSC(DbDataReader vDbDataReader , string lcOption)
        {
            List<SendEmailClientSC> vListSendEmailClientSC = null;
            if (!vDbDataReader.HasRows) return null;
            if (lcOption == "SendEmail")
            {
                vListSendEmailClientSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new SendEmailClientSC
                {
                    Metadata = ReaderHelper.GetString(dr, "CSENDEMAIL").ToUpper() == "Y" ? true : false,
                    CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                    CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                    CSENDEMAIL = ReaderHelper.GetString(dr, "CSENDEMAIL"),
                    CBRANCHCODE = ReaderHelper.GetString(dr, "CBRANCHCODE"),
                    CFAMILYCODE = ReaderHelper.GetString(dr, "CFAMILYCODE"),
                    CEMAILADDRESS = ReaderHelper.GetString(dr, "CEMAILADDRESS"),
                }).ToList();
            }
            else
            {
                vListSendEmailClientSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new SendEmailClientSC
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
                    CBRFMCODE = ReaderHelper.GetString(dr, "cbrfam"),
                    
                }).ToList();
            }

            return vListSendEmailClientSC;
        }

        private static List<SendMailRptTypeSC> FillSendMailRptTypeSC(DbDataReader vDbDataReader)
        {
            List<SendMailRptTypeSC> vListSendMailRptTypeSC = null;
            if (!vDbDataReader.HasRows) return null;
            vListSendMailRptTypeSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new SendMailRptTypeSC
            {
                NREPORTCODE = ReaderHelper.GetInt32(dr, "NREPORTCODE"),
                CREPORTNAME = ReaderHelper.GetString(dr, "CREPORTNAME")
            }).ToList();
            return vListSendMailRptTypeSC;
        }

        /// <summary>
        /// Reads branch codes for selection. The display name comes from the BCODE column, and the
        /// list is sorted ascending by it with the default culture-aware string comparison.
        /// </summary>
        private static List<BranchSelectionSC> FillBranchSelection(DbDataReader vDbDataReader)
        {
            List<BranchSelectionSC> vListBranchSelectionSC = null;
            if (!vDbDataReader.HasRows) return null;
            vListBranchSelectionSC = (vDbDataReader.Cast<DbDataRecord>().Select(dr => new BranchSelectionSC
            {
                CBRANCHCODE = ReaderHelper.GetString(dr, "CBRANCHCODE"),
                CBRANCHNAME =  ReaderHelper.GetString(dr, "BCODE") ,
              
            }).ToList().OrderBy( x=> x.CBRANCHNAME)).ToList();
            return vListBranchSelectionSC;
        }

        /// <summary>
        /// Appends one line to a per-day message log under the application's log\Err folder.
        /// lcFileCode becomes part of the file name, so "Sendmail" and "Sendmailerr" entries go to
        /// separate files.
        /// </summary>
        private void WriteMessageLog(string lcExchange , string lcFileCode , string lcMessage)
      {
            DateTime ObjToday = DateTime.Today;
            ObjToday = System.Convert.ToDateTime(ObjToday.ToString());
            // The time uses hh, a 12-hour clock with no AM/PM marker, so 14:05:09 is written as
            // 02:05:09.
            string DefaultErrorLogContent = lcExchange + "Date : " + ObjToday.ToString("dd/MM/yyyy") + " Time : " + DateTime.Now.ToString("hh:mm:ss") + " Message : " + lcMessage;
            DateTime oToday = DateTime.Today;
            oToday = System.Convert.ToDateTime(oToday.ToString());
            string ErrorLogSavePath = AppDomain.CurrentDomain.BaseDirectory + "\\log\\Err\\SendMailMessageLog" + lcFileCode + oToday.ToString("ddMMyyyy") + ".log";
            // Append mode creates the file when missing, but the log\Err folder must already
            // exist. ReadWrite sharing lets other readers and writers keep the file open at the
            // same time.
            using (var fileStream = File.Open(ErrorLogSavePath, FileMode.Append, FileAccess.Write, FileShare.ReadWrite))
            using (var writer = new StreamWriter(fileStream))
            {
                writer.WriteLine(DefaultErrorLogContent);
                writer.Close();
            }
      }

        /// <summary>
        /// Appends one pipe-separated line per send attempt to today's status log in the upload
        /// location: key, option, date, addresses, zip path and status. SendMail deletes this file
        /// at its start and passes its name to SentEmailFile.
        /// </summary>
        private void WriteEmailMailLog(string lcclientboid, string lcOption, string lcemail, string lcfilename, string lcsendstatus)
        {
            string lcslash =BLLPathHelper.DBUploadLocation.Trim().Substring(BLLPathHelper.DBUploadLocation.Trim().Length-1, 1);
            string lcpath;
            if (lcslash != "\\")
                lcpath = "\\";
            else
                lcpath = "";
            DateTime ObjToday = DateTime.Today;
            ObjToday = System.Convert.ToDateTime(ObjToday.ToString());
            string ErrorLogSavePath = BLLPathHelper.DBUploadLocation + lcpath +  "Emailstatus" + ObjToday.ToString("ddMMyyyy") + ".log";
            using (var fileStream = File.Open(ErrorLogSavePath, FileMode.Append, FileAccess.Write, FileShare.ReadWrite))
            using (var writer = new StreamWriter(fileStream))
            {
                 // Pipes inside the addresses, file name and status are replaced with a marker
                 // text. That way the pipe stays a field separator only and each line keeps
                 // exactly six fields. The key and option are written as given.
                 writer.WriteLine(lcclientboid + "|" + lcOption + "|" + DateTime.Now.ToString("dd/MM/yyyy") + "|" + lcemail.Replace("|", "**Replace | with space ") + "|" + lcfilename.Replace ("|", "**Replace | with space ") + "|" + lcsendstatus.Replace("|", "**Replace | with space "));
                writer.Close();
            }
        }

        
    }
}
