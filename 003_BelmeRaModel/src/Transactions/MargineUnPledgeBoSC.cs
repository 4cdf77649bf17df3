/*
 * A pledgor's margin pledge line for an unpledge request: firm, sequence number, ISIN, quantity and
 * the available and entered quantities.
 */

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Holds one pledgor line for an unpledge; each property writes through the inherited SetValue
    /// with its field by reference and its nameof name.
    /// </summary>
    public class MargineUnPledgeBoSC : ModelBase<MargineUnPledgeBoSC>
    {
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        private string _CPLEDGORBOID; public string CPLEDGORBOID { get { return _CPLEDGORBOID; } set { SetValue(ref _CPLEDGORBOID, value, nameof(CPLEDGORBOID)); } }
        /// <summary>
        /// NAVAILABLEQTY and NAVAILABLEQTYCOPY are distinct fields. A value put in the copy stays
        /// as it was when NAVAILABLEQTY is set later, and the same holds the other way round.
        /// </summary>
        private double _NAVAILABLEQTY; public double NAVAILABLEQTY { get { return _NAVAILABLEQTY; } set { SetValue(ref _NAVAILABLEQTY, value, nameof(NAVAILABLEQTY)); } }
        private double _NAVAILABLEQTYCOPY; public double NAVAILABLEQTYCOPY { get { return _NAVAILABLEQTYCOPY; } set { SetValue(ref _NAVAILABLEQTYCOPY, value, nameof(NAVAILABLEQTYCOPY)); } }
        /// <summary>
        /// NENTEREDQTY and NEXISTENTEREDQTY are also separate doubles. Nothing in the class
        /// compares either one with NAVAILABLEQTY or NQUANTITY, so any limit on the entered amount
        /// is kept elsewhere.
        /// </summary>
        private double _NENTEREDQTY; public double NENTEREDQTY { get { return _NENTEREDQTY; } set { SetValue(ref _NENTEREDQTY, value, nameof(NENTEREDQTY)); } }
        private double _NEXISTENTEREDQTY; public double NEXISTENTEREDQTY { get { return _NEXISTENTEREDQTY; } set { SetValue(ref _NEXISTENTEREDQTY, value, nameof(NEXISTENTEREDQTY)); } }
        /// <summary>
        /// NFIRMNUMBER is int and NPLEDGESEQUENCENO is long, as on MargineUnPledgeHelpSC, so the
        /// keys of a help row copy in without casts.
        /// </summary>
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private long _NPLEDGESEQUENCENO; public long NPLEDGESEQUENCENO { get { return _NPLEDGESEQUENCENO; } set { SetValue(ref _NPLEDGESEQUENCENO, value, nameof(NPLEDGESEQUENCENO)); } }
        private double _NQUANTITY; public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
    }
}
