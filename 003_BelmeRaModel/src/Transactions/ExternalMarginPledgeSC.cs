/*
 * An external margin pledge request as its help list shows it: serial and sequence numbers, firm,
 * pledgor, status, maker, entry method, internal slip number, pledge date and sub-transaction.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Each setter passes through the base class's SetValue using its nameof name, and values are
    /// stored as given with no validation.
    /// </summary>
    public class ExternalMarginPledgeSC : ModelBase<ExternalMarginPledgeSC>
    {
        private string _CINTERNALSLIPNO; public string CINTERNALSLIPNO { get { return _CINTERNALSLIPNO; } set { SetValue(ref _CINTERNALSLIPNO, value, nameof(CINTERNALSLIPNO)); } }
        private string _CMAKER; public string CMAKER { get { return _CMAKER; } set { SetValue(ref _CMAKER, value, nameof(CMAKER)); } }
        private string _CPLEDGORBOID; public string CPLEDGORBOID { get { return _CPLEDGORBOID; } set { SetValue(ref _CPLEDGORBOID, value, nameof(CPLEDGORBOID)); } }
        private string _CSTATUSFLAG; public string CSTATUSFLAG { get { return _CSTATUSFLAG; } set { SetValue(ref _CSTATUSFLAG, value, nameof(CSTATUSFLAG)); } }
        /// <summary>
        /// DDATEOFPLEDGE is nullable, so a request with no pledge date holds null rather than
        /// DateTime.MinValue.
        /// </summary>
        private DateTime? _DDATEOFPLEDGE; public DateTime? DDATEOFPLEDGE { get { return _DDATEOFPLEDGE; } set { SetValue(ref _DDATEOFPLEDGE, value, nameof(DDATEOFPLEDGE)); } }
        /// <summary>
        /// NENTRYMETHOD is a plain int, so an unset request carries 0.
        /// </summary>
        private int _NENTRYMETHOD; public int NENTRYMETHOD { get { return _NENTRYMETHOD; } set { SetValue(ref _NENTRYMETHOD, value, nameof(NENTRYMETHOD)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// The sequence and serial numbers are longs, as on the re-pledge request, so they copy
        /// across without a cast. The firm number is an int here but a long there, and the
        /// sub-transaction here is named NSUBTRAN, not NSUBTRANSACTION.
        /// </summary>
        private long _NPLEDGESEQUENCENO; public long NPLEDGESEQUENCENO { get { return _NPLEDGESEQUENCENO; } set { SetValue(ref _NPLEDGESEQUENCENO, value, nameof(NPLEDGESEQUENCENO)); } }
        private long _NSERIALNO; public long NSERIALNO { get { return _NSERIALNO; } set { SetValue(ref _NSERIALNO, value, nameof(NSERIALNO)); } }
        private int _NSUBTRAN; public int NSUBTRAN { get { return _NSUBTRAN; } set { SetValue(ref _NSUBTRAN, value, nameof(NSUBTRAN)); } }
    }
}
