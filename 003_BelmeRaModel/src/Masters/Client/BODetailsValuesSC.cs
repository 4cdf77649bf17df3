/*
 * One caption and value of an account's details shown for verification, or the account's scanned
 * signature.
 */

namespace BelmeRa.Model.Masters.Client
{
    /// <summary>
    /// Caption and value are both strings, so numbers and dates arrive already formatted as text.
    /// The signature image is a separate byte array that is null on any row where it was not set.
    /// </summary>
    public class BODetailsValuesSC : ModelBase<BODetailsValuesSC>
    {
        private string _CCAPTION; public string CCAPTION { get { return _CCAPTION; } set { SetValue(ref _CCAPTION, value, nameof(CCAPTION)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCOLUMNVALUE; public string CCOLUMNVALUE { get { return _CCOLUMNVALUE; } set { SetValue(ref _CCOLUMNVALUE, value, nameof(CCOLUMNVALUE)); } }
        private byte[] _PSIGNATUREIMAGE; public byte[] PSIGNATUREIMAGE { get { return _PSIGNATUREIMAGE; } set { SetValue(ref _PSIGNATUREIMAGE, value, nameof(PSIGNATUREIMAGE)); } }
    }
}
