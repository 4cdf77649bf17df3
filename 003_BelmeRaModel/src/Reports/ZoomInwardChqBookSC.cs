/*
 * One slip book received, in the slip book zoom.
 */

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Carries one received slip-book row, described in slip numbers rather than cheque numbers.
    /// The start and end are each held as text and as long, with the slip count in the int NSLIP.
    /// Setters pass their backing field, value and nameof name to SetValue of
    /// ModelBase&lt;ZoomInwardChqBookSC&gt;.
    /// </summary>
    public class ZoomInwardChqBookSC : ModelBase<ZoomInwardChqBookSC>
    {
        /// <summary>
        /// Free text, stored exactly as given, with no mapping to a bool.
        /// </summary>
        private string _CALLOTED; public string CALLOTED { get { return _CALLOTED; } set { SetValue(ref _CALLOTED, value, nameof(CALLOTED)); } }
        private string _CENDSLIPNO; public string CENDSLIPNO { get { return _CENDSLIPNO; } set { SetValue(ref _CENDSLIPNO, value, nameof(CENDSLIPNO)); } }
        private string _CSLIPNO; public string CSLIPNO { get { return _CSLIPNO; } set { SetValue(ref _CSLIPNO, value, nameof(CSLIPNO)); } }
        private string _CSTARTSLIPNO; public string CSTARTSLIPNO { get { return _CSTARTSLIPNO; } set { SetValue(ref _CSTARTSLIPNO, value, nameof(CSTARTSLIPNO)); } }
        private long _NBOOKNUMBER; public long NBOOKNUMBER { get { return _NBOOKNUMBER; } set { SetValue(ref _NBOOKNUMBER, value, nameof(NBOOKNUMBER)); } }
        private long _NENDSLIPNO; public long NENDSLIPNO { get { return _NENDSLIPNO; } set { SetValue(ref _NENDSLIPNO, value, nameof(NENDSLIPNO)); } }
        /// <summary>
        /// An int count set on its own, not computed from NSTARTSLIPNO and NENDSLIPNO.
        /// </summary>
        private int _NSLIP; public int NSLIP { get { return _NSLIP; } set { SetValue(ref _NSLIP, value, nameof(NSLIP)); } }
        private long _NSTARTSLIPNO; public long NSTARTSLIPNO { get { return _NSTARTSLIPNO; } set { SetValue(ref _NSTARTSLIPNO, value, nameof(NSTARTSLIPNO)); } }
    }
}
