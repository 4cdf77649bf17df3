/*
 * A CISA account code of the firm's company parameters.
 */
namespace BelmeRa.Model.Admin
{
    public class cisaSC : ModelBase<cisaSC>
    {
        private string _ccisaaccountcode; public string ccisaaccountcode { get { return _ccisaaccountcode; } set { SetValue(ref _ccisaaccountcode, value, nameof(ccisaaccountcode)); } }
    }
}
