/*
 * One row of the margin repledge serial-number help.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Carries one help row with the same setter pattern as the other row classes here: each
    /// property writes through the inherited SetValue, passing its field by reference and its
    /// nameof name.
    /// </summary>
    public class MarginePledgeSRNOHelpSC : ModelBase<MarginePledgeSRNOHelpSC>
    {
        private long _NSERIALNO; public long NSERIALNO { get { return _NSERIALNO; } set { SetValue(ref _NSERIALNO, value, nameof(NSERIALNO)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        private double _NQUANTITY; public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        private string _CPLEDGORBOID; public string CPLEDGORBOID { get { return _CPLEDGORBOID; } set { SetValue(ref _CPLEDGORBOID, value, nameof(CPLEDGORBOID)); } }
        private string _CPLEDGORBOIDNAME; public string CPLEDGORBOIDNAME { get { return _CPLEDGORBOIDNAME; } set { SetValue(ref _CPLEDGORBOIDNAME, value, nameof(CPLEDGORBOIDNAME)); } }
        private long _NMPSEQUENCENO; public long NMPSEQUENCENO { get { return _NMPSEQUENCENO; } set { SetValue(ref _NMPSEQUENCENO, value, nameof(NMPSEQUENCENO)); } }
        /// <summary>
        /// NFIRMNUMBER is int here, while NSERIALNO and NMPSEQUENCENO are long; assigning a long
        /// firm number to it needs an explicit cast.
        /// </summary>
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// dpledgesetupdate is lower case and non-nullable. An unset value reads as
        /// DateTime.MinValue, and the name given to SetValue keeps the lower-case spelling.
        /// </summary>
        private DateTime _dpledgesetupdate; public DateTime dpledgesetupdate { get { return _dpledgesetupdate; } set { SetValue(ref _dpledgesetupdate, value, nameof(dpledgesetupdate)); } }
    }
}
