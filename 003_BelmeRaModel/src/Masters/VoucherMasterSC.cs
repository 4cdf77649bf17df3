/*
 * One voucher series: code, description, type, bank and branch, month, tag and the last
 * number used.
 */
using System;

namespace BelmeRa.Model.Masters
{
    /// <summary>
    /// Each setter passes nameof of its own property, so listeners receive the name exactly as
    /// declared; CreateCopy of a voucher series gives a detached copy whose edits reach none of the
    /// original's listeners.
    /// </summary>
    public class VoucherMasterSC : ModelBase<VoucherMasterSC>
    {
        private string _CBANKCODE; public string CBANKCODE { get { return _CBANKCODE; } set { SetValue(ref _CBANKCODE, value, nameof(CBANKCODE)); } }
        private string _CBANKNAME; public string CBANKNAME { get { return _CBANKNAME; } set { SetValue(ref _CBANKNAME, value, nameof(CBANKNAME)); } }
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        /// <summary>
        /// COLDSERIESTAG and CSERIESTAG are separate fields, and setting one never touches or
        /// notifies the other.
        /// </summary>
        private string _COLDSERIESTAG; public string COLDSERIESTAG { get { return _COLDSERIESTAG; } set { SetValue(ref _COLDSERIESTAG, value, nameof(COLDSERIESTAG)); } }
        private string _CSERIESCODE; public string CSERIESCODE { get { return _CSERIESCODE; } set { SetValue(ref _CSERIESCODE, value, nameof(CSERIESCODE)); } }
        private string _CSERIESDESCRIPTION; public string CSERIESDESCRIPTION { get { return _CSERIESDESCRIPTION; } set { SetValue(ref _CSERIESDESCRIPTION, value, nameof(CSERIESDESCRIPTION)); } }
        private string _CSERIESMONTH; public string CSERIESMONTH { get { return _CSERIESMONTH; } set { SetValue(ref _CSERIESMONTH, value, nameof(CSERIESMONTH)); } }
        private string _CSERIESTAG; public string CSERIESTAG { get { return _CSERIESTAG; } set { SetValue(ref _CSERIESTAG, value, nameof(CSERIESTAG)); } }
        private string _CSERIESTYPE; public string CSERIESTYPE { get { return _CSERIESTYPE; } set { SetValue(ref _CSERIESTYPE, value, nameof(CSERIESTYPE)); } }
        /// <summary>
        /// Because this date is nullable, null and a date are unequal, so clearing a set date
        /// raises PropertyChanged; DateTime equality compares ticks only, so the same instant with
        /// a different Kind counts as equal and raises nothing.
        /// </summary>
        private DateTime? _DSERIESDATE; public DateTime? DSERIESDATE { get { return _DSERIESDATE; } set { SetValue(ref _DSERIESDATE, value, nameof(DSERIESDATE)); } }
        private int _NCORRELATE; public int NCORRELATE { get { return _NCORRELATE; } set { SetValue(ref _NCORRELATE, value, nameof(NCORRELATE)); } }
        private long _NDPID; public long NDPID { get { return _NDPID; } set { SetValue(ref _NDPID, value, nameof(NDPID)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// As a long it holds numbers beyond int range; the model keeps the value as set and never
        /// increments it itself.
        /// </summary>
        private long _NLASTSERIESNO; public long NLASTSERIESNO { get { return _NLASTSERIESNO; } set { SetValue(ref _NLASTSERIESNO, value, nameof(NLASTSERIESNO)); } }
    }
}
