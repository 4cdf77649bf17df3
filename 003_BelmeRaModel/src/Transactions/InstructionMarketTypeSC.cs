/*
 * A market type offered on the instruction screen: file type, exchange, description and code.
 */

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// The file type is an int that defaults to 0, and the other three members are strings. Nothing
    /// here stops two rows from sharing the same CMARKETCODE.
    /// </summary>
    public class InstructionMarketTypeSC : ModelBase<InstructionMarketTypeSC>
    {
        private string _CEXCHANGECODE; public string CEXCHANGECODE { get { return _CEXCHANGECODE; } set { SetValue(ref _CEXCHANGECODE, value, nameof(CEXCHANGECODE)); } }
        private string _CMARKETCODE; public string CMARKETCODE { get { return _CMARKETCODE; } set { SetValue(ref _CMARKETCODE, value, nameof(CMARKETCODE)); } }
        private string _CMARKETTYPEDESC; public string CMARKETTYPEDESC { get { return _CMARKETTYPEDESC; } set { SetValue(ref _CMARKETTYPEDESC, value, nameof(CMARKETTYPEDESC)); } }
        private int _NFILETYPE; public int NFILETYPE { get { return _NFILETYPE; } set { SetValue(ref _NFILETYPE, value, nameof(NFILETYPE)); } }
    }
}
