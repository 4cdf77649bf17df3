/*
 * Keeps one row of menu and user-administration data. A row can hold a menu item's place in the
 * tree, its caption and shortcut, two separate sets of per-action flags, and the account and
 * password fields of a user. Every stored property writes through SetValue from ModelBase, passing
 * its own name, and reads straight from its backing field. The exceptions are a few getters that
 * swap in a default: the firm number falls back to DefaultValue.FirmNumber when it is zero, and
 * several text flags read as "N" when null. No property depends on another, so they can be set in
 * any order.
 */
namespace BelmeRa.Model.Authentication
{
    using System;
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// Nothing ties the groups of properties together, so one instance can carry menu, permission
    /// and account values at once. Anything not set keeps its type default: false, zero or null.
    /// </summary>
    public class MenuSC : ModelBase<MenuSC>
    {
        private bool _IsAuthorized;
        private string _COPERATORNAME;
        private string _ASCOPERATORNAME;
        private bool _IsCreateUser;
        private int _NFIRMNUMBER;
        private bool _IsQuickLaunch;
        private string _ParentID;
        private string _ID;
        private string _MenuCaption;
        private string _KeyGesture;
        private int _Node;
        private string _MenuName;
        /// <summary>
        /// The nine column flags from _IsAllCol to _IsOthersCol are stored independently. Setting
        /// IsAllCol to true does not set Add, Edit or the others, and no getter derives one flag
        /// from another, so whoever sets them has to keep them in step.
        /// </summary>
        private bool _IsAllCol;
        private bool _IsAddCol;
        private bool _IsEditCol;
        private bool _IsDeleteCol;
        private bool _IsImportCol;
        private bool _IsExportCol;
        private bool _IsVerifyCol;
        private bool _IsUnverifyCol;
        private bool _IsOthersCol;
        private string _Username;
        private string _OldPassword;
        private string _NewPassword;
        private string _AsOperatorName;
        private string _ResetPassword;
        private string _ConfirmPassword;
        private string _Account_Locked;
        private string _AdminRole;
        private string _PasswordExpire;
        private string _CISDISABLEMASK;
        private int _NMENUINDEX;
        private string _CCONTROLNAME;
        private string _CCAPTIONPROMPT;
        private string _CROLES;
        private bool _IsAllRole;
        private bool _IsAddRole;
        private bool _IsEditRole;
        private bool _IsDeleteRole;
        private bool _IsImportRole;
        private bool _IsExportRole;
        private bool _IsVerifyRole;
        private bool _IsUnVerifyRole;
        private bool _IsOthersRole;
        private string _IsHeaderTitle;
        private string _Profile;
        private string _UserProfileName;
        private string _CCheckOperator;
        private string _lcdbauser;
        private string _FunctionalRole;
        private string _CSHOWCDSLCHGSINBILL;

        /// <summary>
        /// MenuCommand and ImagePath are typed object and are plain auto-properties, so unlike the
        /// rest of the class they do not pass through SetValue.
        /// </summary>
        public object MenuCommand { get; set; }
        public object ImagePath { get; set; }
        [Display(Name = "Firm Number", AutoGenerateField = false)]
        public int NFIRMNUMBER
        {
            // A stored zero is replaced by DefaultValue.FirmNumber on every read, so zero can
            // never be read back: setting 0 returns the default, while setting 7 returns 7. The
            // setter still stores the raw value, so the swap happens only at read time.
            get { return _NFIRMNUMBER == 0 ? DefaultValue.FirmNumber : _NFIRMNUMBER; }
            set { SetValue(ref _NFIRMNUMBER, value, "NFIRMNUMBER"); }
        }
        [Display(Name = "COPERATORNAME", AutoGenerateField = false)]
        public string COPERATORNAME
        {
            get { return _COPERATORNAME; }
            // Each setter hands SetValue the backing field by reference and the property name as a
            // literal string. The compiler does not check that string, so renaming a property
            // means editing the string as well.
            set { SetValue(ref _COPERATORNAME, value, "COPERATORNAME"); }
        }
        [Display(Name = "ASCOPERATORNAME", AutoGenerateField = false)]
        public string ASCOPERATORNAME
        {
            get { return _ASCOPERATORNAME; }
            set { SetValue(ref _ASCOPERATORNAME, value, "ASCOPERATORNAME"); }
        }
        public bool IsCreateUser
        {
            get { return _IsCreateUser; }
            set { SetValue(ref _IsCreateUser, value, "IsCreateUser"); }
        }

