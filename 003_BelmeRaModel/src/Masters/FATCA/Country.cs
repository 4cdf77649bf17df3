/*
 * One entry of the country drop-down of the FATCA screen: code and name.
 */
namespace BelmeRa.Model.Masters.FATCA
{
    public class Country : ModelBase<Country>
    {
        private string _CCOUNTRYCODE; public string CCOUNTRYCODE { get { return _CCOUNTRYCODE; } set { SetValue(ref _CCOUNTRYCODE, value, nameof(CCOUNTRYCODE)); } }
        private string _CCOUNTRYNAME; public string CCOUNTRYNAME { get { return _CCOUNTRYNAME; } set { SetValue(ref _CCOUNTRYNAME, value, nameof(CCOUNTRYNAME)); } }
    }
}
