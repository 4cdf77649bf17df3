/*
 * What a cash/bank Excel import is checked and run with: cash/bank code and series, financial
 * year, folder, action, firm and DP. Every value goes through SetValue.
 */

namespace BelmeRa.Model.Import
{
    /// <summary>
    /// Derives straight from ModelBase rather than ImportBaseSC; every value except the firm and
    /// the DP is a string, so the financial year, for one, is kept as text in whatever form the
    /// caller gives it.
    /// </summary>
    public class CHECKIMPORTCASHBANKFILESC : ModelBase<CHECKIMPORTCASHBANKFILESC>
    {
        private string _CFILENAME; public string CFILENAME { get { return _CFILENAME; } set { SetValue(ref _CFILENAME, value, nameof(CFILENAME)); } }
        /// <summary>
        /// NFIRMNUMBER and NDPID are ints that read 0 until set, so a check run on a fresh object
        /// carries firm 0 and DP 0.
        /// </summary>
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private int _NDPID; public int NDPID { get { return _NDPID; } set { SetValue(ref _NDPID, value, nameof(NDPID)); } }
        private string _CCBCODE; public string CCBCODE { get { return _CCBCODE; } set { SetValue(ref _CCBCODE, value, nameof(CCBCODE)); } }
        private string _CCBSERIES; public string CCBSERIES { get { return _CCBSERIES; } set { SetValue(ref _CCBSERIES, value, nameof(CCBSERIES)); } }
        private string _CFINYEAR; public string CFINYEAR { get { return _CFINYEAR; } set { SetValue(ref _CFINYEAR, value, nameof(CFINYEAR)); } }
        private string _CFILEDIRECTORY; public string CFILEDIRECTORY { get { return _CFILEDIRECTORY; } set { SetValue(ref _CFILEDIRECTORY, value, nameof(CFILEDIRECTORY)); } }
        /// <summary>
        /// ICUACT is a string, so any text is accepted; the class puts no limit on its values.
        /// </summary>
        private string _ICUACT; public string ICUACT { get { return _ICUACT; } set { SetValue(ref _ICUACT, value, nameof(ICUACT)); } }
    }
}