        public string MenuName
        {
            get { return _MenuName; }
            set { SetValue(ref _MenuName, value, "MenuName"); }
        }
        public string MenuCaption
        {
            get { return _MenuCaption; }
            set { SetValue(ref _MenuCaption, value, "MenuCaption"); }
        }
        /// <summary>
        /// ID and ParentID are plain strings. Nothing here checks that ParentID names an existing
        /// ID or that it differs from ID.
        /// </summary>
        public string ID
        {
            get { return _ID; }
            set { SetValue(ref _ID, value, "ID"); }
        }
        public string ParentID
        {
            get { return _ParentID; }
            set { SetValue(ref _ParentID, value, "ParentID"); }
        }
        public int Node
        {
            get { return _Node; }
            set { SetValue(ref _Node, value, "Node"); }
        }
        public bool IsAuthorized
        {
            get { return _IsAuthorized; }
            set { SetValue(ref _IsAuthorized, value, "IsAuthorized"); }
        }
        public bool IsQuickLaunch
        {
            get { return _IsQuickLaunch; }
            set { SetValue(ref _IsQuickLaunch, value, "IsQuickLaunch"); }
        }
        public string KeyGesture
        {
            get { return _KeyGesture; }
            set { SetValue(ref _KeyGesture, value, "KeyGesture"); }
        }
        /// <summary>
        /// AutoGenerateField = false asks UI code that reads DataAnnotations not to create a field
        /// for this property by itself. Name is only the label used if one is added by hand.
        /// </summary>
        [Display(Name = "All", AutoGenerateField = false)]
        public bool IsAllCol
        {
            get { return _IsAllCol; }
            set { SetValue(ref _IsAllCol, value, "IsAllCol"); }
        }
        [Display(Name = "Add", AutoGenerateField = false)]
        public bool IsAddCol
        {
            get { return _IsAddCol; }
            set { SetValue(ref _IsAddCol, value, "IsAddCol"); }
        }
        [Display(Name = "Edit", AutoGenerateField = false)]
        public bool IsEditCol
        {
            get { return _IsEditCol; }
            set { SetValue(ref _IsEditCol, value, "IsEditCol"); }
        }
        [Display(Name = "Delete", AutoGenerateField = false)]
        public bool IsDeleteCol
        {
            get { return _IsDeleteCol; }
            set { SetValue(ref _IsDeleteCol, value, "IsDeleteCol"); }
        }
        [Display(Name = "Import", AutoGenerateField = false)]
        public bool IsImportCol
        {
            get { return _IsImportCol; }
            set { SetValue(ref _IsImportCol, value, "IsImportCol"); }
        }
        [Display(Name = "Export", AutoGenerateField = false)]
        public bool IsExportCol
        {
            get { return _IsExportCol; }
            set { SetValue(ref _IsExportCol, value, "IsExportCol"); }
        }
        [Display(Name = "IsVerifyCol", AutoGenerateField = false)]
        public bool IsVerifyCol
        {
            get { return _IsVerifyCol; }
            set { SetValue(ref _IsVerifyCol, value, "IsVerifyCol"); }
        }
        [Display(Name = "IsUnVerifyCol", AutoGenerateField = false)]
        public bool IsUnVerifyCol
        {
            // The backing field is spelled _IsUnverifyCol with a lowercase v, while the property
            // and the name passed to SetValue use IsUnVerifyCol.
            get { return _IsUnverifyCol; }
            set { SetValue(ref _IsUnverifyCol, value, "IsUnVerifyCol"); }
        }
        [Display(Name = "IsOthersCol", AutoGenerateField = false)]
        public bool IsOthersCol
        {
            get { return _IsOthersCol; }
            set { SetValue(ref _IsOthersCol, value, "IsOthersCol"); }
        }

