/*
 * One BO modification file sent to the CDSL API: upload date, batch, file name, the token and acknowledgement
 * the API gave, its status and response, and the request key and addresses of the API call.
 */
using System;

namespace BelmeRa.Model.Import
{
    /// <summary>
    /// Keeps in one object what was sent to the API, what came back and where to ask about it; each
    /// field is set on its own through SetValue, and no step ties the fields together.
    /// </summary>
    public class BoModifyFilesDetailsSC : ImportBaseSC
    {
        /// <summary>
        /// Nullable, so null marks an upload date not yet set, unlike the non-nullable DateTime
        /// fields of the bill classes, which read DateTime.MinValue instead.
        /// </summary>
        private DateTime? _DUPLOADDATE; public DateTime? DUPLOADDATE { get { return _DUPLOADDATE; } set { SetValue(ref _DUPLOADDATE, value, nameof(DUPLOADDATE)); } }
        /// <summary>
        /// A long, so batch numbers past the int limit of 2,147,483,647 fit.
        /// </summary>
        private long _NBATCHNUMBER; public long NBATCHNUMBER { get { return _NBATCHNUMBER; } set { SetValue(ref _NBATCHNUMBER, value, nameof(NBATCHNUMBER)); } }
        private string _CFILENAME; public string CFILENAME { get { return _CFILENAME; } set { SetValue(ref _CFILENAME, value, nameof(CFILENAME)); } }
        private string _CTOKENNUMBER; public string CTOKENNUMBER { get { return _CTOKENNUMBER; } set { SetValue(ref _CTOKENNUMBER, value, nameof(CTOKENNUMBER)); } }
        private string _CACKNOWLEDGMENTID; public string CACKNOWLEDGMENTID { get { return _CACKNOWLEDGMENTID; } set { SetValue(ref _CACKNOWLEDGMENTID, value, nameof(CACKNOWLEDGMENTID)); } }
        private string _CFILESTATUS; public string CFILESTATUS { get { return _CFILESTATUS; } set { SetValue(ref _CFILESTATUS, value, nameof(CFILESTATUS)); } }
        private string _CRESPONSE; public string CRESPONSE { get { return _CRESPONSE; } set { SetValue(ref _CRESPONSE, value, nameof(CRESPONSE)); } }
        private string _CRESPONSEFILE; public string CRESPONSEFILE { get { return _CRESPONSEFILE; } set { SetValue(ref _CRESPONSEFILE, value, nameof(CRESPONSEFILE)); } }
        private string _CCDSLAPIREQKEY; public string CCDSLAPIREQKEY { get { return _CCDSLAPIREQKEY; } set { SetValue(ref _CCDSLAPIREQKEY, value, nameof(CCDSLAPIREQKEY)); } }
        /// <summary>
        /// The status, response and reference addresses are plain strings; nothing here checks that
        /// they are well-formed URIs, so a caller building a request from them has to do that
        /// check.
        /// </summary>
        private string _CCDSLAPISTATUSURL; public string CCDSLAPISTATUSURL { get { return _CCDSLAPISTATUSURL; } set { SetValue(ref _CCDSLAPISTATUSURL, value, nameof(CCDSLAPISTATUSURL)); } }
        private string _CCDSLAPIRESURL; public string CCDSLAPIRESURL { get { return _CCDSLAPIRESURL; } set { SetValue(ref _CCDSLAPIRESURL, value, nameof(CCDSLAPIRESURL)); } }
        private string _CCDSLAPIREFURL; public string CCDSLAPIREFURL { get { return _CCDSLAPIREFURL; } set { SetValue(ref _CCDSLAPIREFURL, value, nameof(CCDSLAPIREFURL)); } }
    }
}
