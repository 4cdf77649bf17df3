/*
 * One ISIN of an imported NSDL ISIN file, with its import status and remarks.
 */
namespace BelmeRa.Model.Import
{
    public class TempNSDLISINSC : ImportBaseSC
    {
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINNAME; public string CISINNAME { get { return _CISINNAME; } set { SetValue(ref _CISINNAME, value, nameof(CISINNAME)); } }
        private string _CSTATUS; public string CSTATUS { get { return _CSTATUS; } set { SetValue(ref _CSTATUS, value, nameof(CSTATUS)); } }
    }
}
