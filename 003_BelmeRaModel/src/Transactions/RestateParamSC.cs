/*
 * The restat request: firm, RRF number and action.
 */
namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Three properties written through SetValue. ICRRFNo and ICUACT are strings, so the request
    /// carries them as text.
    /// </summary>
    public class RestateParamSC : ModelBase<RestateParamSC>
    {
        private string _ICRRFNo; public string ICRRFNo { get { return _ICRRFNo; } set { SetValue(ref _ICRRFNo, value, nameof(ICRRFNo)); } }
        private string _ICUACT; public string ICUACT { get { return _ICUACT; } set { SetValue(ref _ICUACT, value, nameof(ICUACT)); } }
        /// <summary>
        /// NFirmNumber is an int and reads 0 when unset.
        /// </summary>
        private int _NFirmNumber; public int NFirmNumber { get { return _NFirmNumber; } set { SetValue(ref _NFirmNumber, value, nameof(NFirmNumber)); } }
    }
}
