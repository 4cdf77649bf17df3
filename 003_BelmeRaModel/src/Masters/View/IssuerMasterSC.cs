/*
 * One issuer of securities: id, names, address and contacts.
 */
namespace BelmeRa.Model.Masters.View
{
    /// <summary>
    /// Holds one issuer of securities: its numeric id and name, the issuer's own address and
    /// contact block, and a second block of CP-prefixed fields for the contact person with
    /// designation, address, phones, fax and remarks. Every property is a backing field set through
    /// ModelBase's SetValue, with the property name supplied by nameof so a rename carries through.
    /// The class checks no field and copies nothing between the two blocks, so the contact person's
    /// address is not filled from the issuer's address. Apart from NISSUERID, every value is a
    /// string kept exactly as loaded, including empty or partly filled addresses.
    /// </summary>
    public class IssuerMasterSC : ModelBase<IssuerMasterSC>
    {
        /// <summary>
        /// NISSUERID is a long, while ClosingRatesISINDtlsSC holds the issuer id as a double.
        /// Joining them needs a conversion, which is exact for whole numbers up to 2^53.
        /// </summary>
        private long _NISSUERID; public long NISSUERID { get { return _NISSUERID; } set { SetValue(ref _NISSUERID, value, nameof(NISSUERID)); } }
        private string _CISSUERNAME; public string CISSUERNAME { get { return _CISSUERNAME; } set { SetValue(ref _CISSUERNAME, value, nameof(CISSUERNAME)); } }
        private string _CISSUERADDRESS1; public string CISSUERADDRESS1 { get { return _CISSUERADDRESS1; } set { SetValue(ref _CISSUERADDRESS1, value, nameof(CISSUERADDRESS1)); } }
        private string _CISSUERADDRESS2; public string CISSUERADDRESS2 { get { return _CISSUERADDRESS2; } set { SetValue(ref _CISSUERADDRESS2, value, nameof(CISSUERADDRESS2)); } }
        private string _CISSUERADDRESS3; public string CISSUERADDRESS3 { get { return _CISSUERADDRESS3; } set { SetValue(ref _CISSUERADDRESS3, value, nameof(CISSUERADDRESS3)); } }
        private string _CISSUERCITY; public string CISSUERCITY { get { return _CISSUERCITY; } set { SetValue(ref _CISSUERCITY, value, nameof(CISSUERCITY)); } }
        private string _CISSUERSTATE; public string CISSUERSTATE { get { return _CISSUERSTATE; } set { SetValue(ref _CISSUERSTATE, value, nameof(CISSUERSTATE)); } }
        private string _CISSUERCOUNTRY; public string CISSUERCOUNTRY { get { return _CISSUERCOUNTRY; } set { SetValue(ref _CISSUERCOUNTRY, value, nameof(CISSUERCOUNTRY)); } }
        /// <summary>
        /// CISSUERZIP and CISSUERCPZIP are strings, so leading zeros are kept. For example,
        /// "012345" would become 12345 if stored as a number.
        /// </summary>
        private string _CISSUERZIP; public string CISSUERZIP { get { return _CISSUERZIP; } set { SetValue(ref _CISSUERZIP, value, nameof(CISSUERZIP)); } }
        private string _CISSUERPHONE1; public string CISSUERPHONE1 { get { return _CISSUERPHONE1; } set { SetValue(ref _CISSUERPHONE1, value, nameof(CISSUERPHONE1)); } }
        private string _CISSUERPHONE2; public string CISSUERPHONE2 { get { return _CISSUERPHONE2; } set { SetValue(ref _CISSUERPHONE2, value, nameof(CISSUERPHONE2)); } }
        private string _CISSUERFAX; public string CISSUERFAX { get { return _CISSUERFAX; } set { SetValue(ref _CISSUERFAX, value, nameof(CISSUERFAX)); } }
        private string _CISSUEREMAIL; public string CISSUEREMAIL { get { return _CISSUEREMAIL; } set { SetValue(ref _CISSUEREMAIL, value, nameof(CISSUEREMAIL)); } }
        /// <summary>
        /// CISSUERCONTACTPERSON holds the name for the CP-prefixed block that follows. That block
        /// repeats the issuer's address and phone layout but has no email field, and it adds a
        /// designation and remarks.
        /// </summary>
        private string _CISSUERCONTACTPERSON; public string CISSUERCONTACTPERSON { get { return _CISSUERCONTACTPERSON; } set { SetValue(ref _CISSUERCONTACTPERSON, value, nameof(CISSUERCONTACTPERSON)); } }
        private string _CISSUERCPDESIGNATION; public string CISSUERCPDESIGNATION { get { return _CISSUERCPDESIGNATION; } set { SetValue(ref _CISSUERCPDESIGNATION, value, nameof(CISSUERCPDESIGNATION)); } }
        private string _CISSUERCPADDRESS1; public string CISSUERCPADDRESS1 { get { return _CISSUERCPADDRESS1; } set { SetValue(ref _CISSUERCPADDRESS1, value, nameof(CISSUERCPADDRESS1)); } }
        private string _CISSUERCPADDRESS2; public string CISSUERCPADDRESS2 { get { return _CISSUERCPADDRESS2; } set { SetValue(ref _CISSUERCPADDRESS2, value, nameof(CISSUERCPADDRESS2)); } }
        private string _CISSUERCPADDRESS3; public string CISSUERCPADDRESS3 { get { return _CISSUERCPADDRESS3; } set { SetValue(ref _CISSUERCPADDRESS3, value, nameof(CISSUERCPADDRESS3)); } }
        private string _CISSUERCPCITY; public string CISSUERCPCITY { get { return _CISSUERCPCITY; } set { SetValue(ref _CISSUERCPCITY, value, nameof(CISSUERCPCITY)); } }
        private string _CISSUERCPSTATE; public string CISSUERCPSTATE { get { return _CISSUERCPSTATE; } set { SetValue(ref _CISSUERCPSTATE, value, nameof(CISSUERCPSTATE)); } }
        private string _CISSUERCPCOUNTRY; public string CISSUERCPCOUNTRY { get { return _CISSUERCPCOUNTRY; } set { SetValue(ref _CISSUERCPCOUNTRY, value, nameof(CISSUERCPCOUNTRY)); } }
        private string _CISSUERCPZIP; public string CISSUERCPZIP { get { return _CISSUERCPZIP; } set { SetValue(ref _CISSUERCPZIP, value, nameof(CISSUERCPZIP)); } }
        private string _CISSUERCPPHONE1; public string CISSUERCPPHONE1 { get { return _CISSUERCPPHONE1; } set { SetValue(ref _CISSUERCPPHONE1, value, nameof(CISSUERCPPHONE1)); } }
        private string _CISSUERCPPHONE2; public string CISSUERCPPHONE2 { get { return _CISSUERCPPHONE2; } set { SetValue(ref _CISSUERCPPHONE2, value, nameof(CISSUERCPPHONE2)); } }
        private string _CISSUERCPFAX; public string CISSUERCPFAX { get { return _CISSUERCPFAX; } set { SetValue(ref _CISSUERCPFAX, value, nameof(CISSUERCPFAX)); } }
        /// <summary>
        /// CISSUERCPREMARKS is free text with no length limit set here.
        /// </summary>
        private string _CISSUERCPREMARKS; public string CISSUERCPREMARKS { get { return _CISSUERCPREMARKS; } set { SetValue(ref _CISSUERCPREMARKS, value, nameof(CISSUERCPREMARKS)); } }
    }
}
