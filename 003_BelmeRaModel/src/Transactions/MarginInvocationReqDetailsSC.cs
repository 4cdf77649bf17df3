/*
 * One margin pledge available for an invocation request: firm, sequence number, pledgor and
 * pledgee, dates, ISIN, available, existing and requested quantities, serial number.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Holds one pledge row for an invocation request, with each setter routed through SetValue
    /// using its own field and nameof name. Unset dates read as DateTime.MinValue and unset
    /// quantities as 0.
    /// </summary>
    public class MarginInvocationReqDetailsSC : ModelBase<MarginInvocationReqDetailsSC>
    {
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        private string _CPLEDGEEBOID; public string CPLEDGEEBOID { get { return _CPLEDGEEBOID; } set { SetValue(ref _CPLEDGEEBOID, value, nameof(CPLEDGEEBOID)); } }
        private string _CPLEDGORBOID; public string CPLEDGORBOID { get { return _CPLEDGORBOID; } set { SetValue(ref _CPLEDGORBOID, value, nameof(CPLEDGORBOID)); } }
        /// <summary>
        /// The pledge, expiry and setup dates are all non-nullable DateTime, so a missing date
        /// cannot be told apart from DateTime.MinValue.
        /// </summary>
        private DateTime _DDATEOFPLEDGE; public DateTime DDATEOFPLEDGE { get { return _DDATEOFPLEDGE; } set { SetValue(ref _DDATEOFPLEDGE, value, nameof(DDATEOFPLEDGE)); } }
        private DateTime _DPLEDGEEXPDATE; public DateTime DPLEDGEEXPDATE { get { return _DPLEDGEEXPDATE; } set { SetValue(ref _DPLEDGEEXPDATE, value, nameof(DPLEDGEEXPDATE)); } }
        private DateTime _DPLEDGESETUPDATE; public DateTime DPLEDGESETUPDATE { get { return _DPLEDGESETUPDATE; } set { SetValue(ref _DPLEDGESETUPDATE, value, nameof(DPLEDGESETUPDATE)); } }
        /// <summary>
        /// The quantities are doubles, so fractional amounts such as 12.5 are held as given. The
        /// available, existing and requested quantities are separate members that no setter here
        /// recomputes from one another.
        /// </summary>
        private double _NAVAILABLEQTY; public double NAVAILABLEQTY { get { return _NAVAILABLEQTY; } set { SetValue(ref _NAVAILABLEQTY, value, nameof(NAVAILABLEQTY)); } }
        /// <summary>
        /// NFIRMNUMBER is long here but int on MarginInvocationReqHelpSC. Copying from the help row
        /// into this class widens implicitly, but the reverse direction needs a cast.
        /// </summary>
        private long _NFIRMNUMBER; public long NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// NPLEDGESEQUENCENO and NSERIALNO are long, the same type as on MarginInvocationReqParam,
        /// so they copy into the request without conversion.
        /// </summary>
        private long _NPLEDGESEQUENCENO; public long NPLEDGESEQUENCENO { get { return _NPLEDGESEQUENCENO; } set { SetValue(ref _NPLEDGESEQUENCENO, value, nameof(NPLEDGESEQUENCENO)); } }
        private long _NSERIALNO; public long NSERIALNO { get { return _NSERIALNO; } set { SetValue(ref _NSERIALNO, value, nameof(NSERIALNO)); } }
        /// <summary>
        /// nexistqty and nquantity are lower-case, and nameof passes exactly "nexistqty" and
        /// "nquantity" to SetValue. Any case-sensitive lookup by name must use that casing.
        /// </summary>
        private double _nexistqty; public double nexistqty { get { return _nexistqty; } set { SetValue(ref _nexistqty, value, nameof(nexistqty)); } }
        private double _nquantity; public double nquantity { get { return _nquantity; } set { SetValue(ref _nquantity, value, nameof(nquantity)); } }
    }
}
