/*
 * An account code of the firm that the system check lists. Every value goes through SetValue.
 */
namespace BelmeRa.Model.Utilities
{
    public class MultiBranchSYSCheckSC : ModelBase<MultiBranchSYSCheckSC>
    {
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private string _CACCOUNTCODE; public string CACCOUNTCODE { get { return _CACCOUNTCODE; } set { SetValue(ref _CACCOUNTCODE, value, nameof(CACCOUNTCODE)); } }
    }
}
