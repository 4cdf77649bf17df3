/*
 * The third back-office section of an account: the foreign and permanent addresses and
 * their contact details.
 */

namespace BelmeRa.Model.Masters.Client
{
    /// <summary>
    /// Holds twenty-one string properties for a third back-office section: two address blocks (the
    /// CFOREIGN… group and the CPCLIENT… group), plus remarks, an identifier, an operation mode and
    /// a revert status. Each property stores its value in its own underscore field through SetValue
    /// of ModelBase&lt;BackOfficeThirdSC&gt;, passing its nameof name. No property reads another,
    /// so this class never copies the two address blocks into each other or keeps them in step.
    /// </summary>
    public class BackOfficeThirdSC : ModelBase<BackOfficeThirdSC>
    {
        /// <summary>
        /// Each block has three free address lines. The setter adds no length limit or trimming,
        /// and the class does not split or join the lines.
        /// </summary>
        private string _CFOREIGNADDRESS1; public string CFOREIGNADDRESS1 { get { return _CFOREIGNADDRESS1; } set { SetValue(ref _CFOREIGNADDRESS1, value, nameof(CFOREIGNADDRESS1)); } }
        private string _CFOREIGNADDRESS2; public string CFOREIGNADDRESS2 { get { return _CFOREIGNADDRESS2; } set { SetValue(ref _CFOREIGNADDRESS2, value, nameof(CFOREIGNADDRESS2)); } }
        private string _CFOREIGNADDRESS3; public string CFOREIGNADDRESS3 { get { return _CFOREIGNADDRESS3; } set { SetValue(ref _CFOREIGNADDRESS3, value, nameof(CFOREIGNADDRESS3)); } }
        private string _CFOREIGNCITY; public string CFOREIGNCITY { get { return _CFOREIGNCITY; } set { SetValue(ref _CFOREIGNCITY, value, nameof(CFOREIGNCITY)); } }
        private string _CFOREIGNCOUNTRY; public string CFOREIGNCOUNTRY { get { return _CFOREIGNCOUNTRY; } set { SetValue(ref _CFOREIGNCOUNTRY, value, nameof(CFOREIGNCOUNTRY)); } }
        /// <summary>
        /// Phone and fax numbers are strings, so a leading plus or zero is kept; as an int, "0123"
        /// would lose its zero.
        /// </summary>
        private string _CFOREIGNFAX; public string CFOREIGNFAX { get { return _CFOREIGNFAX; } set { SetValue(ref _CFOREIGNFAX, value, nameof(CFOREIGNFAX)); } }
        private string _CFOREIGNPHONE; public string CFOREIGNPHONE { get { return _CFOREIGNPHONE; } set { SetValue(ref _CFOREIGNPHONE, value, nameof(CFOREIGNPHONE)); } }
        private string _CFOREIGNSTATE; public string CFOREIGNSTATE { get { return _CFOREIGNSTATE; } set { SetValue(ref _CFOREIGNSTATE, value, nameof(CFOREIGNSTATE)); } }
        /// <summary>
        /// CFOREIGNZIP and CPCLIENTPINCODE are both strings, so values with letters or leading
        /// zeros fit in either.
        /// </summary>
        private string _CFOREIGNZIP; public string CFOREIGNZIP { get { return _CFOREIGNZIP; } set { SetValue(ref _CFOREIGNZIP, value, nameof(CFOREIGNZIP)); } }
        private string _CGENREMARKS; public string CGENREMARKS { get { return _CGENREMARKS; } set { SetValue(ref _CGENREMARKS, value, nameof(CGENREMARKS)); } }
        /// <summary>
        /// CLEGALENTITYIDENTIFIER is a plain string, and the setter does no format or length check
        /// before SetValue.
        /// </summary>
        private string _CLEGALENTITYIDENTIFIER; public string CLEGALENTITYIDENTIFIER { get { return _CLEGALENTITYIDENTIFIER; } set { SetValue(ref _CLEGALENTITYIDENTIFIER, value, nameof(CLEGALENTITYIDENTIFIER)); } }
        /// <summary>
        /// This property has the same name as COPERATIONMODE on BackOfficeSecondSC but is stored
        /// separately, so setting one does not update the other.
        /// </summary>
        private string _COPERATIONMODE; public string COPERATIONMODE { get { return _COPERATIONMODE; } set { SetValue(ref _COPERATIONMODE, value, nameof(COPERATIONMODE)); } }
        /// <summary>
        /// The CPCLIENT… block matches the CFOREIGN… block field by field except for phone: the
        /// foreign block has CFOREIGNPHONE, and this block has no phone property.
        /// </summary>
        private string _CPCLIENTADDRESS1; public string CPCLIENTADDRESS1 { get { return _CPCLIENTADDRESS1; } set { SetValue(ref _CPCLIENTADDRESS1, value, nameof(CPCLIENTADDRESS1)); } }
        private string _CPCLIENTADDRESS2; public string CPCLIENTADDRESS2 { get { return _CPCLIENTADDRESS2; } set { SetValue(ref _CPCLIENTADDRESS2, value, nameof(CPCLIENTADDRESS2)); } }
        private string _CPCLIENTADDRESS3; public string CPCLIENTADDRESS3 { get { return _CPCLIENTADDRESS3; } set { SetValue(ref _CPCLIENTADDRESS3, value, nameof(CPCLIENTADDRESS3)); } }
        private string _CPCLIENTCITY; public string CPCLIENTCITY { get { return _CPCLIENTCITY; } set { SetValue(ref _CPCLIENTCITY, value, nameof(CPCLIENTCITY)); } }
        private string _CPCLIENTCOUNTRY; public string CPCLIENTCOUNTRY { get { return _CPCLIENTCOUNTRY; } set { SetValue(ref _CPCLIENTCOUNTRY, value, nameof(CPCLIENTCOUNTRY)); } }
        private string _CPCLIENTFAXNO; public string CPCLIENTFAXNO { get { return _CPCLIENTFAXNO; } set { SetValue(ref _CPCLIENTFAXNO, value, nameof(CPCLIENTFAXNO)); } }
        private string _CPCLIENTPINCODE; public string CPCLIENTPINCODE { get { return _CPCLIENTPINCODE; } set { SetValue(ref _CPCLIENTPINCODE, value, nameof(CPCLIENTPINCODE)); } }
        private string _CPCLIENTSTATE; public string CPCLIENTSTATE { get { return _CPCLIENTSTATE; } set { SetValue(ref _CPCLIENTSTATE, value, nameof(CPCLIENTSTATE)); } }
        /// <summary>
        /// CPerAddressDetailsRevertStatus keeps its mixed-case name through nameof, so the name
        /// SetValue receives differs in case from its upper-case neighbours.
        /// </summary>
        private string _CPerAddressDetailsRevertStatus; public string CPerAddressDetailsRevertStatus { get { return _CPerAddressDetailsRevertStatus; } set { SetValue(ref _CPerAddressDetailsRevertStatus, value, nameof(CPerAddressDetailsRevertStatus)); } }
    }
}
