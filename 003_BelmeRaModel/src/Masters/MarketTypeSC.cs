/*
 * One market type of an exchange: exchange, segment, market code and description and
 * file type.
 */

namespace BelmeRa.Model.Masters
{
    /// <summary>
    /// Market type record whose setters each pass the backing field by ref, the new value and the
    /// property's own name to ModelBase's SetValue instead of assigning directly. The exchange and
    /// the file type each appear as a string and as a number, and nothing here keeps the two forms
    /// in step.
    /// </summary>
    public class MarketTypeSC : ModelBase<MarketTypeSC>
    {
        private string _CEXCHANGECODE; public string CEXCHANGECODE { get { return _CEXCHANGECODE; } set { SetValue(ref _CEXCHANGECODE, value, nameof(CEXCHANGECODE)); } }
        private string _CFILETYPE; public string CFILETYPE { get { return _CFILETYPE; } set { SetValue(ref _CFILETYPE, value, nameof(CFILETYPE)); } }
        private string _CMARKETCODE; public string CMARKETCODE { get { return _CMARKETCODE; } set { SetValue(ref _CMARKETCODE, value, nameof(CMARKETCODE)); } }
        private string _CMARKETTYPE; public string CMARKETTYPE { get { return _CMARKETTYPE; } set { SetValue(ref _CMARKETTYPE, value, nameof(CMARKETTYPE)); } }
        private string _CMARKETTYPEDESC; public string CMARKETTYPEDESC { get { return _CMARKETTYPEDESC; } set { SetValue(ref _CMARKETTYPEDESC, value, nameof(CMARKETTYPEDESC)); } }
        private string _CSEGMENTCODE; public string CSEGMENTCODE { get { return _CSEGMENTCODE; } set { SetValue(ref _CSEGMENTCODE, value, nameof(CSEGMENTCODE)); } }
        /// <summary>
        /// Nullable, unlike the other numeric field: null means no numeric exchange code was set,
        /// where a plain int would read 0 and could not be told apart from a real code of 0.
        /// </summary>
        private int? _NEXCHANGECODE; public int? NEXCHANGECODE { get { return _NEXCHANGECODE; } set { SetValue(ref _NEXCHANGECODE, value, nameof(NEXCHANGECODE)); } }
        private int _NFILETYPE; public int NFILETYPE { get { return _NFILETYPE; } set { SetValue(ref _NFILETYPE, value, nameof(NFILETYPE)); } }
    }
}