        /// <summary>
        /// In the account group, only Username has AutoGenerateField = true and a SearchGrid
        /// header. The password properties around it are marked SearchGrid Visible = false.
        /// </summary>
        [Display(Name = "User Name", AutoGenerateField = true)]
        [SearchGrid(Header = "User Name")]
        public string Username
        {
            get { return _Username; }
            set { SetValue(ref _Username, value, "Username"); }
        }

        [Display(Name = "New Password", AutoGenerateField = false)]
        [SearchGrid(Visible = false)]
        public string NewPassword
        {
            get { return _NewPassword; }
            set { SetValue(ref _NewPassword, value, "NewPassword"); }
        }
        [Display(Name = "Old Password", AutoGenerateField = false)]
        [SearchGrid(Visible = false)]
        public string OldPassword
        {
            get { return _OldPassword; }
            set { SetValue(ref _OldPassword, value, "OldPassword"); }
        }

        [Display(Name = "Is Account Locked", AutoGenerateField = false)]
        [SearchGrid(Header = "Is Account Locked")]
        public string Account_Locked
        {
            // The getter returns "N" only when the field is null; an empty string comes back
            // unchanged, so "" and "N" stay distinct. Setting null after "Y" makes the property
            // read "N" again.
            get { return _Account_Locked ?? "N"; }
            set { SetValue(ref _Account_Locked, value, "Account_Locked"); }
        }

        [Display(Name = "Reset Password", AutoGenerateField = false)]
        [SearchGrid(Visible = false)]
        public string ResetPassword
        {
            // Follows the same null-to-"N" rule as Account_Locked, as do CSHOWCDSLCHGSINBILL,
            // AdminRole, FunctionalRole and PasswordExpire below. Because the default appears only
            // on read, a value that was never set looks the same as an explicit "N".
            get { return _ResetPassword ?? "N"; }
            set { SetValue(ref _ResetPassword, value, "ResetPassword"); }
        }

        [Display(Name = "Confirm Password", AutoGenerateField = false)]
        [SearchGrid(Visible = false)]
        public string ConfirmPassword
        {
            get { return _ConfirmPassword; }
            set { SetValue(ref _ConfirmPassword, value, "ConfirmPassword"); }
        }

        [Display(Name = "Show CDSL Charges In Bill", AutoGenerateField = false)]
        public string CSHOWCDSLCHGSINBILL
        {
            get { return _CSHOWCDSLCHGSINBILL ?? "N"; }
            set { SetValue(ref _CSHOWCDSLCHGSINBILL, value, "CSHOWCDSLCHGSINBILL"); }
        }

        [Display(Name = "Admin Roles", AutoGenerateField = false)]
        public string AdminRole
        {
            get { return _AdminRole ?? "N"; }
            set { SetValue(ref _AdminRole, value, "AdminRole"); }
        }

        [Display(Name = "Functional Roles", AutoGenerateField = false)]
        public string FunctionalRole
        {
            get { return _FunctionalRole ?? "N"; }
            set { SetValue(ref _FunctionalRole, value, "FunctionalRole"); }
        }

