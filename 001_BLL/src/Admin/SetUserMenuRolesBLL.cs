/*
 * Lists database users with a profile choice list, loads a user's menu roles and rights, and saves
 * role changes. Each method creates a SetUserMenuRolesDAL from the UserSC given at construction
 * and reads rows through a reader callback. List results are gathered in a ListContainer and
 * packed by BLLCompressor. Role rows become MenuSC objects whose boolean fields come from flag
 * columns. GetUserMenuRoles splits them into the requested user's rows and the check-operator
 * rows.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;
using Model.Authentication;
using DAL.Admin;
using Model;
using Model.Admin;
using DAL.DALBase;
using BLL.Authentication;

namespace BLL.Admin
{
    public sealed class SetUserMenuRolesBLL
    {
        Model.Authentication.UserSC CurrUserObj { get; set; }
        public SetUserMenuRolesBLL(Model.Authentication.UserSC vUserSC)
        {
            this.CurrUserObj = vUserSC;
        }

        public ServiceResponse GetUserList(int vFirmNumber, string VUserName)
        {
            ServiceResponse response = null;
            ListContainer collection = null;
            SetUserMenuRolesDAL _SetUserMenuRolesDAL = null;
            List<MenuSC> mlistSC = null;
            ComboBoxSource mcombosource = null;
            _SetUserMenuRolesDAL = new SetUserMenuRolesDAL(CurrUserObj);
            collection = new ListContainer();
            // Users come from the first result set and the combo box source from the second, read
            // after NextResult. Unlike GetUserMenuRoles, this method does no empty check, so
            // mlistSC may be null in the response.
            _SetUserMenuRolesDAL.GetUserList(vFirmNumber, VUserName, vReader =>
            {
                mlistSC = this.FillUserList(vReader);
                vReader.NextResult();
                mcombosource = BLLHelper.FillComboBoxSource(vReader, "Profile", "Profile1", false);
            });
            collection.AddCollection(mlistSC, mcombosource);
            response = BLLCompressor.Serialize(ref collection);
            return response;
        }

        public ServiceResponse GetUserMenuRoles(int vFirmNumber, string vUserID ,string icisdbauser)
        {
            ServiceResponse response = null;
            ListContainer collection = null;
            SetUserMenuRolesDAL _SetUserMenuRolesDAL = null;
            List<MenuSC> mlistSC = null;
            _SetUserMenuRolesDAL = new SetUserMenuRolesDAL(CurrUserObj);
            collection = new ListContainer();
            _SetUserMenuRolesDAL.GetUserMenuRoles(vFirmNumber, vUserID,icisdbauser, vReader =>
            {
                mlistSC = FillUserMenuRoles(vReader);
            });
            
            if (mlistSC == null || mlistSC.Count == 0) DAL.DALException.SendMessage("No Data Found");
            // The CCheckOperator filter runs on the full list before it is narrowed to one user,
            // so it keeps rows for every operator. Example: with rows for operators A and B, where
            // one B row has CCheckOperator "Y", mlistSC383 holds that B row, while a request for
            // "a" leaves only A's rows in mlistSC.
            List<MenuSC> mlistSC383 = mlistSC.Where(x => x.CCheckOperator == "Y").ToList();
            // Both names are upper-cased before comparing, so the match ignores case: "admin"
            // matches COPERATOR "ADMIN".
            mlistSC = mlistSC.Where(x => x.Username.ToUpper() == vUserID.ToUpper()).ToList();
            collection.AddCollection(mlistSC, mlistSC383);
            response = BLLCompressor.Serialize(ref collection);
            return response;
        }

        public string AddEditDeleteUserMenuRoles(ServiceRequest vMenuSC, int vInFirmNumber, string vIUAct, string vICFileName,string vICFileDirectory)
        {
            string Message = string.Empty;
            MenuSC vMenu = BLLCompressor.DeSerialize<MenuSC>(vMenuSC);
            // The file name always goes through GenerateCSVFile, even when blank, before the DAL
            // call; the directory is passed as given.
            vICFileName = UploadFileBLL.GenerateCSVFile(vICFileName);
            Message = new SetUserMenuRolesDAL(CurrUserObj).AddEditDeleteUserMenuRoles(vMenu, vInFirmNumber, vIUAct, vICFileName,vICFileDirectory);
            return Message;
        }

        /// <summary>
        /// List<MenuSC> FillUserMenuRights
        /// </summary>
        /// <param name="DbDataReader"> DbDataReader</param>
        /// <returns>List<MenuSC></returns>
        private static List<MenuSC> FillUserMenuRoles(DbDataReader vDbDataReader)
        {
            List<MenuSC> _Collection = null;
            if (!vDbDataReader.HasRows) return null;
            // IsAuthorized is false only when cmenuauthorised is "N", so null or any other value
            // counts as authorized; every other plain flag is true only for an exact "Y". ISALLCOL
            // feeds both IsAllCol and IsAllRole. The add, edit and delete roles come from
            // UserBLL.setrole, which gets ISALLCOL together with the matching column. The import,
            // export, verify, unverify and other roles read only their own column.
            _Collection = vDbDataReader.Cast<DbDataRecord>().
                Select(dr => new MenuSC
                {
                    ID = ReaderHelper.GetString(dr, "nmenuindex"),
                    MenuName = ReaderHelper.GetString(dr, "ccontrolname"),
                    MenuCaption = ReaderHelper.GetString(dr, "ccaptionprompt"),
                    Username = ReaderHelper.GetString(dr, "COPERATOR"),
                    IsAuthorized = (ReaderHelper.GetString(dr, "cmenuauthorised") == "N" ? false : true),


                    IsAllCol = (ReaderHelper.GetString(dr, "ISALLCOL") == "Y" ? true : false),
                    IsAddCol = (ReaderHelper.GetString(dr, "ISADDVISIBLE") == "Y" ? true : false),
                    IsEditCol = (ReaderHelper.GetString(dr, "ISEDITVISIBLE") == "Y" ? true : false),
                    IsDeleteCol = (ReaderHelper.GetString(dr, "ISDELETEVISIBLE") == "Y" ? true : false),
                    IsImportCol = (ReaderHelper.GetString(dr, "ISIMPORTVISIBLE") == "Y" ? true : false),
                    IsExportCol = (ReaderHelper.GetString(dr, "ISEXPORTVISIBLE") == "Y" ? true : false),
                    IsVerifyCol = (ReaderHelper.GetString(dr, "ISVERIFYVISIBLE") == "Y" ? true : false),
                    IsUnVerifyCol = (ReaderHelper.GetString(dr, "ISUNVERIFYVISIBLE") == "Y" ? true : false),
                    IsOthersCol = (ReaderHelper.GetString(dr, "ISOTHERSVISIBLE") == "Y" ? true : false),

                    CROLES = ReaderHelper.GetString(dr, "croledesc"),
                    IsAllRole = (ReaderHelper.GetString(dr, "ISALLCOL") == "Y" ? true : false),
                    IsAddRole = UserBLL.setrole(ReaderHelper.GetString(dr, "ISALLCOL"), ReaderHelper.GetString(dr, "ISADDCOL")),
                    IsEditRole = UserBLL.setrole(ReaderHelper.GetString(dr, "ISALLCOL"), ReaderHelper.GetString(dr, "ISEDITCOL")),
                    IsDeleteRole = UserBLL.setrole(ReaderHelper.GetString(dr, "ISALLCOL"), ReaderHelper.GetString(dr, "ISDELETECOL")),
                    IsImportRole = (ReaderHelper.GetString(dr, "ISIMPORTCOL") == "Y" ? true : false),
                    IsExportRole = (ReaderHelper.GetString(dr, "ISEXPORTCOL") == "Y" ? true : false),
                    IsVerifyRole = (ReaderHelper.GetString(dr, "ISVERIFYCOL") == "Y" ? true : false),
                    IsUnVerifyRole = (ReaderHelper.GetString(dr, "ISUNVERIFYCOL") == "Y" ? true : false),
                    IsOtherRole = (ReaderHelper.GetString(dr, "ISOTHERSCOL") == "Y" ? true : false),
                    CCheckOperator = ReaderHelper.GetString(dr, "CCHECKOPERATOR"),
                    lcdbauser = ReaderHelper.GetString(dr, ":B3"),
                    CISDISABLEMASK = ReaderHelper.GetString(dr, "cisdisablemask"),
                }).ToList();

            List<MenuSC> mlistSC383 = _Collection.Where(x => x.ID == "383").ToList();
            List<MenuSC> mlistSC384 = _Collection.Where(x => x.ID == "384").ToList();

            return _Collection;
        }

        /// <summary>
        /// List<MenuSC> FillUserList
        /// </summary>
        /// <param name="DbDataReader"> DbDataReader</param>
        /// <returns>List<MenuSC></returns>

        private List<MenuSC> FillUserList(DbDataReader vReader)
        {
            // Maps the same five string columns per user row as FillUserlist in UserMenuRightsBLL,
            // and returns null when there are no rows.
            List<MenuSC> _Collection = null;
            if (!vReader.HasRows) return null;

            _Collection = vReader.Cast<DbDataRecord>().
                Select(dr => new MenuSC
                {
                    Username = ReaderHelper.GetString(dr, "USERNAME"),
                    Account_Locked = ReaderHelper.GetString(dr, "ACCOUNT_STATUS"),
                    Profile = ReaderHelper.GetString(dr, "PROFILE"),
                    PasswordExpire = ReaderHelper.GetString(dr, "account_expired"),
                    CISDISABLEMASK = ReaderHelper.GetString(dr, "cisdisablemask"),
                }).ToList();
            return _Collection;
        }
    }
}
