/*
 * Records, formats, lists and mails application errors. Log builds an ErrorSC from an exception
 * and fills in an ID, the failing method and a user message, in that order. AddErrorLog then
 * appends a text block to a per-IP, per-day file under Log\Err and stores the record through
 * ErrorDAL. SendErrorLogMail later finds a recent file with the same naming, zips it and mails it.
 * Static members take the user explicitly, while the instance methods use the UserSC given to the
 * constructor.
 */
using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Configuration;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using DAL;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;

namespace BLL
{
    public sealed class ErrorBLL
    {
        /// <summary>
        /// Used only by the instance methods DeleteErrorLog and ViewErrorLog.
        /// </summary>
        UserSC CurrUserObj { get; set; }

        public ErrorBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// The first IPv4 address of this host, found by a DNS lookup on every read, or empty when
        /// the host has none. It prefixes the daily log file name.
        /// </summary>
        private static string IpAddress
        {
            get
            {
                IPHostEntry host;
                host = Dns.GetHostEntry(Dns.GetHostName());
                foreach (IPAddress ip in host.AddressList)
                {
                    if (ip.AddressFamily == AddressFamily.InterNetwork)
                    {
                        return ip.ToString();
                    }
                }
                return string.Empty;
            }
        }

        public static void SendException(string vHeader, string vDetails)
        {
            DALException.SendException(vHeader, vDetails);
        }

        public static void SendException(Exception ex, string vHeader)
        {
            DALException.SendException(ex, vHeader);
        }

        /// <summary>
        /// vException must not be null, because its Message is read first. A null vUserSC is
        /// replaced by a user with LoginName "NoUser" so the ID and log text can still read a login
        /// name, but AddErrorLog still receives the original null.
        /// </summary>
        public static bool Log(string vUserMessage, Exception vException, UserSC vUserSC)
        {
            ErrorSC vErrSCObj = new ErrorSC
            {
                ErrMsg = vUserMessage,
                InnerException = vException.Message,
                CurrUser = vUserSC ?? new UserSC { LoginName = "NoUser" }
            };
            // ErrID, ErrorStage and ErrFunction must all be set before GenerateUserMessage, which
            // embeds them. StackTrace is used only later, by the log text.
            vErrSCObj.ErrID = GetErrorId(vErrSCObj);
            vErrSCObj.ErrorStage = vException.Source;
            vErrSCObj.ErrFunction = GetMethodName(vException);
            vErrSCObj.DTStamp = DateTime.Now;
            vErrSCObj.MailingStat = false;
            vErrSCObj.UserErrMsg = GenerateUserMessage(vErrSCObj);
            vErrSCObj.StackTrace = vException.StackTrace;

            return AddErrorLog(vErrSCObj, vUserSC);
        }

        public string DeleteErrorLog(string vListErrIds)
        {
            string mMessage = string.Empty;
            ErrorDAL vErrorDAL = new ErrorDAL(CurrUserObj);
            mMessage = vErrorDAL.DeleteErrorLog(vListErrIds);
            return mMessage;
        }

        /// <summary>
        /// Sets UserErrMsg on vError as well as returning it. For example, ErrMsg "Save failed",
        /// ErrID "E1", stage "BLL", function "BLL#Func#ErrorBLL.Log" and inner "boom" give three
        /// lines: "Save failed##Details##E1", "AT : BLL &gt; BLL#Func#ErrorBLL.Log" and "boom".
        /// </summary>
        private static string GenerateUserMessage(ErrorSC vError)
        {
            vError.UserErrMsg = string.Format("{0}{1}{2}{3}AT : {4} > {5}{3}{6}",
            vError.ErrMsg, "##Details##", vError.ErrID, Environment.NewLine,
            vError.ErrorStage, vError.ErrFunction, vError.InnerException);

            return vError.UserErrMsg;
        }

        /// <summary>
        /// Builds date-login-time-random. The date is dd-MMM-yyyy with its dashes removed, hour and
        /// minute are padded to two digits, seconds are unpadded, and the last part is a
        /// non-negative random int seeded from TickCount. At 09:05:07 the time part is 09057; at
        /// 09:05:27 it is 090527.
        /// </summary>
        private static string GetErrorId(ErrorSC vErrObj)
        {
            StringBuilder mBrErrId = new StringBuilder();
            Random mRandroid = new Random(Environment.TickCount);

            mBrErrId.Append((DateTime.Now.ToString("dd-MMM-yyyy").Replace("-", string.Empty)));
            mBrErrId.Append("-");
            mBrErrId.Append(vErrObj.CurrUser.LoginName);
            mBrErrId.Append("-");
            mBrErrId.Append(DateTime.Now.Hour.ToString().PadLeft(2, '0'));
            mBrErrId.Append(DateTime.Now.Minute.ToString().PadLeft(2, '0'));
            mBrErrId.Append(DateTime.Now.Second);
            mBrErrId.Append("-");
            mBrErrId.Append(mRandroid.Next().ToString());

            return mBrErrId.ToString();
        }

