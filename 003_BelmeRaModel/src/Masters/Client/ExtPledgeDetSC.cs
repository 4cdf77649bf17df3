/*
 * One detail line of a client's external pledge.
 */

namespace BelmeRa.Model.Masters.Client
{
    /// <summary>
    /// Shares the int NTRANSACTION with ExtPledgeMainSC and the int NPLEDGESEQUENCENO with
    /// ExtUnPledgeSC, and holds no BO id of its own, so it is tied to a pledge only through those
    /// numbers.
    /// </summary>
    public class ExtPledgeDetSC : ModelBase<ExtPledgeDetSC>
    {
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        private int _NPLEDGESEQUENCENO; public int NPLEDGESEQUENCENO { get { return _NPLEDGESEQUENCENO; } set { SetValue(ref _NPLEDGESEQUENCENO, value, nameof(NPLEDGESEQUENCENO)); } }
        /// <summary>
        /// NPLEDGEVALUE and NQUANTITY are double, so values such as 0.1 are held only approximately
        /// and sums of them can drift in the last digits.
        /// </summary>
        private double _NPLEDGEVALUE; public double NPLEDGEVALUE { get { return _NPLEDGEVALUE; } set { SetValue(ref _NPLEDGEVALUE, value, nameof(NPLEDGEVALUE)); } }
        private double _NQUANTITY; public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        private int _NTRANSACTION; public int NTRANSACTION { get { return _NTRANSACTION; } set { SetValue(ref _NTRANSACTION, value, nameof(NTRANSACTION)); } }
    }
}
