/*
 * One country of the country lookup: code, name and ISD code.
 */

namespace BelmeRa.Model.Masters.View
{
    /// <summary>
    /// Holds one country of the country lookup: code, name and ISD code, each a string stored
    /// through ModelBase's SetValue. Keeping the ISD code as text keeps a value such as "+91" or
    /// "0044" intact.
    /// </summary>
    public class CountryMasterSC : ModelBase<CountryMasterSC>
    {
        private string _CCOUNTRYCODE; public string CCOUNTRYCODE { get { return _CCOUNTRYCODE; } set { SetValue(ref _CCOUNTRYCODE, value, nameof(CCOUNTRYCODE)); } }
        private string _CCOUNTRYNAME; public string CCOUNTRYNAME { get { return _CCOUNTRYNAME; } set { SetValue(ref _CCOUNTRYNAME, value, nameof(CCOUNTRYNAME)); } }
        private string _CISDCODE; public string CISDCODE { get { return _CISDCODE; } set { SetValue(ref _CISDCODE, value, nameof(CISDCODE)); } }
    }
}
