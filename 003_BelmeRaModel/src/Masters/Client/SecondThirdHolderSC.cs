/*
 * The second and third holders of an account: names, addresses, contacts and
 * identifiers.
 */

namespace BelmeRa.Model.Masters.Client
{
    /// <summary>
    /// Holds fifty-four string properties and no logic of its own. Every getter returns its backing
    /// field. Every setter hands the field by reference, the new value and the property's nameof
    /// name to SetValue in ModelBase&lt;SecondThirdHolderSC&gt;, so whatever that base does on
    /// assignment happens the same way for each member. Members are laid out in alphabetical order
    /// of name, which interleaves groups by prefix instead of keeping them together. The last two,
    /// in mixed case, fall outside that order.
    /// </summary>
    public class SecondThirdHolderSC : ModelBase<SecondThirdHolderSC>
    {
        /// <summary>
        /// The three address-line members stand beside separate city, state, country and PIN
        /// members, and nothing joins or splits them. A caller that builds one address block from
        /// them must handle any line being null, which is what every string member here reads until
        /// its setter runs.
        /// </summary>
        private string _CSECONDHOLDERADD1; public string CSECONDHOLDERADD1 { get { return _CSECONDHOLDERADD1; } set { SetValue(ref _CSECONDHOLDERADD1, value, nameof(CSECONDHOLDERADD1)); } }
        private string _CSECONDHOLDERADD2; public string CSECONDHOLDERADD2 { get { return _CSECONDHOLDERADD2; } set { SetValue(ref _CSECONDHOLDERADD2, value, nameof(CSECONDHOLDERADD2)); } }
        private string _CSECONDHOLDERADD3; public string CSECONDHOLDERADD3 { get { return _CSECONDHOLDERADD3; } set { SetValue(ref _CSECONDHOLDERADD3, value, nameof(CSECONDHOLDERADD3)); } }
        private string _CSECONDHOLDERCITY; public string CSECONDHOLDERCITY { get { return _CSECONDHOLDERCITY; } set { SetValue(ref _CSECONDHOLDERCITY, value, nameof(CSECONDHOLDERCITY)); } }
        private string _CSECONDHOLDERCOUNTRY; public string CSECONDHOLDERCOUNTRY { get { return _CSECONDHOLDERCOUNTRY; } set { SetValue(ref _CSECONDHOLDERCOUNTRY, value, nameof(CSECONDHOLDERCOUNTRY)); } }
        /// <summary>
        /// Each FORMASK member is a separate field from the member it is named after. Assigning the
        /// raw e-mail, mobile or ITPANNUMBER value never updates its FORMASK partner, so code that
        /// changes one must set the other itself if both are to agree.
        /// </summary>
        private string _CSECONDHOLDEREEMAILFORMASK; public string CSECONDHOLDEREEMAILFORMASK { get { return _CSECONDHOLDEREEMAILFORMASK; } set { SetValue(ref _CSECONDHOLDEREEMAILFORMASK, value, nameof(CSECONDHOLDEREEMAILFORMASK)); } }
        private string _CSECONDHOLDEREMAIL; public string CSECONDHOLDEREMAIL { get { return _CSECONDHOLDEREMAIL; } set { SetValue(ref _CSECONDHOLDEREMAIL, value, nameof(CSECONDHOLDEREMAIL)); } }
        /// <summary>
        /// The ISD code and the mobile number are two independent strings. No setter combines,
        /// trims or checks them, so a leading zero or a plus sign survives exactly as given, where
        /// an integer type would drop it.
        /// </summary>
        private string _CSECONDHOLDERISDCODE; public string CSECONDHOLDERISDCODE { get { return _CSECONDHOLDERISDCODE; } set { SetValue(ref _CSECONDHOLDERISDCODE, value, nameof(CSECONDHOLDERISDCODE)); } }
        private string _CSECONDHOLDERMOBILE; public string CSECONDHOLDERMOBILE { get { return _CSECONDHOLDERMOBILE; } set { SetValue(ref _CSECONDHOLDERMOBILE, value, nameof(CSECONDHOLDERMOBILE)); } }
        private string _CSECONDHOLDERMOBILEFORMASK; public string CSECONDHOLDERMOBILEFORMASK { get { return _CSECONDHOLDERMOBILEFORMASK; } set { SetValue(ref _CSECONDHOLDERMOBILEFORMASK, value, nameof(CSECONDHOLDERMOBILEFORMASK)); } }
        /// <summary>
        /// The PIN is text as well, so it keeps any length or leading zeros and is compared as a
        /// string, not as a number.
        /// </summary>
        private string _CSECONDHOLDERPIN; public string CSECONDHOLDERPIN { get { return _CSECONDHOLDERPIN; } set { SetValue(ref _CSECONDHOLDERPIN, value, nameof(CSECONDHOLDERPIN)); } }
        private string _CSECONDHOLDERSTATE; public string CSECONDHOLDERSTATE { get { return _CSECONDHOLDERSTATE; } set { SetValue(ref _CSECONDHOLDERSTATE, value, nameof(CSECONDHOLDERSTATE)); } }
        /// <summary>
        /// Name parts are held one per member (title, first, middle, last, suffix and
        /// CSHFATHERHUSBANDNAME), and nothing here assembles a full name, so display order and
        /// spacing are left to whoever reads them.
        /// </summary>
        private string _CSHFATHERHUSBANDNAME; public string CSHFATHERHUSBANDNAME { get { return _CSHFATHERHUSBANDNAME; } set { SetValue(ref _CSHFATHERHUSBANDNAME, value, nameof(CSHFATHERHUSBANDNAME)); } }
        private string _CSHFIRSTNAME; public string CSHFIRSTNAME { get { return _CSHFIRSTNAME; } set { SetValue(ref _CSHFIRSTNAME, value, nameof(CSHFIRSTNAME)); } }
        /// <summary>
        /// As far as this class goes, CSHITPANNUMBER and CSHPANVERIFYFLAG are unrelated stored
        /// text. Setting a new number leaves the earlier flag in place until a caller changes it.
        /// </summary>
        private string _CSHITPANNUMBER; public string CSHITPANNUMBER { get { return _CSHITPANNUMBER; } set { SetValue(ref _CSHITPANNUMBER, value, nameof(CSHITPANNUMBER)); } }
        private string _CSHITPANNUMBERFORMASK; public string CSHITPANNUMBERFORMASK { get { return _CSHITPANNUMBERFORMASK; } set { SetValue(ref _CSHITPANNUMBERFORMASK, value, nameof(CSHITPANNUMBERFORMASK)); } }
        private string _CSHITWARDDISTRICT; public string CSHITWARDDISTRICT { get { return _CSHITWARDDISTRICT; } set { SetValue(ref _CSHITWARDDISTRICT, value, nameof(CSHITWARDDISTRICT)); } }
        private string _CSHLASTNAME; public string CSHLASTNAME { get { return _CSHLASTNAME; } set { SetValue(ref _CSHLASTNAME, value, nameof(CSHLASTNAME)); } }
        private string _CSHMIDDLENAME; public string CSHMIDDLENAME { get { return _CSHMIDDLENAME; } set { SetValue(ref _CSHMIDDLENAME, value, nameof(CSHMIDDLENAME)); } }
        private string _CSHPANVERIFYFLAG; public string CSHPANVERIFYFLAG { get { return _CSHPANVERIFYFLAG; } set { SetValue(ref _CSHPANVERIFYFLAG, value, nameof(CSHPANVERIFYFLAG)); } }
        private string _CSHREASONCODE; public string CSHREASONCODE { get { return _CSHREASONCODE; } set { SetValue(ref _CSHREASONCODE, value, nameof(CSHREASONCODE)); } }
        private string _CSHSUFFIX; public string CSHSUFFIX { get { return _CSHSUFFIX; } set { SetValue(ref _CSHSUFFIX, value, nameof(CSHSUFFIX)); } }
        private string _CSHTITLE; public string CSHTITLE { get { return _CSHTITLE; } set { SetValue(ref _CSHTITLE, value, nameof(CSHTITLE)); } }
        /// <summary>
        /// CSHUID and CSHUIDSTATUS are set independently, so a status can be left over from an
        /// earlier CSHUID unless the caller resets it.
        /// </summary>
        private string _CSHUID; public string CSHUID { get { return _CSHUID; } set { SetValue(ref _CSHUID, value, nameof(CSHUID)); } }
        private string _CSHUIDSTATUS; public string CSHUIDSTATUS { get { return _CSHUIDSTATUS; } set { SetValue(ref _CSHUIDSTATUS, value, nameof(CSHUIDSTATUS)); } }
        /// <summary>
        /// The third-holder members begin here, under the CTH and CTHIRDHOLDER prefixes, and mirror
        /// the second holder's. A member added for one holder gets no counterpart for the other
        /// unless it is added there too, and code that copies or clears both holders field by field
        /// has to be kept in step.
        /// </summary>
        private string _CTHFATHERHUSBANDNAME; public string CTHFATHERHUSBANDNAME { get { return _CTHFATHERHUSBANDNAME; } set { SetValue(ref _CTHFATHERHUSBANDNAME, value, nameof(CTHFATHERHUSBANDNAME)); } }
        private string _CTHFIRSTNAME; public string CTHFIRSTNAME { get { return _CTHFIRSTNAME; } set { SetValue(ref _CTHFIRSTNAME, value, nameof(CTHFIRSTNAME)); } }
        private string _CTHIRDHOLDERADD1; public string CTHIRDHOLDERADD1 { get { return _CTHIRDHOLDERADD1; } set { SetValue(ref _CTHIRDHOLDERADD1, value, nameof(CTHIRDHOLDERADD1)); } }
        private string _CTHIRDHOLDERADD2; public string CTHIRDHOLDERADD2 { get { return _CTHIRDHOLDERADD2; } set { SetValue(ref _CTHIRDHOLDERADD2, value, nameof(CTHIRDHOLDERADD2)); } }
        private string _CTHIRDHOLDERADD3; public string CTHIRDHOLDERADD3 { get { return _CTHIRDHOLDERADD3; } set { SetValue(ref _CTHIRDHOLDERADD3, value, nameof(CTHIRDHOLDERADD3)); } }
        private string _CTHIRDHOLDERCITY; public string CTHIRDHOLDERCITY { get { return _CTHIRDHOLDERCITY; } set { SetValue(ref _CTHIRDHOLDERCITY, value, nameof(CTHIRDHOLDERCITY)); } }
        private string _CTHIRDHOLDERCOUNTRY; public string CTHIRDHOLDERCOUNTRY { get { return _CTHIRDHOLDERCOUNTRY; } set { SetValue(ref _CTHIRDHOLDERCOUNTRY, value, nameof(CTHIRDHOLDERCOUNTRY)); } }
        private string _CTHIRDHOLDEREMAIL; public string CTHIRDHOLDEREMAIL { get { return _CTHIRDHOLDEREMAIL; } set { SetValue(ref _CTHIRDHOLDEREMAIL, value, nameof(CTHIRDHOLDEREMAIL)); } }
        private string _CTHIRDHOLDEREMAILFORMASK; public string CTHIRDHOLDEREMAILFORMASK { get { return _CTHIRDHOLDEREMAILFORMASK; } set { SetValue(ref _CTHIRDHOLDEREMAILFORMASK, value, nameof(CTHIRDHOLDEREMAILFORMASK)); } }
        private string _CTHIRDHOLDERISDCODE; public string CTHIRDHOLDERISDCODE { get { return _CTHIRDHOLDERISDCODE; } set { SetValue(ref _CTHIRDHOLDERISDCODE, value, nameof(CTHIRDHOLDERISDCODE)); } }
        private string _CTHIRDHOLDERMOBILE; public string CTHIRDHOLDERMOBILE { get { return _CTHIRDHOLDERMOBILE; } set { SetValue(ref _CTHIRDHOLDERMOBILE, value, nameof(CTHIRDHOLDERMOBILE)); } }
        private string _CTHIRDHOLDERMOBILEFORMASK; public string CTHIRDHOLDERMOBILEFORMASK { get { return _CTHIRDHOLDERMOBILEFORMASK; } set { SetValue(ref _CTHIRDHOLDERMOBILEFORMASK, value, nameof(CTHIRDHOLDERMOBILEFORMASK)); } }
        private string _CTHIRDHOLDERPIN; public string CTHIRDHOLDERPIN { get { return _CTHIRDHOLDERPIN; } set { SetValue(ref _CTHIRDHOLDERPIN, value, nameof(CTHIRDHOLDERPIN)); } }
        private string _CTHIRDHOLDERSTATE; public string CTHIRDHOLDERSTATE { get { return _CTHIRDHOLDERSTATE; } set { SetValue(ref _CTHIRDHOLDERSTATE, value, nameof(CTHIRDHOLDERSTATE)); } }
        private string _CTHITPANNUMBER; public string CTHITPANNUMBER { get { return _CTHITPANNUMBER; } set { SetValue(ref _CTHITPANNUMBER, value, nameof(CTHITPANNUMBER)); } }
        private string _CTHITPANNUMBERFORMASK; public string CTHITPANNUMBERFORMASK { get { return _CTHITPANNUMBERFORMASK; } set { SetValue(ref _CTHITPANNUMBERFORMASK, value, nameof(CTHITPANNUMBERFORMASK)); } }
        private string _CTHITWARDDISTRICT; public string CTHITWARDDISTRICT { get { return _CTHITWARDDISTRICT; } set { SetValue(ref _CTHITWARDDISTRICT, value, nameof(CTHITWARDDISTRICT)); } }
        private string _CTHLASTNAME; public string CTHLASTNAME { get { return _CTHLASTNAME; } set { SetValue(ref _CTHLASTNAME, value, nameof(CTHLASTNAME)); } }
        private string _CTHMIDDLENAME; public string CTHMIDDLENAME { get { return _CTHMIDDLENAME; } set { SetValue(ref _CTHMIDDLENAME, value, nameof(CTHMIDDLENAME)); } }
        private string _CTHPANVERIFYFLAG; public string CTHPANVERIFYFLAG { get { return _CTHPANVERIFYFLAG; } set { SetValue(ref _CTHPANVERIFYFLAG, value, nameof(CTHPANVERIFYFLAG)); } }
        private string _CTHREASONCODE; public string CTHREASONCODE { get { return _CTHREASONCODE; } set { SetValue(ref _CTHREASONCODE, value, nameof(CTHREASONCODE)); } }
        private string _CTHSUFFIX; public string CTHSUFFIX { get { return _CTHSUFFIX; } set { SetValue(ref _CTHSUFFIX, value, nameof(CTHSUFFIX)); } }
        private string _CTHTITLE; public string CTHTITLE { get { return _CTHTITLE; } set { SetValue(ref _CTHTITLE, value, nameof(CTHTITLE)); } }
        private string _CTHUID; public string CTHUID { get { return _CTHUID; } set { SetValue(ref _CTHUID, value, nameof(CTHUID)); } }
        private string _CTHUIDSTATUS; public string CTHUIDSTATUS { get { return _CTHUIDSTATUS; } set { SetValue(ref _CTHUIDSTATUS, value, nameof(CTHUIDSTATUS)); } }
        /// <summary>
        /// The two verification descriptions are plain text, and nothing in the class ties either
        /// one to any holder's other members.
        /// </summary>
        private string _CVERIFICATIONDESC2; public string CVERIFICATIONDESC2 { get { return _CVERIFICATIONDESC2; } set { SetValue(ref _CVERIFICATIONDESC2, value, nameof(CVERIFICATIONDESC2)); } }
        private string _CVERIFICATIONDESC3; public string CVERIFICATIONDESC3 { get { return _CVERIFICATIONDESC3; } set { SetValue(ref _CVERIFICATIONDESC3, value, nameof(CVERIFICATIONDESC3)); } }
        /// <summary>
        /// The revert statuses for the two holders are kept apart, so one can be set without
        /// touching the other. Unlike the other members their names are in mixed case, and nameof
        /// passes that exact casing to SetValue.
        /// </summary>
        private string _CSecondHolderRevertStatus; public string CSecondHolderRevertStatus { get { return _CSecondHolderRevertStatus; } set { SetValue(ref _CSecondHolderRevertStatus, value, nameof(CSecondHolderRevertStatus)); } }
        private string _CThirdHolderRevertStatus; public string CThirdHolderRevertStatus { get { return _CThirdHolderRevertStatus; } set { SetValue(ref _CThirdHolderRevertStatus, value, nameof(CThirdHolderRevertStatus)); } }
    }
}
