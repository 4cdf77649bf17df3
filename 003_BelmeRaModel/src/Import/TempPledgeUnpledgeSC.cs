/*
 * One pledge or unpledge of an imported CDS pledge file: type, sequence, BO, ISIN, pledgee, quantity and status.
 */
namespace BelmeRa.Model.Import
{
    /// <summary>
    /// One pledge or unpledge line; both kinds share this shape. The kind is held only as text in
    /// CTRANTYPE, so nothing in the class changes with it.
    /// </summary>
    public class TempPledgeUnpledgeSC : ImportBaseSC
    {
        private string _CTRANTYPE; public string CTRANTYPE { get { return _CTRANTYPE; } set { SetValue(ref _CTRANTYPE, value, nameof(CTRANTYPE)); } }
        /// <summary>
        /// An int, so an unset sequence number reads as 0.
        /// </summary>
        private int _NSEQUENCENO; public int NSEQUENCENO { get { return _NSEQUENCENO; } set { SetValue(ref _NSEQUENCENO, value, nameof(NSEQUENCENO)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        /// <summary>
        /// The client name and ISIN name sit beside their codes and are set separately.
        /// </summary>
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINNAME; public string CISINNAME { get { return _CISINNAME; } set { SetValue(ref _CISINNAME, value, nameof(CISINNAME)); } }
        private string _CPLEDGEEBOID; public string CPLEDGEEBOID { get { return _CPLEDGEEBOID; } set { SetValue(ref _CPLEDGEEBOID, value, nameof(CPLEDGEEBOID)); } }
        /// <summary>
        /// A double. This class puts no sign or range rule on it, so zero or negative values are
        /// stored as given.
        /// </summary>
        private double _NQUANTITY; public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
    }
}
