/*
 * One ISIN of an imported ISIN sector file: security code and id, industry, issuer and security name, status.
 */
namespace BelmeRa.Model.Import
{
    /// <summary>
    /// One ISIN sector line in which the codes, names and industry are strings. The import outcome
    /// goes in the inherited CRECORDSTATUS and CREMARKS, and CSTATUS here is a separate value.
    /// </summary>
    public class TempISINSectorSC : ImportBaseSC
    {
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        /// <summary>
        /// Held as an int, so a code such as 00123 is stored as 123, and an unset one reads as 0.
        /// </summary>
        private int _CSECURITYCODE; public int CSECURITYCODE { get { return _CSECURITYCODE; } set { SetValue(ref _CSECURITYCODE, value, nameof(CSECURITYCODE)); } }
        private string _CINDUSTRY; public string CINDUSTRY { get { return _CINDUSTRY; } set { SetValue(ref _CINDUSTRY, value, nameof(CINDUSTRY)); } }
        /// <summary>
        /// CSECURITYID is a string, unlike CSECURITYCODE, so its text is kept as given.
        /// </summary>
        private string _CSECURITYID; public string CSECURITYID { get { return _CSECURITYID; } set { SetValue(ref _CSECURITYID, value, nameof(CSECURITYID)); } }
        private string _CISSUERNAME; public string CISSUERNAME { get { return _CISSUERNAME; } set { SetValue(ref _CISSUERNAME, value, nameof(CISSUERNAME)); } }
        private string _CSECURITYNAME; public string CSECURITYNAME { get { return _CSECURITYNAME; } set { SetValue(ref _CSECURITYNAME, value, nameof(CSECURITYNAME)); } }
        private string _CSTATUS; public string CSTATUS { get { return _CSTATUS; } set { SetValue(ref _CSTATUS, value, nameof(CSTATUS)); } }
    }
}
