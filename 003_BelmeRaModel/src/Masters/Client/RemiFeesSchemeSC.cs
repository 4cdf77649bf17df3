/*
 * One remissier fees scheme of a firm offered on the client master.
 */

namespace BelmeRa.Model.Masters.Client
{
    /// <summary>
    /// NDPID is a long and NFIRMNUMBER is an int, with the same names and types as in
    /// RemissierCodeSC. Both default to 0 when not set.
    /// </summary>
    public class RemiFeesSchemeSC : ModelBase<RemiFeesSchemeSC>
    {
        private string _CREMIFEESCODE; public string CREMIFEESCODE { get { return _CREMIFEESCODE; } set { SetValue(ref _CREMIFEESCODE, value, nameof(CREMIFEESCODE)); } }
        /// <summary>
        /// The name is spelled with FESS, not FEES, so binding by name needs that exact spelling.
        /// </summary>
        private string _CREMIFESSDESCRIPTION; public string CREMIFESSDESCRIPTION { get { return _CREMIFESSDESCRIPTION; } set { SetValue(ref _CREMIFESSDESCRIPTION, value, nameof(CREMIFESSDESCRIPTION)); } }
        private long _NDPID; public long NDPID { get { return _NDPID; } set { SetValue(ref _NDPID, value, nameof(NDPID)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
    }
}
