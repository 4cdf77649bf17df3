/*
 * A firm (company) of the firm-level security screen: DP, company name, restriction flag and firm
 * number.
 */
namespace BelmeRa.Model.Admin
{
    public class FirmLevelSecuritySC : ModelBase<FirmLevelSecuritySC>
    {
        private long _NDPID; public long NDPID { get { return _NDPID; } set { SetValue(ref _NDPID, value, nameof(NDPID)); } }
        private string _CCOMPANYNAME; public string CCOMPANYNAME { get { return _CCOMPANYNAME; } set { SetValue(ref _CCOMPANYNAME, value, nameof(CCOMPANYNAME)); } }
        private string _CRESTRICT; public string CRESTRICT { get { return _CRESTRICT; } set { SetValue(ref _CRESTRICT, value, nameof(CRESTRICT)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
    }
}
