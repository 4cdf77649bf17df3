/*
 * A PIN code with its district and the state names and codes that the PIN list, CDSL and the BO
 * records use.
 */
namespace BelmeRa.Model.HelpList
{
    /// <summary>
    /// Keeps the state more than once: as named in the PIN list, and as a name and code pair each
    /// for CDSL and for BO records; the class maps none of them to another, so each is filled and
    /// read on its own.
    /// </summary>
    public class PinCodeSC : ModelBase<PinCodeSC>
    {
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// Held as a string, so the PIN keeps every character as given rather than being parsed as
        /// a number.
        /// </summary>
        private string _CPINCODE; public string CPINCODE { get { return _CPINCODE; } set { SetValue(ref _CPINCODE, value, nameof(CPINCODE)); } }
        private string _CDISTRICTNAME; public string CDISTRICTNAME { get { return _CDISTRICTNAME; } set { SetValue(ref _CDISTRICTNAME, value, nameof(CDISTRICTNAME)); } }
        private string _CSTATENAMEINPIN; public string CSTATENAMEINPIN { get { return _CSTATENAMEINPIN; } set { SetValue(ref _CSTATENAMEINPIN, value, nameof(CSTATENAMEINPIN)); } }
        private string _CSTATENAMEINCDSL; public string CSTATENAMEINCDSL { get { return _CSTATENAMEINCDSL; } set { SetValue(ref _CSTATENAMEINCDSL, value, nameof(CSTATENAMEINCDSL)); } }
        private string _CSTATECODEINCDSL; public string CSTATECODEINCDSL { get { return _CSTATECODEINCDSL; } set { SetValue(ref _CSTATECODEINCDSL, value, nameof(CSTATECODEINCDSL)); } }
        private string _CSTATENAMEINBO; public string CSTATENAMEINBO { get { return _CSTATENAMEINBO; } set { SetValue(ref _CSTATENAMEINBO, value, nameof(CSTATENAMEINBO)); } }
        private string _CSTATECODEINBO; public string CSTATECODEINBO { get { return _CSTATECODEINBO; } set { SetValue(ref _CSTATECODEINBO, value, nameof(CSTATECODEINBO)); } }
        /// <summary>
        /// An int that reads 0 until set, like NFIRMNUMBER.
        /// </summary>
        private int _NDCSEQNOINPIN; public int NDCSEQNOINPIN { get { return _NDCSEQNOINPIN; } set { SetValue(ref _NDCSEQNOINPIN, value, nameof(NDCSEQNOINPIN)); } }
    }
}
