/*
 * A branch of the firm: code, name, address, contact details, region and DP.
 */
namespace BelmeRa.Model.Masters
{
    public class BranchMasterSC : ModelBase<BranchMasterSC>
    {
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        private string _CBRANCHNAME; public string CBRANCHNAME { get { return _CBRANCHNAME; } set { SetValue(ref _CBRANCHNAME, value, nameof(CBRANCHNAME)); } }
        private string _CBRANCHADD1; public string CBRANCHADD1 { get { return _CBRANCHADD1; } set { SetValue(ref _CBRANCHADD1, value, nameof(CBRANCHADD1)); } }
        private string _CBRANCHADD2; public string CBRANCHADD2 { get { return _CBRANCHADD2; } set { SetValue(ref _CBRANCHADD2, value, nameof(CBRANCHADD2)); } }
        private string _CBRANCHADD3; public string CBRANCHADD3 { get { return _CBRANCHADD3; } set { SetValue(ref _CBRANCHADD3, value, nameof(CBRANCHADD3)); } }
        private string _CBRANCHCOUNTRY; public string CBRANCHCOUNTRY { get { return _CBRANCHCOUNTRY; } set { SetValue(ref _CBRANCHCOUNTRY, value, nameof(CBRANCHCOUNTRY)); } }
        private string _CBRANCHSTATE; public string CBRANCHSTATE { get { return _CBRANCHSTATE; } set { SetValue(ref _CBRANCHSTATE, value, nameof(CBRANCHSTATE)); } }
        private string _CBRANCHCITY; public string CBRANCHCITY { get { return _CBRANCHCITY; } set { SetValue(ref _CBRANCHCITY, value, nameof(CBRANCHCITY)); } }
        private string _CBRANCHPIN; public string CBRANCHPIN { get { return _CBRANCHPIN; } set { SetValue(ref _CBRANCHPIN, value, nameof(CBRANCHPIN)); } }
        private string _CBRANCHPHONE; public string CBRANCHPHONE { get { return _CBRANCHPHONE; } set { SetValue(ref _CBRANCHPHONE, value, nameof(CBRANCHPHONE)); } }
        private string _CBRANCHFAX; public string CBRANCHFAX { get { return _CBRANCHFAX; } set { SetValue(ref _CBRANCHFAX, value, nameof(CBRANCHFAX)); } }
        private string _CBRANCHEMAIL; public string CBRANCHEMAIL { get { return _CBRANCHEMAIL; } set { SetValue(ref _CBRANCHEMAIL, value, nameof(CBRANCHEMAIL)); } }
        private string _CREGIONCODE; public string CREGIONCODE { get { return _CREGIONCODE; } set { SetValue(ref _CREGIONCODE, value, nameof(CREGIONCODE)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private long _NDPID; public long NDPID { get { return _NDPID; } set { SetValue(ref _NDPID, value, nameof(NDPID)); } }
    }
}
