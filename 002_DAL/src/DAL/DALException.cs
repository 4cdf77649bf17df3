/*
 * Converts database failures and procedure result texts into CustomException instances of a chosen
 * ExceptionType, which upper layers read as user errors, alerts, handled messages or unhandled
 * errors. Almost every member ends by throwing. SendResultException returns normally only for a
 * success text, and SendException returns only for a null exception. FormatError and FormatAlert
 * strip marker words from texts before they reach the user, while ErrorLogPath and WriteLog keep
 * one appended text log per machine per day under the application directory.
 */
using System;
using System.Linq;
using System.IO;
using System.Net.NetworkInformation;
using Model;

namespace DAL
{
    #region DALException

    /// <summary>
    /// Exceptions class
    /// </summary>

    public static class DALException
    {
        /// <summary>
        /// Checks for "error" regardless of case; a null message gives false.
        /// </summary>
        public static bool HasException(string vStrMsg)
        {
            bool status = false;
            if (vStrMsg != null && vStrMsg.ToLower().Contains("error"))
            {
                status = true;
            }
            else
            {
                status = false;
            }

            return status;
        }

        /// <summary>
        /// Oracle error numbers map to fixed user messages, all typed as UserNotFoundError. A
        /// negative number is treated as a connection failure, and network availability decides
        /// which of the two messages is used. Other Oracle errors keep their own message under a
        /// header carrying the ##Details## marker. A CustomException is rethrown as is so its type
        /// survives repeated handling, and a null argument returns without throwing.
        /// </summary>
        public static void SendException(this Exception vDetails)
        {
            if (vDetails is Oracle.ManagedDataAccess.Client.OracleException )
            {
                if ((vDetails as Oracle.ManagedDataAccess.Client.OracleException).Number == 1017)
                    throw new CustomException("Error", "Invalid Username or Password. Please try again.", ExceptionType.UserNotFoundError);
                else if ((vDetails as Oracle.ManagedDataAccess.Client.OracleException).Number == 1031)
                    throw new CustomException("Error", "Insufficient privileges. Contact to Addministrator.", ExceptionType.UserNotFoundError);
                else if ((vDetails as Oracle.ManagedDataAccess.Client.OracleException).Number == 28000)
                    throw new CustomException("Error", "User Account is locked. Contact to Administrator.", ExceptionType.UserNotFoundError);
                else if ((vDetails as Oracle.ManagedDataAccess.Client.OracleException).Number == 28001)
                    throw new CustomException("Error", "The password has expired.", ExceptionType.UserNotFoundError);

                else if ((vDetails as Oracle.ManagedDataAccess.Client.OracleException).Number < 0)
                {
                    if (!NetworkInterface.GetIsNetworkAvailable())
                        throw new CustomException("Error", "Please check your internet Connection.", ExceptionType.UserNotFoundError);
                    else
                        throw new CustomException("Error", "Application server not found.", ExceptionType.UserNotFoundError);
                }

                else if ((vDetails as Oracle.ManagedDataAccess.Client.OracleException).Number == 3135)
                    throw new CustomException("Error", "Please check your internet Connection.", ExceptionType.UserNotFoundError);
                else
                        throw new CustomException("Error##Details##", vDetails.Message, ExceptionType.UserNotFoundError);
            }
            else if (vDetails is System.IndexOutOfRangeException)
            {
                // Reading a column the reader lacks raises IndexOutOfRangeException. The message
                // names the failing method through GetMethodName and includes the full exception
                // text.
                throw new CustomException("Default", String.Format("Error while reading from DataReader in FillMethod : {0}{1}{2}", GetMethodName(vDetails), Environment.NewLine, Convert.ToString(vDetails)), ExceptionType.UnHandledError);
            }
            else if (vDetails is CustomException)
            {
                throw (CustomException)vDetails;
            }
            else if (vDetails != null)
            {
                throw new CustomException(vDetails);
            }

        }

        public static string ErrorLogPath()
        {
            string ErrorLogPath = string.Empty;
            ErrorLogPath = AppDomain.CurrentDomain.BaseDirectory;
            ErrorLogPath += @"\Log\Err\";
            if (!Directory.Exists(ErrorLogPath)) Directory.CreateDirectory(ErrorLogPath);
            var Host = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName());
            var LocalIP = Host.AddressList.FirstOrDefault(x => x.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork);
            ErrorLogPath = string.Format(@"{0}{1}-{2:dd-MMM-yyyy}.txt", ErrorLogPath, Convert.ToString(LocalIP), DateTime.Now);
            return ErrorLogPath;
        }

