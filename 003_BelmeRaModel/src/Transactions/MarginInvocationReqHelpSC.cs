/*
 * A margin pledge as the invocation request help list shows it: firm, sequence number, ISIN,
 * quantity, pledgor and available quantity.
 */

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Holds the shorter pledge row for the help list, with the same SetValue pattern. Its members
    /// are a subset of MarginInvocationReqDetailsSC, so a help row can seed a details row.
    /// </summary>
    public class MarginInvocationReqHelpSC : ModelBase<MarginInvocationReqHelpSC>
    {
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        private string _CPLEDGORBOID; public string CPLEDGORBOID { get { return _CPLEDGORBOID; } set { SetValue(ref _CPLEDGORBOID, value, nameof(CPLEDGORBOID)); } }
        /// <summary>
        /// NAVAILABLEQTY and NQUANTITY are doubles. NQUANTITY is upper-case here but lower-case
        /// (nquantity) on the details class, so a case-sensitive match by name would not pair the
        /// two.
        /// </summary>
        private double _NAVAILABLEQTY; public double NAVAILABLEQTY { get { return _NAVAILABLEQTY; } set { SetValue(ref _NAVAILABLEQTY, value, nameof(NAVAILABLEQTY)); } }
        /// <summary>
        /// NFIRMNUMBER is int here, narrower than the long used on the details and param classes.
        /// </summary>
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private long _NPLEDGESEQUENCENO; public long NPLEDGESEQUENCENO { get { return _NPLEDGESEQUENCENO; } set { SetValue(ref _NPLEDGESEQUENCENO, value, nameof(NPLEDGESEQUENCENO)); } }
        private double _NQUANTITY; public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
    }
}
