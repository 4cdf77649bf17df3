/*
 * The depository's upload API settings (authorisation, upload, status, response and refresh
 * addresses, the requesting user, password and key) and the proxy the calls go through. Every
 * value goes through SetValue.
 */
namespace BelmeRa.Model.Admin
{
    /// <summary>
    /// Unlike the firm-level API settings row, this one has no firm number or DP id and adds four
    /// proxy values. Every value except the port is a string that starts as null.
    /// </summary>
    public class CdslAPISettingsSC : ModelBase<CdslAPISettingsSC>
    {
        /// <summary>
        /// The eight ccdslcfapi members are set one by one and never derived from each other, so
        /// any one left unset stays null.
        /// </summary>
        private string _ccdslcfapiAuthurl; public string ccdslcfapiAuthurl { get { return _ccdslcfapiAuthurl; } set { SetValue(ref _ccdslcfapiAuthurl, value, nameof(ccdslcfapiAuthurl)); } }
        private string _ccdslcfapiUploadurl; public string ccdslcfapiUploadurl { get { return _ccdslcfapiUploadurl; } set { SetValue(ref _ccdslcfapiUploadurl, value, nameof(ccdslcfapiUploadurl)); } }
        private string _ccdslcfapiStatusurl; public string ccdslcfapiStatusurl { get { return _ccdslcfapiStatusurl; } set { SetValue(ref _ccdslcfapiStatusurl, value, nameof(ccdslcfapiStatusurl)); } }
        private string _ccdslcfapirequser; public string ccdslcfapirequser { get { return _ccdslcfapirequser; } set { SetValue(ref _ccdslcfapirequser, value, nameof(ccdslcfapirequser)); } }
        /// <summary>
        /// The password and key are kept as given, with no masking or encoding here.
        /// </summary>
        private string _ccdslcfapireqPwd; public string ccdslcfapireqPwd { get { return _ccdslcfapireqPwd; } set { SetValue(ref _ccdslcfapireqPwd, value, nameof(ccdslcfapireqPwd)); } }
        private string _ccdslcfapireqkey; public string ccdslcfapireqkey { get { return _ccdslcfapireqkey; } set { SetValue(ref _ccdslcfapireqkey, value, nameof(ccdslcfapireqkey)); } }
        private string _ccdslcfapiresurl; public string ccdslcfapiresurl { get { return _ccdslcfapiresurl; } set { SetValue(ref _ccdslcfapiresurl, value, nameof(ccdslcfapiresurl)); } }
        private string _ccdslcfapirefurl; public string ccdslcfapirefurl { get { return _ccdslcfapirefurl; } set { SetValue(ref _ccdslcfapirefurl, value, nameof(ccdslcfapirefurl)); } }
        private string _CPROXYIPADDRESS; public string CPROXYIPADDRESS { get { return _CPROXYIPADDRESS; } set { SetValue(ref _CPROXYIPADDRESS, value, nameof(CPROXYIPADDRESS)); } }
        /// <summary>
        /// Held as a double, so a caller that needs an integer port must convert it, for example
        /// 8080.0 to 8080. The setter does not check the value against the 0 to 65535 port range.
        /// </summary>
        private double _NPROXYPORT; public double NPROXYPORT { get { return _NPROXYPORT; } set { SetValue(ref _NPROXYPORT, value, nameof(NPROXYPORT)); } }
        private string _CPROXYUSERID; public string CPROXYUSERID { get { return _CPROXYUSERID; } set { SetValue(ref _CPROXYUSERID, value, nameof(CPROXYUSERID)); } }
        /// <summary>
        /// Stored exactly as assigned, like the other proxy values, with no check that the user id
        /// and password are set together.
        /// </summary>
        private string _CPROXYPASSWORD; public string CPROXYPASSWORD { get { return _CPROXYPASSWORD; } set { SetValue(ref _CPROXYPASSWORD, value, nameof(CPROXYPASSWORD)); } }
    }
}
