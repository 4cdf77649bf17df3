/*
 * One slip book of the unused slips report: client, book number, first and last slip, slip count, issue date and the unused slip numbers.
 */
using System;

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Setters go through the base class's SetValue, passing the backing field by reference and the
    /// property's nameof name.
    /// </summary>
    public class ReportUnUsedSlipDetailsSC : ModelBase<ReportUnUsedSlipDetailsSC>
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private long _NBOOKNUMBER; public long NBOOKNUMBER { get { return _NBOOKNUMBER; } set { SetValue(ref _NBOOKNUMBER, value, nameof(NBOOKNUMBER)); } }
        /// <summary>
        /// The start number, the total and the end number are three independent longs, and the
        /// class does not derive any one of them from the others. A start of 101 and an end of 150
        /// leave NTOTALCHEQUES at whatever value was set.
        /// </summary>
        private long _NSTARTCHEQUENO; public long NSTARTCHEQUENO { get { return _NSTARTCHEQUENO; } set { SetValue(ref _NSTARTCHEQUENO, value, nameof(NSTARTCHEQUENO)); } }
        private long _NTOTALCHEQUES; public long NTOTALCHEQUES { get { return _NTOTALCHEQUES; } set { SetValue(ref _NTOTALCHEQUES, value, nameof(NTOTALCHEQUES)); } }
        private DateTime _DISSUEDATE; public DateTime DISSUEDATE { get { return _DISSUEDATE; } set { SetValue(ref _DISSUEDATE, value, nameof(DISSUEDATE)); } }
        private long _NENDCHEQUENO; public long NENDCHEQUENO { get { return _NENDCHEQUENO; } set { SetValue(ref _NENDCHEQUENO, value, nameof(NENDCHEQUENO)); } }
        /// <summary>
        /// CSLIPNO is a single string, so whatever slip numbers it carries are held as one piece of
        /// text.
        /// </summary>
        private string _CSLIPNO; public string CSLIPNO { get { return _CSLIPNO; } set { SetValue(ref _CSLIPNO, value, nameof(CSLIPNO)); } }
    }
}
