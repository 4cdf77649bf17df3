/*
 * The header of one cash/bank voucher in the voucher zoom: voucher, date, bank, cheque and amount.
 */

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// CBMainSC holds the header of one voucher, and every property writes through the inherited
    /// SetValue under its nameof name. Two members, cseriescode and nvoucherno, are lower case.
    /// Because nameof passes that exact spelling, anything that binds by name must use it.
    /// </summary>
    public class CBMainSC : ModelBase<CBMainSC>
    {
        private string _CCHEQUENUMBER; public string CCHEQUENUMBER { get { return _CCHEQUENUMBER; } set { SetValue(ref _CCHEQUENUMBER, value, nameof(CCHEQUENUMBER)); } }
        private string _CRPACCOUNTCODE; public string CRPACCOUNTCODE { get { return _CRPACCOUNTCODE; } set { SetValue(ref _CRPACCOUNTCODE, value, nameof(CRPACCOUNTCODE)); } }
        private string _CRPACCOUNTNAME; public string CRPACCOUNTNAME { get { return _CRPACCOUNTNAME; } set { SetValue(ref _CRPACCOUNTNAME, value, nameof(CRPACCOUNTNAME)); } }
        private string _cseriescode; public string cseriescode { get { return _cseriescode; } set { SetValue(ref _cseriescode, value, nameof(cseriescode)); } }
        private long _NDPID; public long NDPID { get { return _NDPID; } set { SetValue(ref _NDPID, value, nameof(NDPID)); } }
        /// <summary>
        /// NVOUCHERAMOUNT is a non-nullable double, unlike the nullable amounts on the CBDetSC
        /// lines, so a header with no amount set reads 0.
        /// </summary>
        private double _NVOUCHERAMOUNT; public double NVOUCHERAMOUNT { get { return _NVOUCHERAMOUNT; } set { SetValue(ref _NVOUCHERAMOUNT, value, nameof(NVOUCHERAMOUNT)); } }
        /// <summary>
        /// nvoucherno is a long, while the print filters carry voucher numbers as strings.
        /// </summary>
        private long _nvoucherno; public long nvoucherno { get { return _nvoucherno; } set { SetValue(ref _nvoucherno, value, nameof(nvoucherno)); } }
    }
}
