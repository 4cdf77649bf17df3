/*
 * A country of the firm's country list: code, name and ISD code.
 */
namespace BelmeRa.Model.HelpList
{
    public class CountrySC : ModelBase<CountrySC>
    {
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// Country and ISD codes are strings, so they keep their characters as given, such as
        /// leading zeros or a plus sign, which an int would drop; NFIRMNUMBER alone is an int and
        /// reads 0 until set.
        /// </summary>
        private string _CCOUNTRYCODE; public string CCOUNTRYCODE { get { return _CCOUNTRYCODE; } set { SetValue(ref _CCOUNTRYCODE, value, nameof(CCOUNTRYCODE)); } }
        private string _CCOUNTRYNAME; public string CCOUNTRYNAME { get { return _CCOUNTRYNAME; } set { SetValue(ref _CCOUNTRYNAME, value, nameof(CCOUNTRYNAME)); } }
        private string _CISDCODE; public string CISDCODE { get { return _CISDCODE; } set { SetValue(ref _CISDCODE, value, nameof(CISDCODE)); } }
    }
}
