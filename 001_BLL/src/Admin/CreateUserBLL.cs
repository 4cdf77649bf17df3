/*
 * Loads and saves database user accounts for one firm, on behalf of the session user given to the
 * constructor. GetUsers gets a multi-result reader from CreateUserDAL and reads five result sets
 * in a fixed order: roles, users, firm assignments, profile combo items and role grants. It adds
 * each list to one ListContainer and serializes that container into the response.
 * AddEditDeleteUser first replaces the import file name on the incoming object with the result of
 * GenerateCSVFile, then hands the object to the DAL. Each static Fill method turns one result set
 * into a typed list and returns null when the set has no rows.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Model;
using DAL.Admin;
using DAL;
using Model.Admin;
using Model.Authentication;
using DAL.DALBase;
using System.Data.Common;
using System.Data;
using System.Web;
namespace BLL.Admin
{
    public sealed class CreateUserBLL
    {
        #region Properties

        /// <summary>
        /// Session user that is passed to every DAL object this class creates; it is set once, in
        /// the constructor.
        /// </summary>
        Model.Authentication.UserSC CurrUserObj { get; set; }

        #endregion Properties
        #region Constructors

        public CreateUserBLL(UserSC vUserSc)
        {
            CurrUserObj = vUserSc;
        }
        #endregion Constructors

        #region Get Users

        /// <summary>
        /// vAdminRole is filled by the DAL call as an out value and is returned next to the
        /// serialized lists.
        /// </summary>
        public Model.ServiceResponse GetUsers(int vFirmNumber, string vUserId, out string vAdminRole)
        {
            Model.ServiceResponse Response = null;
            CreateUserDAL LocalDALobj = null;

            Model.ListContainer mObject = null;

            LocalDALobj = new CreateUserDAL(CurrUserObj);
            mObject = new ListContainer();
            // The callback has to call NextResult between sets, and in this order, because each
            // Fill reads whatever set the reader is on. The container receives the lists in the
            // same order, and a set with no rows adds null rather than an empty list.
            LocalDALobj.GetUsers(vFirmNumber, vUserId, out vAdminRole, ((vReader) =>
            {
                mObject.Add(FillRoles(vReader));
                vReader.NextResult();
                mObject.Add(FillUsers(vReader));
                vReader.NextResult();
                mObject.Add(FillAssignUser(vReader));
                vReader.NextResult();
                // Fourth set: combo box items built by the shared helper from the Profile and
                // Profile1 columns.
                mObject.Add(BLLHelper.FillComboBoxSource(vReader, "Profile", "Profile1", false));
                vReader.NextResult();
                mObject.Add(FillRolesPrivs(vReader));
            }));
            Response = BLLCompressor.Serialize<ListContainer>(ref mObject);

            return Response;
        }

        /// <summary>
        /// Returns Y for any of the three lock or expiry texts and N for anything else, including
        /// null. The match is exact, so "locked" in lower case gives N.
        /// </summary>
        private static string GetStatus(string vStr)
        {
            string vResult = string.Empty;
            if (vStr == "LOCKED" || vStr == "EXPIRED & LOCKED" || vStr == "EXPIRED")
                return vResult = "Y";
            else
                return vResult = "N";
        }
        
        #endregion Get Users

        #region Add Edit Delete Users

        /// <summary>
        /// Y only when the status names an expiry. "EXPIRED" and "EXPIRED &amp; LOCKED" give Y,
        /// while "LOCKED" or any other text gives N.
        /// </summary>
        private static string GetPasswordStatus(string vString)
        {
            if (vString == "EXPIRED & LOCKED" || vString == "EXPIRED")
                return "Y";
            else
                return "N"; 
        }

        /// <summary>
        /// Y only when the status names a lock. For "EXPIRED &amp; LOCKED", both this method and
        /// GetPasswordStatus give Y. "EXPIRED" gives N here and Y there.
        /// </summary>
        private static string GetAccountStatus(string vString)
        {
            if (vString == "LOCKED" || vString == "EXPIRED & LOCKED")
                return "Y";
            else
                return "N";
        }

        public string AddEditDeleteUser(CreateUserSC vCreateUser, int vFirmNumber, string vUact)
        {
            string vResult = string.Empty;
            CreateUserDAL LocalDALobj = new CreateUserDAL(CurrUserObj);
            // WriteFile changes vCreateUser itself and returns that same object, so the DAL call
            // below already sees the new CIMPORTFILE.
            CreateUserSC vResponse = WriteFile(vCreateUser);
            vResult = LocalDALobj.AddEditDeleteUser(vCreateUser, vUact, vFirmNumber);
            return vResult;
        }

        #endregion Add Edit Delete Users

        #region Upload User
        /// <summary>
        /// Overwrites CIMPORTFILE with whatever GenerateCSVFile returns for its current value, then
        /// hands back the same instance.
        /// </summary>
        private CreateUserSC WriteFile(CreateUserSC vCompPara)
        {
            vCompPara.CIMPORTFILE = UploadFileBLL.GenerateCSVFile(vCompPara.CIMPORTFILE);

            return vCompPara;
        }
        #endregion Upload User

        #region Fill Method

        public static List<UserRolesSC> FillRoles(DbDataReader vDbDataReader)
        {

            List<UserRolesSC> vUserRolesSC = null;

            // An empty result set yields null rather than an empty list, so callers and the
            // container have to allow null.
            if (!vDbDataReader.HasRows) return null;

            // ToList reads the whole current result set at once. This has to happen before the
            // caller's next NextResult, which a deferred query would not do.
            vUserRolesSC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                            select new UserRolesSC
                            {
                                crolecode = ReaderHelper.GetString(dr, "crolecode"),
                                croledescription = ReaderHelper.GetString(dr, "croledescription")
                            }).ToList();

            return vUserRolesSC;
        }
        public static List<CreateUserSC> FillUsers(DbDataReader vDbDataReader)
        {

            List<CreateUserSC> vUsers = null;

            if (!vDbDataReader.HasRows) return null;

            vUsers = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()

                      select new CreateUserSC
                      {
                          // Both flags come from the single Account_Status column. The stored
                          // Password is copied into OldPassword and ConfirmPassword, so all three
                          // start equal.
                          Username = ReaderHelper.GetString(dr, "Username"),
                          Password = ReaderHelper.GetString(dr, "Password"),
                          Profile = ReaderHelper.GetString(dr, "Profile"),
                          Account_Locked = GetAccountStatus(ReaderHelper.GetString(dr, "Account_Status")),
                          PasswordExpire = GetPasswordStatus(ReaderHelper.GetString(dr, "Account_Status")),
                          OldPassword = ReaderHelper.GetString(dr, "Password"),
                          ConfirmPassword = ReaderHelper.GetString(dr, "Password")

                      }).ToList();

            return vUsers;
        }

        public static List<AssignUserSC> FillAssignUser(DbDataReader vDbDataReader)
        {
            List<AssignUserSC> mAssignUserSC = null;

            if (!vDbDataReader.HasRows) return null;

            mAssignUserSC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                             select new AssignUserSC
                             {
                                 // The firm code is read from a column whose name contains a
                                 // space. User is copied to User1, so both start with the same
                                 // value.
                                 Firmcode = ReaderHelper.GetString(dr, "Firm number"),
                                 User = ReaderHelper.GetString(dr, "User"),
                                 User1 = ReaderHelper.GetString(dr, "User"),
                                 Role = ReaderHelper.GetString(dr, "Role")


                             }).ToList();

            return mAssignUserSC;
        }

        public static List<RolePrivSC> FillRolesPrivs(DbDataReader vDbDataReader)
        {

            List<RolePrivSC> vReportHeadingsSC = null;

            if (!vDbDataReader.HasRows) return null;

            vReportHeadingsSC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                 select new RolePrivSC
                                {
                                    // One entry per grant row, with its four columns copied as
                                    // text.
                                    GRANTEE = ReaderHelper.GetString(dr, "GRANTEE"),
                                    GRANTED_ROLE = ReaderHelper.GetString(dr, "GRANTED_ROLE"),
                                    ADMIN_OPTION = ReaderHelper.GetString(dr, "ADMIN_OPTION"),
                                    DEFAULT_ROLE = ReaderHelper.GetString(dr, "DEFAULT_ROLE")
                                }).ToList();

            return vReportHeadingsSC;
        }

        #endregion Fill Methods
    }
}
