/*
 * Lists database users with profile choices, loads one user's menu permissions, and submits add,
 * edit or delete changes to them, each through a SetUserMenuRolesDAL built with the stored user.
 * Reads go through a reader callback that maps each result set into MenuSC objects; the results
 * are then put in a ListContainer and serialized with BLLCompressor. The permissions read turns
 * each row's Y/N text columns into boolean column-visibility and role flags. It then splits the
 * rows into operator-check rows and the rows of the requested user. Changes are deserialized from
 * a ServiceRequest and carry a file name generated by UploadFileBLL.GenerateCSVFile.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using DAL.Admin;
using static DAL.DALBase;

namespace BLL.Admin
{
    public sealed class SetUserMenuRolesBLL
    {
        #region Properties

        private UserSC CurrUserObj { get; set; }

        #endregion
        #region Constructor

        public SetUserMenuRolesBLL(UserSC vUserSC)
        {
            CurrUserObj = vUserSC;
        }
        #endregion
        public ServiceResponse GetUserList(int vFirmNumber, string VUserName)
        {
            ServiceResponse mResponse = null;
            DAL.Admin.SetUserMenuRolesDAL mDAL = null;
            List<MenuSC> mlistSC = null;
            ListContainer mListResponse = null;
            ComboBoxSource mcombosource = null;
            mDAL = new DAL.Admin.SetUserMenuRolesDAL(CurrUserObj);
            mListResponse = new ListContainer();
            // The first result set holds users and the second holds profiles, so NextResult must
            // run between the two mappings.
            mDAL.GetUserList(vFirmNumber, VUserName, vReader =>
            {
                mlistSC = FillUserList(vReader);
                vReader.NextResult();
                mcombosource = BLLHelper.FillComboBoxSource(vReader, "Profile", "Profile1", false);
            });
            mListResponse.AddCollection(mlistSC, mcombosource);
            mResponse = BLLCompressor.Serialize(ref mListResponse);
            return mResponse;
        }
        public ServiceResponse GetUserMenuRoles(int vFirmNumber, string vUserID, string icisdbauser)
        {
            ServiceResponse mResponse = null;
            List<MenuSC> mlistSC = null;
            ListContainer mListResponse = null;
            DAL.Admin.SetUserMenuRolesDAL mDAL = null;
            mDAL = new DAL.Admin.SetUserMenuRolesDAL(CurrUserObj);
            mListResponse = new ListContainer();
            mDAL.GetUserMenuRoles(vFirmNumber, vUserID, icisdbauser, vReader =>
            {
                mlistSC = FillUserMenuRoles(vReader);
            });
            // An empty or missing result is reported as No Data Found through
            // DALException.SendMessage before any filtering.
            if (mlistSC == null || mlistSC.Count == 0) DAL.DALException.SendMessage("No Data Found");
            // This takes the operator-check rows from the full result, so it must run before
            // mlistSC is narrowed below; moving it after would keep only the requested user's
            // flagged rows.
            List<MenuSC> menuSC2 = mlistSC.Where(x => x.CCheckOperator == "Y").ToList();
            // Usernames are compared case-insensitively by upper-casing both sides, so a vUserID
            // of admin keeps rows whose COPERATOR is ADMIN.
            mlistSC = mlistSC.Where(x => x.Username.ToUpper() == vUserID.ToUpper()).ToList();
            mListResponse.AddCollection(mlistSC,menuSC2);
            mResponse = BLLCompressor.Serialize(ref mListResponse);
            return mResponse;
        }
        public string AddEditDeleteUserMenuRoles(ServiceRequest vMenuSC, int vInFirmNumber, string vIUAct, string vICFileName, string vICFileDirectory)
        {
            string mResult = string.Empty;
            // The request payload is unpacked into a single MenuSC before the DAL call.
            MenuSC mUserMenuSC = BLLCompressor.DeSerialize<MenuSC>(vMenuSC);
            // The passed file name is replaced by the name GenerateCSVFile returns, and that
            // replacement is what reaches the DAL.
            vICFileName = UploadFileBLL.GenerateCSVFile(vICFileName);
            mResult = new DAL.Admin.SetUserMenuRolesDAL(CurrUserObj).AddEditDeleteUserMenuRoles(mUserMenuSC, vInFirmNumber, vIUAct, vICFileName, vICFileDirectory);
            return mResult;
        }
        private static List<MenuSC> FillUserMenuRoles(DbDataReader vDbDataReader)
        {
            List<MenuSC> mlistUserMenuRolestSC = null;

            if (!vDbDataReader.HasRows) return null;
            mlistUserMenuRolestSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new MenuSC
            {
                ID = ReaderHelper.GetString(dr, "nmenuindex"),
                MenuName = ReaderHelper.GetString(dr, "ccontrolname"),
                MenuCaption = ReaderHelper.GetString(dr, "ccaptionprompt"),
                Username = ReaderHelper.GetString(dr, "COPERATOR"),
                IsAuthorized = ReaderHelper.GetString(dr, "cmenuauthorised") == "N" ? false : true,

                IsAllCol = ReaderHelper.GetString(dr, "ISALLCOL") == "Y" ? true : false,
                IsAddCol = ReaderHelper.GetString(dr, "ISADDVISIBLE") == "Y" ? true : false,
                IsEditCol = ReaderHelper.GetString(dr, "ISEDITVISIBLE") == "Y" ? true : false,
                IsDeleteCol = ReaderHelper.GetString(dr, "ISDELETEVISIBLE") == "Y" ? true : false,
                IsImportCol = ReaderHelper.GetString(dr, "ISIMPORTVISIBLE") == "Y" ? true : false,
                IsExportCol = ReaderHelper.GetString(dr, "ISEXPORTVISIBLE") == "Y" ? true : false,
                IsVerifyCol = ReaderHelper.GetString(dr, "ISVERIFYVISIBLE") == "Y" ? true : false,
                IsUnVerifyCol = ReaderHelper.GetString(dr, "ISUNVERIFYVISIBLE") == "Y" ? true : false,
                IsOthersCol = ReaderHelper.GetString(dr, "ISOTHERSVISIBLE") == "Y" ? true : false,
                CROLES = ReaderHelper.GetString(dr, "croledesc"),
                // Role
                IsAllRole = ReaderHelper.GetString(dr, "ISALLCOL") == "Y" ? true : false,
                IsAddRole = BLL.Authentication.UserBLL.setrole(ReaderHelper.GetString(dr, "ISALLCOL"), ReaderHelper.GetString(dr, "ISADDCOL")),
                IsEditRole = BLL.Authentication.UserBLL.setrole(ReaderHelper.GetString(dr, "ISALLCOL"), ReaderHelper.GetString(dr, "ISEDITCOL")),
                IsDeleteRole = BLL.Authentication.UserBLL.setrole(ReaderHelper.GetString(dr, "ISALLCOL"), ReaderHelper.GetString(dr, "ISDELETECOL")),
                IsImportRole = ReaderHelper.GetString(dr, "ISIMPORTCOL") == "Y" ? true : false,
                IsExportRole = ReaderHelper.GetString(dr, "ISEXPORTCOL") == "Y" ? true : false,
                IsVerifyRole = ReaderHelper.GetString(dr, "ISVERIFYCOL") == "Y" ? true : false,
                IsUnVerifyRole = ReaderHelper.GetString(dr, "ISUNVERIFYCOL") == "Y" ? true : false,
                IsOtherRole = ReaderHelper.GetString(dr, "ISOTHERSCOL") == "Y" ? true : false,
                CCheckOperator = ReaderHelper.GetString(dr, "CCHECKOPERATOR"),
                lcdbauser=ReaderHelper.GetString(dr, "CISDBAUSER"),
                CISDISABLEMASK =ReaderHelper.GetString(dr, "cisdisablemask"),
                FunctionalRole= ReaderHelper.GetString(dr, "CFUNCTIONALROLE"),
                CSHOWCDSLCHGSINBILL = ReaderHelper.GetString(dr, "CSHOWCDSLCHGSINBILL")
            }).ToList();
            return mlistUserMenuRolestSC;
        }
        /// <summary>
        /// Maps the user-list result set: ACCOUNT_STATUS fills Account_Locked and account_expired
        /// fills PasswordExpire. Returns null when there are no rows.
        /// </summary>
        private List<MenuSC> FillUserList(DbDataReader vReader)
        {
            List<MenuSC> mlistUserMenuRolestSC = null;

            if (!vReader.HasRows) return null;
            mlistUserMenuRolestSC = vReader.Cast<DbDataRecord>().Select(dr => new MenuSC
            {
                Username = ReaderHelper.GetString(dr, "USERNAME"),
                Account_Locked = ReaderHelper.GetString(dr, "ACCOUNT_STATUS"),
                Profile = ReaderHelper.GetString(dr, "PROFILE"),
                PasswordExpire = ReaderHelper.GetString(dr, "account_expired"),
                CISDISABLEMASK = ReaderHelper.GetString(dr, "cisdisablemask")
            }).ToList();
            return mlistUserMenuRolestSC;
        }
    }
}
