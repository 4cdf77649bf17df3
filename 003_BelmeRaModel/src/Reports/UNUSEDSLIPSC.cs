/*
 * One unused instruction-slip book of a client: book number, slip range, issue date, slips
 * in the book and slips not yet used.
 */
using System;

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// A slip-book row in which each setter stores through SetValue with its nameof name and
    /// nothing is computed.
    /// </summary>
    public class UNUSEDSLIPSC : ModelBase<UNUSEDSLIPSC>
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        /// <summary>
        /// cslipno is text, while the start and end numbers below are longs, so the two are not
        /// compared or kept in step here.
        /// </summary>
        private string _cslipno; public string cslipno { get { return _cslipno; } set { SetValue(ref _cslipno, value, nameof(cslipno)); } }
        private DateTime _dissuedate; public DateTime dissuedate { get { return _dissuedate; } set { SetValue(ref _dissuedate, value, nameof(dissuedate)); } }
        private long _NBOOKNUMBER; public long NBOOKNUMBER { get { return _NBOOKNUMBER; } set { SetValue(ref _NBOOKNUMBER, value, nameof(NBOOKNUMBER)); } }
        private long _nendchequeno; public long nendchequeno { get { return _nendchequeno; } set { SetValue(ref _nendchequeno, value, nameof(nendchequeno)); } }
        private long _nstartchequeno; public long nstartchequeno { get { return _nstartchequeno; } set { SetValue(ref _nstartchequeno, value, nameof(nstartchequeno)); } }
        /// <summary>
        /// The counts are stored as given: nstartchequeno 101 and nendchequeno 150 do not fill
        /// ntotalcheques with 50, and ntotaluse is not checked against ntotalcheques.
        /// </summary>
        private int _ntotalcheques; public int ntotalcheques { get { return _ntotalcheques; } set { SetValue(ref _ntotalcheques, value, nameof(ntotalcheques)); } }
        private int _ntotaluse; public int ntotaluse { get { return _ntotaluse; } set { SetValue(ref _ntotaluse, value, nameof(ntotaluse)); } }
    }
}
