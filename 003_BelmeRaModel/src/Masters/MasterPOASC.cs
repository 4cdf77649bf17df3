/*
 * One master power of attorney: id, type, holder name and address, contacts, PAN,
 * status, statement frequency, signatures and the uploaded images.
 */

namespace BelmeRa.Model.Masters
{
    /// <summary>
    /// Flat record of one master POA with forty-eight properties, each with a private backing field
    /// and a setter that hands the field by ref, the new value and nameof the property to
    /// ModelBase's SetValue, so the name passed always matches the property even after a rename.
    /// Reference-type fields start as null and value-type fields as 0 until set.
    /// </summary>
    public class MasterPOASC : ModelBase<MasterPOASC>
    {
        /// <summary>
        /// One of several name parts kept apart, with CTITLE, CMIDDLENAME, CLASTNAME and CSUFFIX;
        /// no property here combines them, so any full name has to be built by the caller.
        /// </summary>
        private string _CACCOUNTNAME; public string CACCOUNTNAME { get { return _CACCOUNTNAME; } set { SetValue(ref _CACCOUNTNAME, value, nameof(CACCOUNTNAME)); } }
        /// <summary>
        /// Three free address lines plus separate city, state, country and PIN strings; this class
        /// checks none of them for length or format.
        /// </summary>
        private string _CADDRESS1; public string CADDRESS1 { get { return _CADDRESS1; } set { SetValue(ref _CADDRESS1, value, nameof(CADDRESS1)); } }
        private string _CADDRESS2; public string CADDRESS2 { get { return _CADDRESS2; } set { SetValue(ref _CADDRESS2, value, nameof(CADDRESS2)); } }
        private string _CADDRESS3; public string CADDRESS3 { get { return _CADDRESS3; } set { SetValue(ref _CADDRESS3, value, nameof(CADDRESS3)); } }
        /// <summary>
        /// Maker and checker are separate strings, and this class puts no rule on how the two
        /// relate, so both can hold the same value.
        /// </summary>
        private string _CCHECKER; public string CCHECKER { get { return _CCHECKER; } set { SetValue(ref _CCHECKER, value, nameof(CCHECKER)); } }
        private string _CCITY; public string CCITY { get { return _CCITY; } set { SetValue(ref _CCITY, value, nameof(CCITY)); } }
        private string _CCMIDFILENAME; public string CCMIDFILENAME { get { return _CCMIDFILENAME; } set { SetValue(ref _CCMIDFILENAME, value, nameof(CCMIDFILENAME)); } }
        /// <summary>
        /// Kept as a string rather than a bool, like CSETASDEFAULT, CSIGNSCANNED and CSTATUSFLAG,
        /// so any text including null is accepted; which value counts as yes is decided by whoever
        /// reads it.
        /// </summary>
        private string _CCONFIRMATIONWAIVED; public string CCONFIRMATIONWAIVED { get { return _CCONFIRMATIONWAIVED; } set { SetValue(ref _CCONFIRMATIONWAIVED, value, nameof(CCONFIRMATIONWAIVED)); } }
        private string _CCOUNTRY; public string CCOUNTRY { get { return _CCOUNTRY; } set { SetValue(ref _CCOUNTRY, value, nameof(CCOUNTRY)); } }
        private string _CCUSTOMEROCCUPATION; public string CCUSTOMEROCCUPATION { get { return _CCUSTOMEROCCUPATION; } set { SetValue(ref _CCUSTOMEROCCUPATION, value, nameof(CCUSTOMEROCCUPATION)); } }
        private string _CCUSTOMEROCCUPATIONTYPE; public string CCUSTOMEROCCUPATIONTYPE { get { return _CCUSTOMEROCCUPATIONTYPE; } set { SetValue(ref _CCUSTOMEROCCUPATIONTYPE, value, nameof(CCUSTOMEROCCUPATIONTYPE)); } }
        private string _CCUSTOMERPRODUCTNO; public string CCUSTOMERPRODUCTNO { get { return _CCUSTOMERPRODUCTNO; } set { SetValue(ref _CCUSTOMERPRODUCTNO, value, nameof(CCUSTOMERPRODUCTNO)); } }
        private string _CCUSTOMERSUBSTATUSCODE; public string CCUSTOMERSUBSTATUSCODE { get { return _CCUSTOMERSUBSTATUSCODE; } set { SetValue(ref _CCUSTOMERSUBSTATUSCODE, value, nameof(CCUSTOMERSUBSTATUSCODE)); } }
        private string _CEMAIL; public string CEMAIL { get { return _CEMAIL; } set { SetValue(ref _CEMAIL, value, nameof(CEMAIL)); } }
        private string _CFAX; public string CFAX { get { return _CFAX; } set { SetValue(ref _CFAX, value, nameof(CFAX)); } }
        private string _CLASTNAME; public string CLASTNAME { get { return _CLASTNAME; } set { SetValue(ref _CLASTNAME, value, nameof(CLASTNAME)); } }
        private string _CMAKER; public string CMAKER { get { return _CMAKER; } set { SetValue(ref _CMAKER, value, nameof(CMAKER)); } }
        /// <summary>
        /// A string, so an id with leading zeros keeps them: "0012" stays "0012", where an int
        /// would hold 12.
        /// </summary>
        private string _CMASTERPOAID; public string CMASTERPOAID { get { return _CMASTERPOAID; } set { SetValue(ref _CMASTERPOAID, value, nameof(CMASTERPOAID)); } }
        private string _CMASTERPOATYPE; public string CMASTERPOATYPE { get { return _CMASTERPOATYPE; } set { SetValue(ref _CMASTERPOATYPE, value, nameof(CMASTERPOATYPE)); } }
        private string _CMIDDLENAME; public string CMIDDLENAME { get { return _CMIDDLENAME; } set { SetValue(ref _CMIDDLENAME, value, nameof(CMIDDLENAME)); } }
        /// <summary>
        /// PAN is stored as given; no format check happens here.
        /// </summary>
        private string _CPANNUMBER; public string CPANNUMBER { get { return _CPANNUMBER; } set { SetValue(ref _CPANNUMBER, value, nameof(CPANNUMBER)); } }
        private string _CPIN; public string CPIN { get { return _CPIN; } set { SetValue(ref _CPIN, value, nameof(CPIN)); } }
        private string _CPOAINTERNALREFID; public string CPOAINTERNALREFID { get { return _CPOAINTERNALREFID; } set { SetValue(ref _CPOAINTERNALREFID, value, nameof(CPOAINTERNALREFID)); } }
        private string _CPOATYPE; public string CPOATYPE { get { return _CPOATYPE; } set { SetValue(ref _CPOATYPE, value, nameof(CPOATYPE)); } }
        private string _CSETASDEFAULT; public string CSETASDEFAULT { get { return _CSETASDEFAULT; } set { SetValue(ref _CSETASDEFAULT, value, nameof(CSETASDEFAULT)); } }
        private string _CSIGNSCANNED; public string CSIGNSCANNED { get { return _CSIGNSCANNED; } set { SetValue(ref _CSIGNSCANNED, value, nameof(CSIGNSCANNED)); } }
        private string _CSTATE; public string CSTATE { get { return _CSTATE; } set { SetValue(ref _CSTATE, value, nameof(CSTATE)); } }
        private string _CSTATEMENTDESCRIPTION; public string CSTATEMENTDESCRIPTION { get { return _CSTATEMENTDESCRIPTION; } set { SetValue(ref _CSTATEMENTDESCRIPTION, value, nameof(CSTATEMENTDESCRIPTION)); } }
        private string _CSTATEMENTFREQUENCY; public string CSTATEMENTFREQUENCY { get { return _CSTATEMENTFREQUENCY; } set { SetValue(ref _CSTATEMENTFREQUENCY, value, nameof(CSTATEMENTFREQUENCY)); } }
        /// <summary>
        /// Status is held as text in CSTATUS, CSUBSTATUS and CCUSTOMERSUBSTATUSCODE and as the int
        /// NCUSTOMERSTATUSCODE; setting one does not update the others.
        /// </summary>
        private string _CSTATUS; public string CSTATUS { get { return _CSTATUS; } set { SetValue(ref _CSTATUS, value, nameof(CSTATUS)); } }
        private string _CSTATUSFLAG; public string CSTATUSFLAG { get { return _CSTATUSFLAG; } set { SetValue(ref _CSTATUSFLAG, value, nameof(CSTATUSFLAG)); } }
        private string _CSUBSTATUS; public string CSUBSTATUS { get { return _CSUBSTATUS; } set { SetValue(ref _CSUBSTATUS, value, nameof(CSUBSTATUS)); } }
        private string _CSUFFIX; public string CSUFFIX { get { return _CSUFFIX; } set { SetValue(ref _CSUFFIX, value, nameof(CSUFFIX)); } }
        private string _CTELEPHONE; public string CTELEPHONE { get { return _CTELEPHONE; } set { SetValue(ref _CTELEPHONE, value, nameof(CTELEPHONE)); } }
        private string _CTITLE; public string CTITLE { get { return _CTITLE; } set { SetValue(ref _CTITLE, value, nameof(CTITLE)); } }
        private string _CUSERFIELD4; public string CUSERFIELD4 { get { return _CUSERFIELD4; } set { SetValue(ref _CUSERFIELD4, value, nameof(CUSERFIELD4)); } }
        private string _Crescansigns; public string Crescansigns { get { return _Crescansigns; } set { SetValue(ref _Crescansigns, value, nameof(Crescansigns)); } }
        /// <summary>
        /// Plain int, so a record never given a batch number reads 0.
        /// </summary>
        private int _NBATCHNO; public int NBATCHNO { get { return _NBATCHNO; } set { SetValue(ref _NBATCHNO, value, nameof(NBATCHNO)); } }
        private int _NCUSTOMERSTATUSCODE; public int NCUSTOMERSTATUSCODE { get { return _NCUSTOMERSTATUSCODE; } set { SetValue(ref _NCUSTOMERSTATUSCODE, value, nameof(NCUSTOMERSTATUSCODE)); } }
        /// <summary>
        /// A long, unlike the int firm number, so ids above int.MaxValue (2,147,483,647) fit here.
        /// </summary>
        private long _NDPID; public long NDPID { get { return _NDPID; } set { SetValue(ref _NDPID, value, nameof(NDPID)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// An int count with nothing tying it to how many entries POAImages holds.
        /// </summary>
        private int _NNUMBEROFSIGNS; public int NNUMBEROFSIGNS { get { return _NNUMBEROFSIGNS; } set { SetValue(ref _NNUMBEROFSIGNS, value, nameof(NNUMBEROFSIGNS)); } }
        private int _NPOAMAPPINGFLAG; public int NPOAMAPPINGFLAG { get { return _NPOAMAPPINGFLAG; } set { SetValue(ref _NPOAMAPPINGFLAG, value, nameof(NPOAMAPPINGFLAG)); } }
        private int _NUSERFIELD5; public int NUSERFIELD5 { get { return _NUSERFIELD5; } set { SetValue(ref _NUSERFIELD5, value, nameof(NUSERFIELD5)); } }
        /// <summary>
        /// Directory and file names are separate strings; joining them into a path is left to the
        /// caller.
        /// </summary>
        private string _cfiledirectory; public string cfiledirectory { get { return _cfiledirectory; } set { SetValue(ref _cfiledirectory, value, nameof(cfiledirectory)); } }
        private string _cfilename; public string cfilename { get { return _cfilename; } set { SetValue(ref _cfilename, value, nameof(cfilename)); } }
        private string _filenameforpoasing; public string filenameforpoasing { get { return _filenameforpoasing; } set { SetValue(ref _filenameforpoasing, value, nameof(filenameforpoasing)); } }
        /// <summary>
        /// Image bytes keyed by string. There is no initializer, so it is null until a dictionary
        /// is assigned. Adding or removing entries through the getter changes the same instance
        /// without calling SetValue, which runs only when a new dictionary is assigned. Keys use
        /// the default case-sensitive string comparison unless the assigned dictionary was built
        /// with its own comparer.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, byte[]> _POAImages; public System.Collections.Generic.Dictionary<string, byte[]> POAImages { get { return _POAImages; } set { SetValue(ref _POAImages, value, nameof(POAImages)); } }
    }
}
