/*
 * One slip of a book not yet issued to a client.
 */

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Shares the book and slip range fields of ReportChqNotAllotedSC. In place of that class's
    /// CPOATAG, NFIRMNUMBER and long NSLIPTOT, it carries CSLIPBOOKTAG and an int NOOFSLIPS.
    /// </summary>
    public class ReportChqSlipDetNotAllotSC : ModelBase<ReportChqSlipDetNotAllotSC>
    {
        private string _CENDSLIPNO; public string CENDSLIPNO { get { return _CENDSLIPNO; } set { SetValue(ref _CENDSLIPNO, value, nameof(CENDSLIPNO)); } }
        private string _CSLIPBOOKTAG; public string CSLIPBOOKTAG { get { return _CSLIPBOOKTAG; } set { SetValue(ref _CSLIPBOOKTAG, value, nameof(CSLIPBOOKTAG)); } }
        private string _CSLIPNO; public string CSLIPNO { get { return _CSLIPNO; } set { SetValue(ref _CSLIPNO, value, nameof(CSLIPNO)); } }
        private string _CSTARTSLIPNO; public string CSTARTSLIPNO { get { return _CSTARTSLIPNO; } set { SetValue(ref _CSTARTSLIPNO, value, nameof(CSTARTSLIPNO)); } }
        private long _NBOOKNUMBER; public long NBOOKNUMBER { get { return _NBOOKNUMBER; } set { SetValue(ref _NBOOKNUMBER, value, nameof(NBOOKNUMBER)); } }
        private long _NENDSLIPNO; public long NENDSLIPNO { get { return _NENDSLIPNO; } set { SetValue(ref _NENDSLIPNO, value, nameof(NENDSLIPNO)); } }
        /// <summary>
        /// An int, while the slip numbers are longs. Assigning a long count to it needs an explicit
        /// cast, which wraps without error above 2,147,483,647 in an unchecked context.
        /// </summary>
        private int _NOOFSLIPS; public int NOOFSLIPS { get { return _NOOFSLIPS; } set { SetValue(ref _NOOFSLIPS, value, nameof(NOOFSLIPS)); } }
        private long _NSTARTSLIPNO; public long NSTARTSLIPNO { get { return _NSTARTSLIPNO; } set { SetValue(ref _NSTARTSLIPNO, value, nameof(NSTARTSLIPNO)); } }
    }
}
