/*
 * The scanned authorised signature of a firm. Every value goes through SetValue.
 */
namespace BelmeRa.Model.AddOnUtility
{
    public class ScanAuthorisedSignatureSC : ModelBase<ScanAuthorisedSignatureSC>
    {
        /// <summary>
        /// The firm number is 0 until it is set.
        /// </summary>
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private string _CAUTHORISEDNAME; public string CAUTHORISEDNAME { get { return _CAUTHORISEDNAME; } set { SetValue(ref _CAUTHORISEDNAME, value, nameof(CAUTHORISEDNAME)); } }
        /// <summary>
        /// The setter stores the array reference and the value is null until an image is assigned.
        /// Writing into the array's elements afterwards changes the image without calling the
        /// setter, so SetValue only sees whole-array replacements.
        /// </summary>
        private byte[] _ScanImageByte; public byte[] ScanImageByte { get { return _ScanImageByte; } set { SetValue(ref _ScanImageByte, value, nameof(ScanImageByte)); } }
    }
}
