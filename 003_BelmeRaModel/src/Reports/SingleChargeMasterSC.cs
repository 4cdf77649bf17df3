/*
 * One charge offered by the charge master report: charge code and name, for the firm asked for.
 */
namespace BelmeRa.Model.Reports
{
    public class SingleChargeMasterSC : ModelBase<SingleChargeMasterSC>
    {
        private string _CCHARGECODE; public string CCHARGECODE { get { return _CCHARGECODE; } set { SetValue(ref _CCHARGECODE, value, nameof(CCHARGECODE)); } }
        private string _CCHARGENAME; public string CCHARGENAME { get { return _CCHARGENAME; } set { SetValue(ref _CCHARGENAME, value, nameof(CCHARGENAME)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
    }
}
