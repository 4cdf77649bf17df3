using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using BelmeRa.DAL;
using BelmeRa.Model;
using Oracle.ManagedDataAccess.Client;

namespace DAL
{
    /// <summary>
    /// Maps Oracle errors, result strings and other exceptions to CustomException; most methods
    /// here always throw.
    /// </summary>
    public static class DALException
    {
        /// <summary>
        /// checks if the exception message contains the word error
        /// </summary>
        /// <param name="vStrMsg">string which can be any type of exception</param>
        public static bool HasException(string vStrMsg)
        {
            bool IsError = false;
            if (vStrMsg != null && vStrMsg.ToLower().Contains("error"))
            {
                IsError = true;
            }
            else
            {
                IsError = false;
            }
            return IsError;
        }
        /// <summary>
        /// send exception in the form of customexcetion
        /// </summary>
        public static void SendException(this Exception vDetails)
        {
            if (vDetails is OracleException)
            {
                // Known ORA codes (1017, 1031, 28000, 28001, 3135) get friendly login messages;
                // any other Oracle number falls through to the generic message at the end.
                if ((vDetails as OracleException).Number == 1017)
                    throw new CustomException("Error", "Invalid Username or Password. Please try again.", ExceptionType.LoginError);
                if ((vDetails as OracleException).Number == 1031)
                    throw new CustomException("Error", "Insufficient privileges. Contact to Administrator.", ExceptionType.LoginError);
                if ((vDetails as OracleException).Number == 28000)
                    throw new CustomException("Error", "User Account is locked. Contact to Administrator.", ExceptionType.LoginError);
                if ((vDetails as OracleException).Number == 28001)
                    throw new CustomException("Error", "The password has expired.", ExceptionType.LoginError);
                // Negative numbers come from the client rather than the server, so the failure is
                // treated as a network or server-reach problem.
                if ((vDetails as OracleException).Number < 0)
                {
                    if (!NetworkInterface.GetIsNetworkAvailable())
                        throw new CustomException("Error", "Please check your internet Connection.", ExceptionType.LoginError);
                    else
                        throw new CustomException("Error", "Application server not found.", ExceptionType.LoginError);
                }
                if ((vDetails as OracleException).Number == 3135)
                    throw new CustomException("Error", "Please check your internet Connection.", ExceptionType.LoginError);
                throw new CustomException("Error##Details##", vDetails.Message, ExceptionType.LoginError);
            }
            if (vDetails is IndexOutOfRangeException)
            {
                throw new CustomException("Default",
                    string.Format("Error while reading from DataReader in FillMethod : {0}{1}{2}", GetMethodName(vDetails), Environment.NewLine, Convert.ToString(vDetails))
                    , ExceptionType.Default);
            }
            if (vDetails is CustomException)
            {
                throw (CustomException)vDetails;
            }
            // A null exception is the only case where this method returns without throwing.
            if (vDetails != null)
            {
                throw new CustomException(vDetails);
            }
        }
        public static string ErrorLogPath()
        {
            string path = string.Empty;
            path = AppDomain.CurrentDomain.BaseDirectory;
            // BaseDirectory already ends with a separator, so the path gets a doubled backslash,
            // which Windows accepts.
            path += "\\Log\\Err\\";
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);
            IPHostEntry host = Dns.GetHostEntry(Dns.GetHostName());
            // The file name uses the first IPv4 address; with none, the name starts with "-".
            IPAddress ip = host.AddressList.FirstOrDefault(x => x.AddressFamily == AddressFamily.InterNetwork);
            path = string.Format(@"{0}{1}-{2:dd-MMM-yyyy}.txt", path, Convert.ToString(ip), DateTime.Now);
            return path;
        }

