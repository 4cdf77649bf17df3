/*
 * An ISIN line of an instruction picked for rejection: ISIN, name, quantity and sub-transaction.
 */

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// The sub-transaction number here is named NFILESUBTRANSACTION, not NSUBTRANSACTION as in
    /// InstructionISINSC and InstructionRejectSC. Code that matches lines across these classes must
    /// map the one name onto the other.
    /// </summary>
    public class InstructionRejectISINDetailsSC : ModelBase<InstructionRejectISINDetailsSC>
    {
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        private int _NFILESUBTRANSACTION; public int NFILESUBTRANSACTION { get { return _NFILESUBTRANSACTION; } set { SetValue(ref _NFILESUBTRANSACTION, value, nameof(NFILESUBTRANSACTION)); } }
        /// <summary>
        /// The quantity is a double that defaults to 0, and no rounding is applied.
        /// </summary>
        private double _NQUANTITY; public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
    }
}