        [Display(Name = "Password Expire", AutoGenerateField = false)]
        public string PasswordExpire
        {
            get { return _PasswordExpire ?? "N"; }
            set { SetValue(ref _PasswordExpire, value, "PasswordExpire"); }
        }
        [Display(Name = "IsDisableMask", AutoGenerateField = true)]
        public string CISDISABLEMASK
        {
            // Unlike the flags just above it, CISDISABLEMASK has no "N" fallback and can read as
            // null.
            get { return _CISDISABLEMASK; }
            set { SetValue(ref _CISDISABLEMASK, value, "CISDISABLEMASK"); }
        }
        [Display(Name = "Menu Index", AutoGenerateField = false)]
        public int NMENUINDEX
        {
            // NMENUINDEX has no fallback and reads 0 until set, so any two unset entries share
            // index 0.
            get { return _NMENUINDEX; }
            set { SetValue(ref _NMENUINDEX, value, "NMENUINDEX"); }
        }
        [Display(Name = "Control Name", AutoGenerateField = false)]
        public string CCONTROLNAME
        {
            get { return _CCONTROLNAME; }
            set { SetValue(ref _CCONTROLNAME, value, "CCONTROLNAME"); }
        }
        [Display(Name = "Caption Prompt", AutoGenerateField = false)]
        public string CCAPTIONPROMPT
        {
            get { return _CCAPTIONPROMPT; }
            set { SetValue(ref _CCAPTIONPROMPT, value, "CCAPTIONPROMPT"); }
        }

        public string CROLES
        {
            get { return _CROLES; }
            set { SetValue(ref _CROLES, value, "CROLES"); }
        }
        /// <summary>
        /// The role flags are stored apart from the column flags above, and nothing copies values
        /// between pairs such as IsAllRole and IsAllCol. Code that needs them to match has to set
        /// both.
        /// </summary>
        public bool IsAllRole
        {
            get { return _IsAllRole; }
            set { SetValue(ref _IsAllRole, value, "IsAllRole"); }
        }
        public bool IsAddRole
        {
            get { return _IsAddRole; }
            set { SetValue(ref _IsAddRole, value, "IsAddRole"); }
        }
        public bool IsEditRole
        {
            get { return _IsEditRole; }
            set { SetValue(ref _IsEditRole, value, "IsEditRole"); }
        }
        public bool IsDeleteRole
        {
            get { return _IsDeleteRole; }
            set { SetValue(ref _IsDeleteRole, value, "IsDeleteRole"); }
        }
        public bool IsImportRole
        {
            get { return _IsImportRole; }
            set { SetValue(ref _IsImportRole, value, "IsImportRole"); }
        }
        public bool IsExportRole
        {
            get { return _IsExportRole; }
            set { SetValue(ref _IsExportRole, value, "IsExportRole"); }
        }
        public bool IsVerifyRole
        {
            get { return _IsVerifyRole; }
            set { SetValue(ref _IsVerifyRole, value, "IsVerifyRole"); }
        }
        public bool IsUnVerifyRole
        {
            get { return _IsUnVerifyRole; }
            set { SetValue(ref _IsUnVerifyRole, value, "IsUnVerifyRole"); }
        }
        public bool IsOtherRole
        {
            // IsOtherRole, without the s, reads and writes _IsOthersRole. It passes "IsOtherRole"
            // to SetValue, matching the property name rather than the field name.
            get { return _IsOthersRole; }
            set { SetValue(ref _IsOthersRole, value, "IsOtherRole"); }
        }
        [SearchGrid(Visible = false)]
        public string IsHeaderTitle
        {
            get { return _IsHeaderTitle; }
            set { SetValue(ref _IsHeaderTitle, value, "IsHeaderTitle"); }
        }
        public string Profile
        {
            get { return _Profile; }
            set { SetValue(ref _Profile, value, "Profile"); }
        }
        public string UserProfileName
        {
            get { return _UserProfileName; }
            set { SetValue(ref _UserProfileName, value, "UserProfileName"); }
        }
        public string CCheckOperator
        {
            get { return _CCheckOperator; }
            set { SetValue(ref _CCheckOperator, value, "CCheckOperator"); }
        }
        public string lcdbauser
        {
            get { return _lcdbauser; }
            set { SetValue(ref _lcdbauser, value, "lcdbauser"); }
        }
        /// <summary>
        /// AsOperatorName and ASCOPERATORNAME are separate properties with separate backing fields,
        /// so writing one leaves the other unchanged.
        /// </summary>
        [Display(Name = "AsOperatorName", AutoGenerateField = false)]
        public string AsOperatorName
        {
            get { return _AsOperatorName; }
            set { SetValue(ref _AsOperatorName, value, "AsOperatorName"); }
        }
    }
}
