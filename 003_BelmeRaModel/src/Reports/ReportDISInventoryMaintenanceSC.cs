/*
 * One instruction slip book's stock movement (received, issued, destroyed, balance) on the DIS inventory report.
 */
using System;


namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Ten properties in the ModelBase SetValue pattern. The stock figures are stored as given, and
    /// nothing here adds or subtracts them.
    /// </summary>
    public class ReportDISInventoryMaintenanceSC : ModelBase<ReportDISInventoryMaintenanceSC>
    {
        private DateTime _DINWARDDATE; public DateTime DINWARDDATE { get { return _DINWARDDATE; } set { SetValue(ref _DINWARDDATE, value, nameof(DINWARDDATE)); } }
        /// <summary>
        /// NBALANCE is a non-nullable long that is not computed from the totals below. It reads 0
        /// when unset, even if every total is filled.
        /// </summary>
        private long _NBALANCE; public long NBALANCE { get { return _NBALANCE; } set { SetValue(ref _NBALANCE, value, nameof(NBALANCE)); } }
        /// <summary>
        /// NFLAG is an int whose meaning is not fixed by this class. It is 0 until set.
        /// </summary>
        private int _NFLAG; public int NFLAG { get { return _NFLAG; } set { SetValue(ref _NFLAG, value, nameof(NFLAG)); } }
        private long _NSLIPBOOK; public long NSLIPBOOK { get { return _NSLIPBOOK; } set { SetValue(ref _NSLIPBOOK, value, nameof(NSLIPBOOK)); } }
        /// <summary>
        /// The five totals are long?, so null and 0 are different values. C# lifted arithmetic
        /// makes any null operand give a null result: NTOTINWARD 100 minus a null NTOTOUTWARD is
        /// null, not 100, unless the reader applies ?? 0 first.
        /// </summary>
        private long? _NTOTDISTROY; public long? NTOTDISTROY { get { return _NTOTDISTROY; } set { SetValue(ref _NTOTDISTROY, value, nameof(NTOTDISTROY)); } }
        private long? _NTOTINWARD; public long? NTOTINWARD { get { return _NTOTINWARD; } set { SetValue(ref _NTOTINWARD, value, nameof(NTOTINWARD)); } }
        private long? _NTOTOUTWARD; public long? NTOTOUTWARD { get { return _NTOTOUTWARD; } set { SetValue(ref _NTOTOUTWARD, value, nameof(NTOTOUTWARD)); } }
        private long? _NTOTOUTWARDBRANCH; public long? NTOTOUTWARDBRANCH { get { return _NTOTOUTWARDBRANCH; } set { SetValue(ref _NTOTOUTWARDBRANCH, value, nameof(NTOTOUTWARDBRANCH)); } }
        private long? _NTOTOUTWARDPOA; public long? NTOTOUTWARDPOA { get { return _NTOTOUTWARDPOA; } set { SetValue(ref _NTOTOUTWARDPOA, value, nameof(NTOTOUTWARDPOA)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
    }
}
