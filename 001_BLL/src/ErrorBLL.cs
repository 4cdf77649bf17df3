/*
 * Records application exceptions. Log turns an exception and a message into an ErrorSC with a
 * generated error id. It appends a formatted block to a per-host, per-day text file under the
 * application's Log\Err folder, then stores the same record through ErrorDAL. SendErrorLogMail
 * zips the newest client-named daily log from the previous ten days and emails it through
 * SendMailBLL. The instance methods use the user given to the constructor to list and delete
 * stored errors through ErrorDAL, while the static helpers format error text and build log paths,
 * creating the folder when it is missing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Model;

using DAL;
using Model.Authentication;
using System.Net;
using System.Net.Mail;
using System.Net.Configuration;
using System.Data;
using System.Net.Sockets;
using System.Reflection;
using System.Configuration;

namespace BLL
{
    /// <summary>
    /// Static members need no user object; only the instance members, DeleteErrorLog and
    /// ViewErrorLog, depend on the user stored by the constructor.
    /// </summary>
    public sealed class ErrorBLL
    {
        /// <summary>
        /// Set once by the constructor and passed to every ErrorDAL the instance methods create;
        /// the static Log path uses the user passed to it instead.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        /// <summary>
        /// Constructor to Initiate Login Object
        /// </summary>
        /// <param name="vCurrUserObj">Current User Login Object</param>
        public ErrorBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        /// <summary>
        /// This method is used to get Ip Address
        /// </summary>
        private static string IpAddress
        {
            get
            {
                // Resolves this machine's own host name and returns the first IPv4 address in its
                // address list; ErrorLogPath uses that address to name the per-host daily log
                // file.
                IPHostEntry ipHostEntry = Dns.GetHostEntry(Dns.GetHostName());
                foreach (IPAddress ipAddress in ipHostEntry.AddressList)
                {
                    if (ipAddress.AddressFamily == AddressFamily.InterNetwork)
                    {
                        return ipAddress.ToString();
                    }
                }
                return Dns.GetHostName();
            }
        }
        /// <summary>
        /// SendException(ex, Module Name)
        /// If module is null it is called function else Parent Module will be displayed
        /// </summary>
        /// <param name="vHeader">Module</param>
        /// <param name="vDetails">Details</param>
        public static void SendException(string vHeader, string vDetails)
        {
            // Forwards header and details to DALException unchanged; nothing is written to the log
            // file or the database on this path.
            DALException.SendException(vHeader, vDetails);
        }

        /// <summary>
        /// SendException(ex, Module Name)
        /// If module is null it is called function else Parent Module will be displayed
        /// </summary>
        /// <param name="ex">Exception</param>
        /// <param name="vHeader">Module</param>
        public static void SendException(Exception ex, string vHeader)
        {
            // Forwards the exception and header to DALException unchanged; like the other
            // overload, it bypasses the file and database logging done by Log.
            DALException.SendException(ex, vHeader);
        }

        /// <summary>
        /// This method is used to log the error
        /// </summary>
        /// <param name="vUserMessage">User defined message</param>
        /// <param name="vException">Exception</param>
        /// <param name="vUserSC">user object</param>
        public static bool Log(string vUserMessage, Exception vException, UserSC vUserSC)
        {
            // vException must not be null, because its Message, Source and StackTrace are read. A
            // null user is replaced by a placeholder whose LoginName is NoUser, so the error id
            // and the file block still carry a name.
            ErrorSC mErrSCObj = new ErrorSC()
            {
                ErrMsg = vUserMessage,
                InnerException = vException.Message,
                CurrUser = vUserSC ?? new UserSC() { LoginName = "NoUser" },
            };

            // The id is built first because GenerateUserMessage reads ErrID, ErrorStage and
            // ErrFunction, so all three must be set before the user message is generated.
            mErrSCObj.ErrID = GetErrorId(mErrSCObj);
            mErrSCObj.ErrorStage = vException.Source;
            mErrSCObj.ErrFunction = GetMethodName(vException);
            mErrSCObj.DTStamp = DateTime.Now;
            // Every new record starts as not yet mailed.
            mErrSCObj.MailingStat = false;
            mErrSCObj.UserErrMsg = GenerateUserMessage(mErrSCObj);
            mErrSCObj.StackTrace = vException.StackTrace;
            // ErrorDAL receives the original vUserSC, which may be null, not the NoUser
            // placeholder used inside the record.
            return AddErrorLog(mErrSCObj, vUserSC);
        }
        /// <summary>
        /// This method is used to delete the error log
        /// </summary>
        /// <param name="vListErrIds">Error Ids</param>
        /// <returns></returns>
        public string DeleteErrorLog(string vListErrIds)
        {
            string retVal = string.Empty;
            ErrorDAL errorDal = new ErrorDAL(CurrUserObj);
            // The id list travels to ErrorDAL as a single string in whatever form that method
            // expects, and its result is returned without change.
            retVal = errorDal.DeleteErrorLog(vListErrIds);
            return retVal;
        }
        /// <summary>
        /// This method is used to generate the user message
        /// </summary>
        /// <param name="vError">ErrorSC Object</param>
        /// <returns>User error message</returns>
        private static string GenerateUserMessage(ErrorSC vError)
        {
            // Sets UserErrMsg on the passed object as well as returning it. The layout is the
            // message, the marker ##Details##, the error id, a new line, then "AT : stage >
            // function", another new line, and the exception message. For ErrMsg "Save failed" the
            // text starts "Save failed##Details##" followed directly by the id.
            vError.UserErrMsg = string.Format("{0}{1}{2}{3}AT : {4} > {5}{3}{6}",
                vError.ErrMsg, "##Details##", vError.ErrID, Environment.NewLine,
                vError.ErrorStage, vError.ErrFunction, vError.InnerException);
            return vError.UserErrMsg;
        }
        /// <summary>
        /// This method would create the error log with
        /// todays date as the component in it
        /// </summary>
        /// <param name="vErrObj">ErrorSC object</param>
        private static string GetErrorId(ErrorSC vErrObj)
        {
            StringBuilder m_sBld = new StringBuilder();
            // A new Random is seeded from a fresh Guid on each call, so two errors logged while
            // the tick count holds the same value do not share a seed.
            Random m_RndObj = new Random(Guid.NewGuid().GetHashCode());

            // The date is formatted as dd-MMM-yyyy and its dashes are removed, so day, month
            // abbreviation and year run together.
            m_sBld.Append(DateTime.Now.ToString("dd-MMM-yyyy").Replace("-", string.Empty)); //Adding Date
            m_sBld.Append("-"); //Adding - to Seperate
            m_sBld.Append(vErrObj.CurrUser.LoginName); // Adding UserID
            m_sBld.Append("-"); //Adding - to Seperate
            m_sBld.Append(DateTime.Now.Hour.ToString().PadLeft(2, '0')); //Adding Hour
            m_sBld.Append(DateTime.Now.Minute.ToString().PadLeft(2, '0')); //Adding Mins
            // Seconds are not padded, unlike hour and minute: 10:07:05 gives 10075, while 10:07:50
            // gives 100750.
            m_sBld.Append(DateTime.Now.Second); //Adding Secs
            m_sBld.Append("-"); //Adding - to Seperate
            // The finished id has the shape date-login-time-number. For login ABC at 09:30:15, the
            // middle parts read ABC-093015.
            m_sBld.Append(m_RndObj.Next().ToString()); //Adding Unique Number
            return m_sBld.ToString();
        }
        /// <summary>
        /// This method would add the error log in entry database
        /// </summary>
        /// <param name="vErrSCObj">Error Object</param>
        /// <param name="vUserSC">User Object</param>
        /// <returns>True or False</returns>
        private static bool AddErrorLog(ErrorSC vErrSCObj, UserSC vUserSC)
        {
            bool blnRetVal = false;
            try
            {
                // The file is written before the database insert, so the text log already holds
                // the entry if ErrorDAL fails. An exception from either step is rethrown to the
                // caller of Log.
                WriteErrorLog(ErrorLogPath(), ErrorLogText(vErrSCObj));
                ErrorDAL errorDal = new ErrorDAL(vUserSC);
                blnRetVal = errorDal.AddErrorLog(vErrSCObj);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return blnRetVal;
        }
        /// <summary>
        /// This method is used to write th error log in
        /// individual text files
        /// </summary>
        /// <param name="vPath">Path of hte file to write</param>
        /// <param name="vContent">Content to write</param>
        public static void WriteErrorLog(string vPath, string vContent)
        {
            //Appends To the File
            File.AppendAllText(vPath, vContent);
        }
        /// <summary>
        /// This method was written to send Error Log mail to the Team Leader.
        /// Previously Error Logs are zipped and placed in the folder.
        /// </summary>
        public static void SendErrorLogMail()
        {
            // filecounter starts at 1, so today's file is never considered. The loop checks
            // yesterday back to ten days ago and stops at the newest file it finds.
            int filecounter = 1;
            bool isSendMail = false;
            string fileFullPath = string.Empty;
            //Gets Zipped File in Path
            while (filecounter <= 10)
            {
                // The name is the base directory, Log\Err, the machine address, a dash and the
                // dd-MMM-yyyy date plus .txt, the name that ErrorLogPath gives the day's log.
                fileFullPath = string.Format("{0}{1}{2}-{3:dd-MMM-yyyy}.txt", AppDomain.CurrentDomain.BaseDirectory, "\\Log\\Err\\", ErrorBLL.IpAddress, DateTime.Now.AddDays(-filecounter));

                if (File.Exists(fileFullPath))
                {
                    isSendMail = true;
                    break;
                }
                filecounter++;
            }
            // When no matching file exists in that ten-day window, nothing is zipped and no mail
            // is sent.
            if (!isSendMail) return;

            SendMailBLL vSendMailBLL = new SendMailBLL();
            //Compress Error Log File before sending email
            string zippedFilePath = fileFullPath.Replace(".txt", ".zip");
            string sClientName = ConfigurationManager.AppSettings["ClientName"];

            StringBuilder sbeMailBody = new StringBuilder();
            sbeMailBody.AppendLine("Errors have Occured at the Above mentioned Client");
            sbeMailBody.AppendLine("Please Find the Attachment for more details.");
            sbeMailBody.AppendLine("Attachment Contains the log of each errors.");
            sbeMailBody.AppendLine("If Log is empty or if you can't find the attachment, please contact the software support center");

            // The zip must exist before SendEmail runs, because it is attached by its path.
            BLLCompressor.ZipIt(fileFullPath, zippedFilePath);
            // The subject carries the ClientName setting in quotes. IsSendingErrorLogMail marks
            // this as the error-log mail, and the null second argument is passed straight to
            // SendMailBLL.SendEmail.
            vSendMailBLL.SendEmail(new EmailSC()
            {
                EmailSubject = string.Format("BELMERA Error in Client '{0}'", sClientName),
                EmailBody = sbeMailBody.ToString(),
                IsSendingErrorLogMail = true,
                EmailAttachment = zippedFilePath
            }, null);
        }
        /// <summary>
        /// This method is used to get the details of the method
        /// </summary>
        /// <param name="vException">Exception</param>
        public static string GetMethodName(Exception vException)
        {
            if (vException != null)
            {
                MethodBase myMethod;

                // TargetSite is the method that threw, and it can be null. The result has the form
                // namespace#Func#Type.Method, for example BLL#Func#ErrorBLL.AddErrorLog. With no
                // exception or no target, the result is XXX.XXX.
                myMethod = vException.TargetSite;

                if (myMethod != null)
                    return string.Format("{0}#Func#{1}.{2}", myMethod.ReflectedType.Namespace,
                        myMethod.DeclaringType.Name, myMethod.Name);
                else
                    return "XXX.XXX";
            }
            else
            {
                return "XXX.XXX";
            }
        }
        /// <summary>
        /// This method is used to format the exception as readable
        /// string to log in file
        /// </summary>
        /// <param name="vErrSCObj">ErrorObject</param>
        /// <returns>string</returns>
        private static string ErrorLogText(ErrorSC vErrSCObj)
        {
            // Builds the block appended to the daily file. Every field comes from the record, so
            // this must run after Log has filled in id, function, source, timestamp and stack
            // trace. Date and time use the current culture's short date and long time forms.
            StringBuilder m_sBld = new StringBuilder();
            m_sBld.AppendLine();
            m_sBld.AppendLine("------------------------------Start of Error Log-----------------------------------------");
            m_sBld.AppendLine(string.Format("Error Id        : {0}", vErrSCObj.ErrID));
            m_sBld.AppendLine(string.Format("User Id         : {0}", vErrSCObj.CurrUser.LoginName));
            m_sBld.AppendLine(string.Format("Function        : {0}", vErrSCObj.ErrFunction));
            m_sBld.AppendLine(string.Format("Source          : {0}", vErrSCObj.ErrorStage));
            m_sBld.AppendLine(string.Format("Date            : {0}", vErrSCObj.DTStamp.ToShortDateString()));
            m_sBld.AppendLine(string.Format("Time            : {0}", vErrSCObj.DTStamp.ToLongTimeString()));
            m_sBld.AppendLine(string.Format("Error           : {0}", vErrSCObj.ErrMsg));
            m_sBld.AppendLine(string.Format("Inner Exception : {0}", vErrSCObj.InnerException));
            m_sBld.AppendLine(string.Format("Stack Trace     : {0}", vErrSCObj.StackTrace));
            m_sBld.AppendLine("------------------------------------End of Log--------------------------------------------");
            return m_sBld.ToString();
        }
        /// <summary>
        /// This method is used to format the error
        /// to suitable for logging
        /// </summary>
        /// <param name="vUserDefinedErrorMessage">User defined message</param>
        /// <param name="vException">Exception</param>
        /// <returns>Error String</returns>
        public static string FormatError(string vUserDefinedErrorMessage, Exception vException, string vUserID)
        {
            StringBuilder m_sBld = new StringBuilder();
            m_sBld.AppendLine();
            m_sBld.AppendLine("------------------------------Start of Error Log-----------------------------------------");
            // Error Id is always printed as dashes, because this path generates no id and the text
            // is only returned, not written anywhere.
            m_sBld.AppendLine(string.Format("Error Id        : {0}", "------"));
            m_sBld.AppendLine(string.Format("User Id         : {0}", vUserID));
            m_sBld.AppendLine(string.Format("Function        : {0}", ErrorBLL.GetMethodName(vException)));
            m_sBld.AppendLine(string.Format("Source          : {0}", vException.Source));
            m_sBld.AppendLine(string.Format("Date            : {0}", DateTime.Now.ToShortDateString()));
            m_sBld.AppendLine(string.Format("Time            : {0}", DateTime.Now.ToLongTimeString()));
            m_sBld.AppendLine(string.Format("Error           : {0}", vUserDefinedErrorMessage));
            // Unlike ErrorLogText, this prints the InnerException object itself, which formats as
            // empty text when there is none, rather than the outer exception's message.
            m_sBld.AppendLine(string.Format("Inner Exception : {0}", vException.InnerException));
            m_sBld.AppendLine(string.Format("Stack Trace     : {0}", vException.StackTrace));
            m_sBld.AppendLine("------------------------------------End of Log--------------------------------------------");
            return m_sBld.ToString();
        }
        /// <summary>
        /// This method returns the zipped error log file path
        /// </summary>
        /// <returns>File path</returns>
        public static string ErrorlogZippedFilePath()
        {
            string m_strFilePath = string.Empty;
            // Creates Log\Err under the base directory when it is missing, then names the zip by
            // today's date alone, as dd-MMM-yyyy.zip.
            m_strFilePath = AppDomain.CurrentDomain.BaseDirectory;
            m_strFilePath += "\\Log\\Err\\";
            if (!Directory.Exists(m_strFilePath))
                Directory.CreateDirectory(m_strFilePath);
            m_strFilePath = string.Format("{0}{1:dd-MMM-yyyy}.zip", m_strFilePath, DateTime.Now);
            return m_strFilePath;
        }
        /// <summary>
        /// This method gets the path of the error log container
        /// </summary>
        public static string ErrorLogPath()
        {
            string m_strFilePath = string.Empty;
            m_strFilePath = AppDomain.CurrentDomain.BaseDirectory;
            m_strFilePath += "\\Log\\Err\\";
            if (!Directory.Exists(m_strFilePath))
                Directory.CreateDirectory(m_strFilePath);
            // One file per machine address per day: every error this host logs that day is
            // appended to the same file, named as the address, a dash, then dd-MMM-yyyy.txt.
            string m_strFileName = string.Format("{0}-{1:dd-MMM-yyyy}.txt", ErrorBLL.IpAddress, DateTime.Now);
            m_strFilePath = Path.Combine(m_strFilePath, m_strFileName);
            return m_strFilePath;
        }
        /// <summary>
        /// This method is used to view the error log
        /// Data in the grid control
        /// </summary>
        /// <returns>Serialized Stream of Error Log</returns>
        public ServiceResponse ViewErrorLog(string Username)
        {
            ServiceResponse retValue = null;
            List<ErrorSC> mErrColl = null;
            ListContainer mContainer = new ListContainer();
            ErrorDAL errorDal = new ErrorDAL(CurrUserObj);
            // Only the first table of the returned DataSet is read.
            DataSet resultDataSet = errorDal.ViewErrorLog(Username);
            mErrColl = (from DataRow dr in resultDataSet.Tables[0].Rows
                        select new ErrorSC
                        {
                            // The UserID column goes into Name, not LoginName. ErrMsg and
                            // UserErrMsg are both filled from the UserErrMsg column, and
                            // StackTrace is not loaded.
                            ID = BLLConverter.GetInt64(dr, "ID"),
                            ErrID = BLLConverter.GetString(dr, "ErrID"),
                            CurrUser = new UserSC { Name = BLLConverter.GetString(dr, "UserID") },
                            DTStamp = BLLConverter.GetDateTime(dr, "ErrDateTime"),
                            ErrorStage = BLLConverter.GetString(dr, "ErrorStage"),
                            ErrFunction = BLLConverter.GetString(dr, "FunctionName"),
                            UserErrMsg = BLLConverter.GetString(dr, "UserErrMsg"),
                            ErrMsg = BLLConverter.GetString(dr, "UserErrMsg"),
                            InnerException = BLLConverter.GetString(dr, "Exception"),
                            MailingStat = BLLConverter.GetBoolean(dr, "MailingStatus"),
                            Remark = BLLConverter.GetString(dr, "Remarks"),
                            Selected = false
                        }).ToList();
            // Sorts by calendar day only, newest first. OrderByDescending is stable, so entries
            // from the same day keep the order in which the database returned them.
            mErrColl = (mErrColl.OrderByDescending(x => x.DTStamp.Date)).ToList();

            //Add Error Collection to Container
            mContainer.AddCollection(mErrColl);
            //Serialize the result
            retValue = BLLCompressor.Serialize(ref mContainer);
            // The list is wrapped in a ListContainer and serialized by BLLCompressor into the
            // service response.
            return retValue;
        }
    }

}
