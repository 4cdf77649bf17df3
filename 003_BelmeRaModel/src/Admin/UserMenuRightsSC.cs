/*
 * One menu's rights of an operator in a firm: the menu caption and name, the menu path (up to six
 * levels), the rights assigned and whether the menu is authorised.
 */
namespace BelmeRa.Model.Admin
{
    /// <summary>
    /// The firm number and operator say whose rights these are, and CMENU1 to CMENU6 give the
    /// menu's path, one level per property. Levels that are never set stay null.
    /// </summary>
    public class UserMenuRightsSC : ModelBase<UserMenuRightsSC>
    {
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private string _COPERATOR; public string COPERATOR { get { return _COPERATOR; } set { SetValue(ref _COPERATOR, value, nameof(COPERATOR)); } }
        private string _CMENUCAPTION; public string CMENUCAPTION { get { return _CMENUCAPTION; } set { SetValue(ref _CMENUCAPTION, value, nameof(CMENUCAPTION)); } }
        private string _CMENUNAME; public string CMENUNAME { get { return _CMENUNAME; } set { SetValue(ref _CMENUNAME, value, nameof(CMENUNAME)); } }
        /// <summary>
        /// Six fixed properties cap the path at six levels, so this class has nowhere to store a
        /// seventh level.
        /// </summary>
        private string _CMENU1; public string CMENU1 { get { return _CMENU1; } set { SetValue(ref _CMENU1, value, nameof(CMENU1)); } }
        private string _CMENU2; public string CMENU2 { get { return _CMENU2; } set { SetValue(ref _CMENU2, value, nameof(CMENU2)); } }
        private string _CMENU3; public string CMENU3 { get { return _CMENU3; } set { SetValue(ref _CMENU3, value, nameof(CMENU3)); } }
        private string _CMENU4; public string CMENU4 { get { return _CMENU4; } set { SetValue(ref _CMENU4, value, nameof(CMENU4)); } }
        private string _CMENU5; public string CMENU5 { get { return _CMENU5; } set { SetValue(ref _CMENU5, value, nameof(CMENU5)); } }
        private string _CMENU6; public string CMENU6 { get { return _CMENU6; } set { SetValue(ref _CMENU6, value, nameof(CMENU6)); } }
        /// <summary>
        /// The rights assigned and the authorised flag are plain strings, so the class does not
        /// limit them to any set of values.
        /// </summary>
        private string _CRIGHTSASSIGNED; public string CRIGHTSASSIGNED { get { return _CRIGHTSASSIGNED; } set { SetValue(ref _CRIGHTSASSIGNED, value, nameof(CRIGHTSASSIGNED)); } }
        /// <summary>
        /// The name is spelt CATHORISED, and nameof passes that spelling to SetValue.
        /// </summary>
        private string _CATHORISED; public string CATHORISED { get { return _CATHORISED; } set { SetValue(ref _CATHORISED, value, nameof(CATHORISED)); } }
    }
}
