/*
 * One DP bank of the bank information view: id, MICR and branch code, address and contact person.
 */
namespace BelmeRa.Model.Masters.View
{
    /// <summary>
    /// Holds one bank of the bank information view: its numeric id, MICR code, CIFSC, name, a
    /// three-line address with city, state, country and PIN, phone, fax and email, and one contact
    /// person's name and designation. Each property is a backing field set through ModelBase's
    /// SetValue with the property name from nameof. Nothing is validated or derived, so every value
    /// reaches a screen exactly as loaded.
    /// </summary>
    public class BankViewMasterSC : ModelBase<BankViewMasterSC>
    {
        /// <summary>
        /// NBANKID is an int, while DPInformationMasterSC keeps its bank link in the string
        /// CBANKID. Matching the two needs a conversion, for example int.Parse("42") == 42.
        /// </summary>
        private int _NBANKID; public int NBANKID { get { return _NBANKID; } set { SetValue(ref _NBANKID, value, nameof(NBANKID)); } }
        private string _CMICRCODE; public string CMICRCODE { get { return _CMICRCODE; } set { SetValue(ref _CMICRCODE, value, nameof(CMICRCODE)); } }
        private string _CIFSC; public string CIFSC { get { return _CIFSC; } set { SetValue(ref _CIFSC, value, nameof(CIFSC)); } }
        private string _CBANKNAME; public string CBANKNAME { get { return _CBANKNAME; } set { SetValue(ref _CBANKNAME, value, nameof(CBANKNAME)); } }
        private string _CLINE1; public string CLINE1 { get { return _CLINE1; } set { SetValue(ref _CLINE1, value, nameof(CLINE1)); } }
        private string _CLINE2; public string CLINE2 { get { return _CLINE2; } set { SetValue(ref _CLINE2, value, nameof(CLINE2)); } }
        private string _CLINE3; public string CLINE3 { get { return _CLINE3; } set { SetValue(ref _CLINE3, value, nameof(CLINE3)); } }
        private string _CCITY; public string CCITY { get { return _CCITY; } set { SetValue(ref _CCITY, value, nameof(CCITY)); } }
        private string _CSTATE; public string CSTATE { get { return _CSTATE; } set { SetValue(ref _CSTATE, value, nameof(CSTATE)); } }
        private string _CCOUNTRY; public string CCOUNTRY { get { return _CCOUNTRY; } set { SetValue(ref _CCOUNTRY, value, nameof(CCOUNTRY)); } }
        /// <summary>
        /// The PIN, phone and fax values are strings, so leading zeros and characters such as '+'
        /// or '-' survive unchanged.
        /// </summary>
        private string _CPIN; public string CPIN { get { return _CPIN; } set { SetValue(ref _CPIN, value, nameof(CPIN)); } }
        private string _CTEL1; public string CTEL1 { get { return _CTEL1; } set { SetValue(ref _CTEL1, value, nameof(CTEL1)); } }
        private string _CTEL2; public string CTEL2 { get { return _CTEL2; } set { SetValue(ref _CTEL2, value, nameof(CTEL2)); } }
        private string _CFAX; public string CFAX { get { return _CFAX; } set { SetValue(ref _CFAX, value, nameof(CFAX)); } }
        private string _CEMAIL; public string CEMAIL { get { return _CEMAIL; } set { SetValue(ref _CEMAIL, value, nameof(CEMAIL)); } }
        /// <summary>
        /// CNAME and CDESIGNATION describe the contact person, not the bank. The bank's own name is
        /// CBANKNAME.
        /// </summary>
        private string _CNAME; public string CNAME { get { return _CNAME; } set { SetValue(ref _CNAME, value, nameof(CNAME)); } }
        private string _CDESIGNATION; public string CDESIGNATION { get { return _CDESIGNATION; } set { SetValue(ref _CDESIGNATION, value, nameof(CDESIGNATION)); } }
    }
}
