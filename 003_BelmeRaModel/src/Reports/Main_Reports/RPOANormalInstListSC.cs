/*
 * Filters of the POA and normal instruction list: file type, slip range, settlement type, CM id and the list, internal reference, closure and valuation choices.
 */
namespace BelmeRa.Model.Reports.Main_Reports
{
    /// <summary>
    /// Carries the user's choices for the POA and normal instruction list on top of the
    /// ReportBaseSC filters. Each setter passes the new value and its property name to the base
    /// SetValue, so any change handling lives there, and writing a backing field directly skips it.
    /// </summary>
    public class RPOANormalInstListSC : ReportBaseSC
    {
        /// <summary>
        /// An int with no initializer, so it reads 0 until set; which numbers stand for which file
        /// type is not fixed in this class.
        /// </summary>
        private int _NFILETYPE; public int NFILETYPE { get { return _NFILETYPE; } set { SetValue(ref _NFILETYPE, value, nameof(NFILETYPE)); } }
        /// <summary>
        /// CSLIPFROM and CSLIPTO are free text; nothing here checks that both are set or that the
        /// first comes before the second.
        /// </summary>
        private string _CSLIPFROM; public string CSLIPFROM { get { return _CSLIPFROM; } set { SetValue(ref _CSLIPFROM, value, nameof(CSLIPFROM)); } }
        private string _CSLIPTO; public string CSLIPTO { get { return _CSLIPTO; } set { SetValue(ref _CSLIPTO, value, nameof(CSLIPTO)); } }
        private string _CSETTLEMENTTYPE; public string CSETTLEMENTTYPE { get { return _CSETTLEMENTTYPE; } set { SetValue(ref _CSETTLEMENTTYPE, value, nameof(CSETTLEMENTTYPE)); } }
        private string _CCMID; public string CCMID { get { return _CCMID; } set { SetValue(ref _CCMID, value, nameof(CCMID)); } }
        private bool _BPOALIST; public bool BPOALIST { get { return _BPOALIST; } set { SetValue(ref _BPOALIST, value, nameof(BPOALIST)); } }
        /// <summary>
        /// BONLYINTREF and BWITHOUTINTREF are separate flags and nothing here stops both being
        /// true, so the code that reads them decides which wins.
        /// </summary>
        private bool _BONLYINTREF; public bool BONLYINTREF { get { return _BONLYINTREF; } set { SetValue(ref _BONLYINTREF, value, nameof(BONLYINTREF)); } }
        private bool _BWITHOUTINTREF; public bool BWITHOUTINTREF { get { return _BWITHOUTINTREF; } set { SetValue(ref _BWITHOUTINTREF, value, nameof(BWITHOUTINTREF)); } }
        private bool _BCLOSURE; public bool BCLOSURE { get { return _BCLOSURE; } set { SetValue(ref _BCLOSURE, value, nameof(BCLOSURE)); } }
        private bool _BVALUATION; public bool BVALUATION { get { return _BVALUATION; } set { SetValue(ref _BVALUATION, value, nameof(BVALUATION)); } }
        /// <summary>
        /// Until it is set, this reads the enum's zero value, which need not be a named WindowType
        /// member.
        /// </summary>
        private WindowType _CurrWindowType; public WindowType CurrWindowType { get { return _CurrWindowType; } set { SetValue(ref _CurrWindowType, value, nameof(CurrWindowType)); } }
    }
}
