/*
 * The guardian of a minor account holder: name, address and contact details.
 */

namespace BelmeRa.Model.Masters.Client
{
    /// <summary>
    /// Every property is a string, even the flags CMINOR, CMENTALLYDISABLED and CMINORUIDFLAG. The
    /// values that mean yes or no are therefore decided by the code that sets them, not by a bool
    /// type.
    /// </summary>
    public class MinorSC : ModelBase<MinorSC>
    {
        /// <summary>
        /// The guardian address is three separate lines plus city, state, country and pin code, and
        /// the class never joins or checks them.
        /// </summary>
        private string _CGUARDIANADDRESS1; public string CGUARDIANADDRESS1 { get { return _CGUARDIANADDRESS1; } set { SetValue(ref _CGUARDIANADDRESS1, value, nameof(CGUARDIANADDRESS1)); } }
        private string _CGUARDIANADDRESS2; public string CGUARDIANADDRESS2 { get { return _CGUARDIANADDRESS2; } set { SetValue(ref _CGUARDIANADDRESS2, value, nameof(CGUARDIANADDRESS2)); } }
        private string _CGUARDIANADDRESS3; public string CGUARDIANADDRESS3 { get { return _CGUARDIANADDRESS3; } set { SetValue(ref _CGUARDIANADDRESS3, value, nameof(CGUARDIANADDRESS3)); } }
        private string _CGUARDIANCITY; public string CGUARDIANCITY { get { return _CGUARDIANCITY; } set { SetValue(ref _CGUARDIANCITY, value, nameof(CGUARDIANCITY)); } }
        private string _CGUARDIANCOUNTRY; public string CGUARDIANCOUNTRY { get { return _CGUARDIANCOUNTRY; } set { SetValue(ref _CGUARDIANCOUNTRY, value, nameof(CGUARDIANCOUNTRY)); } }
        /// <summary>
        /// CGUARDIANEMAIL and CGUARDIANEMAILFORMASk are separate fields. The class does not derive
        /// one from the other, so changing one leaves the other as it was.
        /// </summary>
        private string _CGUARDIANEMAIL; public string CGUARDIANEMAIL { get { return _CGUARDIANEMAIL; } set { SetValue(ref _CGUARDIANEMAIL, value, nameof(CGUARDIANEMAIL)); } }
        /// <summary>
        /// This name ends in a lowercase k, and nameof passes that exact casing to SetValue. The
        /// same holds for CGUARDIANTELEPHONENOFORMASk and CMINORPANFORMASk.
        /// </summary>
        private string _CGUARDIANEMAILFORMASk; public string CGUARDIANEMAILFORMASk { get { return _CGUARDIANEMAILFORMASk; } set { SetValue(ref _CGUARDIANEMAILFORMASk, value, nameof(CGUARDIANEMAILFORMASk)); } }
        private string _CGUARDIANFAXNO; public string CGUARDIANFAXNO { get { return _CGUARDIANFAXNO; } set { SetValue(ref _CGUARDIANFAXNO, value, nameof(CGUARDIANFAXNO)); } }
        /// <summary>
        /// The ISD code, telephone and fax numbers are strings here, so leading zeros and symbols
        /// are kept, unlike the int contact numbers in KRANonIndHolderSC.
        /// </summary>
        private string _CGUARDIANISDCODE; public string CGUARDIANISDCODE { get { return _CGUARDIANISDCODE; } set { SetValue(ref _CGUARDIANISDCODE, value, nameof(CGUARDIANISDCODE)); } }
        private string _CGUARDIANNAME; public string CGUARDIANNAME { get { return _CGUARDIANNAME; } set { SetValue(ref _CGUARDIANNAME, value, nameof(CGUARDIANNAME)); } }
        private string _CGUARDIANPINCODE; public string CGUARDIANPINCODE { get { return _CGUARDIANPINCODE; } set { SetValue(ref _CGUARDIANPINCODE, value, nameof(CGUARDIANPINCODE)); } }
        /// <summary>
        /// CGUARDIANREASONCODE and CGUARDIANRELATIONSHIP are free strings, and no code list is
        /// checked here.
        /// </summary>
        private string _CGUARDIANREASONCODE; public string CGUARDIANREASONCODE { get { return _CGUARDIANREASONCODE; } set { SetValue(ref _CGUARDIANREASONCODE, value, nameof(CGUARDIANREASONCODE)); } }
        private string _CGUARDIANRELATIONSHIP; public string CGUARDIANRELATIONSHIP { get { return _CGUARDIANRELATIONSHIP; } set { SetValue(ref _CGUARDIANRELATIONSHIP, value, nameof(CGUARDIANRELATIONSHIP)); } }
        private string _CGUARDIANSTATE; public string CGUARDIANSTATE { get { return _CGUARDIANSTATE; } set { SetValue(ref _CGUARDIANSTATE, value, nameof(CGUARDIANSTATE)); } }
        /// <summary>
        /// CGUARDIANTELEPHONENO pairs with CGUARDIANTELEPHONENOFORMASk below in the same way as the
        /// email pair: two independent strings.
        /// </summary>
        private string _CGUARDIANTELEPHONENO; public string CGUARDIANTELEPHONENO { get { return _CGUARDIANTELEPHONENO; } set { SetValue(ref _CGUARDIANTELEPHONENO, value, nameof(CGUARDIANTELEPHONENO)); } }
        private string _CGUARDIANTELEPHONENOFORMASk; public string CGUARDIANTELEPHONENOFORMASk { get { return _CGUARDIANTELEPHONENOFORMASk; } set { SetValue(ref _CGUARDIANTELEPHONENOFORMASk, value, nameof(CGUARDIANTELEPHONENOFORMASk)); } }
        private string _CMENTALLYDISABLED; public string CMENTALLYDISABLED { get { return _CMENTALLYDISABLED; } set { SetValue(ref _CMENTALLYDISABLED, value, nameof(CMENTALLYDISABLED)); } }
        private string _CMINOR; public string CMINOR { get { return _CMINOR; } set { SetValue(ref _CMINOR, value, nameof(CMINOR)); } }
        /// <summary>
        /// CMINORPAN and CMINORPANFORMASk form a third such pair, again with no link kept between
        /// them.
        /// </summary>
        private string _CMINORPAN; public string CMINORPAN { get { return _CMINORPAN; } set { SetValue(ref _CMINORPAN, value, nameof(CMINORPAN)); } }
        private string _CMINORPANFORMASk; public string CMINORPANFORMASk { get { return _CMINORPANFORMASk; } set { SetValue(ref _CMINORPANFORMASk, value, nameof(CMINORPANFORMASk)); } }
        /// <summary>
        /// CMINORUID and CMINORUIDFLAG are independent. The class does not tie the flag to whether
        /// a UID is present.
        /// </summary>
        private string _CMINORUID; public string CMINORUID { get { return _CMINORUID; } set { SetValue(ref _CMINORUID, value, nameof(CMINORUID)); } }
        private string _CMINORUIDFLAG; public string CMINORUIDFLAG { get { return _CMINORUIDFLAG; } set { SetValue(ref _CMINORUIDFLAG, value, nameof(CMINORUIDFLAG)); } }
        /// <summary>
        /// Apart from the FORMASk fields, this is the only mixed-case name in the class, and nameof
        /// passes CMinorDetailsRevertStatus exactly as written.
        /// </summary>
        private string _CMinorDetailsRevertStatus; public string CMinorDetailsRevertStatus { get { return _CMinorDetailsRevertStatus; } set { SetValue(ref _CMinorDetailsRevertStatus, value, nameof(CMinorDetailsRevertStatus)); } }
    }
}
