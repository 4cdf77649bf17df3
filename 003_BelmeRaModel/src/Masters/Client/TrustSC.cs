/*
 * One clearing member of an exchange trusted by a client account.
 */

namespace BelmeRa.Model.Masters.Client
{
    /// <summary>
    /// Unlike most model classes here, all four property names are lower case. nameof hands exactly
    /// that spelling to SetValue, so any code that looks these members up by name must use the
    /// lower-case form.
    /// </summary>
    public class TrustSC : ModelBase<TrustSC>
    {
        private string _ccmid; public string ccmid { get { return _ccmid; } set { SetValue(ref _ccmid, value, nameof(ccmid)); } }
        private string _ccmname; public string ccmname { get { return _ccmname; } set { SetValue(ref _ccmname, value, nameof(ccmname)); } }
        private string _cexchangeid; public string cexchangeid { get { return _cexchangeid; } set { SetValue(ref _cexchangeid, value, nameof(cexchangeid)); } }
        private string _cexchshortcode; public string cexchshortcode { get { return _cexchshortcode; } set { SetValue(ref _cexchshortcode, value, nameof(cexchshortcode)); } }
    }
}
