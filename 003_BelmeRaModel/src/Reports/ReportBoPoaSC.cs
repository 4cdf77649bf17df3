/*
 * One power of attorney holder of a client's account, as the account opening letter lists them.
 */

namespace BelmeRa.Model.Reports
{
    public class ReportBoPoaSC : ModelBase<ReportBoPoaSC>
    {
        private string _CACCOUNTNAME; public string CACCOUNTNAME { get { return _CACCOUNTNAME; } set { SetValue(ref _CACCOUNTNAME, value, nameof(CACCOUNTNAME)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        /// <summary>
        /// A single string flag; the class accepts any string, null included.
        /// </summary>
        private string _CGPABPAFLAG; public string CGPABPAFLAG { get { return _CGPABPAFLAG; } set { SetValue(ref _CGPABPAFLAG, value, nameof(CGPABPAFLAG)); } }
        /// <summary>
        /// The lower-case name is kept as declared; nameof passes it to SetValue as "cholder", with
        /// that exact casing.
        /// </summary>
        private string _cholder; public string cholder { get { return _cholder; } set { SetValue(ref _cholder, value, nameof(cholder)); } }
        /// <summary>
        /// The master POA id and the POA id are separate strings; setting one leaves the other
        /// untouched.
        /// </summary>
        private string _CMASTERPOAID; public string CMASTERPOAID { get { return _CMASTERPOAID; } set { SetValue(ref _CMASTERPOAID, value, nameof(CMASTERPOAID)); } }
        private string _CPOAID; public string CPOAID { get { return _CPOAID; } set { SetValue(ref _CPOAID, value, nameof(CPOAID)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
    }
}
