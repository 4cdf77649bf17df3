/*
 * A firm's settings for uploading export files to the depository's API: upload type, the
 * authorisation, upload, status, response and refresh addresses, the requesting user, password, key and
 * operator id. Every value goes through SetValue.
 */

namespace BelmeRa.Model.Admin
{
    /// <summary>
    /// Holds the firm number and DP id with the API addresses and credentials as strings. No setter
    /// checks that an address is well formed, and the password and key are held in memory as given.
    /// </summary>
    public class APISettingsSC : ModelBase<APISettingsSC>
    {
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// Long rather than int, so DP ids above 2,147,483,647 fit; like the int firm number, it is
        /// 0 until set.
        /// </summary>
        private long _NDPID; public long NDPID { get { return _NDPID; } set { SetValue(ref _NDPID, value, nameof(NDPID)); } }
        /// <summary>
        /// The authorisation, upload, status, response and refresh addresses are independent
        /// strings. Each must be set on its own, because none is derived from another.
        /// </summary>
        private string _CCDSLAPIAUTHURL; public string CCDSLAPIAUTHURL { get { return _CCDSLAPIAUTHURL; } set { SetValue(ref _CCDSLAPIAUTHURL, value, nameof(CCDSLAPIAUTHURL)); } }
        private string _CCDSLAPIUPLOADURL; public string CCDSLAPIUPLOADURL { get { return _CCDSLAPIUPLOADURL; } set { SetValue(ref _CCDSLAPIUPLOADURL, value, nameof(CCDSLAPIUPLOADURL)); } }
        private string _CCDSLAPISTATUSURL; public string CCDSLAPISTATUSURL { get { return _CCDSLAPISTATUSURL; } set { SetValue(ref _CCDSLAPISTATUSURL, value, nameof(CCDSLAPISTATUSURL)); } }
        private string _CCDSLAPIREQUSER; public string CCDSLAPIREQUSER { get { return _CCDSLAPIREQUSER; } set { SetValue(ref _CCDSLAPIREQUSER, value, nameof(CCDSLAPIREQUSER)); } }
        /// <summary>
        /// Stored exactly as assigned, with no encoding or masking in this class.
        /// </summary>
        private string _CCDSLAPIREQPWD; public string CCDSLAPIREQPWD { get { return _CCDSLAPIREQPWD; } set { SetValue(ref _CCDSLAPIREQPWD, value, nameof(CCDSLAPIREQPWD)); } }
        private string _CCDSLAPIREQKEY; public string CCDSLAPIREQKEY { get { return _CCDSLAPIREQKEY; } set { SetValue(ref _CCDSLAPIREQKEY, value, nameof(CCDSLAPIREQKEY)); } }
        private string _CCDSLAPIRESURL; public string CCDSLAPIRESURL { get { return _CCDSLAPIRESURL; } set { SetValue(ref _CCDSLAPIRESURL, value, nameof(CCDSLAPIRESURL)); } }
        private string _CCDSLAPIREFURL; public string CCDSLAPIREFURL { get { return _CCDSLAPIREFURL; } set { SetValue(ref _CCDSLAPIREFURL, value, nameof(CCDSLAPIREFURL)); } }
        /// <summary>
        /// The name is spelt OPERTORID, and nameof passes that spelling to SetValue, so anything
        /// that matches the name as a string must use the same spelling.
        /// </summary>
        private string _CCDSLAPIOPERTORID; public string CCDSLAPIOPERTORID { get { return _CCDSLAPIOPERTORID; } set { SetValue(ref _CCDSLAPIOPERTORID, value, nameof(CCDSLAPIOPERTORID)); } }
        private string _CAPIUPLOADTYPE; public string CAPIUPLOADTYPE { get { return _CAPIUPLOADTYPE; } set { SetValue(ref _CAPIUPLOADTYPE, value, nameof(CAPIUPLOADTYPE)); } }
    }
}
