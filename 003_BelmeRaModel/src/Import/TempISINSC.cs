/*
 * One ISIN of an imported ISIN master file, with its RTA, import status and remarks.
 */
namespace BelmeRa.Model.Import
{
    /// <summary>
    /// One ISIN master line. The RTA appears twice, as name text and as the int NRTAID, and the two
    /// are set independently.
    /// </summary>
    public class TempISINSC : ImportBaseSC
    {
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINNAME; public string CISINNAME { get { return _CISINNAME; } set { SetValue(ref _CISINNAME, value, nameof(CISINNAME)); } }
        /// <summary>
        /// The ISIN status is its own string, apart from the inherited CRECORDSTATUS.
        /// </summary>
        private string _CISINSTATUS; public string CISINSTATUS { get { return _CISINSTATUS; } set { SetValue(ref _CISINSTATUS, value, nameof(CISINSTATUS)); } }
        private string _CRTANAME; public string CRTANAME { get { return _CRTANAME; } set { SetValue(ref _CRTANAME, value, nameof(CRTANAME)); } }
        /// <summary>
        /// An int, so an unset RTA id reads as 0.
        /// </summary>
        private int _NRTAID; public int NRTAID { get { return _NRTAID; } set { SetValue(ref _NRTAID, value, nameof(NRTAID)); } }
    }
}
