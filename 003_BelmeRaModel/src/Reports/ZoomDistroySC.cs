/*
 * One destroyed slip book, in the slip book zoom.
 */

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Carries one destroyed slip-book row. Its property names and types are the same as those of
    /// ZoomPOAOutwardSC: slip number, book number, the cheque range as text and as long, and a
    /// count. Every setter goes through SetValue of ModelBase&lt;ZoomDistroySC&gt; with a nameof
    /// name.
    /// </summary>
    public class ZoomDistroySC : ModelBase<ZoomDistroySC>
    {
        /// <summary>
        /// The text end number is independent of NENDCHEQNO, and the same holds for the two start
        /// fields.
        /// </summary>
        private string _CENDCHEQNO; public string CENDCHEQNO { get { return _CENDCHEQNO; } set { SetValue(ref _CENDCHEQNO, value, nameof(CENDCHEQNO)); } }
        private string _CSLIPNO; public string CSLIPNO { get { return _CSLIPNO; } set { SetValue(ref _CSLIPNO, value, nameof(CSLIPNO)); } }
        private string _CSTARTCHEQUENO; public string CSTARTCHEQUENO { get { return _CSTARTCHEQUENO; } set { SetValue(ref _CSTARTCHEQUENO, value, nameof(CSTARTCHEQUENO)); } }
        private long _NBOOKNUMBER; public long NBOOKNUMBER { get { return _NBOOKNUMBER; } set { SetValue(ref _NBOOKNUMBER, value, nameof(NBOOKNUMBER)); } }
        private long _NENDCHEQNO; public long NENDCHEQNO { get { return _NENDCHEQNO; } set { SetValue(ref _NENDCHEQNO, value, nameof(NENDCHEQNO)); } }
        private long _NSTARTCHEQUENO; public long NSTARTCHEQUENO { get { return _NSTARTCHEQUENO; } set { SetValue(ref _NSTARTCHEQUENO, value, nameof(NSTARTCHEQUENO)); } }
        /// <summary>
        /// Assigned directly and never checked against the range.
        /// </summary>
        private int _NTOTALCHEQUES; public int NTOTALCHEQUES { get { return _NTOTALCHEQUES; } set { SetValue(ref _NTOTALCHEQUES, value, nameof(NTOTALCHEQUES)); } }
    }
}
