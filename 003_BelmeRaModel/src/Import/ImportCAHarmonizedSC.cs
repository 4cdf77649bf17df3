/*
 * One corporate action line of an imported harmonized CA file, with its import status and remarks.
 */
namespace BelmeRa.Model.Import
{
    /// <summary>
    /// Carries one harmonized corporate action line. The sequence and counter number are ints that
    /// read 0 when unset, and every code, type and status is kept as a string with no check in this
    /// class.
    /// </summary>
    public class ImportCAHarmonizedSC : ImportBaseSC
    {
        private int _NCASEQUENCE; public int NCASEQUENCE { get { return _NCASEQUENCE; } set { SetValue(ref _NCASEQUENCE, value, nameof(NCASEQUENCE)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        /// <summary>
        /// A second ISIN beside CISINCODE. Both are plain strings, so nothing here ties the credit
        /// ISIN to the source ISIN.
        /// </summary>
        private string _CCREDITISIN; public string CCREDITISIN { get { return _CCREDITISIN; } set { SetValue(ref _CCREDITISIN, value, nameof(CCREDITISIN)); } }
        private int _NCACOUNTERNUMBER; public int NCACOUNTERNUMBER { get { return _NCACOUNTERNUMBER; } set { SetValue(ref _NCACOUNTERNUMBER, value, nameof(NCACOUNTERNUMBER)); } }
        private string _CCASUBTYPE; public string CCASUBTYPE { get { return _CCASUBTYPE; } set { SetValue(ref _CCASUBTYPE, value, nameof(CCASUBTYPE)); } }
        /// <summary>
        /// Three status strings sit side by side: this one, CCASTATUS and the inherited
        /// CRECORDSTATUS. Each is set on its own and none is derived from another.
        /// </summary>
        private string _CCAFILESTATUS; public string CCAFILESTATUS { get { return _CCAFILESTATUS; } set { SetValue(ref _CCAFILESTATUS, value, nameof(CCAFILESTATUS)); } }
        private string _CDRCR; public string CDRCR { get { return _CDRCR; } set { SetValue(ref _CDRCR, value, nameof(CDRCR)); } }
        private string _CMARKETYPE; public string CMARKETYPE { get { return _CMARKETYPE; } set { SetValue(ref _CMARKETYPE, value, nameof(CMARKETYPE)); } }
        private string _CSETTLEMENTID; public string CSETTLEMENTID { get { return _CSETTLEMENTID; } set { SetValue(ref _CSETTLEMENTID, value, nameof(CSETTLEMENTID)); } }
        private string _CCASTATUS; public string CCASTATUS { get { return _CCASTATUS; } set { SetValue(ref _CCASTATUS, value, nameof(CCASTATUS)); } }
    }
}