        public static void WriteLog(object vMessage)
        {
            try
            {
                // The log entry is not followed by a newline, so entries run together; write
                // failures are swallowed so logging never throws.
                System.IO.File.AppendAllText(ErrorLogPath(), Convert.ToString(vMessage));
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Send a header string along ith inner exception
        /// as the body of the CustomException
        /// </summary>
        /// <param name="vException"></param>
        /// <param name="vHeader"></param>
        public static void SendException(this Exception vException, string vHeader)
        {
            vHeader = FormatError(vHeader);
            throw new CustomException(vHeader, Convert.ToString(vException), ExceptionType.Default);
        }
        /// <summary>
        /// Send a header string along ith inner exception as string
        /// as the body of the CustomException
        /// </summary>
        /// <param name="vHeader"></param>
        /// <param name="vDetails"></param>
        public static void SendException(string vHeader, string vDetails)
        {
            vHeader = FormatError(vHeader);
            vDetails = FormatError(vDetails);
            throw new CustomException(vHeader, "##Details##" + vDetails, ExceptionType.Default);
        }
        /// <summary>
        /// Throw a CustomException when the result string
        /// reports an oracle error, an alert or an error message
        /// </summary>
        /// <param name="vResult"></param>
        public static void SendResultException(string vResult)
        {
            // Checked in order: ORA-, then a leading "alert", then "error", then "msgww", all
            // case-insensitive; text matching none of them returns normally.
            if (vResult.ToLower().Contains("ora-"))
            {
                vResult = FormatError(vResult);
                throw new CustomException("UnHandled OracleException", vResult, ExceptionType.Default);
            }
            if (vResult.ToLower().StartsWith("alert"))
            {
                vResult = FormatAlert(vResult);
                throw new CustomException(vResult, string.Empty, ExceptionType.ResultAlert);
            }
            if (vResult.ToLower().Contains("error"))
            {
                vResult = FormatError(vResult);
                throw new CustomException(vResult, string.Empty);
            }
            if (vResult.ToLower().Contains("msgww"))
            {
                vResult = FormatError(vResult);
                throw new CustomException(vResult, string.Empty);
            }
        }
        /// <summary>
        /// exception used in report modules to send header string and 
        /// the second parameter in the exception constructor is the exception
        /// itself and the exception type is the system exception type
        /// </summary>
        /// <param name="vHeader"></param>
        public static void SendReportException(string vHeader)
        {
            throw new System.Exception(vHeader, null);
        }
        /// <summary>
        /// exception used in report modules to send header string 
        /// and detaisl string and 
        /// the second parameter in the exception constructor is the exception
        /// itself and the exception type is the system exception type
        /// </summary>
        /// <param name="vHeader"></param>
        /// <param name="vDetail"></param>
        public static void SendReportException(string vHeader, string vDetail)
        {
            throw new System.Exception(vHeader, new System.Exception(vDetail));
        }
        /// <summary>
        /// send a header string inside custom exception
        /// </summary>
        /// <param name="vHeader">string header</param>
        public static void SendMessage(string vHeader)
        {
            vHeader = FormatError(vHeader);
            throw new CustomException(vHeader, string.Empty);
        }
        /// <summary>
        /// send header and detaals as string inside the custom exception
        /// </summary>
        /// <param name="vHeader"></param>
        /// <param name="vDetails"></param>
        public static void SendMessage(string vHeader, string vDetails)
        {
            vHeader = FormatError(vHeader);
            vDetails = FormatError(vDetails);
            throw new CustomException(vHeader, vDetails);
        }
        /// <summary>
        /// Remove the standard cacse senstive error terms from strings
        /// </summary>
        /// <param name="vErrorDel"></param>
        public static string FormatError(string vErrorDel)
        {
            string tmpResult = string.Empty;
            // Only these three casings are removed; e.g. "eRRor" stays, and "Errors" becomes "s".
            tmpResult = vErrorDel.Replace("Error", string.Empty).
                                  Replace("ERROR", string.Empty).
                                  Replace("error", string.Empty);
            return tmpResult;
        }
        public static string FormatAlert(string vErrorDel)
        {
            string tmpResult = string.Empty;
            tmpResult = vErrorDel.Replace("Alert", string.Empty).
                                  Replace("ALERT", string.Empty).
                                  Replace("alert", string.Empty);
            return tmpResult;
        }
        /// <summary>
        /// Send the formatted method that is thrown the exception
        /// in the formnat Namespace.Class.Methodname
        /// </summary>
        /// <param name="vException"></param>
        private static string GetMethodName(Exception vException)
        {
            MethodBase objMethodBase = vException.TargetSite;
            // TargetSite is null when the exception was never thrown, e.g. created and passed
            // directly.
            if (objMethodBase != null)
                return string.Format("{0}#Func#{1}.{2}", objMethodBase.ReflectedType.Namespace,
                    objMethodBase.DeclaringType.Name, objMethodBase.Name);
            else return "XXX.XXX";
        }
    }
}
