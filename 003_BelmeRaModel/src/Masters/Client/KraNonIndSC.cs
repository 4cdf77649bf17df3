/*
 * The additional KYC details of a non-individual client: related person's name, PAN, address and
 * codes.
 */

namespace BelmeRa.Model.Masters.Client
{
    /// <summary>
    /// Every property is a string ending in AI, including CPINAI and CDINUIDAI. Values therefore
    /// keep leading zeros and their exact text, unlike the int contact numbers in
    /// KRANonIndHolderSC.
    /// </summary>
    public class KraNonIndSC : ModelBase<KraNonIndSC>
    {
        /// <summary>
        /// CADDITIONALNAMEAI is stored apart from the name fields in KRANonIndHolderSC, and the two
        /// classes share no properties.
        /// </summary>
        private string _CADDITIONALNAMEAI; public string CADDITIONALNAMEAI { get { return _CADDITIONALNAMEAI; } set { SetValue(ref _CADDITIONALNAMEAI, value, nameof(CADDITIONALNAMEAI)); } }
        /// <summary>
        /// CADDITIONALPANAI is a plain string, and no PAN format check is made in this class.
        /// </summary>
        private string _CADDITIONALPANAI; public string CADDITIONALPANAI { get { return _CADDITIONALPANAI; } set { SetValue(ref _CADDITIONALPANAI, value, nameof(CADDITIONALPANAI)); } }
        /// <summary>
        /// The address is split over three lines, CADDRESS1AI to CADDRESS3AI, plus city, state,
        /// country and pin. Each is set independently, and there is no combined form here.
        /// </summary>
        private string _CADDRESS1AI; public string CADDRESS1AI { get { return _CADDRESS1AI; } set { SetValue(ref _CADDRESS1AI, value, nameof(CADDRESS1AI)); } }
        private string _CADDRESS2AI; public string CADDRESS2AI { get { return _CADDRESS2AI; } set { SetValue(ref _CADDRESS2AI, value, nameof(CADDRESS2AI)); } }
        private string _CADDRESS3AI; public string CADDRESS3AI { get { return _CADDRESS3AI; } set { SetValue(ref _CADDRESS3AI, value, nameof(CADDRESS3AI)); } }
        private string _CCITYAI; public string CCITYAI { get { return _CCITYAI; } set { SetValue(ref _CCITYAI, value, nameof(CCITYAI)); } }
        private string _CCOUNTRYAI; public string CCOUNTRYAI { get { return _CCOUNTRYAI; } set { SetValue(ref _CCOUNTRYAI, value, nameof(CCOUNTRYAI)); } }
        private string _CDINUIDAI; public string CDINUIDAI { get { return _CDINUIDAI; } set { SetValue(ref _CDINUIDAI, value, nameof(CDINUIDAI)); } }
        /// <summary>
        /// CPEPSTATUSCODEAI and CRELATIONSHIPCODEAI are codes held as text, so any string can be
        /// assigned to them.
        /// </summary>
        private string _CPEPSTATUSCODEAI; public string CPEPSTATUSCODEAI { get { return _CPEPSTATUSCODEAI; } set { SetValue(ref _CPEPSTATUSCODEAI, value, nameof(CPEPSTATUSCODEAI)); } }
        private string _CPINAI; public string CPINAI { get { return _CPINAI; } set { SetValue(ref _CPINAI, value, nameof(CPINAI)); } }
        private string _CRELATIONSHIPCODEAI; public string CRELATIONSHIPCODEAI { get { return _CRELATIONSHIPCODEAI; } set { SetValue(ref _CRELATIONSHIPCODEAI, value, nameof(CRELATIONSHIPCODEAI)); } }
        private string _CSTATEAI; public string CSTATEAI { get { return _CSTATEAI; } set { SetValue(ref _CSTATEAI, value, nameof(CSTATEAI)); } }
    }
}
