/*
 * One basic services demat account fee scheme: firm, fees code and description, the
 * calculation and apply-to-all flags and the import file name.
 */

namespace BelmeRa.Model.Masters
{
    /// <summary>
    /// Every flag here is held as a string, not a bool. Each setter goes through the base SetValue
    /// with the property name taken from nameof.
    /// </summary>
    public class BSDAChargesSC : ModelBase<BSDAChargesSC>
    {
        /// <summary>
        /// The calculation and apply-to-all flags take whatever string is assigned; this class does
        /// not limit their values.
        /// </summary>
        private string _CAMCCAL; public string CAMCCAL { get { return _CAMCCAL; } set { SetValue(ref _CAMCCAL, value, nameof(CAMCCAL)); } }
        private string _CAPPLYTOALL; public string CAPPLYTOALL { get { return _CAPPLYTOALL; } set { SetValue(ref _CAPPLYTOALL, value, nameof(CAPPLYTOALL)); } }
        private string _CFEESCODE; public string CFEESCODE { get { return _CFEESCODE; } set { SetValue(ref _CFEESCODE, value, nameof(CFEESCODE)); } }
        private string _CFEESDESC; public string CFEESDESC { get { return _CFEESDESC; } set { SetValue(ref _CFEESDESC, value, nameof(CFEESDESC)); } }
        private string _CFILENAME; public string CFILENAME { get { return _CFILENAME; } set { SetValue(ref _CFILENAME, value, nameof(CFILENAME)); } }
        private string _CUSERACT; public string CUSERACT { get { return _CUSERACT; } set { SetValue(ref _CUSERACT, value, nameof(CUSERACT)); } }
        /// <summary>
        /// The firm number is an int here. BulkModFeesCodeSC holds the same concept as a short.
        /// </summary>
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
    }
}
