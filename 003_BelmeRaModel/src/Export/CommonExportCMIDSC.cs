/*
 * An exchange and clearing member (CM id) the common file upload can export for.
 */
namespace BelmeRa.Model.Export
{
    /// <summary>
    /// Holds one exchange and CM id pairing. It has the same exchange short code, exchange id and
    /// file type members as CommonExportSettlementSC, with the CM id in place of the settlement
    /// type.
    /// </summary>
    public class CommonExportCMIDSC : ModelBase<CommonExportCMIDSC>
    {
        private string _CEXCHSHORTCODE; public string CEXCHSHORTCODE { get { return _CEXCHSHORTCODE; } set { SetValue(ref _CEXCHSHORTCODE, value, nameof(CEXCHSHORTCODE)); } }
        private string _CCMID; public string CCMID { get { return _CCMID; } set { SetValue(ref _CCMID, value, nameof(CCMID)); } }
        private string _CEXCHANGEID; public string CEXCHANGEID { get { return _CEXCHANGEID; } set { SetValue(ref _CEXCHANGEID, value, nameof(CEXCHANGEID)); } }
        /// <summary>
        /// A long that is 0 until set, so a row never filled cannot be told apart from file type 0.
        /// </summary>
        private long _NFILETYPE; public long NFILETYPE { get { return _NFILETYPE; } set { SetValue(ref _NFILETYPE, value, nameof(NFILETYPE)); } }
    }
}
