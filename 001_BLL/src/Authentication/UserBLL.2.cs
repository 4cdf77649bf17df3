/*
 * Business-layer class that sits between callers and the UserDAL data-access class for the login
 * screen logo, user authentication, per-user settings, user roles and application-wide settings.
 * Most public methods build a UserDAL from the CurrUserObj held by the instance, map the returned
 * DataTable or DbDataReader rows into model objects, and wrap them in a ListContainer that
 * BLLCompressor serializes into a ServiceResponse. CurrUserObj is shared state: LoginCompanyLogo
 * replaces it with a configured logo login, so later calls on the same instance run under that
 * login rather than the constructor's user. The two path fields are written only by
 * CheckForUpdateOnce, which LoginCompanyLogo calls after building its response.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Diagnostics;
using System.Windows.Forms;
using System.Configuration;
using System.Data.Common;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using DAL;
using DAL.Authentication;
using BelmeRa.Model.Admin;
using BelmeRa.Model.Helpers;
using System.IO;

namespace BLL.Authentication
{
    public sealed class UserBLL
    {
        /// <summary>
        /// User context handed to every UserDAL this class creates; set by the constructor and
        /// overwritten by LoginCompanyLogo.
        /// </summary>
        private UserSC CurrUserObj { get; set; }
        /// <summary>
        /// Update URL read from the first line of AppSetting.ini by CheckForUpdateOnce and passed
        /// to the updater; starts as a single space until that read happens.
        /// </summary>
        private string lurlpath = " ";
        /// <summary>
        /// Second line of AppSetting.ini; the updater is launched only when this is non-blank, and
        /// the initial single space counts as blank for IsNullOrWhiteSpace.
        /// </summary>
        private string lbrpathchk = " ";

        public UserBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Loads the company details shown on the login screen and returns them serialized as a
        /// one-collection ListContainer. An empty result still yields a container holding an empty
        /// list, because FillCompanyLogo runs only when rows exist. The update check runs after the
        /// response is built, and its return value is ignored.
        /// </summary>
        public ServiceResponse LoginCompanyLogo(string mdatastring)
        {
            ServiceResponse vProcessResponse = null;
            #region intialise
            ListContainer vListContainer = null;
            DataTable vDt = new DataTable();
            List<LoginCompanyLogoSC> mCompanyDetail = new List<LoginCompanyLogoSC>();
            vListContainer = new ListContainer();
            #endregion

            // This replaces whatever user was passed to the constructor. The login of the
            // CompanyLogoLoginName and CompanyLogoPassword settings is used because the logo query
            // runs before anyone has signed in.
            CurrUserObj = new UserSC();
            CurrUserObj.LoginName = ConfigurationManager.AppSettings["CompanyLogoLoginName"];
            CurrUserObj.Password = EncryptionUtility.Encrypt(ConfigurationManager.AppSettings["CompanyLogoPassword"]);  // encrypt the password before send it to database
            CurrUserObj.IsBranchLogin = "N";

            // The data string is stored on the user object as well as passed to the DAL call, so
            // the DAL has it either way.
            CurrUserObj.DataString = mdatastring;
            var userDal = new UserDAL(CurrUserObj);
            vDt = userDal.LoginCompanyLogo(mdatastring);
            if (vDt.Rows.Count > 0)
            {
                mCompanyDetail = FillCompanyLogo(vDt);
            }
            // The list is added even when no rows came back, so callers always find the collection
            // in the container.
            vListContainer.AddCollection(mCompanyDetail);
            vProcessResponse = BLLCompressor.Serialize(ref vListContainer);
            // Runs after the response is built, so a failed update check (which shows a message
            // box and returns false) does not change what this method returns.
            CheckForUpdateOnce();
            return vProcessResponse;
        }
        /// <summary>
        /// Authenticates vUserSC through the DAL and, only on success, loads company, configuration
        /// and app data in one multi-result read. The returned container always holds the user
        /// object first; when authentication fails it holds nothing else, and vinfomessage carries
        /// the DAL's message back to the caller.
        /// </summary>
        public ServiceResponse AuthenticateUser(UserSC vUserSC, string IsBranchLogin, out string vinfomessage)
        {
            ServiceResponse vProcessResponse = null;
            string mUserRights = string.Empty;
            List<CompanySC> mCompanySC = null;
            AppDataSC mAppDataSC = null;
            var vListContainer = new ListContainer();
            Dictionary<string, object> mUserConfig = null;

            var userDal = new UserDAL(vUserSC);
            // The DAL returns a user object that replaces the one passed in; IsAuthenticated and
            // IsBranchLogin are read from this returned instance.
            vUserSC = userDal.AuthenticateUser(vUserSC, out vinfomessage);

            vListContainer.Add(vUserSC);

            if (vUserSC.IsAuthenticated)
            {
                // The callback must read the result sets in this fixed order: company rows, user
                // configuration key/value rows, saved grid layout names, then the single app data
                // row. Each NextResult moves forward exactly one set, so reordering or removing a
                // step shifts every later reader onto the wrong data. The string the DAL call
                // returns becomes the user rights entry in the container.
                mUserRights = userDal.GetCompanyDetails(vReader =>
                 {
                     // FillCompany returns null when the first set is empty, which the check after
                     // this call reports as a missing company master.
                     mCompanySC = FillCompany(vReader);

                     //result two
                     vReader.NextResult();

                     //result three
                     mUserConfig = FillUserConfig(vReader);

                     //four
                     vReader.NextResult();

                     // The saved layouts are nested as one dictionary entry, so the configuration
                     // dictionary carries layout names alongside the plain string settings.
                     mUserConfig.Add("GridLayouts", FillSavedLayout(vReader));
                     //five
                     vReader.NextResult();
                     // App data is also stored in the configuration dictionary under
                     // UserConfigSC.AppData, and its FirmNumber drives the company override below.
                     mAppDataSC = FillAppDataSC(vReader);
                     mUserConfig.Add(UserConfigSC.AppData, mAppDataSC);
                 }, vUserSC.IsBranchLogin);

                if (mCompanySC == null)
                    DALException.SendException("Error Company Master", "Company Master Details Not Found");

                // A non-zero firm number from app data overrides every company row: each gets that
                // firm number and is marked as multiple-DP with "Y". For example, FirmNumber 7
                // turns two companies with firm numbers 1 and 2 into two companies with firm
                // number 7. A zero leaves the rows as read.
                if (mAppDataSC.FirmNumber != 0)
                {
                    foreach (var v in mCompanySC)
                    {
                        v.NFIRMNUMBER = mAppDataSC.FirmNumber;
                        v.CMULTIPLEDP = "Y";
                    }
                }
                // Container order after the user object is companies, configuration, rights
                // string, app data; readers of the response depend on this order.
                vListContainer.AddCollection(mCompanySC, mUserConfig, mUserRights, mAppDataSC);
                // Sent only for authenticated users, and only when the SendMailonError setting is
                // exactly "Yes".
                SendErrorLogEmail();
            }
            vProcessResponse = BLLCompressor.Serialize(ref vListContainer);
            return vProcessResponse;
        }

        private void SendErrorLogEmail()
        {
            // The comparison is case-sensitive, so "yes" or "YES" does not send the mail.
            if (ConfigurationManager.AppSettings["SendMailonError"] == "Yes")
                ErrorBLL.SendErrorLogMail();
        }

        /// <summary>
        /// Fills in display and export defaults for any key missing from the user's stored
        /// configuration, so stored values always win over these defaults. ExcelSettings defaults
        /// to a null value, which still counts as present for ContainsKey.
        /// </summary>
        private static void SetDefault(ref Dictionary<string, object> vUserConfig)
        {


            if (!vUserConfig.ContainsKey("BlurEffectOnMessageBox"))
            {
                vUserConfig.Add("BlurEffectOnMessageBox", "false");
            }

            if (!vUserConfig.ContainsKey("ExcelColumnHeader"))
            {
                vUserConfig.Add("ExcelColumnHeader", "Excel Column Header");
            }

            if (!vUserConfig.ContainsKey("ExcelCompanyHeader"))
            {
                vUserConfig.Add("ExcelCompanyHeader", "Excel Company Header");
            }

            if (!vUserConfig.ContainsKey("Font"))
            {
                vUserConfig.Add("Font", "/AppControls;component/Fonts/Merriweather-Regular.ttf#Merriweather");
            }

            if (!vUserConfig.ContainsKey("FormEffects"))
            {
                vUserConfig.Add("FormEffects", "None");
            }

            if (!vUserConfig.ContainsKey("IsScrollAnimated"))
            {
                vUserConfig.Add("IsScrollAnimated", "None");
            }


            if (!vUserConfig.ContainsKey("WallPaper"))
            {
                vUserConfig.Add("WallPaper", "WallPaper1");
            }

            if (!vUserConfig.ContainsKey("Theme"))
            {
                vUserConfig.Add("Theme", "DeepBlue");
            }

            if (!vUserConfig.ContainsKey("Style1"))
            {
                vUserConfig.Add("Style1", "Style1");
            }

            if (!vUserConfig.ContainsKey("ExcelSettings"))
            {
                vUserConfig.Add("ExcelSettings", null);
            }

            if (!vUserConfig.ContainsKey("LogoutType"))
            {
                vUserConfig.Add("LogoutType", "Default");
            }

            // The report service address is always taken from application configuration. Unlike
            // the keys above it is added without a presence check, so a stored configuration row
            // with the same key makes Dictionary.Add throw.
            string rsuri = ConfigurationManager.AppSettings["ReportServiceURI"];
            vUserConfig.Add(UserConfigSC.ReportServiceURI, rsuri);
        }

        /// <summary>
        /// Saves one configuration key/value for the current user and returns the DAL's message
        /// text unchanged.
        /// </summary>
        public string UpdateUserConfig(string vKey, string vValue)
        {
            string vinfomessage = string.Empty;
            var userDal = new UserDAL(CurrUserObj);
            vinfomessage = userDal.UpdateUserConfig(vKey, vValue);
            return vinfomessage;
        }

        /// <summary>
        /// Reads one configuration value for the current user straight from the DAL, without the
        /// defaults that SetDefault supplies at login.
        /// </summary>
        public string GetUserConfig(string vKey)
        {
            string vresult = string.Empty;
            var userDal = new UserDAL(CurrUserObj);
            vresult = userDal.GetUserConfig(vKey);
            return vresult;
        }

        /// <summary>
        /// Looks up the role flags for the given firm and user id and serializes the resulting
        /// UserRoleSC directly, not in a ListContainer. When no row matches, FillUserRoleSC gives
        /// null and that null is what gets serialized.
        /// </summary>
        public ServiceResponse GetCurrentUserRole(int vNFIRMNUMBER, int vUID)
        {
            ServiceResponse vProcessResponse = null;
            UserRoleSC vreturnUserRoleSC = null;

            var userDal = new UserDAL(CurrUserObj);
            DataTable vDataTable = userDal.GetCurrentUserRole(vNFIRMNUMBER, vUID);

            vreturnUserRoleSC = FillUserRoleSC(vDataTable);

            vProcessResponse = BLLCompressor.Serialize<UserRoleSC>(ref vreturnUserRoleSC);

            return vProcessResponse;
        }

        public ServiceResponse GetMenuHit(MenuHitSC vMenuHitSC)
        {
            ServiceResponse vProcessResponse = null;
            ListContainer vListContainer = new ListContainer();
            List<MenuHitSC> vMenuHitSCList = new List<MenuHitSC>();

            var userDal = new UserDAL(CurrUserObj);
            userDal.GetMenuHit(vMenuHitSC, vReader =>
            {
            });

            vListContainer.AddCollection(vMenuHitSCList);
            vProcessResponse = BLLCompressor.Serialize(ref vListContainer);
            return vProcessResponse;
        }

        /// <summary>
        /// Checks for an update when CurrentVersion.ini exists in the application folder. It
        /// returns true only when that file is absent; whenever the file exists it returns false,
        /// whether or not the updater was started or an error occurred. It also stores the first
        /// two lines of AppSetting.ini in the instance fields.
        /// </summary>
        public bool CheckForUpdateOnce()
        {
            string username = string.Empty;
            string password = string.Empty;
            string strDomainName = string.Empty;

            System.IO.FileInfo verFile = new System.IO.FileInfo(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, @"CurrentVersion.ini"));
            if (verFile.Exists)
            {
                // AppSetting.ini is split on Environment.NewLine, so line one is the update URL
                // and line two the branch check value, each trimmed. FileMode.Open throws if the
                // file is missing, and that read sits outside the try block below, so the
                // exception reaches the caller instead of the message box.
                using (StreamReader sr = new StreamReader(new FileStream(string.Format("{0}AppSetting.ini", AppDomain.CurrentDomain.BaseDirectory), FileMode.Open)))
                {
                    string line = sr.ReadToEnd();
                    string[] lines = line.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                    lurlpath = lines[0].Trim();
                    lbrpathchk = lines[1].Trim();
                }
                using (WebClient wc = new WebClient())
                {
                    try
                    {
                        //to get windows proxy
                        WebProxy Leapproxyobject = WebProxy.GetDefaultProxy();
                        wc.Proxy = Leapproxyobject;
                        if (!string.IsNullOrWhiteSpace(username))
                        {
                            wc.Proxy.Credentials = new NetworkCredential(username, password);
                        }

                        using (DataSet ds = new DataSet())
                        {
                            string lrfilecontents = System.IO.File.ReadAllText(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"CurrentVersion.ini"));
                            if (lrfilecontents.Trim().Contains("1.0.4") && !string.IsNullOrWhiteSpace(this.lbrpathchk))
                            {
                                ProcessStartInfo linfo = new ProcessStartInfo(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "UpdateApplication.exe"));
                                // Passes the update URL and the executable name as two
                                // space-separated arguments, so a URL containing a space would be
                                // split into separate arguments.
                                linfo.Arguments = string.Format("{0} {1}", this.lurlpath, "BelmeRa.exe");
                                Process.Start(linfo);
                            }
                            return false;
                        }
                    }
                    catch (Exception e)
                    {
                        // Any failure in the proxy setup, version file read or process start is
                        // shown to the user as a message box and reported as false.
                        MessageBox.Show(e.Message, "Auto Update Error");
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Maps the single app data row read during authentication; FirmNumber comes from
        /// NFIRMNUMBER and decides whether AuthenticateUser rewrites the company rows.
        /// </summary>
        private static AppDataSC FillAppDataSC(DbDataReader vReader)
        {
            return ReaderHelper.Single(vReader, (dr) => new AppDataSC()
            {
                DBAUser = ReaderHelper.GetString(dr, "CDBAUSER"),
                Restrict = ReaderHelper.GetString(dr, "CRESTRICT"),
                ServerDate = ReaderHelper.GetString(dr, "CTODAYSDATE"),
                FirmNumber = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
            });
        }

        /// <summary>
        /// Returns the stored layout bytes from the first row's CVALUE, an empty array when that
        /// column is DBNull, and null when the table has no rows.
        /// </summary>
        private static GridControlLayoutSC FillUserLayoutConfig(DataTable vDataTable)
        {
            if (vDataTable.Rows.Count == 0)
                return null;

            var vRow = vDataTable.Rows[0];

            return new GridControlLayoutSC()
            {
                BVALUE = vRow["CVALUE"] != DBNull.Value ? (byte[])vRow["CVALUE"] : new byte[0],
            };
        }

        /// <summary>
        /// Reads only the layout names from the current result set and stores null values, so the
        /// layouts themselves are not loaded at login. A repeated CKEY makes Dictionary.Add throw,
        /// which is caught and passed to DALException.SendException along with the exception text.
        /// </summary>
        private static Dictionary<string, object> FillSavedLayout(DbDataReader vDbDataReader)
        {
            Dictionary<string, object> results = null;
            try
            {
                results = new Dictionary<string, object>();

                foreach (DbDataRecord dr in vDbDataReader)
                {
                    results.Add(ReaderHelper.GetString(dr, "CKEY"), null);
                }

            }
            catch (Exception ex)
            {
                DALException.SendException("GridLayout names are repeated in database ", Convert.ToString(ex));
            }
            return results;
        }

        /// <summary>
        /// Maps each company row; returns null rather than an empty list when the set has no rows.
        /// </summary>
        private static List<CompanySC> FillCompany(DbDataReader vDbDataReader)
        {
            List<CompanySC> results = null;

            if (!vDbDataReader.HasRows)
                return null;

            results = (from dr in vDbDataReader.Cast<DbDataRecord>()
                       select new CompanySC
                       {
                           // A DBNull company logo becomes an empty byte array, so consumers
                           // always receive an array for PCOMPANYLOGO.
                           NDPID = ReaderHelper.GetInt64(dr, "NDPID"),
                           NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                           CCOMPANYNAME = ReaderHelper.GetString(dr, "CCOMPANYNAME"),
                           CFINANCIALYEAR = ReaderHelper.GetString(dr, "CFINANCIALYEAR"),
                           DSTARTDATE = ReaderHelper.GetDateTime(dr, "DSTARTDATE"),
                           DENDDATE = ReaderHelper.GetDateTime(dr, "DENDDATE"),
                           CDPTYPE = ReaderHelper.GetString(dr, "CDPTYPE"),
                           CMULTIPLEDP = ReaderHelper.GetString(dr, "CMULTIPLEDP"),
                           CRESTRICT = ReaderHelper.GetString(dr, "CRESTRICT"),
                           PCOMPANYLOGO = dr["pcompanylogo"] != DBNull.Value ? (byte[])dr["pcompanylogo"] : new byte[0],
                           CISDISABLEMASK = ReaderHelper.GetString(dr, "CISDISABLEMASK")
                       }).ToList();
            return results;
        }

        /// <summary>
        /// Builds the user configuration dictionary from CKEY/CVALUE rows and then adds defaults
        /// for missing keys. An empty set still produces a dictionary holding only the defaults. A
        /// duplicate CKEY makes Add throw, since nothing catches it here.
        /// </summary>
        private static Dictionary<string, object> FillUserConfig(DbDataReader vDbDataReader)
        {
            Dictionary<string, object> results = null;


            if (!vDbDataReader.HasRows)
            {
                results = new Dictionary<string, object>();
                SetDefault(ref results);
                return results;
            }

            results = new Dictionary<string, object>();

            foreach (DbDataRecord dr in vDbDataReader)
            {
                results.Add(ReaderHelper.GetString(dr, "CKEY"),
                    ReaderHelper.GetString(dr, "CVALUE"));
            }
            SetDefault(ref results);
            return results;
        }

        /// <summary>
        /// Grants a right when the allow-all flag is "Y"; otherwise the specific flag decides. For
        /// example ("Y", "N") gives true and ("N", "Y") gives true, while ("N", "y") gives false
        /// because the comparison is case-sensitive.
        /// </summary>
        public static Boolean setrole(string allow_all, string currrole)
        {
            if (allow_all == "Y")
                return true;
            else
                return currrole == "Y" ? true : false;
        }

        /// <summary>
        /// Uses only the first row of the role table and returns null when there are none.
        /// </summary>
        private UserRoleSC FillUserRoleSC(DataTable vDataTable)
        {
            if (vDataTable.Rows.Count == 0)
                return null;

            UserRoleSC vResults = (from dr in vDataTable.Rows.Cast<DataRow>()
                                   select new UserRoleSC
                                   {
                                       // Add, edit and delete honour the ISALLCOL override through
                                       // setrole; import and export depend only on their own
                                       // columns.
                                       ALLOWADD = setrole(BLLConverter.GetString(dr, "ISALLCOL"), BLLConverter.GetString(dr, "ISADDCOL")),
                                       ALLOWEDIT = setrole(BLLConverter.GetString(dr, "ISALLCOL"), BLLConverter.GetString(dr, "ISEDITCOL")),
                                       ALLOWDELETE = setrole(BLLConverter.GetString(dr, "ISALLCOL"), BLLConverter.GetString(dr, "ISDELETECOL")),
                                       ALLOWIMPORT = BLLConverter.GetString(dr, "ISIMPORTCOL") == "Y" ? true : false,
                                       ALLOWEXPORT = BLLConverter.GetString(dr, "ISEXPORTCOL") == "Y" ? true : false
                                   }).FirstOrDefault();
            return vResults;
        }

        /// <summary>
        /// Capitalises the first letter of each space-separated word and lowercases the rest,
        /// leaving a trailing space after every word. For example "  NEW   delhi " splits into
        /// "NEW" and "delhi" because empty entries are dropped, and the result is "New Delhi ". An
        /// empty or all-space input returns an empty string.
        /// </summary>
        private static string propercase(string vstrdata)
        {
            string vResult = string.Empty;

            foreach (string vWord in vstrdata.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                vResult = vResult + vWord.Substring(0, 1).ToUpper() + (vWord.Length > 1 ? vWord.Substring(1).ToLower() : "") + " ";
            }
            return vResult;
        }

        /// <summary>
        /// Maps every row into login-screen display fields, applying propercase to name, address,
        /// state and city.
        /// </summary>
        private static List<LoginCompanyLogoSC> FillCompanyLogo(DataTable mDbDataReader)
        {
            List<LoginCompanyLogoSC> results = null;

            results = (from dr in mDbDataReader.Rows.Cast<DataRow>()
                       select new LoginCompanyLogoSC
                       {
                           // The combined address lines join two propercased parts with " , ", and
                           // each part keeps its trailing space. For example address2 "MAIN ROAD"
                           // and address3 "SECTOR 5" give "Main Road  , Sector 5 ".
                           NDPID = BLLConverter.GetInt64(dr, "NDPID"),
                           CCOMPANYNAME = propercase(BLLConverter.GetString(dr, "CCOMPANYNAME")),
                           CADDRESS1 = propercase(BLLConverter.GetString(dr, "CADDRESS1")),
                           CADDRESS2 = propercase(BLLConverter.GetString(dr, "CADDRESS2")),
                           CADDRESS3 = propercase(BLLConverter.GetString(dr, "CADDRESS3")),
                           FirstdAddresLine = propercase(BLLConverter.GetString(dr, "CADDRESS2")) + " , " + propercase(BLLConverter.GetString(dr, "CADDRESS3")),
                           CSTATE = propercase(BLLConverter.GetString(dr, "CSTATE")),
                           CCITY = propercase(BLLConverter.GetString(dr, "CCITY")),
                           CPIN = BLLConverter.GetString(dr, "CPIN"),
                           SecondAddresLine = propercase(BLLConverter.GetString(dr, "CSTATE")) + " , " + propercase(BLLConverter.GetString(dr, "CCITY")),
                           PinFax = "Pin.: " + BLLConverter.GetString(dr, "CPIN") + " Fax.: " + BLLConverter.GetString(dr, "CFAX"),
                           WebsiteLine = BLLConverter.GetString(dr, "CWEBSITE"),
                           CTELEPHONE = "Tel.: " + BLLConverter.GetString(dr, "CTELEPHONE"),
                           CFAX = BLLConverter.GetString(dr, "CFAX"),
                           CEMAIL = "Email: " + BLLConverter.GetString(dr, "CEMAIL"),
                           CWEBSITE = BLLConverter.GetString(dr, "CWEBSITE"),
                           PCOMPANYLOGO = dr["PCOMPANYLOGO"] != DBNull.Value ? (byte[])dr["PCOMPANYLOGO"] : new byte[0]
                       }).ToList();
            return results;
        }

        /// <summary>
        /// Reads the application settings table once and returns the general settings list, SMTP
        /// settings and the CDSL API settings, in that container order. The same table is passed to
        /// the helper methods so they do not query it again.
        /// </summary>
        public ServiceResponse GetAppSettingsDetails()
        {
            ServiceResponse vProcessResponse = null;
            UserDAL userDal = new UserDAL(CurrUserObj);

            DataTable vDataTable = null;
            List<UserSC> vReturnCAppSSC = null;
            SmtpSetting vReturnSmtpSetting = null;
            CdslAPISettingsSC vReturnCdslAPISettings = null;

            vDataTable = userDal.GetAppSettingsDetails();
            // DALException.SendMessage is called when the table is null or empty; the mapping
            // below then reads Rows from that same table.
            if (vDataTable == null || vDataTable.Rows.Count == 0)
                DALException.SendMessage("App Settings Details not found");

            vReturnCAppSSC = (from dr in vDataTable.Rows.Cast<DataRow>()
                              select new UserSC
                              {
                                  // Stored passwords are decrypted here, so the serialized
                                  // response carries plain values. A blank
                                  // CDIGITALSIGNATUREFILETYPE maps to the enum's default value;
                                  // any other text must match an enum member name exactly, or
                                  // Enum.Parse throws.
                                  CDBServerUsername = BLLConverter.GetString(dr, "CDATABASEMAPPATHUSERID"),
                                  CDBServerPassword = EncryptionUtility.Decrypt(BLLConverter.GetString(dr, "CDATABASEMAPPATHPASSWORD")),
                                  CUploadPath = BLLConverter.GetString(dr, "CDATABASEMAPPATH"),
                                  CUploadPathImg = BLLConverter.GetString(dr, "CUPLOADPATHIMG"),
                                  CUploadPathPOAImg = BLLConverter.GetString(dr, "CUPLOADPATHPOAIMG"),
                                  CUploadPathInstruction = BLLConverter.GetString(dr, "CUPLOADPATHINSTRUCTION"),
                                  CDigitalSignatureFileType = string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CDIGITALSIGNATUREFILETYPE")) ? default(DigitalSignatureFileType) : (DigitalSignatureFileType)Enum.Parse(typeof(DigitalSignatureFileType), BLLConverter.GetString(dr, "CDIGITALSIGNATUREFILETYPE")),
                                  CLDConnectionString = BLLConverter.GetString(dr, "CLDCONNECTIONSTRING"),
                                  UpdateVersionUrl = BLLConverter.GetString(dr, "cDownloadURL"),
                                  UpdateBranchVersionUrl = BLLConverter.GetString(dr, "CBRANCHURL"),
                                  CUSERDOMAINNAME = BLLConverter.GetString(dr, "cUserDomainName"),
                                  CUploadPathAuthSignImg = BLLConverter.GetString(dr, "CUploadPathAuthSignImg"),
                                  FTPPATH = BLLConverter.GetString(dr, "cftpurl"),
                                  FTPUSERNAME = BLLConverter.GetString(dr, "cftpusreid"),
                                  FTPPASSWORD = EncryptionUtility.Decrypt(BLLConverter.GetString(dr, "cftppassword"))
                              }).ToList();

            vReturnSmtpSetting = GetSmtpDetails(vDataTable);

            vReturnCdslAPISettings = GetCDSLApiSettings(vDataTable);

            var vListContainer = new ListContainer();
            vListContainer.AddCollection(vReturnCAppSSC
                                        , vReturnSmtpSetting
                                        , vReturnCdslAPISettings
                                         );
            vProcessResponse = BLLCompressor.Serialize(ref vListContainer);

            return vProcessResponse;
        }

        /// <summary>
        /// Same read and mapping as GetAppSettingsDetails, but the container also carries the CDSL
        /// BO API settings and the proxy settings, so it has five entries in this order.
        /// </summary>
        public ServiceResponse getAppSettingsFormDetails()
        {
            ServiceResponse vProcessResponse = null;
            UserDAL userDal = new UserDAL(CurrUserObj);

            DataTable vDataTable = null;
            List<UserSC> vReturnCAppSSC = null;
            SmtpSetting vReturnSmtpSetting = null;
            CdslAPISettingsSC vReturnCdslAPISettings = null;
            CdslAPIBOSettingsSC vReturnCdslAPIBOSettings = null;
            ProxySettingsSC vReturnProxySettings = null;

            vDataTable = userDal.GetAppSettingsDetails();
            if (vDataTable == null || vDataTable.Rows.Count == 0)
                DALException.SendMessage("App Settings Details not found");

            vReturnCAppSSC = (from dr in vDataTable.Rows.Cast<DataRow>()
                              select new UserSC
                              {
                                  // This mapping must stay in step with the one in
                                  // GetAppSettingsDetails, since both feed the same UserSC fields
                                  // from the same columns.
                                  CDBServerUsername = BLLConverter.GetString(dr, "CDATABASEMAPPATHUSERID"),
                                  CDBServerPassword = EncryptionUtility.Decrypt(BLLConverter.GetString(dr, "CDATABASEMAPPATHPASSWORD")),
                                  CUploadPath = BLLConverter.GetString(dr, "CDATABASEMAPPATH"),
                                  CUploadPathImg = BLLConverter.GetString(dr, "CUPLOADPATHIMG"),
                                  CUploadPathPOAImg = BLLConverter.GetString(dr, "CUPLOADPATHPOAIMG"),
                                  CUploadPathInstruction = BLLConverter.GetString(dr, "CUPLOADPATHINSTRUCTION"),
                                  CDigitalSignatureFileType = string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CDIGITALSIGNATUREFILETYPE")) ? default(DigitalSignatureFileType) : (DigitalSignatureFileType)Enum.Parse(typeof(DigitalSignatureFileType), BLLConverter.GetString(dr, "CDIGITALSIGNATUREFILETYPE")),
                                  CLDConnectionString = BLLConverter.GetString(dr, "CLDCONNECTIONSTRING"),
                                  UpdateVersionUrl = BLLConverter.GetString(dr, "cDownloadURL"),
                                  UpdateBranchVersionUrl = BLLConverter.GetString(dr, "CBRANCHURL"),
                                  CUSERDOMAINNAME = BLLConverter.GetString(dr, "cUserDomainName"),
                                  CUploadPathAuthSignImg = BLLConverter.GetString(dr, "CUploadPathAuthSignImg"),
                                  FTPPATH = BLLConverter.GetString(dr, "cftpurl"),
                                  FTPUSERNAME = BLLConverter.GetString(dr, "cftpusreid"),
                                  FTPPASSWORD = EncryptionUtility.Decrypt(BLLConverter.GetString(dr, "cftppassword"))
                              }).ToList();

            vReturnSmtpSetting = GetSmtpDetails(vDataTable);

            vReturnCdslAPISettings = GetCDSLApiSettings(vDataTable);

            vReturnCdslAPIBOSettings = GetCDSLApiBOSettings(vDataTable);

            vReturnProxySettings = GetProxySettings(vDataTable);

            var vListContainer = new ListContainer();
            vListContainer.AddCollection(vReturnCAppSSC
                                        , vReturnSmtpSetting
                                        , vReturnCdslAPISettings
                                        , vReturnCdslAPIBOSettings
                                        , vReturnProxySettings
                                         );
            vProcessResponse = BLLCompressor.Serialize(ref vListContainer);

            return vProcessResponse;
        }


        /// <summary>
        /// Builds SMTP settings from the given settings table, or fetches the table itself when
        /// none is passed. When it fetches and finds no rows it returns null. A passed table is
        /// used as it is, without that check.
        /// </summary>
        public SmtpSetting GetSmtpDetails(DataTable vDataTable = null)
        {
            SmtpSetting vReturnSmtpSetting = null;

            if (vDataTable == null)
            {
                UserDAL userDal = new UserDAL(CurrUserObj);
                vDataTable = userDal.GetAppSettingsDetails();

                if (vDataTable == null || vDataTable.Rows.Count == 0)
                    return null;
            }

            // NPORTNO comes from the NPORT column and ENABLESSL is true only for the exact value
            // "Y"; the host password is decrypted.
            vReturnSmtpSetting = ReaderHelper.Single<SmtpSetting>(vDataTable.Rows,
                                        (DataRow dr) => new SmtpSetting
                                        {
                                            CHOSTEMAILID = BLLConverter.GetString(dr, "CSMTPFROMEMAIL"),
                                            CHOSTNAME = BLLConverter.GetString(dr, "CHOSTADDRESS"),
                                            CHOSTUSERNAME = BLLConverter.GetString(dr, "CHOSTUSERNAME"),
                                            CHOSTPASSWORD = EncryptionUtility.Decrypt(BLLConverter.GetString(dr, "CHOSTPASSWORD")),
                                            NPORTNO = BLLConverter.GetInt32(dr, "NPORT"),
                                            ENABLESSL = BLLConverter.GetString(dr, "CENABLESSL") == "Y" ? true : false,
                                            CTOEMAILADDRESS = BLLConverter.GetString(dr, "CTOEMAILID"),
                                            CDOMAINNAME = BLLConverter.GetString(dr, "CDOMAINNAME")
                                        });

            return vReturnSmtpSetting;
        }

        /// <summary>
        /// Builds the CDSL API settings from the given or freshly fetched settings table, returning
        /// null only when a table it fetched itself is empty. The request password is decrypted.
        /// </summary>
        public CdslAPISettingsSC GetCDSLApiSettings(DataTable vDataTable = null)
        {
            CdslAPISettingsSC vReturnCdslAPISettings = null;

            if (vDataTable == null)
            {
                UserDAL userDal = new UserDAL(CurrUserObj);
                vDataTable = userDal.GetAppSettingsDetails();

                if (vDataTable == null || vDataTable.Rows.Count == 0)
                    return null;
            }

            vReturnCdslAPISettings = ReaderHelper.Single<CdslAPISettingsSC>(vDataTable.Rows,
                                        (DataRow dr) => new CdslAPISettingsSC
                                        {
                                            ccdslcfapiAuthurl = BLLConverter.GetString(dr, "ccdslcfapiAuthurl"),
                                            ccdslcfapiUploadurl = BLLConverter.GetString(dr, "ccdslcfapiUploadurl"),
                                            ccdslcfapiStatusurl = BLLConverter.GetString(dr, "ccdslcfapiStatusurl"),
                                            ccdslcfapirequser = BLLConverter.GetString(dr, "ccdslcfapirequser"),
                                            ccdslcfapireqPwd = EncryptionUtility.Decrypt(BLLConverter.GetString(dr, "ccdslcfapireqPwd")),
                                            ccdslcfapireqkey = BLLConverter.GetString(dr, "ccdslcfapireqkey"),
                                            ccdslcfapiresurl = BLLConverter.GetString(dr, "ccdslcfapiresurl"),
                                            ccdslcfapirefurl = BLLConverter.GetString(dr, "ccdslcfapirefurl")
                                        });

            return vReturnCdslAPISettings;
        }

        /// <summary>
        /// Builds the CDSL BO API settings the same way, including the operator id column; the
        /// request password is decrypted.
        /// </summary>
        public CdslAPIBOSettingsSC GetCDSLApiBOSettings(DataTable vDataTable = null)
        {
            CdslAPIBOSettingsSC vReturnCdslAPIBOSettings = null;

            if (vDataTable == null)
            {
                UserDAL userDal = new UserDAL(CurrUserObj);
                vDataTable = userDal.GetAppSettingsDetails();

                if (vDataTable == null || vDataTable.Rows.Count == 0)
                    return null;
            }

            vReturnCdslAPIBOSettings = ReaderHelper.Single<CdslAPIBOSettingsSC>(vDataTable.Rows,
                                        (DataRow dr) => new CdslAPIBOSettingsSC
                                        {
                                            ccdslbmapiAuthurl = BLLConverter.GetString(dr, "ccdslbmapiAuthurl"),
                                            ccdslbmapiUploadurl = BLLConverter.GetString(dr, "ccdslbmapiUploadurl"),
                                            ccdslbmapiStatusurl = BLLConverter.GetString(dr, "ccdslbmapiStatusurl"),
                                            ccdslbmapirequser = BLLConverter.GetString(dr, "ccdslbmapirequser"),
                                            ccdslbmapireqPwd = EncryptionUtility.Decrypt(BLLConverter.GetString(dr, "ccdslbmapireqPwd")),
                                            ccdslbmapireqkey = BLLConverter.GetString(dr, "ccdslbmapireqkey"),
                                            ccdslbmapiresurl = BLLConverter.GetString(dr, "ccdslbmapiresurl"),
                                            ccdslbmapirefurl = BLLConverter.GetString(dr, "ccdslbmapirefurl"),
                                            CCDSLBMAPIOPERTORID = BLLConverter.GetString(dr, "CCDSLBMAPIOPERTORID")
                                        });

            return vReturnCdslAPIBOSettings;
        }

        /// <summary>
        /// Builds proxy settings from the given or freshly fetched table, decrypting the proxy
        /// password. The port is read as a double from NPROXYPORT.
        /// </summary>
        public ProxySettingsSC GetProxySettings(DataTable vDataTable = null)
        {
            ProxySettingsSC vReturnProxySettings = null;

            if (vDataTable == null)
            {
                UserDAL userDal = new UserDAL(CurrUserObj);
                vDataTable = userDal.GetAppSettingsDetails();

                if (vDataTable == null || vDataTable.Rows.Count == 0)
                    return null;
            }

            vReturnProxySettings = ReaderHelper.Single<ProxySettingsSC>(vDataTable.Rows,
                                        (DataRow dr) => new ProxySettingsSC
                                        {
                                            CPROXYIPADDRESS = BLLConverter.GetString(dr, "CPROXYIPADDRESS"),
                                            CPROXYPASSWORD = EncryptionUtility.Decrypt(BLLConverter.GetString(dr, "CPROXYPASSWORD")),
                                            CPROXYUSERID = BLLConverter.GetString(dr, "CPROXYUSERID"),
                                            NPROXYPORT = BLLConverter.GetDouble(dr, "NPROXYPORT")
                                        });

            return vReturnProxySettings;
        }

        /// <summary>
        /// Saves all settings sections in one DAL call and returns the DAL's result text. Each
        /// section that arrives as null is replaced with a placeholder object before the call, so
        /// the DAL always receives five non-null objects.
        /// </summary>
        public string SetAppSettingsDetails(
            UserSC vUserSC,
            SmtpSetting vSmtpSetting,
            CdslAPISettingsSC vCdslAPISettings,
            CdslAPIBOSettingsSC vCdslAPIBOSettings,
            ProxySettingsSC vProxySettings)
        {
            string vResult = null;

            // Missing SMTP settings become single-space strings with SSL off and port 25.
            if (vSmtpSetting == null)
            {
                vSmtpSetting = new SmtpSetting()
                {
                    CHOSTEMAILID = " ",
                    CHOSTNAME = " ",
                    CHOSTPASSWORD = " ",
                    CHOSTUSERNAME = " ",
                    ENABLESSL = false,
                    NPORTNO = 25,
                };
            }

            // A blank FTP password is stored as a single space, and vUserSC is changed in place,
            // so the caller's object sees the new value.
            vUserSC.FTPPASSWORD = string.IsNullOrWhiteSpace(vUserSC.FTPPASSWORD) ? " " : vUserSC.FTPPASSWORD;

            // Missing CDSL API settings get single-space text fields, empty passwords and proxy
            // port 0.
            if (vCdslAPISettings == null)
            {
                vCdslAPISettings = new CdslAPISettingsSC()
                {
                    ccdslcfapiAuthurl = " ",
                    ccdslcfapirefurl = " ",
                    ccdslcfapireqkey = " ",
                    ccdslcfapireqPwd = "",
                    ccdslcfapirequser = " ",
                    ccdslcfapiresurl = " ",
                    ccdslcfapiStatusurl = " ",
                    ccdslcfapiUploadurl = " ",
                    CPROXYIPADDRESS = " ",
                    CPROXYPASSWORD = "",
                    CPROXYUSERID = " ",
                    NPROXYPORT = 0,
                };
            }

            // Missing CDSL BO settings use single spaces for every field, including the password.
            if (vCdslAPIBOSettings == null)
            {
                vCdslAPIBOSettings = new CdslAPIBOSettingsSC()
                {
                    ccdslbmapiAuthurl = " ",
                    ccdslbmapiUploadurl = " ",
                    ccdslbmapiStatusurl = " ",
                    ccdslbmapirequser = " ",
                    ccdslbmapireqPwd = " ",
                    ccdslbmapireqkey = " ",
                    ccdslbmapiresurl = " ",
                    ccdslbmapirefurl = " ",
                    CCDSLBMAPIOPERTORID = " ",
                };
            }

            // Missing proxy settings get single-space address and user id, an empty password and
            // port 0.
            if (vProxySettings == null)
            {
                vProxySettings = new ProxySettingsSC()
                {
                    CPROXYIPADDRESS = " ",
                    CPROXYPASSWORD = "",
                    CPROXYUSERID = " ",
                    NPROXYPORT = 0,
                };
            }

            // The DAL runs under CurrUserObj, so if LoginCompanyLogo was called earlier on this
            // instance, the save runs under the logo login.
            UserDAL userDal = new UserDAL(CurrUserObj);

            vResult = userDal.SetAppSettingsDetails(vUserSC, vSmtpSetting, vCdslAPISettings, vCdslAPIBOSettings, vProxySettings);

            return vResult;
        }
    }
}
