/*
 * One registrar and transfer agent: id, name, status, address and contacts.
 */
namespace BelmeRa.Model.Masters
{
    /// <summary>
    /// RTA record with seventeen properties, every setter handing its field, the new value and the
    /// property name to ModelBase's SetValue.
    /// </summary>
    public class RTAMasterSC : ModelBase<RTAMasterSC>
    {
        /// <summary>
        /// An int that reads 0 when unset, so 0 cannot be told apart from a missing id.
        /// </summary>
        private int _NRTAID; public int NRTAID { get { return _NRTAID; } set { SetValue(ref _NRTAID, value, nameof(NRTAID)); } }
        private string _CRTANAME; public string CRTANAME { get { return _CRTANAME; } set { SetValue(ref _CRTANAME, value, nameof(CRTANAME)); } }
        private string _CRTASTATUS; public string CRTASTATUS { get { return _CRTASTATUS; } set { SetValue(ref _CRTASTATUS, value, nameof(CRTASTATUS)); } }
        /// <summary>
        /// Three address lines with city, state, country and PIN kept apart; no check is made on
        /// any of them.
        /// </summary>
        private string _CLINE1; public string CLINE1 { get { return _CLINE1; } set { SetValue(ref _CLINE1, value, nameof(CLINE1)); } }
        private string _CLINE2; public string CLINE2 { get { return _CLINE2; } set { SetValue(ref _CLINE2, value, nameof(CLINE2)); } }
        private string _CLINE3; public string CLINE3 { get { return _CLINE3; } set { SetValue(ref _CLINE3, value, nameof(CLINE3)); } }
        private string _CCITY; public string CCITY { get { return _CCITY; } set { SetValue(ref _CCITY, value, nameof(CCITY)); } }
        private string _CSTATE; public string CSTATE { get { return _CSTATE; } set { SetValue(ref _CSTATE, value, nameof(CSTATE)); } }
        private string _CCOUNTRY; public string CCOUNTRY { get { return _CCOUNTRY; } set { SetValue(ref _CCOUNTRY, value, nameof(CCOUNTRY)); } }
        private string _CPIN; public string CPIN { get { return _CPIN; } set { SetValue(ref _CPIN, value, nameof(CPIN)); } }
        /// <summary>
        /// Two telephone fields and a fax, all strings, so formatting such as spaces, dashes or a
        /// leading plus survives unchanged.
        /// </summary>
        private string _CTEL1; public string CTEL1 { get { return _CTEL1; } set { SetValue(ref _CTEL1, value, nameof(CTEL1)); } }
        private string _CTEL2; public string CTEL2 { get { return _CTEL2; } set { SetValue(ref _CTEL2, value, nameof(CTEL2)); } }
        private string _CFAX; public string CFAX { get { return _CFAX; } set { SetValue(ref _CFAX, value, nameof(CFAX)); } }
        private string _CEMAIL; public string CEMAIL { get { return _CEMAIL; } set { SetValue(ref _CEMAIL, value, nameof(CEMAIL)); } }
        /// <summary>
        /// Bank id is a string, not a number, so its value is not parsed or validated here.
        /// </summary>
        private string _CBANKID; public string CBANKID { get { return _CBANKID; } set { SetValue(ref _CBANKID, value, nameof(CBANKID)); } }
        private string _CREGISTRATION; public string CREGISTRATION { get { return _CREGISTRATION; } set { SetValue(ref _CREGISTRATION, value, nameof(CREGISTRATION)); } }
        /// <summary>
        /// A string rather than a DateTime, so no date parsing or validation happens here, its
        /// format depends on whoever sets it, and sorting these values orders them by text, not by
        /// date.
        /// </summary>
        private string _CDATE; public string CDATE { get { return _CDATE; } set { SetValue(ref _CDATE, value, nameof(CDATE)); } }
    }
}
