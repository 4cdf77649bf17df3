/*
 * One client with the password generated for it and the address it is sent to. Every value goes through SetValue.
 */
namespace BelmeRa.Model.AddOnUtility
{
    /// <summary>
    /// Uses the same property pattern as the other models in this folder. The generated password is
    /// held in a plain string member beside the client's contact fields.
    /// </summary>
    public class PasswordDataSC : ModelBase<PasswordDataSC>
    {
        /// <summary>
        /// The client ID is a string and reads null if never set.
        /// </summary>
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        /// <summary>
        /// The address is spread over three line members plus city, state and country, and each can
        /// be null. string.Join(", ", new[] { "A", null, "B" }) gives "A, , B", so empty parts need
        /// filtering before joining.
        /// </summary>
        private string _CCLIENTADDRESS1; public string CCLIENTADDRESS1 { get { return _CCLIENTADDRESS1; } set { SetValue(ref _CCLIENTADDRESS1, value, nameof(CCLIENTADDRESS1)); } }
        private string _CCLIENTADDRESS2; public string CCLIENTADDRESS2 { get { return _CCLIENTADDRESS2; } set { SetValue(ref _CCLIENTADDRESS2, value, nameof(CCLIENTADDRESS2)); } }
        private string _CCLIENTADDRESS3; public string CCLIENTADDRESS3 { get { return _CCLIENTADDRESS3; } set { SetValue(ref _CCLIENTADDRESS3, value, nameof(CCLIENTADDRESS3)); } }
        private string _CCLIENTCITY; public string CCLIENTCITY { get { return _CCLIENTCITY; } set { SetValue(ref _CCLIENTCITY, value, nameof(CCLIENTCITY)); } }
        private string _CCLIENTSTATE; public string CCLIENTSTATE { get { return _CCLIENTSTATE; } set { SetValue(ref _CCLIENTSTATE, value, nameof(CCLIENTSTATE)); } }
        private string _CCLIENTCOUNTRY; public string CCLIENTCOUNTRY { get { return _CCLIENTCOUNTRY; } set { SetValue(ref _CCLIENTCOUNTRY, value, nameof(CCLIENTCOUNTRY)); } }
        /// <summary>
        /// A string keeps leading zeros, so "012345" is kept as written, whereas a number would
        /// become 12345.
        /// </summary>
        private string _CCLIENTPINCODE; public string CCLIENTPINCODE { get { return _CCLIENTPINCODE; } set { SetValue(ref _CCLIENTPINCODE, value, nameof(CCLIENTPINCODE)); } }
        /// <summary>
        /// Telephone and fax are strings, so spaces, a plus sign and leading zeros are kept exactly
        /// as given.
        /// </summary>
        private string _CCLIENTTELEPHONENO; public string CCLIENTTELEPHONENO { get { return _CCLIENTTELEPHONENO; } set { SetValue(ref _CCLIENTTELEPHONENO, value, nameof(CCLIENTTELEPHONENO)); } }
        private string _CCLIENTFAXNO; public string CCLIENTFAXNO { get { return _CCLIENTFAXNO; } set { SetValue(ref _CCLIENTFAXNO, value, nameof(CCLIENTFAXNO)); } }
        /// <summary>
        /// The email address is a plain string with no format checked here.
        /// </summary>
        private string _CEMAILADDRESS; public string CEMAILADDRESS { get { return _CEMAILADDRESS; } set { SetValue(ref _CEMAILADDRESS, value, nameof(CEMAILADDRESS)); } }
        /// <summary>
        /// The password is held as a plain string, like every other member.
        /// </summary>
        private string _CPASSWORD; public string CPASSWORD { get { return _CPASSWORD; } set { SetValue(ref _CPASSWORD, value, nameof(CPASSWORD)); } }
        /// <summary>
        /// The branch name travels with the client row, so each row carries its own copy.
        /// </summary>
        private string _CBRANCHNAME; public string CBRANCHNAME { get { return _CBRANCHNAME; } set { SetValue(ref _CBRANCHNAME, value, nameof(CBRANCHNAME)); } }
    }
}
