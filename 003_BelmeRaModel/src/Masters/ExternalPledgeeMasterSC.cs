/*
 * One external pledgee: account, name, address and e-mail.
 */

namespace BelmeRa.Model.Masters
{
    /// <summary>
    /// All ten properties are strings, so each is null until set. None is parsed or checked here,
    /// not even the e-mail address or the PIN code.
    /// </summary>
    public class ExternalPledgeeMasterSC : ModelBase<ExternalPledgeeMasterSC>
    {
        /// <summary>
        /// Three separate address lines sit beside city, state, country and PIN code. A caller that
        /// joins them into one address must handle null lines itself, because nothing here trims or
        /// merges them.
        /// </summary>
        private string _CADDRESSLINE1; public string CADDRESSLINE1 { get { return _CADDRESSLINE1; } set { SetValue(ref _CADDRESSLINE1, value, nameof(CADDRESSLINE1)); } }
        private string _CADDRESSLINE2; public string CADDRESSLINE2 { get { return _CADDRESSLINE2; } set { SetValue(ref _CADDRESSLINE2, value, nameof(CADDRESSLINE2)); } }
        private string _CADDRESSLINE3; public string CADDRESSLINE3 { get { return _CADDRESSLINE3; } set { SetValue(ref _CADDRESSLINE3, value, nameof(CADDRESSLINE3)); } }
        private string _CCITY; public string CCITY { get { return _CCITY; } set { SetValue(ref _CCITY, value, nameof(CCITY)); } }
        private string _CCOUNTRY; public string CCOUNTRY { get { return _CCOUNTRY; } set { SetValue(ref _CCOUNTRY, value, nameof(CCOUNTRY)); } }
        private string _CEMAILADDRESS; public string CEMAILADDRESS { get { return _CEMAILADDRESS; } set { SetValue(ref _CEMAILADDRESS, value, nameof(CEMAILADDRESS)); } }
        private string _CPINCODE; public string CPINCODE { get { return _CPINCODE; } set { SetValue(ref _CPINCODE, value, nameof(CPINCODE)); } }
        /// <summary>
        /// CPLEDGEEBOID is kept as a string rather than a number, so any leading zeros in the
        /// account id are preserved.
        /// </summary>
        private string _CPLEDGEEBOID; public string CPLEDGEEBOID { get { return _CPLEDGEEBOID; } set { SetValue(ref _CPLEDGEEBOID, value, nameof(CPLEDGEEBOID)); } }
        private string _CPLEDGEENAME; public string CPLEDGEENAME { get { return _CPLEDGEENAME; } set { SetValue(ref _CPLEDGEENAME, value, nameof(CPLEDGEENAME)); } }
        private string _CSTATE; public string CSTATE { get { return _CSTATE; } set { SetValue(ref _CSTATE, value, nameof(CSTATE)); } }
    }
}
