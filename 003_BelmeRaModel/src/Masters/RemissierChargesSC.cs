/*
 * One remissier fees scheme: code, description, sharing percent or amount on net, and whether the
 * sharing is broken up by fee.
 */
namespace BelmeRa.Model.Masters
{
    /// <summary>
    /// Carries the same sharing fields as RemiClosingParam, but with setters that go through
    /// SetValue and with NDPID and CRUPEESPERCENT added; RemiClosingParam instead has plain
    /// auto-properties plus a file name and directory.
    /// </summary>
    public class RemissierChargesSC : ModelBase<RemissierChargesSC>
    {
        private string _CREMIFEESCODE; public string CREMIFEESCODE { get { return _CREMIFEESCODE; } set { SetValue(ref _CREMIFEESCODE, value, nameof(CREMIFEESCODE)); } }
        private string _CREMIFEESDESCRIPTION; public string CREMIFEESDESCRIPTION { get { return _CREMIFEESDESCRIPTION; } set { SetValue(ref _CREMIFEESDESCRIPTION, value, nameof(CREMIFEESDESCRIPTION)); } }
        /// <summary>
        /// Doubles, so a percentage such as 12.5 is exact but 0.1 is not, and totals built from
        /// these may drift in the last digits.
        /// </summary>
        private double _NSHARINGPERCENT; public double NSHARINGPERCENT { get { return _NSHARINGPERCENT; } set { SetValue(ref _NSHARINGPERCENT, value, nameof(NSHARINGPERCENT)); } }
        private double _NSHARINGONNET; public double NSHARINGONNET { get { return _NSHARINGONNET; } set { SetValue(ref _NSHARINGONNET, value, nameof(NSHARINGONNET)); } }
        /// <summary>
        /// A string rather than a bool, so any text including null is accepted.
        /// </summary>
        private string _CINDIVIDUALBREAKUP; public string CINDIVIDUALBREAKUP { get { return _CINDIVIDUALBREAKUP; } set { SetValue(ref _CINDIVIDUALBREAKUP, value, nameof(CINDIVIDUALBREAKUP)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// A long, so values above int.MaxValue fit; it reads 0 until set.
        /// </summary>
        private long _NDPID; public long NDPID { get { return _NDPID; } set { SetValue(ref _NDPID, value, nameof(NDPID)); } }
        /// <summary>
        /// CRP is held as a string with no check on its value.
        /// </summary>
        private string _CRP; public string CRP { get { return _CRP; } set { SetValue(ref _CRP, value, nameof(CRP)); } }
        private string _CRUPEESPERCENT; public string CRUPEESPERCENT { get { return _CRUPEESPERCENT; } set { SetValue(ref _CRUPEESPERCENT, value, nameof(CRUPEESPERCENT)); } }
    }
}
