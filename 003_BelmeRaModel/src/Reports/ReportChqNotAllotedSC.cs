/*
 * One slip book not yet issued to a client.
 */

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Slip numbers appear both as strings and as longs, each in its own field, so a row where only
    /// one form was set shows null or 0 for the other.
    /// </summary>
    public class ReportChqNotAllotedSC : ModelBase<ReportChqNotAllotedSC>
    {
        private string _CENDSLIPNO; public string CENDSLIPNO { get { return _CENDSLIPNO; } set { SetValue(ref _CENDSLIPNO, value, nameof(CENDSLIPNO)); } }
        /// <summary>
        /// CPOATAG is a plain string; the class accepts any value, null included.
        /// </summary>
        private string _CPOATAG; public string CPOATAG { get { return _CPOATAG; } set { SetValue(ref _CPOATAG, value, nameof(CPOATAG)); } }
        private string _CSLIPNO; public string CSLIPNO { get { return _CSLIPNO; } set { SetValue(ref _CSLIPNO, value, nameof(CSLIPNO)); } }
        private string _CSTARTSLIPNO; public string CSTARTSLIPNO { get { return _CSTARTSLIPNO; } set { SetValue(ref _CSTARTSLIPNO, value, nameof(CSTARTSLIPNO)); } }
        /// <summary>
        /// A long here, matching ReportChqSlipDetNotAllotSC but not the int book numbers of
        /// ReportChqInwardDetSC.
        /// </summary>
        private long _NBOOKNUMBER; public long NBOOKNUMBER { get { return _NBOOKNUMBER; } set { SetValue(ref _NBOOKNUMBER, value, nameof(NBOOKNUMBER)); } }
        private long _NENDSLIPNO; public long NENDSLIPNO { get { return _NENDSLIPNO; } set { SetValue(ref _NENDSLIPNO, value, nameof(NENDSLIPNO)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// NSLIPTOT is a long stored as given; nothing here derives it from NSTARTSLIPNO and
        /// NENDSLIPNO.
        /// </summary>
        private long _NSLIPTOT; public long NSLIPTOT { get { return _NSLIPTOT; } set { SetValue(ref _NSLIPTOT, value, nameof(NSLIPTOT)); } }
        private long _NSTARTSLIPNO; public long NSTARTSLIPNO { get { return _NSTARTSLIPNO; } set { SetValue(ref _NSTARTSLIPNO, value, nameof(NSTARTSLIPNO)); } }
    }
}
