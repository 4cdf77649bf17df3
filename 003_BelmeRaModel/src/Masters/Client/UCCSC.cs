/*
 * A client's unique client code (UCC) registration with an exchange: code, exchange, consent flag,
 * clearing and trading member ids and the row's flag.
 */
namespace BelmeRa.Model.Masters.Client
{
    public class UCCSC : ModelBase<UCCSC>
    {
        private string _CUCC; public string CUCC { get { return _CUCC; } set { SetValue(ref _CUCC, value, nameof(CUCC)); } }
        private string _CEXCHANGEDID; public string CEXCHANGEDID { get { return _CEXCHANGEDID; } set { SetValue(ref _CEXCHANGEDID, value, nameof(CEXCHANGEDID)); } }
        private string _CCONSENTFLAG; public string CCONSENTFLAG { get { return _CCONSENTFLAG; } set { SetValue(ref _CCONSENTFLAG, value, nameof(CCONSENTFLAG)); } }
        private string _CCMID; public string CCMID { get { return _CCMID; } set { SetValue(ref _CCMID, value, nameof(CCMID)); } }
        private string _CTMID; public string CTMID { get { return _CTMID; } set { SetValue(ref _CTMID, value, nameof(CTMID)); } }
        private string _CROWFLAG; public string CROWFLAG { get { return _CROWFLAG; } set { SetValue(ref _CROWFLAG, value, nameof(CROWFLAG)); } }
    }
}
