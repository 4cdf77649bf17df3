/*
 * The accounting summary printed on a client's global bill: previous balance, payments, other
 * charges and the total due, as numbers and as Dr/Cr (or NIL) text.
 */

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Ten properties in the ModelBase SetValue pattern. The numeric and the text forms of each
    /// balance are held side by side.
    /// </summary>
    public class ReportGlobalAccountingInfo : ModelBase<ReportGlobalAccountingInfo>
    {
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        /// <summary>
        /// The four doubles are stored independently. NTOTAL is not computed from NPREVBAL, NPAYBAL
        /// and NOTHERBAL here, so with values of 1000, 400 and 50 it stays 0 until the filler sets
        /// it.
        /// </summary>
        private double _NPREVBAL; public double NPREVBAL { get { return _NPREVBAL; } set { SetValue(ref _NPREVBAL, value, nameof(NPREVBAL)); } }
        private double _NPAYBAL; public double NPAYBAL { get { return _NPAYBAL; } set { SetValue(ref _NPAYBAL, value, nameof(NPAYBAL)); } }
        private double _NOTHERBAL; public double NOTHERBAL { get { return _NOTHERBAL; } set { SetValue(ref _NOTHERBAL, value, nameof(NOTHERBAL)); } }
        private double _NTOTAL; public double NTOTAL { get { return _NTOTAL; } set { SetValue(ref _NTOTAL, value, nameof(NTOTAL)); } }
        /// <summary>
        /// The text fields are separate from the numbers. Changing NPREVBAL does not refresh
        /// CPREVBAL, so both have to be set together for the printed text to match.
        /// </summary>
        private string _CPREVBAL; public string CPREVBAL { get { return _CPREVBAL; } set { SetValue(ref _CPREVBAL, value, nameof(CPREVBAL)); } }
        private string _CPAYBAL; public string CPAYBAL { get { return _CPAYBAL; } set { SetValue(ref _CPAYBAL, value, nameof(CPAYBAL)); } }
        private string _COTHERBAL; public string COTHERBAL { get { return _COTHERBAL; } set { SetValue(ref _COTHERBAL, value, nameof(COTHERBAL)); } }
        /// <summary>
        /// CTOTALBAL pairs with NTOTAL but is named TOTALBAL, not TOTAL, so a name-based copy
        /// between the pairs needs this one mapped by hand.
        /// </summary>
        private string _CTOTALBAL; public string CTOTALBAL { get { return _CTOTALBAL; } set { SetValue(ref _CTOTALBAL, value, nameof(CTOTALBAL)); } }
    }
}
