/*
 * One inward entry of blank instruction books: book type, slip and book ranges, slips a
 * book and the inward date.
 */
using System;

namespace BelmeRa.Model.Masters
{
    /// <summary>
    /// One instance describes a whole batch: the book range NSTARTBOOKNO to NENDBOOKNO, the count
    /// NNOOFBOOK and NNOOFSLIPSPERBOOK sit side by side, and this class computes none of them from
    /// the others.
    /// </summary>
    public class InwardControlMstSC : ModelBase<InwardControlMstSC>
    {
        private string _CDISBOOKTYPE; public string CDISBOOKTYPE { get { return _CDISBOOKTYPE; } set { SetValue(ref _CDISBOOKTYPE, value, nameof(CDISBOOKTYPE)); } }
        /// <summary>
        /// Slip numbers exist both as strings (CSTARTSLIPNO, CENDSLIPNO) and as longs
        /// (NSTARTSLIPNO, NENDSLIPNO); each setter changes only its own field.
        /// </summary>
        private string _CENDSLIPNO; public string CENDSLIPNO { get { return _CENDSLIPNO; } set { SetValue(ref _CENDSLIPNO, value, nameof(CENDSLIPNO)); } }
        private string _COPERATOR; public string COPERATOR { get { return _COPERATOR; } set { SetValue(ref _COPERATOR, value, nameof(COPERATOR)); } }
        /// <summary>
        /// CSLIPBOOKTAG and CSLIPNO are plain strings with no format enforced here.
        /// </summary>
        private string _CSLIPBOOKTAG; public string CSLIPBOOKTAG { get { return _CSLIPBOOKTAG; } set { SetValue(ref _CSLIPBOOKTAG, value, nameof(CSLIPBOOKTAG)); } }
        private string _CSLIPNO; public string CSLIPNO { get { return _CSLIPNO; } set { SetValue(ref _CSLIPNO, value, nameof(CSLIPNO)); } }
        private string _CSTARTSLIPNO; public string CSTARTSLIPNO { get { return _CSTARTSLIPNO; } set { SetValue(ref _CSTARTSLIPNO, value, nameof(CSTARTSLIPNO)); } }
        /// <summary>
        /// DINWARDDATE cannot be null, so an entry never given a date carries DateTime.MinValue.
        /// </summary>
        private DateTime _DINWARDDATE; public DateTime DINWARDDATE { get { return _DINWARDDATE; } set { SetValue(ref _DINWARDDATE, value, nameof(DINWARDDATE)); } }
        private long _NENDBOOKNO; public long NENDBOOKNO { get { return _NENDBOOKNO; } set { SetValue(ref _NENDBOOKNO, value, nameof(NENDBOOKNO)); } }
        private long _NENDSLIPNO; public long NENDSLIPNO { get { return _NENDSLIPNO; } set { SetValue(ref _NENDSLIPNO, value, nameof(NENDSLIPNO)); } }
        /// <summary>
        /// NFILETYPE is an int here and in InwardControlDetSC but an int? in
        /// IssueInstructionBookSC, so copying from that class needs a null check.
        /// </summary>
        private int _NFILETYPE; public int NFILETYPE { get { return _NFILETYPE; } set { SetValue(ref _NFILETYPE, value, nameof(NFILETYPE)); } }
        /// <summary>
        /// NFIRMNUMBER and NTRANSACTIONNO are ints, the same types as the fields of those names in
        /// IssueInstructionMstSC.
        /// </summary>
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private long _NNOOFBOOK; public long NNOOFBOOK { get { return _NNOOFBOOK; } set { SetValue(ref _NNOOFBOOK, value, nameof(NNOOFBOOK)); } }
        private long _NNOOFSLIPSPERBOOK; public long NNOOFSLIPSPERBOOK { get { return _NNOOFSLIPSPERBOOK; } set { SetValue(ref _NNOOFSLIPSPERBOOK, value, nameof(NNOOFSLIPSPERBOOK)); } }
        private long _NSTARTBOOKNO; public long NSTARTBOOKNO { get { return _NSTARTBOOKNO; } set { SetValue(ref _NSTARTBOOKNO, value, nameof(NSTARTBOOKNO)); } }
        private long _NSTARTSLIPNO; public long NSTARTSLIPNO { get { return _NSTARTSLIPNO; } set { SetValue(ref _NSTARTSLIPNO, value, nameof(NSTARTSLIPNO)); } }
        private int _NTRANSACTIONNO; public int NTRANSACTIONNO { get { return _NTRANSACTIONNO; } set { SetValue(ref _NTRANSACTIONNO, value, nameof(NTRANSACTIONNO)); } }
    }
}
