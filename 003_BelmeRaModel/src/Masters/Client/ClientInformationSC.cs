/*
 * A client's profile on the client information screen: account, holders, nominees and guardians,
 * addresses, bank, status, fees, ledger and last dates, with ID, e-mail and phone masked.
 */
using System;

namespace BelmeRa.Model.Masters.Client
{
    /// <summary>
    /// The class holds data plus two derived text flags. Every stored value lives in a private
    /// field set through the inherited SetValue under its nameof name. CDRCR and CLDDRCR compute
    /// their text from the ledger numbers on each read, through the static DrCr helper.
    /// </summary>
    public class ClientInformationSC : ModelBase<ClientInformationSC>
    {
        /// <summary>
        /// CAIDESC and the other description fields, such as CDIVACTYPEDESC and
        /// CDPSTATUSDESCRIPTION, are plain strings. Nothing in this class derives them from any
        /// code field.
        /// </summary>
        private string _CAIDESC; public string CAIDESC { get { return _CAIDESC; } set { SetValue(ref _CAIDESC, value, nameof(CAIDESC)); } }
        /// <summary>
        /// CBRANCHCODE and CBRANCHNAME are stored side by side with no link between them in this
        /// class, so setting one does not update the other.
        /// </summary>
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        private string _CBRANCHNAME; public string CBRANCHNAME { get { return _CBRANCHNAME; } set { SetValue(ref _CBRANCHNAME, value, nameof(CBRANCHNAME)); } }
        /// <summary>
        /// CBSDA is a string like most flags here, and the class places no limit on which values it
        /// may hold.
        /// </summary>
        private string _CBSDA; public string CBSDA { get { return _CBSDA; } set { SetValue(ref _CBSDA, value, nameof(CBSDA)); } }
        /// <summary>
        /// The CCLIENT address block has three address lines plus city, country, pincode and state.
        /// The CPCLIENT block further down repeats the same seven fields, while the holder blocks
        /// use four address lines.
        /// </summary>
        private string _CCLIENTADDRESS1; public string CCLIENTADDRESS1 { get { return _CCLIENTADDRESS1; } set { SetValue(ref _CCLIENTADDRESS1, value, nameof(CCLIENTADDRESS1)); } }
        private string _CCLIENTADDRESS2; public string CCLIENTADDRESS2 { get { return _CCLIENTADDRESS2; } set { SetValue(ref _CCLIENTADDRESS2, value, nameof(CCLIENTADDRESS2)); } }
        private string _CCLIENTADDRESS3; public string CCLIENTADDRESS3 { get { return _CCLIENTADDRESS3; } set { SetValue(ref _CCLIENTADDRESS3, value, nameof(CCLIENTADDRESS3)); } }
        private string _CCLIENTCITY; public string CCLIENTCITY { get { return _CCLIENTCITY; } set { SetValue(ref _CCLIENTCITY, value, nameof(CCLIENTCITY)); } }
        private string _CCLIENTCOUNTRY; public string CCLIENTCOUNTRY { get { return _CCLIENTCOUNTRY; } set { SetValue(ref _CCLIENTCOUNTRY, value, nameof(CCLIENTCOUNTRY)); } }
        /// <summary>
        /// CCLIENTGSTNO is held as text, so leading zeros and letters survive unchanged.
        /// </summary>
        private string _CCLIENTGSTNO; public string CCLIENTGSTNO { get { return _CCLIENTGSTNO; } set { SetValue(ref _CCLIENTGSTNO, value, nameof(CCLIENTGSTNO)); } }
        /// <summary>
        /// CCLIENTID is a string identifier. CLDCLIENTCODE further down is a separate string with
        /// no link to it in this class.
        /// </summary>
        private string _CCLIENTID; public string CCLIENTID { get { return _CCLIENTID; } set { SetValue(ref _CCLIENTID, value, nameof(CCLIENTID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        /// <summary>
        /// CCLIENTNOMINEE, CCLIENTNOMINEE2 and CCLIENTNOMINEE3 give one field per nominee slot. The
        /// detail fields of the first slot use both the undigited CNOMINEE prefix and CNOMINEE1,
        /// while slots two and three use only CNOMINEE2 and CNOMINEE3.
        /// </summary>
        private string _CCLIENTNOMINEE; public string CCLIENTNOMINEE { get { return _CCLIENTNOMINEE; } set { SetValue(ref _CCLIENTNOMINEE, value, nameof(CCLIENTNOMINEE)); } }
        private string _CCLIENTNOMINEE2; public string CCLIENTNOMINEE2 { get { return _CCLIENTNOMINEE2; } set { SetValue(ref _CCLIENTNOMINEE2, value, nameof(CCLIENTNOMINEE2)); } }
        private string _CCLIENTNOMINEE3; public string CCLIENTNOMINEE3 { get { return _CCLIENTNOMINEE3; } set { SetValue(ref _CCLIENTNOMINEE3, value, nameof(CCLIENTNOMINEE3)); } }
        /// <summary>
        /// CCLIENTPINCODE is text, which keeps any leading zero. The nominee and guardian blocks
        /// call the same kind of field PIN rather than PINCODE.
        /// </summary>
        private string _CCLIENTPINCODE; public string CCLIENTPINCODE { get { return _CCLIENTPINCODE; } set { SetValue(ref _CCLIENTPINCODE, value, nameof(CCLIENTPINCODE)); } }
        /// <summary>
        /// CCLIENTSERVICESTATE sits next to CCLIENTSTATE but is a separate string, and nothing here
        /// copies one into the other.
        /// </summary>
        private string _CCLIENTSERVICESTATE; public string CCLIENTSERVICESTATE { get { return _CCLIENTSERVICESTATE; } set { SetValue(ref _CCLIENTSERVICESTATE, value, nameof(CCLIENTSERVICESTATE)); } }
        private string _CCLIENTSTATE; public string CCLIENTSTATE { get { return _CCLIENTSTATE; } set { SetValue(ref _CCLIENTSTATE, value, nameof(CCLIENTSTATE)); } }
        /// <summary>
        /// CCLIENTTELEPHONENO, like every phone and mobile field in this class, is a string, so
        /// formatting and prefixes are kept as given. CSHISDCODE and CTHISDCODE are separate
        /// fields.
        /// </summary>
        private string _CCLIENTTELEPHONENO; public string CCLIENTTELEPHONENO { get { return _CCLIENTTELEPHONENO; } set { SetValue(ref _CCLIENTTELEPHONENO, value, nameof(CCLIENTTELEPHONENO)); } }
        /// <summary>
        /// CCLPOAID, CPOASTATUS, CISPOA and DPOASETUPDATE are independent members, and setting one
        /// does not change the others.
        /// </summary>
        private string _CCLPOAID; public string CCLPOAID { get { return _CCLPOAID; } set { SetValue(ref _CCLPOAID, value, nameof(CCLPOAID)); } }
        /// <summary>
        /// The four CCUSTOMER fields are independent strings, and this class does not check their
        /// values against each other.
        /// </summary>
        private string _CCUSTOMERCATEGORY; public string CCUSTOMERCATEGORY { get { return _CCUSTOMERCATEGORY; } set { SetValue(ref _CCUSTOMERCATEGORY, value, nameof(CCUSTOMERCATEGORY)); } }
        private string _CCUSTOMERPRODUCTSTATUS; public string CCUSTOMERPRODUCTSTATUS { get { return _CCUSTOMERPRODUCTSTATUS; } set { SetValue(ref _CCUSTOMERPRODUCTSTATUS, value, nameof(CCUSTOMERPRODUCTSTATUS)); } }
        private string _CCUSTOMERSTATUS; public string CCUSTOMERSTATUS { get { return _CCUSTOMERSTATUS; } set { SetValue(ref _CCUSTOMERSTATUS, value, nameof(CCUSTOMERSTATUS)); } }
        private string _CCUSTOMERSUBSTATUS; public string CCUSTOMERSUBSTATUS { get { return _CCUSTOMERSUBSTATUS; } set { SetValue(ref _CCUSTOMERSUBSTATUS, value, nameof(CCUSTOMERSUBSTATUS)); } }
        /// <summary>
        /// CDIGITAL is kept as a string flag, not a bool as CISPOA is.
        /// </summary>
        private string _CDIGITAL; public string CDIGITAL { get { return _CDIGITAL; } set { SetValue(ref _CDIGITAL, value, nameof(CDIGITAL)); } }
        /// <summary>
        /// The dividend bank details come as text fields here, plus the int NDIVIDENDBANKID further
        /// down, which reads 0 when unset.
        /// </summary>
        private string _CDIVACTYPEDESC; public string CDIVACTYPEDESC { get { return _CDIVACTYPEDESC; } set { SetValue(ref _CDIVACTYPEDESC, value, nameof(CDIVACTYPEDESC)); } }
        private string _CDIVBANKNAME; public string CDIVBANKNAME { get { return _CDIVBANKNAME; } set { SetValue(ref _CDIVBANKNAME, value, nameof(CDIVBANKNAME)); } }
        /// <summary>
        /// CDIVIDENDBANKACNO is text, so account numbers with leading zeros, or with more digits
        /// than a long can hold, stay intact.
        /// </summary>
        private string _CDIVIDENDBANKACNO; public string CDIVIDENDBANKACNO { get { return _CDIVIDENDBANKACNO; } set { SetValue(ref _CDIVIDENDBANKACNO, value, nameof(CDIVIDENDBANKACNO)); } }
        private string _CDIVIDENDBANKBRANCH; public string CDIVIDENDBANKBRANCH { get { return _CDIVIDENDBANKBRANCH; } set { SetValue(ref _CDIVIDENDBANKBRANCH, value, nameof(CDIVIDENDBANKBRANCH)); } }
        private string _CDIVIDENDBANKCODE; public string CDIVIDENDBANKCODE { get { return _CDIVIDENDBANKCODE; } set { SetValue(ref _CDIVIDENDBANKCODE, value, nameof(CDIVIDENDBANKCODE)); } }
        /// <summary>
        /// CDPINTERNALREFERENCENO is a plain string, separate from the freeze reference numbers
        /// that ClFreezeSC and ClUnFreezeSC carry.
        /// </summary>
        private string _CDPINTERNALREFERENCENO; public string CDPINTERNALREFERENCENO { get { return _CDPINTERNALREFERENCENO; } set { SetValue(ref _CDPINTERNALREFERENCENO, value, nameof(CDPINTERNALREFERENCENO)); } }
        private string _CDPSTATUSDESCRIPTION; public string CDPSTATUSDESCRIPTION { get { return _CDPSTATUSDESCRIPTION; } set { SetValue(ref _CDPSTATUSDESCRIPTION, value, nameof(CDPSTATUSDESCRIPTION)); } }
        /// <summary>
        /// CEMAILADDRESS is one of several e-mail strings. CSHEMAILID, CTHEMAILID and each nominee
        /// slot have their own e-mail fields.
        /// </summary>
        private string _CEMAILADDRESS; public string CEMAILADDRESS { get { return _CEMAILADDRESS; } set { SetValue(ref _CEMAILADDRESS, value, nameof(CEMAILADDRESS)); } }
        /// <summary>
        /// CFAMILYCODE and CFAMILYNAME are stored separately, and this class does not keep them in
        /// step.
        /// </summary>
        private string _CFAMILYCODE; public string CFAMILYCODE { get { return _CFAMILYCODE; } set { SetValue(ref _CFAMILYCODE, value, nameof(CFAMILYCODE)); } }
        private string _CFAMILYNAME; public string CFAMILYNAME { get { return _CFAMILYNAME; } set { SetValue(ref _CFAMILYNAME, value, nameof(CFAMILYNAME)); } }
        /// <summary>
        /// CFEESMAINCODE is a single string. The dated scheme rows of CLIENTAMCFEESSC are not
        /// referenced by this class.
        /// </summary>
        private string _CFEESMAINCODE; public string CFEESMAINCODE { get { return _CFEESMAINCODE; } set { SetValue(ref _CFEESMAINCODE, value, nameof(CFEESMAINCODE)); } }
        /// <summary>
        /// CFHPEPFLAG, CSHPEPFLAG and CTHPEPFLAG follow one pattern per prefix, and each is a free
        /// string flag.
        /// </summary>
        private string _CFHPEPFLAG; public string CFHPEPFLAG { get { return _CFHPEPFLAG; } set { SetValue(ref _CFHPEPFLAG, value, nameof(CFHPEPFLAG)); } }
        /// <summary>
        /// CFREEZACCOUNT, CFREEZEDFOR and CFREEZEREASON hold freeze details as text on the profile
        /// itself. The spelling differs between CFREEZ and CFREEZE, and nameof passes each name
        /// exactly as written.
        /// </summary>
        private string _CFREEZACCOUNT; public string CFREEZACCOUNT { get { return _CFREEZACCOUNT; } set { SetValue(ref _CFREEZACCOUNT, value, nameof(CFREEZACCOUNT)); } }
        private string _CFREEZEDFOR; public string CFREEZEDFOR { get { return _CFREEZEDFOR; } set { SetValue(ref _CFREEZEDFOR, value, nameof(CFREEZEDFOR)); } }
        private string _CFREEZEREASON; public string CFREEZEREASON { get { return _CFREEZEREASON; } set { SetValue(ref _CFREEZEREASON, value, nameof(CFREEZEREASON)); } }
        /// <summary>
        /// The six CIS...FLAG fields are strings rather than bools. Code reading them compares text
        /// and has to handle null as well as the flag values.
        /// </summary>
        private string _CISADDRFLAG; public string CISADDRFLAG { get { return _CISADDRFLAG; } set { SetValue(ref _CISADDRFLAG, value, nameof(CISADDRFLAG)); } }
        private string _CISEMAILFLAG; public string CISEMAILFLAG { get { return _CISEMAILFLAG; } set { SetValue(ref _CISEMAILFLAG, value, nameof(CISEMAILFLAG)); } }
        private string _CISINCOMEFLAG; public string CISINCOMEFLAG { get { return _CISINCOMEFLAG; } set { SetValue(ref _CISINCOMEFLAG, value, nameof(CISINCOMEFLAG)); } }
        private string _CISMOBILEFLAG; public string CISMOBILEFLAG { get { return _CISMOBILEFLAG; } set { SetValue(ref _CISMOBILEFLAG, value, nameof(CISMOBILEFLAG)); } }
        private string _CISNAMEFLAG; public string CISNAMEFLAG { get { return _CISNAMEFLAG; } set { SetValue(ref _CISNAMEFLAG, value, nameof(CISNAMEFLAG)); } }
        private string _CISPADDRFLAG; public string CISPADDRFLAG { get { return _CISPADDRFLAG; } set { SetValue(ref _CISPADDRFLAG, value, nameof(CISPADDRFLAG)); } }
        /// <summary>
        /// CISPOA is the only bool among the C-prefixed members, so it defaults to false rather
        /// than null and cannot express an unknown state.
        /// </summary>
        private bool _CISPOA; public bool CISPOA { get { return _CISPOA; } set { SetValue(ref _CISPOA, value, nameof(CISPOA)); } }
        /// <summary>
        /// CITPANNUMBER and the three CKYCNUMBERHOLDER fields are text identifiers, kept as given,
        /// including letters and leading zeros.
        /// </summary>
        private string _CITPANNUMBER; public string CITPANNUMBER { get { return _CITPANNUMBER; } set { SetValue(ref _CITPANNUMBER, value, nameof(CITPANNUMBER)); } }
        /// <summary>
        /// CKYCNUMBERHOLDER1 to 3 number holders by digit, a different scheme from the
        /// CSECONDHOLDER and CTHIRDHOLDER blocks, so a search by one spelling will not find the
        /// other.
        /// </summary>
        private string _CKYCNUMBERHOLDER1; public string CKYCNUMBERHOLDER1 { get { return _CKYCNUMBERHOLDER1; } set { SetValue(ref _CKYCNUMBERHOLDER1, value, nameof(CKYCNUMBERHOLDER1)); } }
        private string _CKYCNUMBERHOLDER2; public string CKYCNUMBERHOLDER2 { get { return _CKYCNUMBERHOLDER2; } set { SetValue(ref _CKYCNUMBERHOLDER2, value, nameof(CKYCNUMBERHOLDER2)); } }
        private string _CKYCNUMBERHOLDER3; public string CKYCNUMBERHOLDER3 { get { return _CKYCNUMBERHOLDER3; } set { SetValue(ref _CKYCNUMBERHOLDER3, value, nameof(CKYCNUMBERHOLDER3)); } }
        private string _CLDCLIENTCODE; public string CLDCLIENTCODE { get { return _CLDCLIENTCODE; } set { SetValue(ref _CLDCLIENTCODE, value, nameof(CLDCLIENTCODE)); } }
        /// <summary>
        /// CMINOR has no digit, while nominee slots two and three have CNOMINEE2MINOR and
        /// CNOMINEE3MINOR. All three are strings.
        /// </summary>
        private string _CMINOR; public string CMINOR { get { return _CMINOR; } set { SetValue(ref _CMINOR, value, nameof(CMINOR)); } }
        /// <summary>
        /// CN1MGUARDIANPERCENT and CN1MGUARDIANPRELATIONSHIP stand beside the undigited CNMGUARDIAN
        /// block below, which has no percent or relationship field of its own. Blocks two and three
        /// keep all of theirs under CN2M and CN3M.
        /// </summary>
        private string _CN1MGUARDIANPERCENT; public string CN1MGUARDIANPERCENT { get { return _CN1MGUARDIANPERCENT; } set { SetValue(ref _CN1MGUARDIANPERCENT, value, nameof(CN1MGUARDIANPERCENT)); } }
        private string _CN1MGUARDIANPRELATIONSHIP; public string CN1MGUARDIANPRELATIONSHIP { get { return _CN1MGUARDIANPRELATIONSHIP; } set { SetValue(ref _CN1MGUARDIANPRELATIONSHIP, value, nameof(CN1MGUARDIANPRELATIONSHIP)); } }
        /// <summary>
        /// The CN2MGUARDIAN block carries the CN2MGUARDIAN field itself, three address lines, city,
        /// country, percent, pin, relationship and state. The CN3MGUARDIAN block repeats the same
        /// ten fields.
        /// </summary>
        private string _CN2MGUARDIAN; public string CN2MGUARDIAN { get { return _CN2MGUARDIAN; } set { SetValue(ref _CN2MGUARDIAN, value, nameof(CN2MGUARDIAN)); } }
        private string _CN2MGUARDIANADDRESS1; public string CN2MGUARDIANADDRESS1 { get { return _CN2MGUARDIANADDRESS1; } set { SetValue(ref _CN2MGUARDIANADDRESS1, value, nameof(CN2MGUARDIANADDRESS1)); } }
        private string _CN2MGUARDIANADDRESS2; public string CN2MGUARDIANADDRESS2 { get { return _CN2MGUARDIANADDRESS2; } set { SetValue(ref _CN2MGUARDIANADDRESS2, value, nameof(CN2MGUARDIANADDRESS2)); } }
        private string _CN2MGUARDIANADDRESS3; public string CN2MGUARDIANADDRESS3 { get { return _CN2MGUARDIANADDRESS3; } set { SetValue(ref _CN2MGUARDIANADDRESS3, value, nameof(CN2MGUARDIANADDRESS3)); } }
        private string _CN2MGUARDIANCITY; public string CN2MGUARDIANCITY { get { return _CN2MGUARDIANCITY; } set { SetValue(ref _CN2MGUARDIANCITY, value, nameof(CN2MGUARDIANCITY)); } }
        private string _CN2MGUARDIANCOUNTRY; public string CN2MGUARDIANCOUNTRY { get { return _CN2MGUARDIANCOUNTRY; } set { SetValue(ref _CN2MGUARDIANCOUNTRY, value, nameof(CN2MGUARDIANCOUNTRY)); } }
        /// <summary>
        /// Percent values are strings across guardians and nominees, so any total or comparison has
        /// to parse them first. For example, "50" and "50.00" are different strings, though they
        /// are equal as numbers.
        /// </summary>
        private string _CN2MGUARDIANPERCENT; public string CN2MGUARDIANPERCENT { get { return _CN2MGUARDIANPERCENT; } set { SetValue(ref _CN2MGUARDIANPERCENT, value, nameof(CN2MGUARDIANPERCENT)); } }
        private string _CN2MGUARDIANPIN; public string CN2MGUARDIANPIN { get { return _CN2MGUARDIANPIN; } set { SetValue(ref _CN2MGUARDIANPIN, value, nameof(CN2MGUARDIANPIN)); } }
        private string _CN2MGUARDIANPRELATIONSHIP; public string CN2MGUARDIANPRELATIONSHIP { get { return _CN2MGUARDIANPRELATIONSHIP; } set { SetValue(ref _CN2MGUARDIANPRELATIONSHIP, value, nameof(CN2MGUARDIANPRELATIONSHIP)); } }
        private string _CN2MGUARDIANSTATE; public string CN2MGUARDIANSTATE { get { return _CN2MGUARDIANSTATE; } set { SetValue(ref _CN2MGUARDIANSTATE, value, nameof(CN2MGUARDIANSTATE)); } }
        /// <summary>
        /// CN3MGUARDIAN starts the third guardian block, laid out field for field like the
        /// CN2MGUARDIAN block.
        /// </summary>
        private string _CN3MGUARDIAN; public string CN3MGUARDIAN { get { return _CN3MGUARDIAN; } set { SetValue(ref _CN3MGUARDIAN, value, nameof(CN3MGUARDIAN)); } }
        private string _CN3MGUARDIANADDRESS1; public string CN3MGUARDIANADDRESS1 { get { return _CN3MGUARDIANADDRESS1; } set { SetValue(ref _CN3MGUARDIANADDRESS1, value, nameof(CN3MGUARDIANADDRESS1)); } }
        private string _CN3MGUARDIANADDRESS2; public string CN3MGUARDIANADDRESS2 { get { return _CN3MGUARDIANADDRESS2; } set { SetValue(ref _CN3MGUARDIANADDRESS2, value, nameof(CN3MGUARDIANADDRESS2)); } }
        private string _CN3MGUARDIANADDRESS3; public string CN3MGUARDIANADDRESS3 { get { return _CN3MGUARDIANADDRESS3; } set { SetValue(ref _CN3MGUARDIANADDRESS3, value, nameof(CN3MGUARDIANADDRESS3)); } }
        private string _CN3MGUARDIANCITY; public string CN3MGUARDIANCITY { get { return _CN3MGUARDIANCITY; } set { SetValue(ref _CN3MGUARDIANCITY, value, nameof(CN3MGUARDIANCITY)); } }
        private string _CN3MGUARDIANCOUNTRY; public string CN3MGUARDIANCOUNTRY { get { return _CN3MGUARDIANCOUNTRY; } set { SetValue(ref _CN3MGUARDIANCOUNTRY, value, nameof(CN3MGUARDIANCOUNTRY)); } }
        private string _CN3MGUARDIANPERCENT; public string CN3MGUARDIANPERCENT { get { return _CN3MGUARDIANPERCENT; } set { SetValue(ref _CN3MGUARDIANPERCENT, value, nameof(CN3MGUARDIANPERCENT)); } }
        private string _CN3MGUARDIANPIN; public string CN3MGUARDIANPIN { get { return _CN3MGUARDIANPIN; } set { SetValue(ref _CN3MGUARDIANPIN, value, nameof(CN3MGUARDIANPIN)); } }
        private string _CN3MGUARDIANPRELATIONSHIP; public string CN3MGUARDIANPRELATIONSHIP { get { return _CN3MGUARDIANPRELATIONSHIP; } set { SetValue(ref _CN3MGUARDIANPRELATIONSHIP, value, nameof(CN3MGUARDIANPRELATIONSHIP)); } }
        private string _CN3MGUARDIANSTATE; public string CN3MGUARDIANSTATE { get { return _CN3MGUARDIANSTATE; } set { SetValue(ref _CN3MGUARDIANSTATE, value, nameof(CN3MGUARDIANSTATE)); } }
        /// <summary>
        /// The undigited CNMGUARDIAN block has eight fields: the CNMGUARDIAN field, three address
        /// lines, city, country, pin and state.
        /// </summary>
        private string _CNMGUARDIAN; public string CNMGUARDIAN { get { return _CNMGUARDIAN; } set { SetValue(ref _CNMGUARDIAN, value, nameof(CNMGUARDIAN)); } }
        private string _CNMGUARDIANADDRESS1; public string CNMGUARDIANADDRESS1 { get { return _CNMGUARDIANADDRESS1; } set { SetValue(ref _CNMGUARDIANADDRESS1, value, nameof(CNMGUARDIANADDRESS1)); } }
        private string _CNMGUARDIANADDRESS2; public string CNMGUARDIANADDRESS2 { get { return _CNMGUARDIANADDRESS2; } set { SetValue(ref _CNMGUARDIANADDRESS2, value, nameof(CNMGUARDIANADDRESS2)); } }
        private string _CNMGUARDIANADDRESS3; public string CNMGUARDIANADDRESS3 { get { return _CNMGUARDIANADDRESS3; } set { SetValue(ref _CNMGUARDIANADDRESS3, value, nameof(CNMGUARDIANADDRESS3)); } }
        private string _CNMGUARDIANCITY; public string CNMGUARDIANCITY { get { return _CNMGUARDIANCITY; } set { SetValue(ref _CNMGUARDIANCITY, value, nameof(CNMGUARDIANCITY)); } }
        private string _CNMGUARDIANCOUNTRY; public string CNMGUARDIANCOUNTRY { get { return _CNMGUARDIANCOUNTRY; } set { SetValue(ref _CNMGUARDIANCOUNTRY, value, nameof(CNMGUARDIANCOUNTRY)); } }
        private string _CNMGUARDIANPIN; public string CNMGUARDIANPIN { get { return _CNMGUARDIANPIN; } set { SetValue(ref _CNMGUARDIANPIN, value, nameof(CNMGUARDIANPIN)); } }
        private string _CNMGUARDIANSTATE; public string CNMGUARDIANSTATE { get { return _CNMGUARDIANSTATE; } set { SetValue(ref _CNMGUARDIANSTATE, value, nameof(CNMGUARDIANSTATE)); } }
        /// <summary>
        /// CNOMINEE1EMAILID starts six CNOMINEE1 fields: e-mail, PAN, percent, phone, relationship
        /// and UID.
        /// </summary>
        private string _CNOMINEE1EMAILID; public string CNOMINEE1EMAILID { get { return _CNOMINEE1EMAILID; } set { SetValue(ref _CNOMINEE1EMAILID, value, nameof(CNOMINEE1EMAILID)); } }
        private string _CNOMINEE1PAN; public string CNOMINEE1PAN { get { return _CNOMINEE1PAN; } set { SetValue(ref _CNOMINEE1PAN, value, nameof(CNOMINEE1PAN)); } }
        /// <summary>
        /// CNOMINEE1PERCENT, CNOMINEE2PERCENT and CNOMINEE3PERCENT are text, so summing them means
        /// parsing each; for example, "60" and "40" parse to 60 and 40 for a total of 100. A null
        /// slot makes double.Parse throw, so it needs its own check.
        /// </summary>
        private string _CNOMINEE1PERCENT; public string CNOMINEE1PERCENT { get { return _CNOMINEE1PERCENT; } set { SetValue(ref _CNOMINEE1PERCENT, value, nameof(CNOMINEE1PERCENT)); } }
        private string _CNOMINEE1PHONENO; public string CNOMINEE1PHONENO { get { return _CNOMINEE1PHONENO; } set { SetValue(ref _CNOMINEE1PHONENO, value, nameof(CNOMINEE1PHONENO)); } }
        private string _CNOMINEE1RELATIONSHIP; public string CNOMINEE1RELATIONSHIP { get { return _CNOMINEE1RELATIONSHIP; } set { SetValue(ref _CNOMINEE1RELATIONSHIP, value, nameof(CNOMINEE1RELATIONSHIP)); } }
        /// <summary>
        /// CNOMINEE1UID, CNOMINEE2UID, CNOMINEE3UID, CUID, CSHUID and CTHUID are all strings, so
        /// their content is stored exactly as set.
        /// </summary>
        private string _CNOMINEE1UID; public string CNOMINEE1UID { get { return _CNOMINEE1UID; } set { SetValue(ref _CNOMINEE1UID, value, nameof(CNOMINEE1UID)); } }
        /// <summary>
        /// The CNOMINEE2 block has fourteen fields: three address lines, city, country, e-mail,
        /// minor, PAN, percent, phone, pin, relationship, state and UID. CNOMINEE3 matches it, and
        /// the slot's dates are DNOMINEE2DOB and DNOMINEE2SETUPDATE.
        /// </summary>
        private string _CNOMINEE2ADDRESS1; public string CNOMINEE2ADDRESS1 { get { return _CNOMINEE2ADDRESS1; } set { SetValue(ref _CNOMINEE2ADDRESS1, value, nameof(CNOMINEE2ADDRESS1)); } }
        private string _CNOMINEE2ADDRESS2; public string CNOMINEE2ADDRESS2 { get { return _CNOMINEE2ADDRESS2; } set { SetValue(ref _CNOMINEE2ADDRESS2, value, nameof(CNOMINEE2ADDRESS2)); } }
        private string _CNOMINEE2ADDRESS3; public string CNOMINEE2ADDRESS3 { get { return _CNOMINEE2ADDRESS3; } set { SetValue(ref _CNOMINEE2ADDRESS3, value, nameof(CNOMINEE2ADDRESS3)); } }
        private string _CNOMINEE2CITY; public string CNOMINEE2CITY { get { return _CNOMINEE2CITY; } set { SetValue(ref _CNOMINEE2CITY, value, nameof(CNOMINEE2CITY)); } }
        private string _CNOMINEE2COUNTRY; public string CNOMINEE2COUNTRY { get { return _CNOMINEE2COUNTRY; } set { SetValue(ref _CNOMINEE2COUNTRY, value, nameof(CNOMINEE2COUNTRY)); } }
        private string _CNOMINEE2EMAILID; public string CNOMINEE2EMAILID { get { return _CNOMINEE2EMAILID; } set { SetValue(ref _CNOMINEE2EMAILID, value, nameof(CNOMINEE2EMAILID)); } }
        private string _CNOMINEE2MINOR; public string CNOMINEE2MINOR { get { return _CNOMINEE2MINOR; } set { SetValue(ref _CNOMINEE2MINOR, value, nameof(CNOMINEE2MINOR)); } }
        private string _CNOMINEE2PAN; public string CNOMINEE2PAN { get { return _CNOMINEE2PAN; } set { SetValue(ref _CNOMINEE2PAN, value, nameof(CNOMINEE2PAN)); } }
        private string _CNOMINEE2PERCENT; public string CNOMINEE2PERCENT { get { return _CNOMINEE2PERCENT; } set { SetValue(ref _CNOMINEE2PERCENT, value, nameof(CNOMINEE2PERCENT)); } }
        private string _CNOMINEE2PHONENO; public string CNOMINEE2PHONENO { get { return _CNOMINEE2PHONENO; } set { SetValue(ref _CNOMINEE2PHONENO, value, nameof(CNOMINEE2PHONENO)); } }
        private string _CNOMINEE2PIN; public string CNOMINEE2PIN { get { return _CNOMINEE2PIN; } set { SetValue(ref _CNOMINEE2PIN, value, nameof(CNOMINEE2PIN)); } }
        private string _CNOMINEE2RELATIONSHIP; public string CNOMINEE2RELATIONSHIP { get { return _CNOMINEE2RELATIONSHIP; } set { SetValue(ref _CNOMINEE2RELATIONSHIP, value, nameof(CNOMINEE2RELATIONSHIP)); } }
        private string _CNOMINEE2STATE; public string CNOMINEE2STATE { get { return _CNOMINEE2STATE; } set { SetValue(ref _CNOMINEE2STATE, value, nameof(CNOMINEE2STATE)); } }
        private string _CNOMINEE2UID; public string CNOMINEE2UID { get { return _CNOMINEE2UID; } set { SetValue(ref _CNOMINEE2UID, value, nameof(CNOMINEE2UID)); } }
        /// <summary>
        /// The CNOMINEE3 fields mirror CNOMINEE2 one for one, so a change to one slot's layout
        /// usually needs the same change in the other.
        /// </summary>
        private string _CNOMINEE3ADDRESS1; public string CNOMINEE3ADDRESS1 { get { return _CNOMINEE3ADDRESS1; } set { SetValue(ref _CNOMINEE3ADDRESS1, value, nameof(CNOMINEE3ADDRESS1)); } }
        private string _CNOMINEE3ADDRESS2; public string CNOMINEE3ADDRESS2 { get { return _CNOMINEE3ADDRESS2; } set { SetValue(ref _CNOMINEE3ADDRESS2, value, nameof(CNOMINEE3ADDRESS2)); } }
        private string _CNOMINEE3ADDRESS3; public string CNOMINEE3ADDRESS3 { get { return _CNOMINEE3ADDRESS3; } set { SetValue(ref _CNOMINEE3ADDRESS3, value, nameof(CNOMINEE3ADDRESS3)); } }
        private string _CNOMINEE3CITY; public string CNOMINEE3CITY { get { return _CNOMINEE3CITY; } set { SetValue(ref _CNOMINEE3CITY, value, nameof(CNOMINEE3CITY)); } }
        private string _CNOMINEE3COUNTRY; public string CNOMINEE3COUNTRY { get { return _CNOMINEE3COUNTRY; } set { SetValue(ref _CNOMINEE3COUNTRY, value, nameof(CNOMINEE3COUNTRY)); } }
        private string _CNOMINEE3EMAILID; public string CNOMINEE3EMAILID { get { return _CNOMINEE3EMAILID; } set { SetValue(ref _CNOMINEE3EMAILID, value, nameof(CNOMINEE3EMAILID)); } }
        private string _CNOMINEE3MINOR; public string CNOMINEE3MINOR { get { return _CNOMINEE3MINOR; } set { SetValue(ref _CNOMINEE3MINOR, value, nameof(CNOMINEE3MINOR)); } }
        private string _CNOMINEE3PAN; public string CNOMINEE3PAN { get { return _CNOMINEE3PAN; } set { SetValue(ref _CNOMINEE3PAN, value, nameof(CNOMINEE3PAN)); } }
        private string _CNOMINEE3PERCENT; public string CNOMINEE3PERCENT { get { return _CNOMINEE3PERCENT; } set { SetValue(ref _CNOMINEE3PERCENT, value, nameof(CNOMINEE3PERCENT)); } }
        private string _CNOMINEE3PHONENO; public string CNOMINEE3PHONENO { get { return _CNOMINEE3PHONENO; } set { SetValue(ref _CNOMINEE3PHONENO, value, nameof(CNOMINEE3PHONENO)); } }
        private string _CNOMINEE3PIN; public string CNOMINEE3PIN { get { return _CNOMINEE3PIN; } set { SetValue(ref _CNOMINEE3PIN, value, nameof(CNOMINEE3PIN)); } }
        private string _CNOMINEE3RELATIONSHIP; public string CNOMINEE3RELATIONSHIP { get { return _CNOMINEE3RELATIONSHIP; } set { SetValue(ref _CNOMINEE3RELATIONSHIP, value, nameof(CNOMINEE3RELATIONSHIP)); } }
        private string _CNOMINEE3STATE; public string CNOMINEE3STATE { get { return _CNOMINEE3STATE; } set { SetValue(ref _CNOMINEE3STATE, value, nameof(CNOMINEE3STATE)); } }
        private string _CNOMINEE3UID; public string CNOMINEE3UID { get { return _CNOMINEE3UID; } set { SetValue(ref _CNOMINEE3UID, value, nameof(CNOMINEE3UID)); } }
        /// <summary>
        /// The undigited CNOMINEE address fields number seven, the same as the client address
        /// block. Slots two and three add e-mail, minor, PAN, percent, phone, relationship and UID
        /// under their own prefix.
        /// </summary>
        private string _CNOMINEEADDRESS1; public string CNOMINEEADDRESS1 { get { return _CNOMINEEADDRESS1; } set { SetValue(ref _CNOMINEEADDRESS1, value, nameof(CNOMINEEADDRESS1)); } }
        private string _CNOMINEEADDRESS2; public string CNOMINEEADDRESS2 { get { return _CNOMINEEADDRESS2; } set { SetValue(ref _CNOMINEEADDRESS2, value, nameof(CNOMINEEADDRESS2)); } }
        private string _CNOMINEEADDRESS3; public string CNOMINEEADDRESS3 { get { return _CNOMINEEADDRESS3; } set { SetValue(ref _CNOMINEEADDRESS3, value, nameof(CNOMINEEADDRESS3)); } }
        private string _CNOMINEECITY; public string CNOMINEECITY { get { return _CNOMINEECITY; } set { SetValue(ref _CNOMINEECITY, value, nameof(CNOMINEECITY)); } }
        private string _CNOMINEECOUNTRY; public string CNOMINEECOUNTRY { get { return _CNOMINEECOUNTRY; } set { SetValue(ref _CNOMINEECOUNTRY, value, nameof(CNOMINEECOUNTRY)); } }
        private string _CNOMINEEPIN; public string CNOMINEEPIN { get { return _CNOMINEEPIN; } set { SetValue(ref _CNOMINEEPIN, value, nameof(CNOMINEEPIN)); } }
        private string _CNOMINEESTATE; public string CNOMINEESTATE { get { return _CNOMINEESTATE; } set { SetValue(ref _CNOMINEESTATE, value, nameof(CNOMINEESTATE)); } }
        /// <summary>
        /// The CPCLIENT block repeats the CCLIENT address layout field for field. The class keeps
        /// the two independent, so a change to one leaves the other as it was.
        /// </summary>
        private string _CPCLIENTADDRESS1; public string CPCLIENTADDRESS1 { get { return _CPCLIENTADDRESS1; } set { SetValue(ref _CPCLIENTADDRESS1, value, nameof(CPCLIENTADDRESS1)); } }
        private string _CPCLIENTADDRESS2; public string CPCLIENTADDRESS2 { get { return _CPCLIENTADDRESS2; } set { SetValue(ref _CPCLIENTADDRESS2, value, nameof(CPCLIENTADDRESS2)); } }
        private string _CPCLIENTADDRESS3; public string CPCLIENTADDRESS3 { get { return _CPCLIENTADDRESS3; } set { SetValue(ref _CPCLIENTADDRESS3, value, nameof(CPCLIENTADDRESS3)); } }
        private string _CPCLIENTCITY; public string CPCLIENTCITY { get { return _CPCLIENTCITY; } set { SetValue(ref _CPCLIENTCITY, value, nameof(CPCLIENTCITY)); } }
        private string _CPCLIENTCOUNTRY; public string CPCLIENTCOUNTRY { get { return _CPCLIENTCOUNTRY; } set { SetValue(ref _CPCLIENTCOUNTRY, value, nameof(CPCLIENTCOUNTRY)); } }
        private string _CPCLIENTPINCODE; public string CPCLIENTPINCODE { get { return _CPCLIENTPINCODE; } set { SetValue(ref _CPCLIENTPINCODE, value, nameof(CPCLIENTPINCODE)); } }
        private string _CPCLIENTSTATE; public string CPCLIENTSTATE { get { return _CPCLIENTSTATE; } set { SetValue(ref _CPCLIENTSTATE, value, nameof(CPCLIENTSTATE)); } }
        /// <summary>
        /// CPOASTATUS is text, while CISPOA is a bool and DPOASETUPDATE is a non-nullable date.
        /// </summary>
        private string _CPOASTATUS; public string CPOASTATUS { get { return _CPOASTATUS; } set { SetValue(ref _CPOASTATUS, value, nameof(CPOASTATUS)); } }
        /// <summary>
        /// The CSECONDHOLDER block has the CSECONDHOLDER field plus four address lines, city,
        /// country, pin and state, one address line more than the client and nominee blocks. The
        /// CTHIRDHOLDER block uses the same nine fields.
        /// </summary>
        private string _CSECONDHOLDER; public string CSECONDHOLDER { get { return _CSECONDHOLDER; } set { SetValue(ref _CSECONDHOLDER, value, nameof(CSECONDHOLDER)); } }
        private string _CSECONDHOLDERADD1; public string CSECONDHOLDERADD1 { get { return _CSECONDHOLDERADD1; } set { SetValue(ref _CSECONDHOLDERADD1, value, nameof(CSECONDHOLDERADD1)); } }
        private string _CSECONDHOLDERADD2; public string CSECONDHOLDERADD2 { get { return _CSECONDHOLDERADD2; } set { SetValue(ref _CSECONDHOLDERADD2, value, nameof(CSECONDHOLDERADD2)); } }
        private string _CSECONDHOLDERADD3; public string CSECONDHOLDERADD3 { get { return _CSECONDHOLDERADD3; } set { SetValue(ref _CSECONDHOLDERADD3, value, nameof(CSECONDHOLDERADD3)); } }
        private string _CSECONDHOLDERADD4; public string CSECONDHOLDERADD4 { get { return _CSECONDHOLDERADD4; } set { SetValue(ref _CSECONDHOLDERADD4, value, nameof(CSECONDHOLDERADD4)); } }
        private string _CSECONDHOLDERCITY; public string CSECONDHOLDERCITY { get { return _CSECONDHOLDERCITY; } set { SetValue(ref _CSECONDHOLDERCITY, value, nameof(CSECONDHOLDERCITY)); } }
        private string _CSECONDHOLDERCOUNTRY; public string CSECONDHOLDERCOUNTRY { get { return _CSECONDHOLDERCOUNTRY; } set { SetValue(ref _CSECONDHOLDERCOUNTRY, value, nameof(CSECONDHOLDERCOUNTRY)); } }
        private string _CSECONDHOLDERPIN; public string CSECONDHOLDERPIN { get { return _CSECONDHOLDERPIN; } set { SetValue(ref _CSECONDHOLDERPIN, value, nameof(CSECONDHOLDERPIN)); } }
        private string _CSECONDHOLDERSTATE; public string CSECONDHOLDERSTATE { get { return _CSECONDHOLDERSTATE; } set { SetValue(ref _CSECONDHOLDERSTATE, value, nameof(CSECONDHOLDERSTATE)); } }
        /// <summary>
        /// CSHBOD and CTHBOD are strings, not dates, so they are not parsed or range-checked here,
        /// unlike the nullable DateTime fields below.
        /// </summary>
        private string _CSHBOD; public string CSHBOD { get { return _CSHBOD; } set { SetValue(ref _CSHBOD, value, nameof(CSHBOD)); } }
        private string _CSHEMAILID; public string CSHEMAILID { get { return _CSHEMAILID; } set { SetValue(ref _CSHEMAILID, value, nameof(CSHEMAILID)); } }
        /// <summary>
        /// CSHISDCODE and CSHMOBILENUMBER are separate strings, and this class does not join them.
        /// </summary>
        private string _CSHISDCODE; public string CSHISDCODE { get { return _CSHISDCODE; } set { SetValue(ref _CSHISDCODE, value, nameof(CSHISDCODE)); } }
        private string _CSHMOBILENUMBER; public string CSHMOBILENUMBER { get { return _CSHMOBILENUMBER; } set { SetValue(ref _CSHMOBILENUMBER, value, nameof(CSHMOBILENUMBER)); } }
        private string _CSHPEPFLAG; public string CSHPEPFLAG { get { return _CSHPEPFLAG; } set { SetValue(ref _CSHPEPFLAG, value, nameof(CSHPEPFLAG)); } }
        private string _CSHUID; public string CSHUID { get { return _CSHUID; } set { SetValue(ref _CSHUID, value, nameof(CSHUID)); } }
        /// <summary>
        /// The CTH fields (CTHBOD, CTHEMAILID, CTHISDCODE, CTHMOBILENUMBER, CTHPEPFLAG and CTHUID)
        /// match the six CSH fields name for name.
        /// </summary>
        private string _CTHBOD; public string CTHBOD { get { return _CTHBOD; } set { SetValue(ref _CTHBOD, value, nameof(CTHBOD)); } }
        private string _CTHEMAILID; public string CTHEMAILID { get { return _CTHEMAILID; } set { SetValue(ref _CTHEMAILID, value, nameof(CTHEMAILID)); } }
        private string _CTHIRDHOLDER; public string CTHIRDHOLDER { get { return _CTHIRDHOLDER; } set { SetValue(ref _CTHIRDHOLDER, value, nameof(CTHIRDHOLDER)); } }
        private string _CTHIRDHOLDERADD1; public string CTHIRDHOLDERADD1 { get { return _CTHIRDHOLDERADD1; } set { SetValue(ref _CTHIRDHOLDERADD1, value, nameof(CTHIRDHOLDERADD1)); } }
        private string _CTHIRDHOLDERADD2; public string CTHIRDHOLDERADD2 { get { return _CTHIRDHOLDERADD2; } set { SetValue(ref _CTHIRDHOLDERADD2, value, nameof(CTHIRDHOLDERADD2)); } }
        private string _CTHIRDHOLDERADD3; public string CTHIRDHOLDERADD3 { get { return _CTHIRDHOLDERADD3; } set { SetValue(ref _CTHIRDHOLDERADD3, value, nameof(CTHIRDHOLDERADD3)); } }
        private string _CTHIRDHOLDERADD4; public string CTHIRDHOLDERADD4 { get { return _CTHIRDHOLDERADD4; } set { SetValue(ref _CTHIRDHOLDERADD4, value, nameof(CTHIRDHOLDERADD4)); } }
        private string _CTHIRDHOLDERCITY; public string CTHIRDHOLDERCITY { get { return _CTHIRDHOLDERCITY; } set { SetValue(ref _CTHIRDHOLDERCITY, value, nameof(CTHIRDHOLDERCITY)); } }
        private string _CTHIRDHOLDERCOUNTRY; public string CTHIRDHOLDERCOUNTRY { get { return _CTHIRDHOLDERCOUNTRY; } set { SetValue(ref _CTHIRDHOLDERCOUNTRY, value, nameof(CTHIRDHOLDERCOUNTRY)); } }
        private string _CTHIRDHOLDERPIN; public string CTHIRDHOLDERPIN { get { return _CTHIRDHOLDERPIN; } set { SetValue(ref _CTHIRDHOLDERPIN, value, nameof(CTHIRDHOLDERPIN)); } }
        private string _CTHIRDHOLDERSTATE; public string CTHIRDHOLDERSTATE { get { return _CTHIRDHOLDERSTATE; } set { SetValue(ref _CTHIRDHOLDERSTATE, value, nameof(CTHIRDHOLDERSTATE)); } }
        private string _CTHISDCODE; public string CTHISDCODE { get { return _CTHISDCODE; } set { SetValue(ref _CTHISDCODE, value, nameof(CTHISDCODE)); } }
        private string _CTHMOBILENUMBER; public string CTHMOBILENUMBER { get { return _CTHMOBILENUMBER; } set { SetValue(ref _CTHMOBILENUMBER, value, nameof(CTHMOBILENUMBER)); } }
        private string _CTHPEPFLAG; public string CTHPEPFLAG { get { return _CTHPEPFLAG; } set { SetValue(ref _CTHPEPFLAG, value, nameof(CTHPEPFLAG)); } }
        private string _CTHUID; public string CTHUID { get { return _CTHUID; } set { SetValue(ref _CTHUID, value, nameof(CTHUID)); } }
        /// <summary>
        /// CUID has no digit and no holder prefix, unlike CSHUID, CTHUID and the nominee UID
        /// fields.
        /// </summary>
        private string _CUID; public string CUID { get { return _CUID; } set { SetValue(ref _CUID, value, nameof(CUID)); } }
        /// <summary>
        /// Dates from here on are nullable, so an absent date reads null rather than
        /// DateTime.MinValue. DPOASETUPDATE and DDORMANTLASTTRANDATE are the exceptions and read
        /// DateTime.MinValue when unset.
        /// </summary>
        private DateTime? _DACCOUNTCLOSINGDATE; public DateTime? DACCOUNTCLOSINGDATE { get { return _DACCOUNTCLOSINGDATE; } set { SetValue(ref _DACCOUNTCLOSINGDATE, value, nameof(DACCOUNTCLOSINGDATE)); } }
        /// <summary>
        /// Nothing here checks that DACCOUNTOPENINGDATE falls before DACCOUNTCLOSINGDATE, and
        /// either one can be null on its own.
        /// </summary>
        private DateTime? _DACCOUNTOPENINGDATE; public DateTime? DACCOUNTOPENINGDATE { get { return _DACCOUNTOPENINGDATE; } set { SetValue(ref _DACCOUNTOPENINGDATE, value, nameof(DACCOUNTOPENINGDATE)); } }
        private DateTime? _DDATEOFBIRTH; public DateTime? DDATEOFBIRTH { get { return _DDATEOFBIRTH; } set { SetValue(ref _DDATEOFBIRTH, value, nameof(DDATEOFBIRTH)); } }
        /// <summary>
        /// Each nominee slot has a DOB and a setup date: DNOMINEEDOB and DNOMINEESETUPDATE for the
        /// first slot, and the digited ones for slots two and three.
        /// </summary>
        private DateTime? _DNOMINEE2DOB; public DateTime? DNOMINEE2DOB { get { return _DNOMINEE2DOB; } set { SetValue(ref _DNOMINEE2DOB, value, nameof(DNOMINEE2DOB)); } }
        private DateTime? _DNOMINEE2SETUPDATE; public DateTime? DNOMINEE2SETUPDATE { get { return _DNOMINEE2SETUPDATE; } set { SetValue(ref _DNOMINEE2SETUPDATE, value, nameof(DNOMINEE2SETUPDATE)); } }
        private DateTime? _DNOMINEE3DOB; public DateTime? DNOMINEE3DOB { get { return _DNOMINEE3DOB; } set { SetValue(ref _DNOMINEE3DOB, value, nameof(DNOMINEE3DOB)); } }
        private DateTime? _DNOMINEE3SETUPDATE; public DateTime? DNOMINEE3SETUPDATE { get { return _DNOMINEE3SETUPDATE; } set { SetValue(ref _DNOMINEE3SETUPDATE, value, nameof(DNOMINEE3SETUPDATE)); } }
        private DateTime? _DNOMINEEDOB; public DateTime? DNOMINEEDOB { get { return _DNOMINEEDOB; } set { SetValue(ref _DNOMINEEDOB, value, nameof(DNOMINEEDOB)); } }
        private DateTime? _DNOMINEESETUPDATE; public DateTime? DNOMINEESETUPDATE { get { return _DNOMINEESETUPDATE; } set { SetValue(ref _DNOMINEESETUPDATE, value, nameof(DNOMINEESETUPDATE)); } }
        /// <summary>
        /// DPOASETUPDATE is non-nullable, so an unset value reads as DateTime.MinValue, 1 January
        /// 0001. Test for it before display or date arithmetic.
        /// </summary>
        private DateTime _DPOASETUPDATE; public DateTime DPOASETUPDATE { get { return _DPOASETUPDATE; } set { SetValue(ref _DPOASETUPDATE, value, nameof(DPOASETUPDATE)); } }
        /// <summary>
        /// NDIVIDENDBANKID is an int, so 0 is its unset value and cannot be told apart from a
        /// stored 0.
        /// </summary>
        private int _NDIVIDENDBANKID; public int NDIVIDENDBANKID { get { return _NDIVIDENDBANKID; } set { SetValue(ref _NDIVIDENDBANKID, value, nameof(NDIVIDENDBANKID)); } }
        /// <summary>
        /// The three lowercase members are passed to SetValue by nameof in lowercase. Any lookup or
        /// mapping by property name therefore sees cbackofffreezreason, cbackofficefreez and
        /// cgeneralremarks spelled exactly like this.
        /// </summary>
        private string _cbackofffreezreason; public string cbackofffreezreason { get { return _cbackofffreezreason; } set { SetValue(ref _cbackofffreezreason, value, nameof(cbackofffreezreason)); } }
        private string _cbackofficefreez; public string cbackofficefreez { get { return _cbackofficefreez; } set { SetValue(ref _cbackofficefreez, value, nameof(cbackofficefreez)); } }
        /// <summary>
        /// cgeneralremarks is free text, and this class sets no length limit on it.
        /// </summary>
        private string _cgeneralremarks; public string cgeneralremarks { get { return _cgeneralremarks; } set { SetValue(ref _cgeneralremarks, value, nameof(cgeneralremarks)); } }
            /// <summary>
            /// CDORMANT is a string flag stored apart from DDORMANTLASTTRANDATE, and nothing here
            /// derives one from the other.
            /// </summary>
            private string _CDORMANT; public string CDORMANT { get { return _CDORMANT; } set { SetValue(ref _CDORMANT, value, nameof(CDORMANT)); } }
        /// <summary>
        /// DDORMANTLASTTRANDATE is non-nullable, unlike DLASTTRANDATE further down, so an unset
        /// value reads DateTime.MinValue rather than null.
        /// </summary>
        private DateTime _DDORMANTLASTTRANDATE; public DateTime DDORMANTLASTTRANDATE { get { return _DDORMANTLASTTRANDATE; } set { SetValue(ref _DDORMANTLASTTRANDATE, value, nameof(DDORMANTLASTTRANDATE)); } }
        /// <summary>
        /// NLEDGERBALAMT is the only input CDRCR reads, so setting only the text twin CLEDGERBALAMT
        /// leaves CDRCR empty. The value is a double, so 0.1 + 0.2 - 0.3 comes out as a tiny
        /// non-zero value of about 5.5e-17. DrCr compares exactly against zero, so such a remainder
        /// gives "Cr" where zero would give an empty string.
        /// </summary>
        private double? _NLEDGERBALAMT; public double? NLEDGERBALAMT { get { return _NLEDGERBALAMT; } set { SetValue(ref _NLEDGERBALAMT, value, nameof(NLEDGERBALAMT)); } }
        /// <summary>
        /// CLEDGERBALAMT is free text with no parse or format step in this class, so it can
        /// disagree with NLEDGERBALAMT if one is set without the other.
        /// </summary>
        private string _CLEDGERBALAMT; public string CLEDGERBALAMT { get { return _CLEDGERBALAMT; } set { SetValue(ref _CLEDGERBALAMT, value, nameof(CLEDGERBALAMT)); } }
        /// <summary>
        /// NLEDGERLDBALAMT feeds CLDDRCR the same way NLEDGERBALAMT feeds CDRCR. CLEDGERLDBALAMT
        /// below is its separate text form.
        /// </summary>
        private double? _NLEDGERLDBALAMT; public double? NLEDGERLDBALAMT { get { return _NLEDGERLDBALAMT; } set { SetValue(ref _NLEDGERLDBALAMT, value, nameof(NLEDGERLDBALAMT)); } }
        private string _CLEDGERLDBALAMT; public string CLEDGERLDBALAMT { get { return _CLEDGERLDBALAMT; } set { SetValue(ref _CLEDGERLDBALAMT, value, nameof(CLEDGERLDBALAMT)); } }
        /// <summary>
        /// DLASTBILLDATE, DLASTTRANDATE, DLASTHOLDDATE and DLASTMARKDATE are independent nullable
        /// dates, and each reads null until it is set.
        /// </summary>
        private DateTime? _DLASTBILLDATE; public DateTime? DLASTBILLDATE { get { return _DLASTBILLDATE; } set { SetValue(ref _DLASTBILLDATE, value, nameof(DLASTBILLDATE)); } }
        private DateTime? _DLASTTRANDATE; public DateTime? DLASTTRANDATE { get { return _DLASTTRANDATE; } set { SetValue(ref _DLASTTRANDATE, value, nameof(DLASTTRANDATE)); } }
        /// <summary>
        /// DLASTHOLDDATE and DLASTMARKDATE are not compared with DDORMANTLASTTRANDATE or with each
        /// other in this class.
        /// </summary>
        private DateTime? _DLASTHOLDDATE; public DateTime? DLASTHOLDDATE { get { return _DLASTHOLDDATE; } set { SetValue(ref _DLASTHOLDDATE, value, nameof(DLASTHOLDDATE)); } }
        private DateTime? _DLASTMARKDATE; public DateTime? DLASTMARKDATE { get { return _DLASTMARKDATE; } set { SetValue(ref _DLASTMARKDATE, value, nameof(DLASTMARKDATE)); } }
        /// <summary>
        /// Nothing in this class requires DSTARTTRANDATE to come before DENDTRANDATE or
        /// DENDFINDATE, and any of the three may be null.
        /// </summary>
        private DateTime? _DSTARTTRANDATE; public DateTime? DSTARTTRANDATE { get { return _DSTARTTRANDATE; } set { SetValue(ref _DSTARTTRANDATE, value, nameof(DSTARTTRANDATE)); } }
        private DateTime? _DENDTRANDATE; public DateTime? DENDTRANDATE { get { return _DENDTRANDATE; } set { SetValue(ref _DENDTRANDATE, value, nameof(DENDTRANDATE)); } }
        private DateTime? _DENDFINDATE; public DateTime? DENDFINDATE { get { return _DENDFINDATE; } set { SetValue(ref _DENDFINDATE, value, nameof(DENDFINDATE)); } }
        /// <summary>
        /// BOSIGNATURE holds a reference to a byte array, so writing into the array changes the
        /// stored bytes without going through the setter. Assign a new array to route a change
        /// through SetValue.
        /// </summary>
        private byte[] _BOSIGNATURE; public byte[] BOSIGNATURE { get { return _BOSIGNATURE; } set { SetValue(ref _BOSIGNATURE, value, nameof(BOSIGNATURE)); } }

        // Debit or credit of the ledger balances, as CalculateCrDr marks them: "Dr" below zero,
        // "Cr" above, nothing at zero or without a balance.
        public string CDRCR { get { return DrCr(NLEDGERBALAMT); } }
        /// <summary>
        /// CLDDRCR has no backing field and is never passed to SetValue. It is recomputed from
        /// NLEDGERLDBALAMT on each read; for example, -300.0 gives "Dr" and 300.0 gives "Cr".
        /// </summary>
        public string CLDDRCR { get { return DrCr(NLEDGERLDBALAMT); } }

        /// <summary>
        /// DrCr is static and shared by both flags. A lifted comparison on a null double? yields
        /// false for both tests, which is why null falls through to the empty string.
        /// </summary>
        private static string DrCr(double? vBalance)
        {
            // The outer test runs first. 1250.5 passes > 0 and returns "Cr"; -1250.5 fails it and
            // passes < 0 for "Dr"; double.NaN fails both comparisons and also yields the empty
            // string.
            return vBalance > 0 ? "Cr" : (vBalance < 0 ? "Dr" : string.Empty);
        }
    }
}
