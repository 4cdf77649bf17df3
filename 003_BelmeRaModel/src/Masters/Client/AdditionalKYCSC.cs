/*
 * One authorised signatory's KYC number.
 */

namespace BelmeRa.Model.Masters.Client
{
    /// <summary>
    /// Holds a signatory name and KYC number, keyed by the int NASNUMBER that
    /// BOAutorisedSignatorySC also carries, so rows of the two can be matched on it. Unset,
    /// NASNUMBER reads 0.
    /// </summary>
    public class AdditionalKYCSC : ModelBase<AdditionalKYCSC>
    {
        private string _CASNAME; public string CASNAME { get { return _CASNAME; } set { SetValue(ref _CASNAME, value, nameof(CASNAME)); } }
        private string _CKYCNUMBER; public string CKYCNUMBER { get { return _CKYCNUMBER; } set { SetValue(ref _CKYCNUMBER, value, nameof(CKYCNUMBER)); } }
        private int _NASNUMBER; public int NASNUMBER { get { return _NASNUMBER; } set { SetValue(ref _NASNUMBER, value, nameof(NASNUMBER)); } }
    }
}
