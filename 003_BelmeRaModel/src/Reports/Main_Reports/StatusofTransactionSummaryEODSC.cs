/*
 * One line of the end-of-day status summary: transaction description, success flag, file type and serial number.
 */
namespace BelmeRa.Model.Reports.Main_Reports
{
    /// <summary>
    /// A flat line with no list of rows; NSERIALNO is a long, the same type as
    /// StatusTranSC.NSERIALNO, so the two compare without conversion.
    /// </summary>
    public class StatusofTransactionSummaryEODSC : ModelBase<StatusofTransactionSummaryEODSC>
    {
        private string _CTRANDESC; public string CTRANDESC { get { return _CTRANDESC; } set { SetValue(ref _CTRANDESC, value, nameof(CTRANDESC)); } }
        /// <summary>
        /// Text; its flag values are not defined here.
        /// </summary>
        private string _CTRANSUCCESSFLAG; public string CTRANSUCCESSFLAG { get { return _CTRANSUCCESSFLAG; } set { SetValue(ref _CTRANSUCCESSFLAG, value, nameof(CTRANSUCCESSFLAG)); } }
        /// <summary>
        /// NDPID (long) and NFIRMNUMBER (int) both read 0 until set.
        /// </summary>
        private long _NDPID; public long NDPID { get { return _NDPID; } set { SetValue(ref _NDPID, value, nameof(NDPID)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private int _NFILETYPE; public int NFILETYPE { get { return _NFILETYPE; } set { SetValue(ref _NFILETYPE, value, nameof(NFILETYPE)); } }
        private long _NSERIALNO; public long NSERIALNO { get { return _NSERIALNO; } set { SetValue(ref _NSERIALNO, value, nameof(NSERIALNO)); } }
    }
}
