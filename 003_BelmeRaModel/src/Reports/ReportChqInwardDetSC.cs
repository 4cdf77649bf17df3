/*
 * One slip book series received (inward) on the slip book summary.
 */
using System;


namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// The book range, the slip range and the counts are all separate fields, and no member
    /// computes one from another. NOOFSLIP, for example, is not derived from NNOOFSLIPSPERBOOK
    /// times NOOFBOOKS here and holds only what was assigned to it.
    /// </summary>
    public class ReportChqInwardDetSC : ModelBase<ReportChqInwardDetSC>
    {
        /// <summary>
        /// The start and end slip numbers exist twice, as strings and as longs; setting one form
        /// leaves the other unchanged.
        /// </summary>
        private string _CENDSLIPNO; public string CENDSLIPNO { get { return _CENDSLIPNO; } set { SetValue(ref _CENDSLIPNO, value, nameof(CENDSLIPNO)); } }
        private string _COPERATOR; public string COPERATOR { get { return _COPERATOR; } set { SetValue(ref _COPERATOR, value, nameof(COPERATOR)); } }
        private string _CSLIPNO; public string CSLIPNO { get { return _CSLIPNO; } set { SetValue(ref _CSLIPNO, value, nameof(CSLIPNO)); } }
        private string _CSTARTSLIPNO; public string CSTARTSLIPNO { get { return _CSTARTSLIPNO; } set { SetValue(ref _CSTARTSLIPNO, value, nameof(CSTARTSLIPNO)); } }
        /// <summary>
        /// Non-nullable, so it reads DateTime.MinValue when never set.
        /// </summary>
        private DateTime _DINWARDDATE; public DateTime DINWARDDATE { get { return _DINWARDDATE; } set { SetValue(ref _DINWARDDATE, value, nameof(DINWARDDATE)); } }
        /// <summary>
        /// Book numbers are ints while slip numbers are longs, so slip numbers can go above
        /// 2,147,483,647 where book numbers cannot.
        /// </summary>
        private int _NENDBOOKNO; public int NENDBOOKNO { get { return _NENDBOOKNO; } set { SetValue(ref _NENDBOOKNO, value, nameof(NENDBOOKNO)); } }
        private long _NENDSLIPNO; public long NENDSLIPNO { get { return _NENDSLIPNO; } set { SetValue(ref _NENDSLIPNO, value, nameof(NENDSLIPNO)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private int _NNOOFSLIPSPERBOOK; public int NNOOFSLIPSPERBOOK { get { return _NNOOFSLIPSPERBOOK; } set { SetValue(ref _NNOOFSLIPSPERBOOK, value, nameof(NNOOFSLIPSPERBOOK)); } }
        private int _NOOFBOOKS; public int NOOFBOOKS { get { return _NOOFBOOKS; } set { SetValue(ref _NOOFBOOKS, value, nameof(NOOFBOOKS)); } }
        private int _NOOFSLIP; public int NOOFSLIP { get { return _NOOFSLIP; } set { SetValue(ref _NOOFSLIP, value, nameof(NOOFSLIP)); } }
        private int _NSTARTBOOKNO; public int NSTARTBOOKNO { get { return _NSTARTBOOKNO; } set { SetValue(ref _NSTARTBOOKNO, value, nameof(NSTARTBOOKNO)); } }
        private long _NSTARTSLIPNO; public long NSTARTSLIPNO { get { return _NSTARTSLIPNO; } set { SetValue(ref _NSTARTSLIPNO, value, nameof(NSTARTSLIPNO)); } }
    }
}
