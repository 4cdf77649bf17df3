/*
 * One demat request number a registrar letter can be printed for.
 */

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Holds four values: a registrar name string, the long NDEMATREQUESTNUMBER and NRTACODE, and
    /// the int NFIRMNUMBER. Each setter hands its field, value and nameof string to SetValue, and
    /// unset numbers read 0.
    /// </summary>
    public class RptRtaDrnSC : ModelBase<RptRtaDrnSC>
    {
        private string _CRTANAME; public string CRTANAME { get { return _CRTANAME; } set { SetValue(ref _CRTANAME, value, nameof(CRTANAME)); } }
        private long _NDEMATREQUESTNUMBER; public long NDEMATREQUESTNUMBER { get { return _NDEMATREQUESTNUMBER; } set { SetValue(ref _NDEMATREQUESTNUMBER, value, nameof(NDEMATREQUESTNUMBER)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private long _NRTACODE; public long NRTACODE { get { return _NRTACODE; } set { SetValue(ref _NRTACODE, value, nameof(NRTACODE)); } }
    }
}
