/*
 * One row of a report as ClientOpenCloseBLL fills it from the DAL's table.
 */
using System;

namespace BelmeRa.Model.MISReports
{
    /// <summary>
    /// A wide row type of forty-eight properties, each a backing field set through the inherited
    /// SetValue under its nameof name. Forty-five are strings, NBILLFREQUENCY is the only int, and
    /// the two account dates are the only DateTime members, both nullable. The type does no work of
    /// its own, so every value is exactly as the filling code assigned it.
    /// </summary>
    public class ClientOpenCloseSC : ModelBase<ClientOpenCloseSC>
    {
        private string _CBRANCHNAME; public string CBRANCHNAME { get { return _CBRANCHNAME; } set { SetValue(ref _CBRANCHNAME, value, nameof(CBRANCHNAME)); } }
        /// <summary>
        /// CCHECKER and CMAKER are kept apart from CCLOSUREMAKER and CCLOSURECHECKER further down.
        /// The four are independent strings, and nothing here checks one against another.
        /// </summary>
        private string _CCHECKER; public string CCHECKER { get { return _CCHECKER; } set { SetValue(ref _CCHECKER, value, nameof(CCHECKER)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        /// <summary>
        /// CCUSTOMERSTATUS, CCUSTOMERSUBSTATUS and CDPSTATUSDESCRIPTION are all text, so any status
        /// code arrives as a string and compares as text, not as a number.
        /// </summary>
        private string _CCUSTOMERSTATUS; public string CCUSTOMERSTATUS { get { return _CCUSTOMERSTATUS; } set { SetValue(ref _CCUSTOMERSTATUS, value, nameof(CCUSTOMERSTATUS)); } }
        private string _CCUSTOMERSUBSTATUS; public string CCUSTOMERSUBSTATUS { get { return _CCUSTOMERSUBSTATUS; } set { SetValue(ref _CCUSTOMERSUBSTATUS, value, nameof(CCUSTOMERSUBSTATUS)); } }
        private string _CDPINTERNALREFERENCENO; public string CDPINTERNALREFERENCENO { get { return _CDPINTERNALREFERENCENO; } set { SetValue(ref _CDPINTERNALREFERENCENO, value, nameof(CDPINTERNALREFERENCENO)); } }
        private string _CDPSTATUSDESCRIPTION; public string CDPSTATUSDESCRIPTION { get { return _CDPSTATUSDESCRIPTION; } set { SetValue(ref _CDPSTATUSDESCRIPTION, value, nameof(CDPSTATUSDESCRIPTION)); } }
        private string _CEMAILADDRESS; public string CEMAILADDRESS { get { return _CEMAILADDRESS; } set { SetValue(ref _CEMAILADDRESS, value, nameof(CEMAILADDRESS)); } }
        private string _CFAMILYNAME; public string CFAMILYNAME { get { return _CFAMILYNAME; } set { SetValue(ref _CFAMILYNAME, value, nameof(CFAMILYNAME)); } }
        private string _CFAMILYCODE; public string CFAMILYCODE { get { return _CFAMILYCODE; } set { SetValue(ref _CFAMILYCODE, value, nameof(CFAMILYCODE)); } }
        private string _CFEESMAINCODE; public string CFEESMAINCODE { get { return _CFEESMAINCODE; } set { SetValue(ref _CFEESMAINCODE, value, nameof(CFEESMAINCODE)); } }
        private string _CGROUPCODE; public string CGROUPCODE { get { return _CGROUPCODE; } set { SetValue(ref _CGROUPCODE, value, nameof(CGROUPCODE)); } }
        private string _CINIT; public string CINIT { get { return _CINIT; } set { SetValue(ref _CINIT, value, nameof(CINIT)); } }
        /// <summary>
        /// CITPANNUMBER and CLDCLIENTCODE are strings, which keeps any leading zeros or letters
        /// exactly as supplied.
        /// </summary>
        private string _CITPANNUMBER; public string CITPANNUMBER { get { return _CITPANNUMBER; } set { SetValue(ref _CITPANNUMBER, value, nameof(CITPANNUMBER)); } }
        private string _CLDCLIENTCODE; public string CLDCLIENTCODE { get { return _CLDCLIENTCODE; } set { SetValue(ref _CLDCLIENTCODE, value, nameof(CLDCLIENTCODE)); } }
        private string _CMAKER; public string CMAKER { get { return _CMAKER; } set { SetValue(ref _CMAKER, value, nameof(CMAKER)); } }
        /// <summary>
        /// NBILLFREQUENCY is the only numeric member. As a non-nullable int it reads zero when
        /// never set, so a zero cannot be told apart from a missing value here.
        /// </summary>
        private int _NBILLFREQUENCY; public int NBILLFREQUENCY { get { return _NBILLFREQUENCY; } set { SetValue(ref _NBILLFREQUENCY, value, nameof(NBILLFREQUENCY)); } }
        /// <summary>
        /// CSHNAME and CTHNAME sit beside CCLIENTNAME as separate strings; nothing in this type
        /// combines them into one name.
        /// </summary>
        private string _CSHNAME; public string CSHNAME { get { return _CSHNAME; } set { SetValue(ref _CSHNAME, value, nameof(CSHNAME)); } }
        private string _CTHNAME; public string CTHNAME { get { return _CTHNAME; } set { SetValue(ref _CTHNAME, value, nameof(CTHNAME)); } }
        /// <summary>
        /// Both account dates are DateTime?, so either can be null. Readers must check HasValue
        /// before using date members such as Year, unlike with the plain DateTime dates of the
        /// other row types here.
        /// </summary>
        private DateTime? _DACCOUNTCLOSINGDATE; public DateTime? DACCOUNTCLOSINGDATE { get { return _DACCOUNTCLOSINGDATE; } set { SetValue(ref _DACCOUNTCLOSINGDATE, value, nameof(DACCOUNTCLOSINGDATE)); } }
        private DateTime? _DACCOUNTOPENINGDATE; public DateTime? DACCOUNTOPENINGDATE { get { return _DACCOUNTOPENINGDATE; } set { SetValue(ref _DACCOUNTOPENINGDATE, value, nameof(DACCOUNTOPENINGDATE)); } }
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        /// <summary>
        /// CCLIENTPINCODE and CCLIENTTELEPHONENO are strings, so leading zeros, spaces and symbols
        /// survive as given.
        /// </summary>
        private string _CCLIENTCITY; public string CCLIENTCITY { get { return _CCLIENTCITY; } set { SetValue(ref _CCLIENTCITY, value, nameof(CCLIENTCITY)); } }
        private string _CCLIENTPINCODE; public string CCLIENTPINCODE { get { return _CCLIENTPINCODE; } set { SetValue(ref _CCLIENTPINCODE, value, nameof(CCLIENTPINCODE)); } }
        private string _CCLIENTTELEPHONENO; public string CCLIENTTELEPHONENO { get { return _CCLIENTTELEPHONENO; } set { SetValue(ref _CCLIENTTELEPHONENO, value, nameof(CCLIENTTELEPHONENO)); } }
        private string _CCLOSUREMAKER; public string CCLOSUREMAKER { get { return _CCLOSUREMAKER; } set { SetValue(ref _CCLOSUREMAKER, value, nameof(CCLOSUREMAKER)); } }
        private string _CCLOSURECHECKER; public string CCLOSURECHECKER { get { return _CCLOSURECHECKER; } set { SetValue(ref _CCLOSURECHECKER, value, nameof(CCLOSURECHECKER)); } }
        /// <summary>
        /// CCLIENTADDRESS1 to CCLIENTADDRESS3, CCLIENTCITY, CCLIENTPINCODE, CCLIENTSTATE and
        /// CCLIENTCOUNTRY form one address set. CCLIENTSTATE and CCLIENTCOUNTRY are declared at the
        /// end of the class, apart from the rest.
        /// </summary>
        private string _CCLIENTADDRESS1; public string CCLIENTADDRESS1 { get { return _CCLIENTADDRESS1; } set { SetValue(ref _CCLIENTADDRESS1, value, nameof(CCLIENTADDRESS1)); } }
        private string _CCLIENTADDRESS2; public string CCLIENTADDRESS2 { get { return _CCLIENTADDRESS2; } set { SetValue(ref _CCLIENTADDRESS2, value, nameof(CCLIENTADDRESS2)); } }
        private string _CCLIENTADDRESS3; public string CCLIENTADDRESS3 { get { return _CCLIENTADDRESS3; } set { SetValue(ref _CCLIENTADDRESS3, value, nameof(CCLIENTADDRESS3)); } }
        /// <summary>
        /// The four dividend bank members are plain strings; holding CDIVIDENDBANKACNO as text
        /// keeps any leading zeros of the number.
        /// </summary>
        private string _CDIVIDENDBANK; public string CDIVIDENDBANK { get { return _CDIVIDENDBANK; } set { SetValue(ref _CDIVIDENDBANK, value, nameof(CDIVIDENDBANK)); } }
        private string _CDIVIDENDBANKCODE; public string CDIVIDENDBANKCODE { get { return _CDIVIDENDBANKCODE; } set { SetValue(ref _CDIVIDENDBANKCODE, value, nameof(CDIVIDENDBANKCODE)); } }
        private string _CDIVIDENDBANKBRANCH; public string CDIVIDENDBANKBRANCH { get { return _CDIVIDENDBANKBRANCH; } set { SetValue(ref _CDIVIDENDBANKBRANCH, value, nameof(CDIVIDENDBANKBRANCH)); } }
        private string _CDIVIDENDBANKACNO; public string CDIVIDENDBANKACNO { get { return _CDIVIDENDBANKACNO; } set { SetValue(ref _CDIVIDENDBANKACNO, value, nameof(CDIVIDENDBANKACNO)); } }
        /// <summary>
        /// The three nominee names are three separate properties, not a list, so a fourth would
        /// need a new property and backing field.
        /// </summary>
        private string _CNOMINEENAME1; public string CNOMINEENAME1 { get { return _CNOMINEENAME1; } set { SetValue(ref _CNOMINEENAME1, value, nameof(CNOMINEENAME1)); } }
        private string _CNOMINEENAME2; public string CNOMINEENAME2 { get { return _CNOMINEENAME2; } set { SetValue(ref _CNOMINEENAME2, value, nameof(CNOMINEENAME2)); } }
        private string _CNOMINEENAME3; public string CNOMINEENAME3 { get { return _CNOMINEENAME3; } set { SetValue(ref _CNOMINEENAME3, value, nameof(CNOMINEENAME3)); } }
        /// <summary>
        /// The CPCLIENT members are a second, complete address set of seven strings, separate from
        /// the CCLIENT set; this type never copies a value from one set into the other.
        /// </summary>
        private string _CPCLIENTADDRESS1; public string CPCLIENTADDRESS1 { get { return _CPCLIENTADDRESS1; } set { SetValue(ref _CPCLIENTADDRESS1, value, nameof(CPCLIENTADDRESS1)); } }
        private string _CPCLIENTADDRESS2; public string CPCLIENTADDRESS2 { get { return _CPCLIENTADDRESS2; } set { SetValue(ref _CPCLIENTADDRESS2, value, nameof(CPCLIENTADDRESS2)); } }
        private string _CPCLIENTADDRESS3; public string CPCLIENTADDRESS3 { get { return _CPCLIENTADDRESS3; } set { SetValue(ref _CPCLIENTADDRESS3, value, nameof(CPCLIENTADDRESS3)); } }
        private string _CPCLIENTCITY; public string CPCLIENTCITY { get { return _CPCLIENTCITY; } set { SetValue(ref _CPCLIENTCITY, value, nameof(CPCLIENTCITY)); } }
        private string _CPCLIENTSTATE; public string CPCLIENTSTATE { get { return _CPCLIENTSTATE; } set { SetValue(ref _CPCLIENTSTATE, value, nameof(CPCLIENTSTATE)); } }
        private string _CPCLIENTPINCODE; public string CPCLIENTPINCODE { get { return _CPCLIENTPINCODE; } set { SetValue(ref _CPCLIENTPINCODE, value, nameof(CPCLIENTPINCODE)); } }
        private string _CPCLIENTCOUNTRY; public string CPCLIENTCOUNTRY { get { return _CPCLIENTCOUNTRY; } set { SetValue(ref _CPCLIENTCOUNTRY, value, nameof(CPCLIENTCOUNTRY)); } }
        /// <summary>
        /// CFREEZEDESC is free text held as given; no code here derives it from the status members.
        /// </summary>
        private string _CFREEZEDESC; public string CFREEZEDESC { get { return _CFREEZEDESC; } set { SetValue(ref _CFREEZEDESC, value, nameof(CFREEZEDESC)); } }
        private string _CCLIENTSTATE; public string CCLIENTSTATE { get { return _CCLIENTSTATE; } set { SetValue(ref _CCLIENTSTATE, value, nameof(CCLIENTSTATE)); } }
        private string _CCLIENTCOUNTRY; public string CCLIENTCOUNTRY { get { return _CCLIENTCOUNTRY; } set { SetValue(ref _CCLIENTCOUNTRY, value, nameof(CCLIENTCOUNTRY)); } }
    }
}
