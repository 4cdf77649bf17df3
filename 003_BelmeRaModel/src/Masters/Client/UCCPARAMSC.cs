/*
 * What a UCC help list is asked for: the list (COPTION), the exchange, the field it is called from
 * and the value to check.
 */
namespace BelmeRa.Model.Masters.Client
{
    public class UCCPARAMSC : ModelBase<UCCPARAMSC>
    {
        private string _COPTION; public string COPTION { get { return _COPTION; } set { SetValue(ref _COPTION, value, nameof(COPTION)); } }
        private string _CEXCHANGEDID; public string CEXCHANGEDID { get { return _CEXCHANGEDID; } set { SetValue(ref _CEXCHANGEDID, value, nameof(CEXCHANGEDID)); } }
        private string _CCALLFROM; public string CCALLFROM { get { return _CCALLFROM; } set { SetValue(ref _CCALLFROM, value, nameof(CCALLFROM)); } }
        private string _CCHKDATA; public string CCHKDATA { get { return _CCHKDATA; } set { SetValue(ref _CCHKDATA, value, nameof(CCHKDATA)); } }
    }
}
