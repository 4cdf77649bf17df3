/*
 * An account code that the bill generation check lists (one a row).
 */

namespace BelmeRa.Model.Transactions
{
    public class AccountCodeCheckSC : ModelBase<AccountCodeCheckSC>
    {
        private string _CACCOUNTCODE; public string CACCOUNTCODE { get { return _CACCOUNTCODE; } set { SetValue(ref _CACCOUNTCODE, value, nameof(CACCOUNTCODE)); } }
    }
}
