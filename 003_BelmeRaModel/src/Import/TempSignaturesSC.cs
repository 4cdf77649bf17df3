/*
 * One signature of an imported signature file: BO, reference, signature number and file name, import status
 * and remarks.
 */
namespace BelmeRa.Model.Import
{
    /// <summary>
    /// A signature row on ImportBaseSC. Every write goes through SetValue with the name given by
    /// nameof.
    /// </summary>
    public class TempSignaturesSC : ImportBaseSC
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CDPINTERNALREFERENCENO; public string CDPINTERNALREFERENCENO { get { return _CDPINTERNALREFERENCENO; } set { SetValue(ref _CDPINTERNALREFERENCENO, value, nameof(CDPINTERNALREFERENCENO)); } }
        /// <summary>
        /// The signature number is an int and reads 0 when unset.
        /// </summary>
        private int _NSIGNATURENUMBER; public int NSIGNATURENUMBER { get { return _NSIGNATURENUMBER; } set { SetValue(ref _NSIGNATURENUMBER, value, nameof(NSIGNATURENUMBER)); } }
        /// <summary>
        /// Only the file name is stored as text. This class does not open or check any file.
        /// </summary>
        private string _CSIGNATUREFILENAME; public string CSIGNATUREFILENAME { get { return _CSIGNATUREFILENAME; } set { SetValue(ref _CSIGNATUREFILENAME, value, nameof(CSIGNATUREFILENAME)); } }
    }
}
