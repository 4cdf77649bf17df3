/*
 * Impersonates a Windows account whose user name, password and domain come from the appSettings
 * keys DBServerUserName, DBServerPassword and DBServerDomain. After that, file access on the
 * calling thread runs under that account. CreateUserToken calls LogonUser through P/Invoke and, on
 * success, switches the thread's identity with WindowsIdentity.Impersonate.
 */
using System;
using System.Configuration;
using System.Runtime.InteropServices;
using System.Security.Principal;

using Ionic.Zip;

namespace BLL
{
    public class UploadHelper
    {
        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern bool LogonUser(
            string lpszUsername,
            string lpszDomain,
            string lpszPassword,
            int dwLogonType,
            int dwLogonProvider,
            ref IntPtr phToken);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool CloseHandle(IntPtr hObject);

        public static bool CreateUserToken(string vPath)
        {
            string UserName = null, Password = null, Domain = string.Empty;
            IntPtr pExistingTokenHandle = new IntPtr(0);

            GetAuthenticationToken(out UserName, out Password, out Domain);
            // Logon type 9 is LOGON32_LOGON_NEW_CREDENTIALS and provider 0 is the default. The
            // token keeps the local identity but presents the given credentials for outbound
            // network access. When no domain is configured, vPath is passed in the domain
            // position.
            bool returnValue = LogonUser(UserName, string.IsNullOrWhiteSpace(Domain) ? vPath : Domain, Password, 9, 0, ref pExistingTokenHandle);
            // On failure nothing is impersonated and false is returned; SetLastError on the import
            // lets Marshal.GetLastWin32Error report the cause.
            if (!returnValue)
                return false;

            System.Security.Principal.WindowsImpersonationContext impersonatedUser = System.Security.Principal.WindowsIdentity.Impersonate(pExistingTokenHandle);
            CloseHandle(pExistingTokenHandle);

            return true;

        }

        private static void GetAuthenticationToken(out string UserName, out string Password, out string Domain)
        {
            // AppSettings returns null for a key that is not configured.
            UserName = ConfigurationManager.AppSettings["DBServerUserName"];
            Password = ConfigurationManager.AppSettings["DBServerPassword"];
            Domain = ConfigurationManager.AppSettings["DBServerDomain"];
        }
    }
}
