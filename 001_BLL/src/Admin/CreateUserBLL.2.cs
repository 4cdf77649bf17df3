/*
 * Builds the user-administration payload and passes user changes on to CreateUserDAL. GetUsers
 * asks the DAL for one reader with several result sets and maps five of them, in a fixed order,
 * into a ListContainer that BLLCompressor serializes into a ServiceResponse. AddEditDeleteUser
 * first runs the import file name through UploadFileBLL.GenerateCSVFile, then hands the user
 * record, action code and firm number to the DAL and returns its reply string. The static Fill
 * methods each turn one result set into a model list, or into null when it has no rows, and the
 * status helpers reduce an account status text to Y/N flags.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace BLL.Admin
{
    public sealed class CreateUserBLL
    {
        /// <summary>
        /// Session user handed to every DAL object this class creates; only the constructor sets
        /// it.
        /// </summary>
        private BelmeRa.Model.Authentication.UserSC CurrUserObj { get; set; }
        /// <summary>
        /// Constructs an instance of CurrUserObj refrence for later use
        /// </summary>
        /// <param name="vUserSc"></param>
        public CreateUserBLL(BelmeRa.Model.Authentication.UserSC vUserSc)
        {
            CurrUserObj = vUserSc;
        }

        public BelmeRa.Model.ServiceResponse GetUsers(int vFirmNumber, string vUserId, out string vAdminRole)
        {
            BelmeRa.Model.ServiceResponse mServiceResponse = null;
            BelmeRa.Model.ListContainer mListContainer = null;
            DAL.Admin.CreateUserDAL mCreateUserDAL = null;

            mCreateUserDAL = new DAL.Admin.CreateUserDAL(CurrUserObj);

            mListContainer = new BelmeRa.Model.ListContainer();

            // The callback reads the result sets strictly in the order roles, users, assigned
            // users, profiles, role privileges, so each NextResult must follow the DAL's query
            // order or columns are looked up in the wrong set. Each Fill call ends in ToList, so
            // its set is fully read before NextResult moves on. A Fill that returns null still
            // takes its slot in the container, which keeps the positions fixed. vAdminRole is set
            // by the DAL call.
            mCreateUserDAL.GetUsers(vFirmNumber, vUserId, out vAdminRole, (vReader) =>
            {
                mListContainer.Add(FillRoles(vReader));
                vReader.NextResult();
                mListContainer.Add(FillUsers(vReader));
                vReader.NextResult();
                mListContainer.Add(FillAssignUser(vReader));
                vReader.NextResult();
                mListContainer.Add(BLLHelper.FillComboBoxSource(vReader, "Profile", "Profile1", false));
                vReader.NextResult();
                mListContainer.Add(FillRolesPrivs(vReader));
            });
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }

        /// <summary>
        /// Gives Y when the status text is exactly LOCKED, EXPIRED or EXPIRED &amp; LOCKED, and N
        /// for anything else, OPEN or a differently cased value included.
        /// </summary>
        private static string GetStatus(string vStr)
        {
            string value = string.Empty;
            if (vStr == "LOCKED" || vStr == "EXPIRED & LOCKED" || vStr == "EXPIRED")
                return value = "Y";
            else
                return value = "N";
        }
        private static string GetPasswordStatus(string vString)
        {
            return vString == "EXPIRED & LOCKED" || vString == "EXPIRED" ? "Y" : "N";
        }
        private static string GetAccountStatus(string vString)
        {
            return vString == "LOCKED" || vString == "EXPIRED & LOCKED" ? "Y" : "N";
        }
        public string AddEditDeleteUser(BelmeRa.Model.Admin.CreateUserSC vCreateUser, int vFirmNumber, string vUact)
        {
            string response = string.Empty;
            DAL.Admin.CreateUserDAL mCreateUserDAL = new DAL.Admin.CreateUserDAL(CurrUserObj);

            // WriteFile overwrites CIMPORTFILE on the record it is given with the name
            // GenerateCSVFile returns, so it has to run before the DAL call that takes
            // vCreateUser.
            BelmeRa.Model.Admin.CreateUserSC mCreateUser = WriteFile(vCreateUser);

            response = mCreateUserDAL.AddEditDeleteUser(vCreateUser, vUact, vFirmNumber);

            return response;
        }
        private BelmeRa.Model.Admin.CreateUserSC WriteFile(BelmeRa.Model.Admin.CreateUserSC vCompPara)
        {
            vCompPara.CIMPORTFILE = UploadFileBLL.GenerateCSVFile(vCompPara.CIMPORTFILE);
            return vCompPara;
        }
        public static List<BelmeRa.Model.Admin.UserRolesSC> FillRoles(DbDataReader vDbDataReader)
        {
            List<BelmeRa.Model.Admin.UserRolesSC> response = null;

            //skip if no record found
            if (vDbDataReader.HasRows == false)
                return null;

            // Cast<DbDataRecord> walks the current result set row by row, and ToList forces the
            // whole set to be read here, giving one UserRolesSC per row.
            response = vDbDataReader.Cast<DbDataRecord>().Select(dr => new BelmeRa.Model.Admin.UserRolesSC()
            {
                crolecode = dr.GetString("crolecode"),
                croledescription = dr.GetString("croledescription")
            }).ToList();
            return response;
        }
        public static List<BelmeRa.Model.Admin.CreateUserSC> FillUsers(DbDataReader vDbDataReader)
        {
            List<BelmeRa.Model.Admin.CreateUserSC> response = null;

            //skip if no record found
            if (vDbDataReader.HasRows == false)
                return null;

            // The stored Password is copied into OldPassword and ConfirmPassword as well.
            // Account_Status sets both flags: EXPIRED & LOCKED gives Account_Locked Y and
            // PasswordExpire Y, LOCKED gives Y and N, EXPIRED gives N and Y, and any other text
            // gives N and N.
            response = vDbDataReader.Cast<DbDataRecord>().Select(dr => new BelmeRa.Model.Admin.CreateUserSC()
            {
                Username = dr.GetString("Username"),
                Password = dr.GetString("Password"),
                Profile = dr.GetString("Profile"),
                OldPassword = dr.GetString("Password"),
                ConfirmPassword = dr.GetString("Password"),
                Account_Locked = GetAccountStatus(dr.GetString("Account_Status")),
                PasswordExpire = GetPasswordStatus(dr.GetString("Account_Status")),
            }).ToList();
            return response;
        }
        public static List<BelmeRa.Model.Admin.AssignUserSC> FillAssignUser(DbDataReader vDbDataReader)
        {
            List<BelmeRa.Model.Admin.AssignUserSC> response = null;

            //skip if no record found
            if (vDbDataReader.HasRows == false)
                return null;

            // The "User" column fills both User and User1, and the firm code is read as a string
            // from the column named "Firm number".
            response = vDbDataReader.Cast<DbDataRecord>().Select(dr => new BelmeRa.Model.Admin.AssignUserSC()
            {
                Firmcode = dr.GetString("Firm number"),
                User = dr.GetString("User"),
                User1 = dr.GetString("User"),
                Role = dr.GetString("Role")
            }).ToList();

            return response;
        }
        public static List<BelmeRa.Model.Admin.RolePrivSC> FillRolesPrivs(DbDataReader vDbDataReader)
        {
            List<BelmeRa.Model.Admin.RolePrivSC> response = null;

            //skip if no record found
            if (vDbDataReader.HasRows == false)
                return null;

            // One RolePrivSC per row, with the four grant columns copied as strings.
            response = vDbDataReader.Cast<DbDataRecord>().Select(dr => new BelmeRa.Model.Admin.RolePrivSC()
            {
                GRANTEE = dr.GetString("GRANTEE"),
                GRANTED_ROLE = dr.GetString("GRANTED_ROLE"),
                ADMIN_OPTION = dr.GetString("ADMIN_OPTION"),
                DEFAULT_ROLE = dr.GetString("DEFAULT_ROLE")
            }).ToList();

            return response;
        }
    }
}
