/*
 * An ISIN line of a request picked for internal rejection: ISIN, name, quantity and sub-transaction.
 */

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Each setter routes its field, value and nameof name to SetValue from ModelBase. The four
    /// members carry no logic between them.
    /// </summary>
    public class DematInternalRejectISINDetailsSC : ModelBase<DematInternalRejectISINDetailsSC>
    {
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        /// <summary>
        /// NQUANTITY is nullable, so a line without a quantity holds null rather than 0.
        /// NSUBTRANSACTION is not nullable and reads 0 when unset.
        /// </summary>
        private double? _NQUANTITY; public double? NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        private int _NSUBTRANSACTION; public int NSUBTRANSACTION { get { return _NSUBTRANSACTION; } set { SetValue(ref _NSUBTRANSACTION, value, nameof(NSUBTRANSACTION)); } }
    }
}
