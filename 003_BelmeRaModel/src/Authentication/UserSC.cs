/*
 * Gathers what one logged-in user carries around: identity and login time, firm and DP ids,
 * database credentials and connection text, upload folders, report output type, update addresses
 * and FTP settings. Most values go through SetValue, but ALLOWHOLOGIN, ALLOWISSUBHO,
 * IsCloudDatabase, IsBranchLogin, CISDISABLEMASK and _Type are public fields that skip it when
 * written. ISFTPUPLOAD is the only derived value.
 */
using BelmeRa.Model.Helpers;
using System;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Authentication
{
    public class UserSC : ModelBase<UserSC>
    {
        #region Declaration
        /// <summary>
        /// _Type is public, so code can write it directly and bypass the Type setter. Only writes
        /// made through Type reach SetValue.
        /// </summary>
        public UserType _Type;
        private string _loginname, _password;
        private DateTime _loginTime;
        private int _NFirmNumber;
        private long _NDPID;
        private string _DataString;
        private string _CDBServerUsername;
        private string _CDBServerPassword;
        private string _CUploadPath;
        private string _CUploadPathImg;
        private string _CUploadPathPOAImg;
        private string _CUploadPathInstruction;
        private DigitalSignatureFileType _CDigitalSignatureFileType;
        private string _CLDConnectionString;
        private string _UpdateVersionUrl;
        private string _UpdateBranchVersionUrl;
        private string _CUSERDOMAINNAME;
        public bool ALLOWHOLOGIN = false;
        public bool ALLOWISSUBHO = false;
        private string _CUploadPathAuthSignImg;
        private string _FTPPATH;
        private string _FTPUSERNAME;
        private string _FTPPASSWORD;
        /// <summary>
        /// These three fields start as empty strings rather than null, so comparisons on them need
        /// no null check. This CISDISABLEMASK is independent of the MenuSC property with the same
        /// name.
        /// </summary>
        public string IsCloudDatabase = string.Empty;
        public string IsBranchLogin = string.Empty;
        public string CISDISABLEMASK = string.Empty;
        #endregion

        #region Property

        public UserType Type
        {
            get { return _Type; }
            set { SetValue(ref _Type, value, "Type"); }
        }

        /// <summary>
        /// Unlike MenuSC.NFIRMNUMBER, this getter has no fallback, so an unset firm number reads as
        /// 0. NDPID below likewise reads 0 until set.
        /// </summary>
        public int NFirmNumber
        {
            get { return _NFirmNumber; }
            set { SetValue(ref _NFirmNumber, value, "NFirmNumber"); }
        }

        public long NDPID
        {
            get { return _NDPID; }
            set { SetValue(ref _NDPID, value, "NDPID"); }
        }

        public string LoginName
        {
            get { return _loginname; }
            set { SetValue(ref _loginname, value, "LoginName"); }
        }
        public string DataString
        {
            get { return _DataString; }
            set { SetValue(ref _DataString, value, "DataString"); }
        }

        public string Password
        {
            get { return _password; }
            set { SetValue(ref _password, value, "Password"); }
        }

        public DateTime LoginTime
        {
            get { return _loginTime; }
            set { SetValue(ref _loginTime, value, "LoginTime"); }
        }

        /// <summary>
        /// Name, IsAuthenticated, CFINANCIALYEAR and gRptSetting are auto-properties that do not
        /// pass through SetValue. gRptSetting stays null until assigned.
        /// </summary>
        public string Name { get; set; }

        public bool IsAuthenticated { get; set; }

        public static UserSC Default
        {
            // Each read builds a new UserSC from the DefaultLoginName and DefaultPassword settings,
            // so edits to a returned object never carry over to the next read.
            get { return new UserSC { LoginName = System.Configuration.ConfigurationManager.AppSettings["DefaultLoginName"], Password = System.Configuration.ConfigurationManager.AppSettings["DefaultPassword"] }; }
        }

        public string CFINANCIALYEAR { get; set; }

        [Display(Name = "DB Server Username")]
        public string CDBServerUsername
        {
            get { return _CDBServerUsername; }
            set { SetValue(ref _CDBServerUsername, value, "CDBServerUsername"); }
        }

        [Display(Name = "DB Server Password")]
        public string CDBServerPassword
        {
            get { return _CDBServerPassword; }
            set { SetValue(ref _CDBServerPassword, value, "CDBServerPassword"); }
        }

        [Display(Name = "Upload Path")]
        public string CUploadPath
        {
            get { return _CUploadPath; }
            set { SetValue(ref _CUploadPath, value, "CUploadPath"); }
        }

        [Display(Name = "Upload Path Img")]
        public string CUploadPathImg
        {
            get { return _CUploadPathImg; }
            set { SetValue(ref _CUploadPathImg, value, "CUploadPathImg"); }
        }
        [Display(Name = "Upload Path POA Img")]
        public string CUploadPathPOAImg
        {
            get { return _CUploadPathPOAImg; }
            set { SetValue(ref _CUploadPathPOAImg, value, "CUploadPathPOAImg"); }
        }

        [Display(Name = "Upload Path Instructions")]
        public string CUploadPathInstruction
        {
            get { return _CUploadPathInstruction; } set { SetValue(ref _CUploadPathInstruction, value, "CUploadPathInstruction"); }
        }

        [Display(Name = "Digital Report Output Type")]
        public DigitalSignatureFileType CDigitalSignatureFileType
        {
            // An unset value reads as the enum's zero value.
            get { return _CDigitalSignatureFileType; } set { SetValue(ref _CDigitalSignatureFileType, value, "CDigitalSignatureFileType"); }
        }

        [Display(Name = "LD Connection String")]
        public string CLDConnectionString
        {
            get { return _CLDConnectionString; } set { SetValue(ref _CLDConnectionString, value, "CLDConnectionString"); }
        }

        public string UpdateVersionUrl
        {
            get { return _UpdateVersionUrl; } set { SetValue(ref _UpdateVersionUrl, value, "UpdateVersionUrl"); }
        }

        public string UpdateBranchVersionUrl
        {
            get { return _UpdateBranchVersionUrl; } set { SetValue(ref _UpdateBranchVersionUrl, value, "UpdateBranchVersionUrl"); }
        }
        public string CUSERDOMAINNAME
        {
            get { return _CUSERDOMAINNAME; } set { SetValue(ref _CUSERDOMAINNAME, value, "CUSERDOMAINNAME"); }
        }

        public string CUploadPathAuthSignImg
        {
            get { return _CUploadPathAuthSignImg; } set { SetValue(ref _CUploadPathAuthSignImg, value, "CUploadPathAuthSignImg"); }
        }
        public bool ISFTPUPLOAD
        {
            // True when FTPPATH holds at least one non-whitespace character: null, "" and "   "
            // all give false, while "x" gives true. The property has no setter or backing field,
            // so it is recomputed on every read and always agrees with FTPPATH.
            get { return !string.IsNullOrWhiteSpace(_FTPPATH); }
        }
        public string FTPPATH
        {
            get { return _FTPPATH; } set { SetValue(ref _FTPPATH, value, "FTPPATH"); }
        }
        public string FTPUSERNAME
        {
            // ISFTPUPLOAD ignores FTPUSERNAME and FTPPASSWORD, so it can read true while both are
            // null.
            get { return _FTPUSERNAME; } set { SetValue(ref _FTPUSERNAME, value, "FTPUSERNAME"); }
        }
        public string FTPPASSWORD
        {
            get { return _FTPPASSWORD; } set { SetValue(ref _FTPPASSWORD, value, "FTPPASSWORD"); }
        }
        public ReportSettingSC gRptSetting
        {
            get; set;
        }
        #endregion
    }
}
