/*
 * An account code with its name, as listed for a choice of account. Every value goes through SetValue.
 */
namespace BelmeRa.Model.CommonSetup
{
    public class AccountSC : ModelBase<AccountSC>
    {
        private string _CACCOUNTCODE; public string CACCOUNTCODE { get { return _CACCOUNTCODE; } set { SetValue(ref _CACCOUNTCODE, value, nameof(CACCOUNTCODE)); } }
        private string _CACCOUNTNAME; public string CACCOUNTNAME { get { return _CACCOUNTNAME; } set { SetValue(ref _CACCOUNTNAME, value, nameof(CACCOUNTNAME)); } }
    }
}
