/*
 * One slip of an instruction slip book received inward: book, slip number, file type and status.
 */
namespace BelmeRa.Model.Masters
{
    /// <summary>
    /// Each slip range is held twice, as the longs NSTARTSLIPNO and NENDSLIPNO and as the strings
    /// CSTARTSLIPNO and CENDSLIPNO; setting one form leaves the other untouched.
    /// </summary>
    public class InwardControlDetSC : ModelBase<InwardControlDetSC>
    {
        /// <summary>
        /// NTOTALSLIPS is an int while the slip numbers are long, so the count fits only up to
        /// 2,147,483,647 even when slip numbers run higher.
        /// </summary>
        private int _NTOTALSLIPS; public int NTOTALSLIPS { get { return _NTOTALSLIPS; } set { SetValue(ref _NTOTALSLIPS, value, nameof(NTOTALSLIPS)); } }
        /// <summary>
        /// CALLOTED and CDESTROY are string flags, null until set, rather than bools.
        /// </summary>
        private string _CALLOTED; public string CALLOTED { get { return _CALLOTED; } set { SetValue(ref _CALLOTED, value, nameof(CALLOTED)); } }
        private string _CDESTROY; public string CDESTROY { get { return _CDESTROY; } set { SetValue(ref _CDESTROY, value, nameof(CDESTROY)); } }
        private long _NBOOKNUMBER; public long NBOOKNUMBER { get { return _NBOOKNUMBER; } set { SetValue(ref _NBOOKNUMBER, value, nameof(NBOOKNUMBER)); } }
        private long _NENDSLIPNO; public long NENDSLIPNO { get { return _NENDSLIPNO; } set { SetValue(ref _NENDSLIPNO, value, nameof(NENDSLIPNO)); } }
        private long _NSTARTSLIPNO; public long NSTARTSLIPNO { get { return _NSTARTSLIPNO; } set { SetValue(ref _NSTARTSLIPNO, value, nameof(NSTARTSLIPNO)); } }
        private int _NFILETYPE; public int NFILETYPE { get { return _NFILETYPE; } set { SetValue(ref _NFILETYPE, value, nameof(NFILETYPE)); } }
        private string _CSTARTSLIPNO; public string CSTARTSLIPNO { get { return _CSTARTSLIPNO; } set { SetValue(ref _CSTARTSLIPNO, value, nameof(CSTARTSLIPNO)); } }
        private string _CENDSLIPNO; public string CENDSLIPNO { get { return _CENDSLIPNO; } set { SetValue(ref _CENDSLIPNO, value, nameof(CENDSLIPNO)); } }
    }
}
