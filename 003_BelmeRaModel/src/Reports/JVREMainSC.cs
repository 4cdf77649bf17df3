/*
 * One journal voucher line in the voucher zoom.
 */
using System;


namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Passes its own type to ModelBase. Each value is stored as assigned, with nothing derived.
    /// </summary>
    public class JVREMainSC : ModelBase<JVREMainSC>
    {
        /// <summary>
        /// Setters route through SetValue with the field by ref and the name from nameof.
        /// </summary>
        private string _CACCOUNTCODE; public string CACCOUNTCODE { get { return _CACCOUNTCODE; } set { SetValue(ref _CACCOUNTCODE, value, nameof(CACCOUNTCODE)); } }
        private string _CACCOUNTNAME; public string CACCOUNTNAME { get { return _CACCOUNTNAME; } set { SetValue(ref _CACCOUNTNAME, value, nameof(CACCOUNTNAME)); } }
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        private string _CBRANCHNAME; public string CBRANCHNAME { get { return _CBRANCHNAME; } set { SetValue(ref _CBRANCHNAME, value, nameof(CBRANCHNAME)); } }
        private string _CJOURNALDEBITCREDIT; public string CJOURNALDEBITCREDIT { get { return _CJOURNALDEBITCREDIT; } set { SetValue(ref _CJOURNALDEBITCREDIT, value, nameof(CJOURNALDEBITCREDIT)); } }
        private string _CJOURNALDESCRIPTION; public string CJOURNALDESCRIPTION { get { return _CJOURNALDESCRIPTION; } set { SetValue(ref _CJOURNALDESCRIPTION, value, nameof(CJOURNALDESCRIPTION)); } }
        /// <summary>
        /// cseriescode and nvoucherno are lower-case and must be written exactly so. C# names are
        /// case-sensitive, and nameof passes them to SetValue unchanged.
        /// </summary>
        private string _cseriescode; public string cseriescode { get { return _cseriescode; } set { SetValue(ref _cseriescode, value, nameof(cseriescode)); } }
        private DateTime _DJOURNALDATE; public DateTime DJOURNALDATE { get { return _DJOURNALDATE; } set { SetValue(ref _DJOURNALDATE, value, nameof(DJOURNALDATE)); } }
        /// <summary>
        /// NDPID is a long, not an int.
        /// </summary>
        private long _NDPID; public long NDPID { get { return _NDPID; } set { SetValue(ref _NDPID, value, nameof(NDPID)); } }
        /// <summary>
        /// Nullable amounts let a side with no amount be null rather than 0. Lifted arithmetic
        /// makes any sum with a null operand null: 500 plus null is null. Totals therefore need ??
        /// 0 or GetValueOrDefault.
        /// </summary>
        private double? _NJOURNALCREDIT; public double? NJOURNALCREDIT { get { return _NJOURNALCREDIT; } set { SetValue(ref _NJOURNALCREDIT, value, nameof(NJOURNALCREDIT)); } }
        private double? _NJOURNALDEBIT; public double? NJOURNALDEBIT { get { return _NJOURNALDEBIT; } set { SetValue(ref _NJOURNALDEBIT, value, nameof(NJOURNALDEBIT)); } }
        /// <summary>
        /// An int position, 0 when unset.
        /// </summary>
        private int _NJOURNALORDER; public int NJOURNALORDER { get { return _NJOURNALORDER; } set { SetValue(ref _NJOURNALORDER, value, nameof(NJOURNALORDER)); } }
        private long _nvoucherno; public long nvoucherno { get { return _nvoucherno; } set { SetValue(ref _nvoucherno, value, nameof(nvoucherno)); } }
    }
}
