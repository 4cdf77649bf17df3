/*
 * One slip book issued to a POA holder.
 */
using System;


namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Holds one row for each issued book. Every setter goes through the inherited SetValue with
    /// its nameof name, and because the class has no logic of its own, it keeps whatever values the
    /// loader sets.
    /// </summary>
    public class RptPoaIssueChqBookSC : ModelBase<RptPoaIssueChqBookSC>
    {
        private string _CACCOUNTNAME; public string CACCOUNTNAME { get { return _CACCOUNTNAME; } set { SetValue(ref _CACCOUNTNAME, value, nameof(CACCOUNTNAME)); } }
        private string _CCHECKER; public string CCHECKER { get { return _CCHECKER; } set { SetValue(ref _CCHECKER, value, nameof(CCHECKER)); } }
        /// <summary>
        /// The end and start numbers are held twice: as strings in CENDCHEQUENO and CSTARTCHEQUENO,
        /// and as longs in NENDCHEQUENO and NSTARTCHEQUENO. Nothing keeps each pair in step, and a
        /// string can hold leading zeros, such as "000125", that the long 125 cannot.
        /// </summary>
        private string _CENDCHEQUENO; public string CENDCHEQUENO { get { return _CENDCHEQUENO; } set { SetValue(ref _CENDCHEQUENO, value, nameof(CENDCHEQUENO)); } }
        private string _CMASTERPOAID; public string CMASTERPOAID { get { return _CMASTERPOAID; } set { SetValue(ref _CMASTERPOAID, value, nameof(CMASTERPOAID)); } }
        private string _COPERATOR; public string COPERATOR { get { return _COPERATOR; } set { SetValue(ref _COPERATOR, value, nameof(COPERATOR)); } }
        private string _CSLIPNO; public string CSLIPNO { get { return _CSLIPNO; } set { SetValue(ref _CSLIPNO, value, nameof(CSLIPNO)); } }
        private string _CSTARTCHEQUENO; public string CSTARTCHEQUENO { get { return _CSTARTCHEQUENO; } set { SetValue(ref _CSTARTCHEQUENO, value, nameof(CSTARTCHEQUENO)); } }
        /// <summary>
        /// DISSUEDON is non-nullable and reads DateTime.MinValue when unset.
        /// </summary>
        private DateTime _DISSUEDON; public DateTime DISSUEDON { get { return _DISSUEDON; } set { SetValue(ref _DISSUEDON, value, nameof(DISSUEDON)); } }
        private long _NBOOKNUMBER; public long NBOOKNUMBER { get { return _NBOOKNUMBER; } set { SetValue(ref _NBOOKNUMBER, value, nameof(NBOOKNUMBER)); } }
        /// <summary>
        /// NEARLYPAY, NINTERDEPOSITORY, NOFFMRK, NONMRK and NUSED are independent longs. None of
        /// them is computed from the others here, so they agree with NTOTAL only if the loader
        /// supplies consistent values.
        /// </summary>
        private long _NEARLYPAY; public long NEARLYPAY { get { return _NEARLYPAY; } set { SetValue(ref _NEARLYPAY, value, nameof(NEARLYPAY)); } }
        private long _NENDCHEQUENO; public long NENDCHEQUENO { get { return _NENDCHEQUENO; } set { SetValue(ref _NENDCHEQUENO, value, nameof(NENDCHEQUENO)); } }
        private long _NINTERDEPOSITORY; public long NINTERDEPOSITORY { get { return _NINTERDEPOSITORY; } set { SetValue(ref _NINTERDEPOSITORY, value, nameof(NINTERDEPOSITORY)); } }
        private long _NOFFMRK; public long NOFFMRK { get { return _NOFFMRK; } set { SetValue(ref _NOFFMRK, value, nameof(NOFFMRK)); } }
        private long _NONMRK; public long NONMRK { get { return _NONMRK; } set { SetValue(ref _NONMRK, value, nameof(NONMRK)); } }
        private long _NSTARTCHEQUENO; public long NSTARTCHEQUENO { get { return _NSTARTCHEQUENO; } set { SetValue(ref _NSTARTCHEQUENO, value, nameof(NSTARTCHEQUENO)); } }
        private long _NTOTAL; public long NTOTAL { get { return _NTOTAL; } set { SetValue(ref _NTOTAL, value, nameof(NTOTAL)); } }
        /// <summary>
        /// NTOTALCHEQUES is stored as set and not computed from the start and end numbers, so a
        /// range of 101 to 150 does not by itself give it the value 50.
        /// </summary>
        private long _NTOTALCHEQUES; public long NTOTALCHEQUES { get { return _NTOTALCHEQUES; } set { SetValue(ref _NTOTALCHEQUES, value, nameof(NTOTALCHEQUES)); } }
        private long _NTRANSACTIONID; public long NTRANSACTIONID { get { return _NTRANSACTIONID; } set { SetValue(ref _NTRANSACTIONID, value, nameof(NTRANSACTIONID)); } }
        private long _NUSED; public long NUSED { get { return _NUSED; } set { SetValue(ref _NUSED, value, nameof(NUSED)); } }
        /// <summary>
        /// NFIRMNUMBER is an int, unlike the long fields above it, and defaults to 0.
        /// </summary>
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
    }
}
