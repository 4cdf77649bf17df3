/*
 * One postal code of the pincode master: district, state, status and sequence number.
 */
namespace BelmeRa.Model.Masters
{
    /// <summary>
    /// Pincode row whose setters route through ModelBase's SetValue with each property's own name.
    /// </summary>
    public class PincodeMasterSC : ModelBase<PincodeMasterSC>
    {
        /// <summary>
        /// A string, so a code with a leading zero keeps it: "012345" stays six characters, where
        /// an int would give 12345.
        /// </summary>
        private string _CPINCODE; public string CPINCODE { get { return _CPINCODE; } set { SetValue(ref _CPINCODE, value, nameof(CPINCODE)); } }
        private string _CDISTRICTCODE; public string CDISTRICTCODE { get { return _CDISTRICTCODE; } set { SetValue(ref _CDISTRICTCODE, value, nameof(CDISTRICTCODE)); } }
        private string _CDISTRICTNAME; public string CDISTRICTNAME { get { return _CDISTRICTNAME; } set { SetValue(ref _CDISTRICTNAME, value, nameof(CDISTRICTNAME)); } }
        private string _CSTATENAME; public string CSTATENAME { get { return _CSTATENAME; } set { SetValue(ref _CSTATENAME, value, nameof(CSTATENAME)); } }
        private string _CSTATUS; public string CSTATUS { get { return _CSTATUS; } set { SetValue(ref _CSTATUS, value, nameof(CSTATUS)); } }
        /// <summary>
        /// Plain int, so a row never given a sequence number reads 0.
        /// </summary>
        private int _NDCSEQNO; public int NDCSEQNO { get { return _NDCSEQNO; } set { SetValue(ref _NDCSEQNO, value, nameof(NDCSEQNO)); } }
    }
}