        /// <summary>
        /// The text file is written before the database insert, so a failed file write skips the
        /// insert. Any exception propagates with its stack intact through the bare throw.
        /// </summary>
        private static bool AddErrorLog(ErrorSC vErrSCObj, UserSC vUserSC)
        {
            bool mResult = false;
            try
            {
                WriteErrorLog(ErrorLogPath(), ErrorLogText(vErrSCObj));

                ErrorDAL ErrorDALObj = new ErrorDAL(vUserSC);

                mResult = ErrorDALObj.AddErrorLog(vErrSCObj);
            }
            catch (Exception)
            {
                throw;
            }
            return mResult;
        }

        /// <summary>
        /// AppendAllText creates the file when it is absent and appends otherwise. The folder must
        /// already exist, which ErrorLogPath ensures.
        /// </summary>
        public static void WriteErrorLog(string vPath, string vContent)
        {
            System.IO.File.AppendAllText(vPath, vContent);
        }

        /// <summary>
        /// Searches back from yesterday up to 10 days for a log named by IP address and date, zips
        /// the newest one found and mails it; today's log is never sent.
        /// </summary>
        public static void SendErrorLogMail()
        {
            int mCount = 1;
            bool mRead = false;
            string mPath = string.Empty;
            while (mCount <= 10)
            {
                // This name matches ErrorLogPath, which names files by IP address and date.
                mPath = string.Format("{0}{1}{2}-{3:dd-MMM-yyyy}.txt", AppDomain.CurrentDomain.BaseDirectory, @"\Log\Err\", IpAddress, DateTime.Now.AddDays(-mCount));

                if (System.IO.File.Exists(mPath))
                {
                    mRead = true;
                    break;
                }
                mCount += 1;
            }

            if (!mRead) return;

            SendMailBLL vMailBll = new SendMailBLL();
            // The archive is named like the log, with .zip in place of .txt.
            string mZippedErrorLog = mPath.Replace(".txt", ".zip");
            string vClientName = ConfigurationManager.AppSettings["ClientName"];

            StringBuilder mMessageText = new StringBuilder();
            mMessageText.AppendLine("Errors have Occured at the Above mentioned Client");
            mMessageText.AppendLine("Please Find the Attachment for more details.");
            mMessageText.AppendLine("Attachment Contains the log of each errors.");
            mMessageText.AppendLine("If Log is empty or if you can't find the attachment, please contact the software support center");

            // The archive has to exist before SendEmail attaches it.
            BLLCompressor.ZipIt(mPath, mZippedErrorLog);

            vMailBll.SendEmail(new EmailSC
            {
                EmailSubject = string.Format("BELMERA Error in Client '{0}'", vClientName),
                EmailBody = mMessageText.ToString(),
                IsSendingErrorLogMail = true,
                EmailAttachment = mZippedErrorLog
            }, null);
        }
        /// <summary>
        /// Gives Namespace#Func#Type.Method, for example BLL#Func#ErrorBLL.Log, taking the
        /// namespace from ReflectedType and the type name from DeclaringType. Returns XXX.XXX when
        /// the exception is null or has no TargetSite, as with an exception created but never
        /// thrown.
        /// </summary>
        public static string GetMethodName(Exception vException)
        {
            if (vException != null)
            {
                MethodBase mMethodBase = vException.TargetSite;

                if (mMethodBase != null)
                    return string.Format("{0}#Func#{1}.{2}", mMethodBase.ReflectedType.Namespace, mMethodBase.DeclaringType.Name, mMethodBase.Name);
                else
                    return "XXX.XXX";
            }
            else
            {
                return "XXX.XXX";
            }
        }

        /// <summary>
        /// Starts with a blank line so appended blocks stay separated. Date and time use the
        /// current culture's short date and long time formats.
        /// </summary>
        private static string ErrorLogText(ErrorSC vErrSCObj)
        {
            StringBuilder mTextContent = new StringBuilder();
            mTextContent.AppendLine();
            mTextContent.AppendLine("------------------------------Start of Error Log-----------------------------------------");
            mTextContent.AppendLine(string.Format("Error Id        : {0}", vErrSCObj.ErrID));
            mTextContent.AppendLine(string.Format("User Id         : {0}", vErrSCObj.CurrUser.LoginName));
            mTextContent.AppendLine(string.Format("Function        : {0}", vErrSCObj.ErrFunction));
            mTextContent.AppendLine(string.Format("Source          : {0}", vErrSCObj.ErrorStage));
            mTextContent.AppendLine(string.Format("Date            : {0}", vErrSCObj.DTStamp.ToShortDateString()));
            mTextContent.AppendLine(string.Format("Time            : {0}", vErrSCObj.DTStamp.ToLongTimeString()));
            mTextContent.AppendLine(string.Format("Error           : {0}", vErrSCObj.ErrMsg));
            mTextContent.AppendLine(string.Format("Inner Exception : {0}", vErrSCObj.InnerException));
            mTextContent.AppendLine(string.Format("Stack Trace     : {0}", vErrSCObj.StackTrace));
            mTextContent.AppendLine("------------------------------------End of Log--------------------------------------------");

            return mTextContent.ToString();
        }

        /// <summary>
        /// Same layout as ErrorLogText, but with no ID and built from a raw exception. vException
        /// must not be null, even though GetMethodName allows null, because Source is read
        /// directly. The inner-exception line prints the whole inner exception, or nothing when
        /// there is none.
        /// </summary>
        public static string FormatError(string vUserDefinedErrorMessage, Exception vException, string vUserID)
        {
            StringBuilder mTextContent = new StringBuilder();
            mTextContent.AppendLine();
            mTextContent.AppendLine("------------------------------Start of Error Log-----------------------------------------");
            mTextContent.AppendLine(string.Format("Error Id        : {0}", "------"));
            mTextContent.AppendLine(string.Format("User Id         : {0}", vUserID));
            mTextContent.AppendLine(string.Format("Function        : {0}", GetMethodName(vException)));
            mTextContent.AppendLine(string.Format("Source          : {0}", vException.Source));
            mTextContent.AppendLine(string.Format("Date            : {0}", DateTime.Now.ToShortDateString()));
            mTextContent.AppendLine(string.Format("Time            : {0}", DateTime.Now.ToLongTimeString()));
            mTextContent.AppendLine(string.Format("Error           : {0}", vUserDefinedErrorMessage));
            mTextContent.AppendLine(string.Format("Inner Exception : {0}", vException.InnerException));
            mTextContent.AppendLine(string.Format("Stack Trace     : {0}", vException.StackTrace));
            mTextContent.AppendLine("------------------------------------End of Log--------------------------------------------");
            return mTextContent.ToString();
        }

        /// <summary>
        /// Creates Log\Err if needed and names the zip by today's date alone, without the IP prefix
        /// that ErrorLogPath uses.
        /// </summary>
        public static string ErrorlogZippedFilePath()
        {
            string mPath = string.Empty;
            mPath = AppDomain.CurrentDomain.BaseDirectory;
            mPath += @"\Log\Err\";
            if (!Directory.Exists(mPath))
                Directory.CreateDirectory(mPath);
            mPath = string.Format(@"{0}{1:dd-MMM-yyyy}.zip", mPath, DateTime.Now);
            return mPath;
        }

        /// <summary>
        /// One file per IP address per day, in the form &lt;ip&gt;-dd-MMM-yyyy.txt.
        /// SendErrorLogMail rebuilds this name to find past files.
        /// </summary>
        public static string ErrorLogPath()
        {
            string mPath = string.Empty;
            mPath = AppDomain.CurrentDomain.BaseDirectory;
            mPath += @"\Log\Err\";
            if (!Directory.Exists(mPath))
                Directory.CreateDirectory(mPath);
            string mFileName = string.Format("{0}-{1:dd-MMM-yyyy}.txt", IpAddress, DateTime.Now);
            mPath = Path.Combine(mPath, mFileName);
            return mPath;
        }

        /// <summary>
        /// Maps table 0 of the DAL result. ErrMsg and UserErrMsg both come from the UserErrMsg
        /// column, and the user ID goes into Name, not LoginName.
        /// </summary>
        public ServiceResponse ViewErrorLog(string Username)
        {
            ServiceResponse mResult = null;
            var mErrorSCList = new System.Collections.Generic.List<ErrorSC>();

            ListContainer mLstContainer = new ListContainer();

            ErrorDAL ErrorDALObj = new ErrorDAL(CurrUserObj);
            DataSet myds = ErrorDALObj.ViewErrorLog(Username);

            mErrorSCList = myds.Tables[0].Rows.Cast<DataRow>().Select(dr => new ErrorSC()
            {
                ID = BLLConverter.GetInt64(dr, "ID"),
                ErrID = BLLConverter.GetString(dr, "ErrID"),
                CurrUser = new UserSC()
                {
                    Name = BLLConverter.GetString(dr, "UserID"),
                },
                DTStamp = BLLConverter.GetDateTime(dr, "ErrDateTime"),
                ErrorStage = BLLConverter.GetString(dr, "ErrorStage"),
                ErrFunction = BLLConverter.GetString(dr, "FunctionName"),
                UserErrMsg = BLLConverter.GetString(dr, "UserErrMsg"),
                ErrMsg = BLLConverter.GetString(dr, "UserErrMsg"),
                InnerException = BLLConverter.GetString(dr, "Exception"),
                MailingStat = BLLConverter.GetBoolean(dr, "MailingStatus"),
                Remark = BLLConverter.GetString(dr, "Remarks"),
                Selected = false,
            }).ToList();

            // Sorts by calendar day only. OrderByDescending is stable, so entries from the same
            // day keep the order the DAL returned them in.
            mErrorSCList = mErrorSCList.OrderByDescending(x => x.DTStamp.Date).ToList();

            mLstContainer.AddCollection(mErrorSCList);
            mResult = BLLCompressor.Serialize<ListContainer>(ref mLstContainer);
            return mResult;
        }
    }
}