        /// <summary>
        /// Appends the text with no newline added. Any failure, including the DNS lookup in
        /// ErrorLogPath or a locked file, is swallowed, so logging never raises an exception.
        /// </summary>
        public static void WriteLog(object vMessage)
        {
            try
            {
                File.AppendAllText(DALException.ErrorLogPath(), Convert.ToString(vMessage));
            }
            catch (Exception)
            {
                //Do Nothing
            }
        }

        /// <summary>
        /// Provides a common way of handling exceptions thrown
        /// </summary>
        /// <param name="vException">Exception that should be handled as a common scenario</param>
        public static void SendException(this Exception vException, string vHeader)
        {
            vHeader = FormatError(vHeader);
            throw new CustomException(vHeader, Convert.ToString(vException), ExceptionType.UnHandledError);
        }

        /// <summary>
        /// Unlike the other overloads, this one prefixes the details with ##Details##.
        /// </summary>
        public static void SendException(string vHeader, string vDetails)
        {
            vHeader = FormatError(vHeader);
            vDetails = FormatError(vDetails);
            throw new CustomException(vHeader,"##Details##"+ vDetails, ExceptionType.UnHandledError);
        }

        /// <summary>
        /// Order decides the type: an "ora-" text is an unhandled Oracle error even if it also
        /// contains "error", and a text starting with "alert" becomes an AlertMessage. Texts
        /// containing "error" or "msgww" become HandledError. Example: "ALERT Stock low" becomes "
        /// Stock low" as an alert. Any other text returns normally and counts as success, while a
        /// null text throws NullReferenceException.
        /// </summary>
        public static void SendResultException(string vResult)
        {
            if (vResult.ToLower().Contains("ora-"))
            { 
                //Error occured while executing query
                vResult = FormatError(vResult);
                throw new CustomException("UnHandled OracleException", vResult, ExceptionType.UnHandledError);
            }
            else if (vResult.ToLower().StartsWith("alert"))
            { 
                //Alert message
                vResult = FormatAlert(vResult);
                throw new CustomException(vResult, string.Empty, ExceptionType.AlertMessage);
            }
            else if (vResult.ToLower().Contains("error"))
            { 
                //Error message
                vResult = FormatError(vResult);
                throw new CustomException(vResult, string.Empty, ExceptionType.HandledError);
            }
            else if (vResult.ToLower().Contains("msgww")) 
            { 
                vResult = FormatError(vResult);
                throw new CustomException(vResult, string.Empty, ExceptionType.HandledError);
            }
        }

        /// <summary>
        /// Throws a plain Exception rather than a CustomException; if later passed to
        /// SendException, it is wrapped through CustomException(Exception).
        /// </summary>
        public static void SendReportException(string vHeader)
        {
            throw new Exception(vHeader, null);
        }

        public static void SendReportException(string vHeader, string vDetail)
        {
            throw new Exception(vHeader, new Exception(vDetail));
        }

        public static void SendMessage(string vHeader)
        {
            vHeader = FormatError(vHeader);
            throw new CustomException(vHeader, string.Empty, ExceptionType.HandledError);
        }

        public static void SendMessage(string vHeader, string vDetails)
        {
            vHeader = FormatError(vHeader);
            vDetails = FormatError(vDetails);
            throw new CustomException(vHeader, vDetails, ExceptionType.HandledError);
        }

        /// <summary>
        /// Removes only the exact forms Error, ERROR and error wherever they appear, so "Error:
        /// Duplicate code" becomes ": Duplicate code". Mixed forms such as "ErRoR" stay, and null
        /// input throws.
        /// </summary>
        public static string FormatError(string vErrorDel)
        {
            string vEditErrorDel = string.Empty;
            vEditErrorDel = vErrorDel.Replace("Error", string.Empty).Replace("ERROR", string.Empty).Replace("error", string.Empty);
            return vEditErrorDel;
        }

        /// <summary>
        /// Works like FormatError, but for Alert, ALERT and alert.
        /// </summary>
        public static string FormatAlert(string vErrorDel)
        {
            string vEditErrorDel = string.Empty;
            vEditErrorDel = vErrorDel.Replace("Alert", string.Empty).Replace("ALERT", string.Empty).Replace("alert", string.Empty);
            return vEditErrorDel;
        }

        /// <summary>
        /// Returns namespace#Func#Type.Method for the method that threw, or "XXX.XXX" when
        /// TargetSite is null.
        /// </summary>
        private static string GetMethodName(Exception vException)
        {
            var methodInfo = vException.TargetSite;
            if (methodInfo != null)
                return String.Format("{0}#Func#{1}.{2}", methodInfo.ReflectedType.Namespace, methodInfo.DeclaringType.Name, methodInfo.Name);
            else
                return "XXX.XXX";

        }
    }


    #endregion

}
