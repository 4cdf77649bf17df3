/*
 * One courier of the courier master: code, name, address, contact person and designation, phones,
 * fax and e-mail. Every value goes through SetValue.
 */

namespace BelmeRa.Model.Masters
{
    /// <summary>
    /// All fifteen members are strings, and no setter trims or checks length or format before
    /// SetValue. So a code such as "010" stays distinct from "10", and an empty string stays
    /// distinct from null.
    /// </summary>
    public class CourierMasterSC : ModelBase<CourierMasterSC>
    {
        /// <summary>
        /// The courier code is text, so comparing or sorting codes follows string order, where "9"
        /// sorts after "10".
        /// </summary>
        private string _CCOURIERCODE; public string CCOURIERCODE { get { return _CCOURIERCODE; } set { SetValue(ref _CCOURIERCODE, value, nameof(CCOURIERCODE)); } }
        private string _CCOURIERNAME; public string CCOURIERNAME { get { return _CCOURIERNAME; } set { SetValue(ref _CCOURIERNAME, value, nameof(CCOURIERNAME)); } }
        /// <summary>
        /// The address is split across three line members plus city, state, country and CPIN. No
        /// member combines them, so code printing a full address must join them itself and skip
        /// nulls.
        /// </summary>
        private string _CCOURIERADDRESS1; public string CCOURIERADDRESS1 { get { return _CCOURIERADDRESS1; } set { SetValue(ref _CCOURIERADDRESS1, value, nameof(CCOURIERADDRESS1)); } }
        private string _CCOURIERADDRESS2; public string CCOURIERADDRESS2 { get { return _CCOURIERADDRESS2; } set { SetValue(ref _CCOURIERADDRESS2, value, nameof(CCOURIERADDRESS2)); } }
        private string _CCOURIERADDRESS3; public string CCOURIERADDRESS3 { get { return _CCOURIERADDRESS3; } set { SetValue(ref _CCOURIERADDRESS3, value, nameof(CCOURIERADDRESS3)); } }
        private string _CCOURIERCITY; public string CCOURIERCITY { get { return _CCOURIERCITY; } set { SetValue(ref _CCOURIERCITY, value, nameof(CCOURIERCITY)); } }
        private string _CCOURIERSTATE; public string CCOURIERSTATE { get { return _CCOURIERSTATE; } set { SetValue(ref _CCOURIERSTATE, value, nameof(CCOURIERSTATE)); } }
        private string _CCOURIERCOUNTRY; public string CCOURIERCOUNTRY { get { return _CCOURIERCOUNTRY; } set { SetValue(ref _CCOURIERCOUNTRY, value, nameof(CCOURIERCOUNTRY)); } }
        private string _CPIN; public string CPIN { get { return _CPIN; } set { SetValue(ref _CPIN, value, nameof(CPIN)); } }
        /// <summary>
        /// Each courier holds one contact and one designation, so a second contact person would
        /// need new members.
        /// </summary>
        private string _CCONTACT; public string CCONTACT { get { return _CCONTACT; } set { SetValue(ref _CCONTACT, value, nameof(CCONTACT)); } }
        private string _CDESIGNATION; public string CDESIGNATION { get { return _CDESIGNATION; } set { SetValue(ref _CDESIGNATION, value, nameof(CDESIGNATION)); } }
        /// <summary>
        /// There are two fixed phone slots and one fax member, all text, so the numbers keep
        /// leading zeros, spaces or a plus sign as entered.
        /// </summary>
        private string _CPHONE1; public string CPHONE1 { get { return _CPHONE1; } set { SetValue(ref _CPHONE1, value, nameof(CPHONE1)); } }
        private string _CPHONE2; public string CPHONE2 { get { return _CPHONE2; } set { SetValue(ref _CPHONE2, value, nameof(CPHONE2)); } }
        private string _CFAX; public string CFAX { get { return _CFAX; } set { SetValue(ref _CFAX, value, nameof(CFAX)); } }
        /// <summary>
        /// The e-mail is stored as given; no setter checks its format.
        /// </summary>
        private string _CEMAIL; public string CEMAIL { get { return _CEMAIL; } set { SetValue(ref _CEMAIL, value, nameof(CEMAIL)); } }
    }
}
