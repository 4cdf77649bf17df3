/*
 * Wraps UserDAL for login, user settings, application settings and role checks, turning DataTable
 * or DbDataReader rows into model objects and, for most methods, packing them into a ListContainer
 * that BLLCompressor.Serialize turns into a ServiceResponse. Instance methods build a UserDAL from
 * the shared CurrUserObj, except AuthenticateUser, which builds it from the credentials being
 * checked. After a successful login, four result sets are read from one GetCompanyDetails call in
 * a fixed order: companies, user config, saved grid layout names, then app data.
 * GetAppSettingsDetails and GetSmtpDetails map the same settings table into two objects, so one
 * query can feed both.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Net.Mail;
using System.Net.Mime;
using System.Text;
using BLL;
using DAL;
using DAL.Authentication;
using DAL.DALBase;
using Model;
using Model.Authentication;
using Model.Helpers;
namespace BLL.Authentication
{
    /// <summary>
    /// Provides functionality of User Module, which comprise functions like Authenticating User, Getting a specific User, Getting Role of specific User,
    /// Adding, Updating and Deleting User.
    /// </summary>
    public sealed class UserBLL
    {
        #region Constructor
        /// <summary>
        /// User object handed to each UserDAL that instance methods create; LoginCompanyLogo
        /// replaces it, so later calls on the same instance use the replacement.
        /// </summary>
        private UserSC CurrUserObj { get; set; }
        /// <summary>
        /// This parameterized constructor is used to initiate an instance of BLL.Authentication.UserBLL class with Current User parameters.
        /// </summary>
        /// <param name="vCurrUserObj">It is the Current User Object, which contain information of user, which is logged in.</param>
        public UserBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }
        #endregion Constructor
        /// <summary>
        /// Returns logo and address data for the login screen as a ListContainer holding one list
        /// of LoginCompanyLogoSC.
        /// </summary>
        public ServiceResponse LoginCompanyLogo(string mdatastring )
        {
            ServiceResponse vServiceResponse = null;

           
            ListContainer vListContainer = null;

            DataTable msda = new DataTable();
            List<LoginCompanyLogoSC> mLogo = new List<LoginCompanyLogoSC>();
          
            vListContainer = new ListContainer();

           


                // Overwrites the instance's current user, so any later method on this same UserBLL
                // runs with these app-config credentials instead of the object given to the
                // constructor.
                CurrUserObj = new UserSC();
                CurrUserObj.LoginName = ConfigurationManager.AppSettings["CompanyLogoLoginName"];  
                // The configured password is encrypted before reaching the DAL, matching the
                // Decrypt calls applied to passwords read back from app settings.
                CurrUserObj.Password = Model.EncryptionUtility.Encrypt(ConfigurationManager.AppSettings["CompanyLogoPassword"]);
                CurrUserObj.IsBranchLogin = "N";
                CurrUserObj.DataString = mdatastring;

                UserDAL vUserDAL = new UserDAL(CurrUserObj);
                 msda = vUserDAL.LoginCompanyLogo(mdatastring);
                // With zero rows mLogo stays the empty list created above, so the response still
                // carries a collection rather than null.
                if (msda.Rows.Count > 0)
                {
                    mLogo = FillCompanyLogo(msda);
                }
            

            vListContainer.AddCollection( mLogo);


            // The container is passed by ref, as BLLCompressor.Serialize requires.
            vServiceResponse = BLLCompressor.Serialize<ListContainer>(ref vListContainer);
            return vServiceResponse;
        }
        /// <summary>
        /// This Function Helps To Get All Application Setting Details 
        /// </summary>
        /// <returns></returns>
        /// <accessability>
        /// [PUBLIC]
        /// </accessability>
        public ServiceResponse GetAppSettingsDetails()
        {
            ServiceResponse vServiceResponse = null;
            UserDAL vUserDAL = null;
            vUserDAL = new UserDAL(CurrUserObj);
            DataTable vCTable = null;
            List<UserSC> vUserSCObj = null;
            SmtpSetting vSmtpSetting = null;

            // A null or empty settings table is reported through DALException.SendMessage with a
            // fixed message.
            vCTable = vUserDAL.GetAppSettingsDetails();
            if (vCTable == null || vCTable.Rows.Count == 0) DALException.SendMessage("App Settings Details not found");

            // Each settings row becomes a UserSC; the database-path and FTP passwords are
            // decrypted here, so the caller receives plain values. A blank signature file type
            // falls back to PFX; any other text goes through Enum.Parse without ignoreCase, so
            // "pfx" in lower case or an unknown name throws ArgumentException.
            vUserSCObj = vCTable.Rows.Cast<DataRow>().Select(dr => new UserSC
                {
                    CDBServerUsername = BLLConverter.GetString(dr, "CDATABASEMAPPATHUSERID"),
                    CDBServerPassword = Model.EncryptionUtility.Decrypt(BLLConverter.GetString(dr, "CDATABASEMAPPATHPASSWORD")),
                    CUploadPath = BLLConverter.GetString(dr, "CDATABASEMAPPATH"),
                    CUploadPathImg = BLLConverter.GetString(dr, "CUPLOADPATHIMG"),
                    CUploadPathPOAImg = BLLConverter.GetString(dr, "CUPLOADPATHPOAIMG"),
                    CUploadPathInstruction = BLLConverter.GetString(dr, "CUPLOADPATHINSTRUCTION"),
                    CDigitalSignatureFileType = string.IsNullOrWhiteSpace(BLLConverter.GetString(dr,"CDIGITALSIGNATUREFILETYPE")) ? DigitalSignatureFileType.PFX : (DigitalSignatureFileType) Enum.Parse(typeof (DigitalSignatureFileType), BLLConverter.GetString(dr, "CDIGITALSIGNATUREFILETYPE")),
                    CLDConnectionString = BLLConverter.GetString(dr, "CLDCONNECTIONSTRING"),
                    UpdateVersionUrl = BLLConverter.GetString(dr,"cDownloadURL"),
                    UpdateBranchVersionUrl = BLLConverter.GetString(dr,"CBRANCHURL"),
                    CUSERDOMAINNAME= BLLConverter.GetString(dr,"cUserDomainName"),
                    CUploadPathAuthSignImg = BLLConverter.GetString(dr, "CUploadPathAuthSignImg"),
                    FTPPATH = BLLConverter.GetString(dr, "cftpurl"),
                    FTPUSERNAME = BLLConverter.GetString(dr, "cftpusreid"),
                    FTPPASSWORD = Model.EncryptionUtility.Decrypt(BLLConverter.GetString(dr, "cftppassword")),

                }).ToList();

            // Reuses the table already loaded so GetSmtpDetails does not query again; it only
            // reads the database itself when given null.
            vSmtpSetting = GetSmtpDetails(vCTable);

            ListContainer vListContainer = new ListContainer();
            // The container holds the settings list followed by the SMTP object.
            vListContainer.AddCollection(vUserSCObj, vSmtpSetting);
            vServiceResponse = BLLCompressor.Serialize<ListContainer>(ref vListContainer);
            return vServiceResponse;
        }

        /// <summary>
        /// This Function Helps To Get Smtp Setting Details
        /// </summary>
        /// <param name="vDataTable"></param>
        /// <returns></returns>
        /// <accessability>
        /// [PUBLIC]
        /// </accessability>
        public SmtpSetting GetSmtpDetails(DataTable vDataTable = null)
        {
            SmtpSetting vSmtpSetting = null;

            // Without a table the settings are loaded here, and a missing or empty result returns
            // null instead of reporting an error as GetAppSettingsDetails does.
            if (vDataTable == null)
            {
                UserDAL vUserDAL = new UserDAL(CurrUserObj);
                vDataTable = vUserDAL.GetAppSettingsDetails();
                if (vDataTable == null || vDataTable.Rows.Count == 0) return null;
            }
            
            // Maps the settings row through a Single extension that takes a selector; the host
            // password is decrypted, and ENABLESSL is true only for exactly "Y", so "y" or "Yes"
            // give false.
            vSmtpSetting = vDataTable.Rows.Single<SmtpSetting>(dr => new SmtpSetting
            {
                CHOSTEMAILID = BLLConverter.GetString(dr, "CSMTPFROMEMAIL"),
                CHOSTNAME = BLLConverter.GetString(dr, "CHOSTADDRESS"),
                CHOSTUSERNAME = BLLConverter.GetString(dr, "CHOSTUSERNAME"),
                CHOSTPASSWORD = Model.EncryptionUtility.Decrypt(BLLConverter.GetString(dr, "CHOSTPASSWORD")),
                NPORTNO = BLLConverter.GetInt32(dr, "NPORT"),
                ENABLESSL = BLLConverter.GetString(dr, "CENABLESSL") == "Y" ? true: false,
                CTOEMAILADDRESS = BLLConverter.GetString(dr,"CTOEMAILID"),
                CDOMAINNAME = BLLConverter.GetString(dr,"CDOMAINNAME")
            });
            return vSmtpSetting;
        }

        /// <summary>
        /// This Function Helps to update AppSetting Table Details 
        /// </summary>
        /// <param name="vUserSC"></param>
        /// <returns></returns>
        /// <accessability>
        /// [PUBLIC]
        /// </accessability>
        public string SetAppSettingsDetails(UserSC vUserSC, SmtpSetting vSmtpSetting)
        {
            string vMessage = null;
            // With no SMTP settings supplied, a placeholder is saved whose text fields are single
            // spaces, SSL off and port 25.
            if (vSmtpSetting == null) vSmtpSetting = new SmtpSetting
            {
                CHOSTEMAILID = " ",
                CHOSTNAME = " ",
                CHOSTPASSWORD = " ",
                CHOSTUSERNAME = " ",
                ENABLESSL = false,
                NPORTNO = 25
            };
            // A null, empty or whitespace FTP password is replaced by a single space before
            // saving.
            vUserSC.FTPPASSWORD = string.IsNullOrWhiteSpace(vUserSC.FTPPASSWORD) ? " " : vUserSC.FTPPASSWORD;
            // The DAL's message string is returned unchanged to the caller.
            vMessage = new UserDAL(CurrUserObj).SetAppSettingsDetails(vUserSC,vSmtpSetting);
            return vMessage;
        }

        /// <summary>
        /// Authenticates Credentials of User with the admin Database.
        /// </summary>
        /// <param name="vUserSC">It is type of UserSC class, which consist of basic User information, like Login Name, Password, etc.</param>
        /// <returns>It returns a collection of objects, which included Serialized Form of UserSC.</returns>
        /// <accessability>[Public]</accessability>
        public ServiceResponse AuthenticateUser(UserSC vUserSC, string IsBranchLogin, out string vinfomessage)
        {
          ServiceResponse vServiceResponse = null;
          string duetext = string.Empty;
          List<CompanySC> mCompanySC = null;
          AppDataSC mAppDataSC = null;
          ListContainer vListContainer = new ListContainer();
          Dictionary<string, object> mUserConfig = null;

          // This DAL is built from the credentials being checked, not from CurrUserObj.
          UserDAL vUserDAL = new UserDAL(vUserSC);
          // vUserSC is replaced by the object the DAL returns, and its IsAuthenticated flag
          // decides everything below; vinfomessage comes straight from the DAL.
          vUserSC = vUserDAL.AuthenticateUser(vUserSC, out vinfomessage);
          // The user object goes into the container before the check, so a failed login still
          // returns it as the only item.
          vListContainer.Add(vUserSC);
          if (vUserSC.IsAuthenticated)
          {
              // The callback reads four result sets in a fixed order with NextResult between them;
              // changing the order here or in the query behind GetCompanyDetails would map columns
              // onto the wrong objects. The returned text is stored as duetext.
              duetext = vUserDAL.GetCompanyDetails(vReader =>
              {
                  mCompanySC = FillCompany(vReader);
                  vReader.NextResult();
                  mUserConfig = FillUserConfig(vReader);
                  vReader.NextResult();
                  // FillUserConfig never returns null, so these Add calls always have a
                  // dictionary; a stored config key named "GridLayouts" would make Add throw
                  // ArgumentException.
                  mUserConfig.Add("GridLayouts",  FillSavedLayout(vReader));
                  vReader.NextResult();
                  mAppDataSC = FillAppDataSC(vReader);
                  mUserConfig.Add(UserConfigSC.AppData, mAppDataSC);

              }, vUserSC.IsBranchLogin);
              // FillCompany returns null when the first result set has no rows, which is reported
              // here as an invalid user.
              if (mCompanySC == null) DALException.SendException("Error Invalid User", "User Not Found Or Invalid User");

              // A non-zero firm number from app data overrides every company; for example firm
              // number 7 with three companies sets all three to NFIRMNUMBER 7 and CMULTIPLEDP "Y".
              if (mAppDataSC.FirmNumber != 0)
              {
                  foreach (CompanySC companySC in mCompanySC)
                  {
                      companySC.NFIRMNUMBER = mAppDataSC.FirmNumber;
                      companySC.CMULTIPLEDP = "Y";
                  }
              }
              // Container order after the user object is companies, user config, duetext, then app
              // data.
              vListContainer.AddCollection(mCompanySC, mUserConfig, duetext, mAppDataSC);

              // Runs only after a successful login.
              SendErrorLogEmail();
          }

          vServiceResponse = BLLCompressor.Serialize<ListContainer>(ref vListContainer);
          return vServiceResponse;
        }

        private void SendErrorLogEmail()
        {
            // Mail is sent only when the setting is exactly "Yes"; a missing key yields null and
            // sends nothing.
            if (ConfigurationManager.AppSettings["SendMailonError"]=="Yes")
                ErrorBLL.SendErrorLogMail();
        }

        /// <summary>
        /// Adds each default only when its key is absent, so values loaded from the database take
        /// precedence; ExcelSettings defaults to a null value.
        /// </summary>
        private static void SetDefault(ref Dictionary<string,object> vUserConfig)
        {
            if(!vUserConfig.ContainsKey("BlurEffectOnMessageBox"))
            {
                vUserConfig.Add("BlurEffectOnMessageBox","false");
            }
            if (!vUserConfig.ContainsKey("ExcelColumnHeader"))
            {
                vUserConfig.Add("ExcelColumnHeader","Excel Column Header");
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
                vUserConfig.Add("ExcelSettings",null);
            }
            if (!vUserConfig.ContainsKey("LogoutType"))
            {
                vUserConfig.Add("LogoutType", "Default");
            }
            var vReportServiceURI = System.Configuration.ConfigurationManager.AppSettings["ReportServiceURI"];
            // Unlike the keys above, this one is added without a ContainsKey check, so Add throws
            // ArgumentException if the dictionary already holds it; the value is null when the
            // setting is absent.
            vUserConfig.Add(UserConfigSC.ReportServiceURI, vReportServiceURI);
        }

        public string UpdateUserConfig(string vKey, string vValue)
        {
            string vMessage = string.Empty;
            // Passes the key and value straight to the DAL for the current user and returns its
            // message.
            vMessage = new UserDAL(CurrUserObj).UpdateUserConfig(vKey,vValue);
            return vMessage;
        }
        public string GetUserConfig(string vKey)
        {
            string vValue = string.Empty;
            // Reads a single config value for the current user through the DAL.
            vValue = new UserDAL(CurrUserObj).GetUserConfig(vKey);
            return vValue;
        }

        /// <summary>
        /// Gets the Role of Logged in User.
        /// </summary>
        /// <param name="vUID">It is type of integer, which consist of User ID.</param>
        /// <returns>It returns an instance of Model.Authentication.UserRoleSC class, which consist of User Role Information in current form</returns>
        /// <accessability>Public</accessability>
        public ServiceResponse GetCurrentUserRole(int vNFIRMNUMBER, int vUID)
        {
            ServiceResponse vServiceResponse = null;
            UserRoleSC vUserRoleSC = null;
            DataTable vDt = new UserDAL(CurrUserObj).GetCurrentUserRole(vNFIRMNUMBER, vUID);

            // FillUserRoleSC returns null for an empty table, and that null is what gets
            // serialized.
            vUserRoleSC = FillUserRoleSC(vDt);

            vServiceResponse = BLLCompressor.Serialize<UserRoleSC>(ref vUserRoleSC);
            return vServiceResponse;
        }

        public ServiceResponse GetMenuHit(MenuHitSC vMenuHitSC)
        {
            ServiceResponse vServiceResponse = null;
            ListContainer vListContainer = new ListContainer();
            List<MenuHitSC> vMenuHitSCList = new List<MenuHitSC>();
            UserDAL vUserDAL = new UserDAL(CurrUserObj);
            vUserDAL.GetMenuHit(vMenuHitSC, vReader =>
                {
                });
            vListContainer.AddCollection(vMenuHitSCList);
            vServiceResponse = BLLCompressor.Serialize<ListContainer>(ref vListContainer);
            return vServiceResponse;
        }

        #region HelperMethodsUserBLL


        private static AppDataSC FillAppDataSC(DbDataReader vReader)
        {
            // Maps the current result set through a Single extension on the reader, reading string
            // columns plus the firm number that AuthenticateUser later checks.
            return vReader.Single(dr => new AppDataSC
            {
                DBAUser = ReaderHelper.GetString(dr, "CDBAUSER"),
                Restrict = ReaderHelper.GetString(dr, "CRESTRICT"),
                ServerDate = ReaderHelper.GetString(dr, "CTODAYSDATE"),
                FirmNumber = ReaderHelper.GetInt32(dr, "NFIRMNUMBER")
            });
        }

        private static GridControlLayoutSC FillUserLayoutConfig(DataTable vDataTable)
        {
            GridControlLayoutSC vGridControlLayoutSC;
            // Only the first row is used; no rows gives null and a DBNull value becomes an empty
            // byte array.
            if (vDataTable.Rows.Count == 0)
                return null;
            DataRow dr = vDataTable.Rows[0];

            vGridControlLayoutSC = new GridControlLayoutSC
            {
                BVALUE = dr["CVALUE"] != DBNull.Value ? (byte[])dr["CVALUE"] : new byte[0]
            };

            return vGridControlLayoutSC;
        }
        private static Dictionary<string, object> FillSavedLayout(DbDataReader vDbDataReader)
        {
            Dictionary<string,object> vNames = null;
            try
            {
                // Only layout names are kept, each with a null value; a repeated CKEY makes Add
                // throw ArgumentException, caught here and reported with the exception text.
                vNames = new Dictionary<string, object>();
                // Enumerating the reader yields one DbDataRecord per row of the current result set
                // only.
                foreach (DbDataRecord dr in vDbDataReader)
                {
                    vNames.Add(ReaderHelper.GetString(dr, "CKEY"), null);
                }
            }
            catch(Exception ex)
            {
                DALException.SendException("GridLayout names are repeated in database ", Convert.ToString(ex));
            }

            return vNames;
        }
        private static List<CompanySC> FillCompany(DbDataReader vDbDataReader)
        {
            List<CompanySC> companySCs = null;
            // No rows returns null rather than an empty list, which AuthenticateUser treats as an
            // invalid user.
            if (!vDbDataReader.HasRows)
                return null;
            // A DBNull logo becomes an empty byte array so PCOMPANYLOGO is never null.
            companySCs = vDbDataReader.Cast<DbDataRecord>().Select(dr => new CompanySC
            {
                NDPID = ReaderHelper.GetInt32(dr, "NDPID"),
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
           
            return companySCs;
        }
        private static Dictionary<string, object> FillUserConfig(DbDataReader vDbDataReader)
        {
            Dictionary<string,object> vKeyValueSCList = null;
            // Both paths finish with SetDefault, so defaults and the report URI are present even
            // when the user has no stored config.
            if (!vDbDataReader.HasRows)
            {
                vKeyValueSCList = new Dictionary<string, object>();
                SetDefault(ref vKeyValueSCList);
                return vKeyValueSCList;
            }
            vKeyValueSCList = new Dictionary<string, object>();
            foreach (DbDataRecord dr in vDbDataReader)
            {
                // Values are stored as strings; a repeated CKEY throws ArgumentException here, as
                // it is not caught in this method.
                vKeyValueSCList.Add(ReaderHelper.GetString(dr,"CKEY"),ReaderHelper.GetString(dr,"CVALUE"));
            }
            SetDefault(ref vKeyValueSCList);
            return vKeyValueSCList;
        }
        public static bool setrole(string allow_all,string currrole)
        {
            // "Y" in the all-rights column grants the right regardless of the individual flag;
            // otherwise that flag must be "Y". For example ("N","Y") gives true and ("N","N")
            // gives false.
            if (allow_all == "Y") return true;
            return currrole == "Y";
        }
        private UserRoleSC FillUserRoleSC(DataTable vDataTable)
        {
            if (vDataTable.Rows.Count == 0)
                return null;
            // Only the first row is used; import and export ignore ISALLCOL and depend solely on
            // their own "Y" flags.
            UserRoleSC vUserRoleSC = vDataTable.Rows.Cast<DataRow>()
                    .Select(
                        dr =>
                        new UserRoleSC
                        {
                            ALLOWADD = setrole(BLLConverter.GetString(dr, "ISALLCOL"), BLLConverter.GetString(dr, "ISADDCOL")),
                            ALLOWEDIT = setrole(BLLConverter.GetString(dr, "ISALLCOL"), BLLConverter.GetString(dr, "ISEDITCOL")),
                            ALLOWDELETE = setrole(BLLConverter.GetString(dr, "ISALLCOL"), BLLConverter.GetString(dr, "ISDELETECOL")),
                            ALLOWIMPORT = BLLConverter.GetString(dr, "ISIMPORTCOL") == "Y" ? true : false,
                            ALLOWEXPORT = BLLConverter.GetString(dr, "ISEXPORTCOL") == "Y" ? true : false

                        }).FirstOrDefault();
            return vUserRoleSC;

        }


        #endregion HelperMethodsUserBLL

        // proper casing
        private static string propercase(string vstrdata)
        {
            var vreturn = string.Empty;
            // Splits on spaces only, dropping empty entries, so runs of spaces collapse but tabs
            // stay inside words.
            var varraydata = vstrdata.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < varraydata.Length; i++)
            {
                var vdata = varraydata[i];
                // Each word gets its first letter upper-cased and the rest lower-cased, followed
                // by a space, so "NEW  DELHI" becomes "New Delhi " with a trailing space.
                vreturn += vdata.Substring(0, 1).ToUpper() + (vdata.Length > 1 ? vdata.Substring(1).ToLower() : "") + " ";

            }

           

            return vreturn;
        }
        private static List<LoginCompanyLogoSC> FillCompanyLogo(DataTable mDbDataReader)
        {
            List<LoginCompanyLogoSC> LogoComSCs = null;


                // Each row becomes display-ready text; CTELEPHONE and CEMAIL hold labelled strings
                // while CFAX, CWEBSITE and CPIN keep raw values.
                LogoComSCs = mDbDataReader.Rows.Cast<DataRow>().Select(dr => new LoginCompanyLogoSC
                {
                    NDPID = BLLConverter.GetInt32(dr, "NDPID"),
                    CCOMPANYNAME = propercase(BLLConverter.GetString(dr, "CCOMPANYNAME")),
                    CADDRESS1 = propercase(BLLConverter.GetString(dr, "CADDRESS1")),
                    CADDRESS2 = propercase(BLLConverter.GetString(dr, "CADDRESS2")),
                    CADDRESS3 = propercase(BLLConverter.GetString(dr, "CADDRESS3")),
                    FirstdAddresLine =propercase(BLLConverter.GetString(dr, "CADDRESS2")) +" , "+ propercase(BLLConverter.GetString(dr, "CADDRESS3")),
                    CSTATE = propercase(BLLConverter.GetString(dr, "CSTATE")),
                    CCITY = propercase(BLLConverter.GetString(dr, "CCITY")),
                    CPIN = BLLConverter.GetString(dr,"CPIN"),
                    SecondAddresLine = propercase(BLLConverter.GetString(dr, "CSTATE")) + " , " + propercase(BLLConverter.GetString(dr, "CCITY")),
                    PinFax = "Pin.: " + BLLConverter.GetString(dr, "CPIN") + " Fax.: " + BLLConverter.GetString(dr, "CFAX"),
                    WebsiteLine =BLLConverter.GetString(dr,"CWEBSITE"),
                    CTELEPHONE ="Tel.: " + BLLConverter.GetString(dr, "CTELEPHONE"),
                    CFAX = BLLConverter.GetString(dr, "CFAX"),
                    CEMAIL = "Email: " + BLLConverter.GetString(dr, "CEMAIL"),
                    CWEBSITE = BLLConverter.GetString(dr, "CWEBSITE"),
                    PCOMPANYLOGO = dr["PCOMPANYLOGO"] != DBNull.Value ? (byte[])dr["PCOMPANYLOGO"] : new byte[0]
                    

                }).ToList();
          
            return LogoComSCs;
        }
    }
}
