/*
 * A BSDA fee code of the firm with its description and how the AMC is calculated.
 */
namespace BelmeRa.Model.Masters
{
    public class BSDAChargesSC : ModelBase<BSDAChargesSC>
    {
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private string _CFEESCODE; public string CFEESCODE { get { return _CFEESCODE; } set { SetValue(ref _CFEESCODE, value, nameof(CFEESCODE)); } }
        private string _CFEESDESC; public string CFEESDESC { get { return _CFEESDESC; } set { SetValue(ref _CFEESDESC, value, nameof(CFEESDESC)); } }
        private string _CAMCCAL; public string CAMCCAL { get { return _CAMCCAL; } set { SetValue(ref _CAMCCAL, value, nameof(CAMCCAL)); } }
    }
}
