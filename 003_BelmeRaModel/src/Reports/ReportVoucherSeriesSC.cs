/*
 * One voucher series of the voucher series master report: code, description, tag, month, type, date, last number, branch and account.
 */
using System;

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Each setter hands the backing field by reference, the new value and the nameof name to the
    /// base class's SetValue.
    /// </summary>
    public class ReportVoucherSeriesSC : ModelBase<ReportVoucherSeriesSC>
    {
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// NDPID and NCORRELATE are non-nullable longs that read 0 until set.
        /// </summary>
        private long _NDPID; public long NDPID { get { return _NDPID; } set { SetValue(ref _NDPID, value, nameof(NDPID)); } }
        private string _CSERIESCODE; public string CSERIESCODE { get { return _CSERIESCODE; } set { SetValue(ref _CSERIESCODE, value, nameof(CSERIESCODE)); } }
        private string _CSERIESDESCRIPTION; public string CSERIESDESCRIPTION { get { return _CSERIESDESCRIPTION; } set { SetValue(ref _CSERIESDESCRIPTION, value, nameof(CSERIESDESCRIPTION)); } }
        private string _CSERIESTAG; public string CSERIESTAG { get { return _CSERIESTAG; } set { SetValue(ref _CSERIESTAG, value, nameof(CSERIESTAG)); } }
        /// <summary>
        /// CSERIESMONTH is text, so a month is stored in whatever string form it is given and sorts
        /// as a string.
        /// </summary>
        private string _CSERIESMONTH; public string CSERIESMONTH { get { return _CSERIESMONTH; } set { SetValue(ref _CSERIESMONTH, value, nameof(CSERIESMONTH)); } }
        private string _CSERIESTYPE; public string CSERIESTYPE { get { return _CSERIESTYPE; } set { SetValue(ref _CSERIESTYPE, value, nameof(CSERIESTYPE)); } }
        /// <summary>
        /// DSERIESDATE and NLASTSERIESNO are nullable, so a series with no date or no last number
        /// keeps null rather than DateTime.MinValue or 0. Code reading them should check HasValue
        /// before using Value, which throws InvalidOperationException when the value is null.
        /// </summary>
        private DateTime? _DSERIESDATE; public DateTime? DSERIESDATE { get { return _DSERIESDATE; } set { SetValue(ref _DSERIESDATE, value, nameof(DSERIESDATE)); } }
        private long? _NLASTSERIESNO; public long? NLASTSERIESNO { get { return _NLASTSERIESNO; } set { SetValue(ref _NLASTSERIESNO, value, nameof(NLASTSERIESNO)); } }
        private string _CBRANCHNAME; public string CBRANCHNAME { get { return _CBRANCHNAME; } set { SetValue(ref _CBRANCHNAME, value, nameof(CBRANCHNAME)); } }
        private long _NCORRELATE; public long NCORRELATE { get { return _NCORRELATE; } set { SetValue(ref _NCORRELATE, value, nameof(NCORRELATE)); } }
        private string _CACCOUNTNAME; public string CACCOUNTNAME { get { return _CACCOUNTNAME; } set { SetValue(ref _CACCOUNTNAME, value, nameof(CACCOUNTNAME)); } }
    }
}
