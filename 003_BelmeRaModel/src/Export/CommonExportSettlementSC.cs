/*
 * An exchange and settlement type the common file upload can export for.
 */
namespace BelmeRa.Model.Export
{
    /// <summary>
    /// Holds one exchange and settlement type pairing. It shares the exchange short code, exchange
    /// id and file type members with CommonExportCMIDSC and differs only in the settlement type.
    /// </summary>
    public class CommonExportSettlementSC : ModelBase<CommonExportSettlementSC>
    {
        private string _CEXCHSHORTCODE; public string CEXCHSHORTCODE { get { return _CEXCHSHORTCODE; } set { SetValue(ref _CEXCHSHORTCODE, value, nameof(CEXCHSHORTCODE)); } }
        private string _CSETTLEMENTTYPE; public string CSETTLEMENTTYPE { get { return _CSETTLEMENTTYPE; } set { SetValue(ref _CSETTLEMENTTYPE, value, nameof(CSETTLEMENTTYPE)); } }
        private string _CEXCHANGEID; public string CEXCHANGEID { get { return _CEXCHANGEID; } set { SetValue(ref _CEXCHANGEID, value, nameof(CEXCHANGEID)); } }
        /// <summary>
        /// A long that is 0 until set, like NFILETYPE on CommonExportCMIDSC, so an unfilled row
        /// reads as file type 0.
        /// </summary>
        private long _NFILETYPE; public long NFILETYPE { get { return _NFILETYPE; } set { SetValue(ref _NFILETYPE, value, nameof(NFILETYPE)); } }
    }
}
