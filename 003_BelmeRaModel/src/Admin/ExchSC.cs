/*
 * An exchange code and its name, as the company parameters list them.
 */
namespace BelmeRa.Model.Admin
{
    public class ExchSC : ModelBase<ExchSC>
    {
        private string _cexchangecode; public string cexchangecode { get { return _cexchangecode; } set { SetValue(ref _cexchangecode, value, nameof(cexchangecode)); } }
        private string _Exch; public string Exch { get { return _Exch; } set { SetValue(ref _Exch, value, nameof(Exch)); } }
    }
}
