/*
 * One annual maintenance charge scheme offered for a firm's clients.
 */

namespace BelmeRa.Model.Masters.Client
{
    /// <summary>
    /// Each property keeps its value in a private field and sets it only through the inherited
    /// SetValue, passing its own name via nameof.
    /// </summary>
    public class CLIENTAMCFEESHELPSC : ModelBase<CLIENTAMCFEESHELPSC>
    {
        private string _CAMCSCHEMECODE; public string CAMCSCHEMECODE { get { return _CAMCSCHEMECODE; } set { SetValue(ref _CAMCSCHEMECODE, value, nameof(CAMCSCHEMECODE)); } }
        private string _CSORTCODE; public string CSORTCODE { get { return _CSORTCODE; } set { SetValue(ref _CSORTCODE, value, nameof(CSORTCODE)); } }
        /// <summary>
        /// NFIRMNUMBER is an int, so a firm number that was never set reads as 0.
        /// </summary>
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
    }
}
