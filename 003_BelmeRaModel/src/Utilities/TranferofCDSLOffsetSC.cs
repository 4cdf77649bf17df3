/*
 * The depository-side offset account of a firm. Every value goes through SetValue.
 */
namespace BelmeRa.Model.Utilities
{
    /// <summary>
    /// Both string codes start as null and NFIRMNUMBER starts at 0 until set; nothing here checks
    /// that the firm number is positive.
    /// </summary>
    public class TranferofCDSLOffsetSC : ModelBase<TranferofCDSLOffsetSC>
    {
        private string _CDSLCACCCODE; public string CDSLCACCCODE { get { return _CDSLCACCCODE; } set { SetValue(ref _CDSLCACCCODE, value, nameof(CDSLCACCCODE)); } }
        private string _CDSLCACCNAME; public string CDSLCACCNAME { get { return _CDSLCACCNAME; } set { SetValue(ref _CDSLCACCNAME, value, nameof(CDSLCACCNAME)); } }
        /// <summary>
        /// NFIRMNUMBER is an int here, while TransferofLDOffsetSC keeps LDFIRMNUMBER as a string.
        /// </summary>
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
    }
}
