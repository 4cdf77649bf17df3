/*
 * One remissier of a firm offered on the client master.
 */

namespace BelmeRa.Model.Masters.Client
{
    /// <summary>
    /// The code and name are strings that start null. NDPID (long) and NFIRMNUMBER (int) mirror the
    /// same-named properties of RemiFeesSchemeSC and default to 0 when unset.
    /// </summary>
    public class RemissierCodeSC : ModelBase<RemissierCodeSC>
    {
        private string _CREMISSIERCODE; public string CREMISSIERCODE { get { return _CREMISSIERCODE; } set { SetValue(ref _CREMISSIERCODE, value, nameof(CREMISSIERCODE)); } }
        private string _CREMISSIERNAME; public string CREMISSIERNAME { get { return _CREMISSIERNAME; } set { SetValue(ref _CREMISSIERNAME, value, nameof(CREMISSIERNAME)); } }
        /// <summary>
        /// This is stored as a long, so values beyond the int range of NFIRMNUMBER fit here.
        /// </summary>
        private long _NDPID; public long NDPID { get { return _NDPID; } set { SetValue(ref _NDPID, value, nameof(NDPID)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
    }
}
