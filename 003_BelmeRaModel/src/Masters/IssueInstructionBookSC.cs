/*
 * One instruction (slip) book issued: book and slip numbers, dates of issue, receipt and
 * dispatch, dispatch mode, reference and the counts of used and stopped slips.
 */
using System;

namespace BelmeRa.Model.Masters
{
    /// <summary>
    /// Setters forward each field with its nameof name to SetValue; until assigned, strings are
    /// null, plain numbers zero, nullable numbers null and the three dates DateTime.MinValue.
    /// </summary>
    public class IssueInstructionBookSC : ModelBase<IssueInstructionBookSC>
    {
        /// <summary>
        /// CDESPATCHDESC sits beside the numeric NDISPATCHCODE, and the class does not look one up
        /// from the other.
        /// </summary>
        private string _CDESPATCHDESC; public string CDESPATCHDESC { get { return _CDESPATCHDESC; } set { SetValue(ref _CDESPATCHDESC, value, nameof(CDESPATCHDESC)); } }
        private string _CDISBOOKNO; public string CDISBOOKNO { get { return _CDISBOOKNO; } set { SetValue(ref _CDISBOOKNO, value, nameof(CDISBOOKNO)); } }
        private string _CDISBOOKTYPE; public string CDISBOOKTYPE { get { return _CDISBOOKTYPE; } set { SetValue(ref _CDISBOOKTYPE, value, nameof(CDISBOOKTYPE)); } }
        /// <summary>
        /// Slip numbers appear as strings (CSTARTSLIPNUMBER, CENDSLIPNUMBER, CISSUESLIPNO, CSLIPNO)
        /// and as numbers below; each setter updates only its own field, so the text and numeric
        /// forms can differ if only one is set.
        /// </summary>
        private string _CENDSLIPNUMBER; public string CENDSLIPNUMBER { get { return _CENDSLIPNUMBER; } set { SetValue(ref _CENDSLIPNUMBER, value, nameof(CENDSLIPNUMBER)); } }
        private string _CISSUESLIPNO; public string CISSUESLIPNO { get { return _CISSUESLIPNO; } set { SetValue(ref _CISSUESLIPNO, value, nameof(CISSUESLIPNO)); } }
        private string _COPERATOR; public string COPERATOR { get { return _COPERATOR; } set { SetValue(ref _COPERATOR, value, nameof(COPERATOR)); } }
        private string _CREFERENCE; public string CREFERENCE { get { return _CREFERENCE; } set { SetValue(ref _CREFERENCE, value, nameof(CREFERENCE)); } }
        private string _CSLIPNO; public string CSLIPNO { get { return _CSLIPNO; } set { SetValue(ref _CSLIPNO, value, nameof(CSLIPNO)); } }
        private string _CSTARTSLIPNUMBER; public string CSTARTSLIPNUMBER { get { return _CSTARTSLIPNUMBER; } set { SetValue(ref _CSTARTSLIPNUMBER, value, nameof(CSTARTSLIPNUMBER)); } }
        /// <summary>
        /// CSTATUSDESC and CSTATUSFLAG hold the status as description and code, each set on its
        /// own.
        /// </summary>
        private string _CSTATUSDESC; public string CSTATUSDESC { get { return _CSTATUSDESC; } set { SetValue(ref _CSTATUSDESC, value, nameof(CSTATUSDESC)); } }
        private string _CSTATUSFLAG; public string CSTATUSFLAG { get { return _CSTATUSFLAG; } set { SetValue(ref _CSTATUSFLAG, value, nameof(CSTATUSFLAG)); } }
        /// <summary>
        /// DDATEOFRECEIPT, DDISPATCHDATE and DISSUEDON cannot be null, so a book not yet received
        /// or dispatched shows DateTime.MinValue there.
        /// </summary>
        private DateTime _DDATEOFRECEIPT; public DateTime DDATEOFRECEIPT { get { return _DDATEOFRECEIPT; } set { SetValue(ref _DDATEOFRECEIPT, value, nameof(DDATEOFRECEIPT)); } }
        private DateTime _DDISPATCHDATE; public DateTime DDISPATCHDATE { get { return _DDISPATCHDATE; } set { SetValue(ref _DDISPATCHDATE, value, nameof(DDISPATCHDATE)); } }
        private DateTime _DISSUEDON; public DateTime DISSUEDON { get { return _DISSUEDON; } set { SetValue(ref _DISSUEDON, value, nameof(DISSUEDON)); } }
        /// <summary>
        /// NBALANCE, NDESTROY, NEARLYPAYIN, NINTERDP, NOFFMARKET, NONMARKET and NSTOPPED are int?,
        /// so null (no figure) stays distinct from 0, while NUSED and NTOTALSLIPS are plain ints
        /// and read 0 when unset.
        /// </summary>
        private int? _NBALANCE; public int? NBALANCE { get { return _NBALANCE; } set { SetValue(ref _NBALANCE, value, nameof(NBALANCE)); } }
        private long _NBOOKNUMBER; public long NBOOKNUMBER { get { return _NBOOKNUMBER; } set { SetValue(ref _NBOOKNUMBER, value, nameof(NBOOKNUMBER)); } }
        /// <summary>
        /// NBOOKNUMBERFROM and NBOOKNUMBERTO bound a range of books as longs, next to the single
        /// NBOOKNUMBER.
        /// </summary>
        private long _NBOOKNUMBERFROM; public long NBOOKNUMBERFROM { get { return _NBOOKNUMBERFROM; } set { SetValue(ref _NBOOKNUMBERFROM, value, nameof(NBOOKNUMBERFROM)); } }
        private long _NBOOKNUMBERTO; public long NBOOKNUMBERTO { get { return _NBOOKNUMBERTO; } set { SetValue(ref _NBOOKNUMBERTO, value, nameof(NBOOKNUMBERTO)); } }
        private int? _NDESTROY; public int? NDESTROY { get { return _NDESTROY; } set { SetValue(ref _NDESTROY, value, nameof(NDESTROY)); } }
        private int _NDISPATCHCODE; public int NDISPATCHCODE { get { return _NDISPATCHCODE; } set { SetValue(ref _NDISPATCHCODE, value, nameof(NDISPATCHCODE)); } }
        private int? _NEARLYPAYIN; public int? NEARLYPAYIN { get { return _NEARLYPAYIN; } set { SetValue(ref _NEARLYPAYIN, value, nameof(NEARLYPAYIN)); } }
        private long _NENDSLIPNUMBER; public long NENDSLIPNUMBER { get { return _NENDSLIPNUMBER; } set { SetValue(ref _NENDSLIPNUMBER, value, nameof(NENDSLIPNUMBER)); } }
        /// <summary>
        /// NENDSLIPNUMBERTO and NSTARTSLIPNUMBERTO are doubles, unlike the long slip numbers; a
        /// double keeps whole numbers exact only up to 9,007,199,254,740,992, so a larger long
        /// copied into them loses digits.
        /// </summary>
        private double _NENDSLIPNUMBERTO; public double NENDSLIPNUMBERTO { get { return _NENDSLIPNUMBERTO; } set { SetValue(ref _NENDSLIPNUMBERTO, value, nameof(NENDSLIPNUMBERTO)); } }
        private int? _NFILETYPE; public int? NFILETYPE { get { return _NFILETYPE; } set { SetValue(ref _NFILETYPE, value, nameof(NFILETYPE)); } }
        private int? _NINTERDP; public int? NINTERDP { get { return _NINTERDP; } set { SetValue(ref _NINTERDP, value, nameof(NINTERDP)); } }
        /// <summary>
        /// NISSUESLIPNOFROM and NISSUESLIPNOTO are long?, so an issue range can be absent (null)
        /// rather than zero.
        /// </summary>
        private long? _NISSUESLIPNOFROM; public long? NISSUESLIPNOFROM { get { return _NISSUESLIPNOFROM; } set { SetValue(ref _NISSUESLIPNOFROM, value, nameof(NISSUESLIPNOFROM)); } }
        private long? _NISSUESLIPNOTO; public long? NISSUESLIPNOTO { get { return _NISSUESLIPNOTO; } set { SetValue(ref _NISSUESLIPNOTO, value, nameof(NISSUESLIPNOTO)); } }
        private int? _NOFFMARKET; public int? NOFFMARKET { get { return _NOFFMARKET; } set { SetValue(ref _NOFFMARKET, value, nameof(NOFFMARKET)); } }
        private int? _NONMARKET; public int? NONMARKET { get { return _NONMARKET; } set { SetValue(ref _NONMARKET, value, nameof(NONMARKET)); } }
        private long _NSTARTSLIPNUMBER; public long NSTARTSLIPNUMBER { get { return _NSTARTSLIPNUMBER; } set { SetValue(ref _NSTARTSLIPNUMBER, value, nameof(NSTARTSLIPNUMBER)); } }
        private double _NSTARTSLIPNUMBERTO; public double NSTARTSLIPNUMBERTO { get { return _NSTARTSLIPNUMBERTO; } set { SetValue(ref _NSTARTSLIPNUMBERTO, value, nameof(NSTARTSLIPNUMBERTO)); } }
        private int? _NSTOPPED; public int? NSTOPPED { get { return _NSTOPPED; } set { SetValue(ref _NSTOPPED, value, nameof(NSTOPPED)); } }
        private int _NTOTALSLIPS; public int NTOTALSLIPS { get { return _NTOTALSLIPS; } set { SetValue(ref _NTOTALSLIPS, value, nameof(NTOTALSLIPS)); } }
        /// <summary>
        /// NTOTALSLIPSTO is a long while NTOTALSLIPS is an int, so NTOTALSLIPS holds at most
        /// 2,147,483,647.
        /// </summary>
        private long _NTOTALSLIPSTO; public long NTOTALSLIPSTO { get { return _NTOTALSLIPSTO; } set { SetValue(ref _NTOTALSLIPSTO, value, nameof(NTOTALSLIPSTO)); } }
        private int _NUSED; public int NUSED { get { return _NUSED; } set { SetValue(ref _NUSED, value, nameof(NUSED)); } }
    }
}
