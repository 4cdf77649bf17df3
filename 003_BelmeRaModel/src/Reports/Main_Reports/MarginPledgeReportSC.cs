/*
 * One margin pledge of the pledge report: ISIN, pledgor and pledgee, UCC, dates, sequence and the pledged, re-pledged, unpledged and confiscated totals.
 */
using System;

namespace BelmeRa.Model.Reports.Main_Reports
{
    /// <summary>
    /// The class holds properties only; each setter passes its backing field, the value and its
    /// nameof name to SetValue from ModelBase&lt;MarginPledgeReportSC&gt;.
    /// </summary>
    public class MarginPledgeReportSC : ModelBase<MarginPledgeReportSC>
    {
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        private string _CPLEDGEDESC; public string CPLEDGEDESC { get { return _CPLEDGEDESC; } set { SetValue(ref _CPLEDGEDESC, value, nameof(CPLEDGEDESC)); } }
        private string _CPLEDGEEBOID; public string CPLEDGEEBOID { get { return _CPLEDGEEBOID; } set { SetValue(ref _CPLEDGEEBOID, value, nameof(CPLEDGEEBOID)); } }
        private string _CPLEDGORBOID; public string CPLEDGORBOID { get { return _CPLEDGORBOID; } set { SetValue(ref _CPLEDGORBOID, value, nameof(CPLEDGORBOID)); } }
        private string _CUCC; public string CUCC { get { return _CUCC; } set { SetValue(ref _CUCC, value, nameof(CUCC)); } }
        /// <summary>
        /// Both dates are non-nullable DateTime, so a pledge with no expiry set reads
        /// DateTime.MinValue rather than null. Code that tests for a missing expiry must compare
        /// against that value.
        /// </summary>
        private DateTime _DINWARDDATE; public DateTime DINWARDDATE { get { return _DINWARDDATE; } set { SetValue(ref _DINWARDDATE, value, nameof(DINWARDDATE)); } }
        private DateTime _DPLEDGEEXPDATE; public DateTime DPLEDGEEXPDATE { get { return _DPLEDGEEXPDATE; } set { SetValue(ref _DPLEDGEEXPDATE, value, nameof(DPLEDGEEXPDATE)); } }
        /// <summary>
        /// As a long, this holds sequence numbers past int.MaxValue (2,147,483,647). Unset, it
        /// reads 0, which cannot be told apart from a real sequence number of 0.
        /// </summary>
        private long _NPLEDGESEQUENCENO; public long NPLEDGESEQUENCENO { get { return _NPLEDGESEQUENCENO; } set { SetValue(ref _NPLEDGESEQUENCENO, value, nameof(NPLEDGESEQUENCENO)); } }
        /// <summary>
        /// The totals are double? and kept as given; none is derived from another here, so NTOTBAL
        /// is not recomputed when NTOTPLEDGE or NTOTUNPLEDGE change. Sums over them need ?? 0,
        /// since 100 + null evaluates to null.
        /// </summary>
        private double? _NTOTBAL; public double? NTOTBAL { get { return _NTOTBAL; } set { SetValue(ref _NTOTBAL, value, nameof(NTOTBAL)); } }
        private double? _NTOTREPLEDGE; public double? NTOTREPLEDGE { get { return _NTOTREPLEDGE; } set { SetValue(ref _NTOTREPLEDGE, value, nameof(NTOTREPLEDGE)); } }
        private double? _NTOTCONFISCATE; public double? NTOTCONFISCATE { get { return _NTOTCONFISCATE; } set { SetValue(ref _NTOTCONFISCATE, value, nameof(NTOTCONFISCATE)); } }
        private double? _NTOTPLEDGE; public double? NTOTPLEDGE { get { return _NTOTPLEDGE; } set { SetValue(ref _NTOTPLEDGE, value, nameof(NTOTPLEDGE)); } }
        private double? _NTOTUNPLEDGE; public double? NTOTUNPLEDGE { get { return _NTOTUNPLEDGE; } set { SetValue(ref _NTOTUNPLEDGE, value, nameof(NTOTUNPLEDGE)); } }
        /// <summary>
        /// The MR totals are separate properties beside NTOTCONFISCATE and NTOTUNPLEDGE, and
        /// setting one leaves the other untouched.
        /// </summary>
        private double? _NTOTMRCONFISCATE; public double? NTOTMRCONFISCATE { get { return _NTOTMRCONFISCATE; } set { SetValue(ref _NTOTMRCONFISCATE, value, nameof(NTOTMRCONFISCATE)); } }
        private double? _NTOTMRUNPLEDGE; public double? NTOTMRUNPLEDGE { get { return _NTOTMRUNPLEDGE; } set { SetValue(ref _NTOTMRUNPLEDGE, value, nameof(NTOTMRUNPLEDGE)); } }
    }
}
