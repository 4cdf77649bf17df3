/*
 * The account closing letter of one client: client and holders, addresses (local and foreign), bank,
 * POA, status, nominees, contact details as shown and as stored, and the authorised signatories.
 */
using System;
using System.Collections.Generic;

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Every property has a private backing field, a getter that returns it, and a setter that
    /// hands the field by reference, the new value and nameof the property to the base class's
    /// SetValue. The class names itself as ModelBase's type argument. Nothing in it computes one
    /// property from another, so each value is exactly what was last assigned.
    /// </summary>
    public class RptAccountClosingLetterSC : ModelBase<RptAccountClosingLetterSC>
    {
        /// <summary>
        /// INDEX is a plain int and reads 0 until set.
        /// </summary>
        private int _INDEX; public int INDEX { get { return _INDEX; } set { SetValue(ref _INDEX, value, nameof(INDEX)); } }
        private string _CACCOUNTNAME; public string CACCOUNTNAME { get { return _CACCOUNTNAME; } set { SetValue(ref _CACCOUNTNAME, value, nameof(CACCOUNTNAME)); } }
        private string _CBANKACCOUNTTYPEDESC; public string CBANKACCOUNTTYPEDESC { get { return _CBANKACCOUNTTYPEDESC; } set { SetValue(ref _CBANKACCOUNTTYPEDESC, value, nameof(CBANKACCOUNTTYPEDESC)); } }
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        private string _CBRANCHNAME; public string CBRANCHNAME { get { return _CBRANCHNAME; } set { SetValue(ref _CBRANCHNAME, value, nameof(CBRANCHNAME)); } }
        private string _CFAMILYNAME; public string CFAMILYNAME { get { return _CFAMILYNAME; } set { SetValue(ref _CFAMILYNAME, value, nameof(CFAMILYNAME)); } }
        private string _CPASSWORD; public string CPASSWORD { get { return _CPASSWORD; } set { SetValue(ref _CPASSWORD, value, nameof(CPASSWORD)); } }
        /// <summary>
        /// The client address is held as three lines plus separate city and city-PIN strings, with
        /// CCLIENTSTATE and CCLIENTCOUNTRY declared further down. None of these is joined or
        /// checked here.
        /// </summary>
        private string _CCLIENTADDRESS1; public string CCLIENTADDRESS1 { get { return _CCLIENTADDRESS1; } set { SetValue(ref _CCLIENTADDRESS1, value, nameof(CCLIENTADDRESS1)); } }
        private string _CCLIENTADDRESS2; public string CCLIENTADDRESS2 { get { return _CCLIENTADDRESS2; } set { SetValue(ref _CCLIENTADDRESS2, value, nameof(CCLIENTADDRESS2)); } }
        private string _CCLIENTADDRESS3; public string CCLIENTADDRESS3 { get { return _CCLIENTADDRESS3; } set { SetValue(ref _CCLIENTADDRESS3, value, nameof(CCLIENTADDRESS3)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTCITY; public string CCLIENTCITY { get { return _CCLIENTCITY; } set { SetValue(ref _CCLIENTCITY, value, nameof(CCLIENTCITY)); } }
        private string _CCLIENTCITYPIN; public string CCLIENTCITYPIN { get { return _CCLIENTCITYPIN; } set { SetValue(ref _CCLIENTCITYPIN, value, nameof(CCLIENTCITYPIN)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        /// <summary>
        /// CCLIENTTELEPHONENO and CCLIENTTELEPHONENOORIGNAL are separate fields, as are
        /// CEMAILADDRESS and CEMAILADDRESSORIGNAL, and CITPANNUMBER and CITPANNUMBERORIGNAL.
        /// Setting one member of a pair never changes the other, so editing one leaves its ORIGNAL
        /// partner as it was.
        /// </summary>
        private string _CCLIENTTELEPHONENO; public string CCLIENTTELEPHONENO { get { return _CCLIENTTELEPHONENO; } set { SetValue(ref _CCLIENTTELEPHONENO, value, nameof(CCLIENTTELEPHONENO)); } }
        private string _CCLIENTTELEPHONENOORIGNAL; public string CCLIENTTELEPHONENOORIGNAL { get { return _CCLIENTTELEPHONENOORIGNAL; } set { SetValue(ref _CCLIENTTELEPHONENOORIGNAL, value, nameof(CCLIENTTELEPHONENOORIGNAL)); } }
        /// <summary>
        /// CCUSTOMERCATEGORY, CCUSTOMERSTATUS and CSUBSTATUS are text, while CCUSTOMERCATEGORYCODE,
        /// NCUSTOMERSTATUSCODE and CCUSTOMERSUBSTATUSCODE are held apart. This class does not tie a
        /// text to its code.
        /// </summary>
        private string _CCUSTOMERCATEGORY; public string CCUSTOMERCATEGORY { get { return _CCUSTOMERCATEGORY; } set { SetValue(ref _CCUSTOMERCATEGORY, value, nameof(CCUSTOMERCATEGORY)); } }
        private string _CCUSTOMERSTATUS; public string CCUSTOMERSTATUS { get { return _CCUSTOMERSTATUS; } set { SetValue(ref _CCUSTOMERSTATUS, value, nameof(CCUSTOMERSTATUS)); } }
        /// <summary>
        /// The dividend bank account number and bank code are strings, so any leading zeros are
        /// kept as given.
        /// </summary>
        private string _CDIVIDENDBANKACNO; public string CDIVIDENDBANKACNO { get { return _CDIVIDENDBANKACNO; } set { SetValue(ref _CDIVIDENDBANKACNO, value, nameof(CDIVIDENDBANKACNO)); } }
        private string _CDIVIDENDBANKCODE; public string CDIVIDENDBANKCODE { get { return _CDIVIDENDBANKCODE; } set { SetValue(ref _CDIVIDENDBANKCODE, value, nameof(CDIVIDENDBANKCODE)); } }
        /// <summary>
        /// The bank address comes already grouped into three strings: lines one and two in one,
        /// line three with city and PIN in another, and state and county in a third. This class
        /// cannot split them back into parts.
        /// </summary>
        private string _CDPBANKADDRESS1and2; public string CDPBANKADDRESS1and2 { get { return _CDPBANKADDRESS1and2; } set { SetValue(ref _CDPBANKADDRESS1and2, value, nameof(CDPBANKADDRESS1and2)); } }
        private string _CDPBANKADDRESS3citypin; public string CDPBANKADDRESS3citypin { get { return _CDPBANKADDRESS3citypin; } set { SetValue(ref _CDPBANKADDRESS3citypin, value, nameof(CDPBANKADDRESS3citypin)); } }
        private string _CDPBANKADDRESSSTATECOUNTY; public string CDPBANKADDRESSSTATECOUNTY { get { return _CDPBANKADDRESSSTATECOUNTY; } set { SetValue(ref _CDPBANKADDRESSSTATECOUNTY, value, nameof(CDPBANKADDRESSSTATECOUNTY)); } }
        private string _CDPBANKNAME; public string CDPBANKNAME { get { return _CDPBANKNAME; } set { SetValue(ref _CDPBANKNAME, value, nameof(CDPBANKNAME)); } }
        /// <summary>
        /// cAlleasifacility, ceasiestfacility and ceasifacility are three separate strings with
        /// mixed and lower casing. C# names are case-sensitive, so code that reaches them by name
        /// must use the casing as declared.
        /// </summary>
        private string _cAlleasifacility; public string cAlleasifacility { get { return _cAlleasifacility; } set { SetValue(ref _cAlleasifacility, value, nameof(cAlleasifacility)); } }
        private string _CDPINTERNALREFERENCENO; public string CDPINTERNALREFERENCENO { get { return _CDPINTERNALREFERENCENO; } set { SetValue(ref _CDPINTERNALREFERENCENO, value, nameof(CDPINTERNALREFERENCENO)); } }
        private string _CDPSTATUSDESCRIPTION; public string CDPSTATUSDESCRIPTION { get { return _CDPSTATUSDESCRIPTION; } set { SetValue(ref _CDPSTATUSDESCRIPTION, value, nameof(CDPSTATUSDESCRIPTION)); } }
        private string _CECS; public string CECS { get { return _CECS; } set { SetValue(ref _CECS, value, nameof(CECS)); } }
        private string _CEMAILADDRESS; public string CEMAILADDRESS { get { return _CEMAILADDRESS; } set { SetValue(ref _CEMAILADDRESS, value, nameof(CEMAILADDRESS)); } }
        private string _CEMAILADDRESSORIGNAL; public string CEMAILADDRESSORIGNAL { get { return _CEMAILADDRESSORIGNAL; } set { SetValue(ref _CEMAILADDRESSORIGNAL, value, nameof(CEMAILADDRESSORIGNAL)); } }
        /// <summary>
        /// The foreign address, city, country, fax, phone, state and zip are plain strings, so each
        /// reads null until set. A client with no foreign address simply leaves all of them unset.
        /// </summary>
        private string _CFOREIGNADDRESS1; public string CFOREIGNADDRESS1 { get { return _CFOREIGNADDRESS1; } set { SetValue(ref _CFOREIGNADDRESS1, value, nameof(CFOREIGNADDRESS1)); } }
        private string _CFOREIGNADDRESS2; public string CFOREIGNADDRESS2 { get { return _CFOREIGNADDRESS2; } set { SetValue(ref _CFOREIGNADDRESS2, value, nameof(CFOREIGNADDRESS2)); } }
        private string _CFOREIGNADDRESS3; public string CFOREIGNADDRESS3 { get { return _CFOREIGNADDRESS3; } set { SetValue(ref _CFOREIGNADDRESS3, value, nameof(CFOREIGNADDRESS3)); } }
        private string _CFOREIGNCITY; public string CFOREIGNCITY { get { return _CFOREIGNCITY; } set { SetValue(ref _CFOREIGNCITY, value, nameof(CFOREIGNCITY)); } }
        private string _CFOREIGNCOUNTRY; public string CFOREIGNCOUNTRY { get { return _CFOREIGNCOUNTRY; } set { SetValue(ref _CFOREIGNCOUNTRY, value, nameof(CFOREIGNCOUNTRY)); } }
        private string _CFOREIGNFAX; public string CFOREIGNFAX { get { return _CFOREIGNFAX; } set { SetValue(ref _CFOREIGNFAX, value, nameof(CFOREIGNFAX)); } }
        private string _CFOREIGNPHONE; public string CFOREIGNPHONE { get { return _CFOREIGNPHONE; } set { SetValue(ref _CFOREIGNPHONE, value, nameof(CFOREIGNPHONE)); } }
        private string _CFOREIGNSTATE; public string CFOREIGNSTATE { get { return _CFOREIGNSTATE; } set { SetValue(ref _CFOREIGNSTATE, value, nameof(CFOREIGNSTATE)); } }
        private string _CFOREIGNZIP; public string CFOREIGNZIP { get { return _CFOREIGNZIP; } set { SetValue(ref _CFOREIGNZIP, value, nameof(CFOREIGNZIP)); } }
        private string _CITCIRCLEWARDDISTRICT; public string CITCIRCLEWARDDISTRICT { get { return _CITCIRCLEWARDDISTRICT; } set { SetValue(ref _CITCIRCLEWARDDISTRICT, value, nameof(CITCIRCLEWARDDISTRICT)); } }
        private string _CITPANNUMBER; public string CITPANNUMBER { get { return _CITPANNUMBER; } set { SetValue(ref _CITPANNUMBER, value, nameof(CITPANNUMBER)); } }
        private string _CITPANNUMBERORIGNAL; public string CITPANNUMBERORIGNAL { get { return _CITPANNUMBERORIGNAL; } set { SetValue(ref _CITPANNUMBERORIGNAL, value, nameof(CITPANNUMBERORIGNAL)); } }
        private string _CMASTERPOAID; public string CMASTERPOAID { get { return _CMASTERPOAID; } set { SetValue(ref _CMASTERPOAID, value, nameof(CMASTERPOAID)); } }
        /// <summary>
        /// The CPCLIENT address, city and telephone fields, with CPEMAILADDRESS and CPTELINDICATOR,
        /// form a second address and contact group that is independent of CCLIENTADDRESS1 to 3.
        /// </summary>
        private string _CPCLIENTADDRESS1; public string CPCLIENTADDRESS1 { get { return _CPCLIENTADDRESS1; } set { SetValue(ref _CPCLIENTADDRESS1, value, nameof(CPCLIENTADDRESS1)); } }
        private string _CPCLIENTADDRESS2; public string CPCLIENTADDRESS2 { get { return _CPCLIENTADDRESS2; } set { SetValue(ref _CPCLIENTADDRESS2, value, nameof(CPCLIENTADDRESS2)); } }
        private string _CPCLIENTADDRESS3; public string CPCLIENTADDRESS3 { get { return _CPCLIENTADDRESS3; } set { SetValue(ref _CPCLIENTADDRESS3, value, nameof(CPCLIENTADDRESS3)); } }
        private string _CPCLIENTCITY; public string CPCLIENTCITY { get { return _CPCLIENTCITY; } set { SetValue(ref _CPCLIENTCITY, value, nameof(CPCLIENTCITY)); } }
        private string _CPCLIENTTELEPHONENO; public string CPCLIENTTELEPHONENO { get { return _CPCLIENTTELEPHONENO; } set { SetValue(ref _CPCLIENTTELEPHONENO, value, nameof(CPCLIENTTELEPHONENO)); } }
        private string _CPEMAILADDRESS; public string CPEMAILADDRESS { get { return _CPEMAILADDRESS; } set { SetValue(ref _CPEMAILADDRESS, value, nameof(CPEMAILADDRESS)); } }
        private string _CPOAID; public string CPOAID { get { return _CPOAID; } set { SetValue(ref _CPOAID, value, nameof(CPOAID)); } }
        private string _CPTELINDICATOR; public string CPTELINDICATOR { get { return _CPTELINDICATOR; } set { SetValue(ref _CPTELINDICATOR, value, nameof(CPTELINDICATOR)); } }
        private string _CPURCHASEWAIVER; public string CPURCHASEWAIVER { get { return _CPURCHASEWAIVER; } set { SetValue(ref _CPURCHASEWAIVER, value, nameof(CPURCHASEWAIVER)); } }
        /// <summary>
        /// CRBIAPPROVALDATE and CSEBIROCREGISTRATIONDATE are strings, not DateTime, so they hold
        /// whatever text they are given. They must be parsed before any date comparison or
        /// arithmetic.
        /// </summary>
        private string _CRBIAPPROVALDATE; public string CRBIAPPROVALDATE { get { return _CRBIAPPROVALDATE; } set { SetValue(ref _CRBIAPPROVALDATE, value, nameof(CRBIAPPROVALDATE)); } }
        private string _CRBIREFERENCENO; public string CRBIREFERENCENO { get { return _CRBIREFERENCENO; } set { SetValue(ref _CRBIREFERENCENO, value, nameof(CRBIREFERENCENO)); } }
        private string _CSEBIROCREGISTRATIONDATE; public string CSEBIROCREGISTRATIONDATE { get { return _CSEBIROCREGISTRATIONDATE; } set { SetValue(ref _CSEBIROCREGISTRATIONDATE, value, nameof(CSEBIROCREGISTRATIONDATE)); } }
        private string _CSEBIROCREGISTRATIONNO; public string CSEBIROCREGISTRATIONNO { get { return _CSEBIROCREGISTRATIONNO; } set { SetValue(ref _CSEBIROCREGISTRATIONNO, value, nameof(CSEBIROCREGISTRATIONNO)); } }
        /// <summary>
        /// The second and third holders each have a first name and a PAN here, and a further id in
        /// cshuid and cthuid below. All of these sit flat on this row rather than in a holder list.
        /// </summary>
        private string _CSHFIRSTNAME; public string CSHFIRSTNAME { get { return _CSHFIRSTNAME; } set { SetValue(ref _CSHFIRSTNAME, value, nameof(CSHFIRSTNAME)); } }
        private string _CSHITPANNUMBER; public string CSHITPANNUMBER { get { return _CSHITPANNUMBER; } set { SetValue(ref _CSHITPANNUMBER, value, nameof(CSHITPANNUMBER)); } }
        private string _CSUBSTATUS; public string CSUBSTATUS { get { return _CSUBSTATUS; } set { SetValue(ref _CSUBSTATUS, value, nameof(CSUBSTATUS)); } }
        private string _CTAXDEDUCTIONSTATUS; public string CTAXDEDUCTIONSTATUS { get { return _CTAXDEDUCTIONSTATUS; } set { SetValue(ref _CTAXDEDUCTIONSTATUS, value, nameof(CTAXDEDUCTIONSTATUS)); } }
        private string _CTHFIRSTNAME; public string CTHFIRSTNAME { get { return _CTHFIRSTNAME; } set { SetValue(ref _CTHFIRSTNAME, value, nameof(CTHFIRSTNAME)); } }
        private string _CTHITPANNUMBER; public string CTHITPANNUMBER { get { return _CTHITPANNUMBER; } set { SetValue(ref _CTHITPANNUMBER, value, nameof(CTHITPANNUMBER)); } }
        /// <summary>
        /// DACCOUNTCLOSINGDATE, DDATEOFBIRTH and DDATEOFINCORPORATION are DateTime? and can be
        /// null, but DACCOUNTOPENINGDATE is not nullable and reads DateTime.MinValue if never set.
        /// Reading Value of a null one throws InvalidOperationException, so check HasValue first.
        /// </summary>
        private DateTime? _DACCOUNTCLOSINGDATE; public DateTime? DACCOUNTCLOSINGDATE { get { return _DACCOUNTCLOSINGDATE; } set { SetValue(ref _DACCOUNTCLOSINGDATE, value, nameof(DACCOUNTCLOSINGDATE)); } }
        private DateTime _DACCOUNTOPENINGDATE; public DateTime DACCOUNTOPENINGDATE { get { return _DACCOUNTOPENINGDATE; } set { SetValue(ref _DACCOUNTOPENINGDATE, value, nameof(DACCOUNTOPENINGDATE)); } }
        private DateTime? _DDATEOFBIRTH; public DateTime? DDATEOFBIRTH { get { return _DDATEOFBIRTH; } set { SetValue(ref _DDATEOFBIRTH, value, nameof(DDATEOFBIRTH)); } }
        private DateTime? _DDATEOFINCORPORATION; public DateTime? DDATEOFINCORPORATION { get { return _DDATEOFINCORPORATION; } set { SetValue(ref _DDATEOFINCORPORATION, value, nameof(DDATEOFINCORPORATION)); } }
        private string _CCUSTOMERSUBSTATUSCODE; public string CCUSTOMERSUBSTATUSCODE { get { return _CCUSTOMERSUBSTATUSCODE; } set { SetValue(ref _CCUSTOMERSUBSTATUSCODE, value, nameof(CCUSTOMERSUBSTATUSCODE)); } }
        private string _CCUSTOMERCATEGORYCODE; public string CCUSTOMERCATEGORYCODE { get { return _CCUSTOMERCATEGORYCODE; } set { SetValue(ref _CCUSTOMERCATEGORYCODE, value, nameof(CCUSTOMERCATEGORYCODE)); } }
        /// <summary>
        /// NCUSTOMERSTATUSCODE and NFIRMNUMBER are non-nullable ints that read 0 until set.
        /// </summary>
        private int _NCUSTOMERSTATUSCODE; public int NCUSTOMERSTATUSCODE { get { return _NCUSTOMERSTATUSCODE; } set { SetValue(ref _NCUSTOMERSTATUSCODE, value, nameof(NCUSTOMERSTATUSCODE)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// CLASTCLIENTBOID is a string separate from CCLIENTBOID, and nothing here keeps the two
        /// related.
        /// </summary>
        private string _CLASTCLIENTBOID; public string CLASTCLIENTBOID { get { return _CLASTCLIENTBOID; } set { SetValue(ref _CLASTCLIENTBOID, value, nameof(CLASTCLIENTBOID)); } }
        private string _CDPID; public string CDPID { get { return _CDPID; } set { SetValue(ref _CDPID, value, nameof(CDPID)); } }
        private string _CSEX; public string CSEX { get { return _CSEX; } set { SetValue(ref _CSEX, value, nameof(CSEX)); } }
        /// <summary>
        /// cldclientcode is lowercase here, while the transaction row declares CLDCLIENTCODE.
        /// Because C# is case-sensitive, these are different names to any code that matches
        /// properties by name.
        /// </summary>
        private string _cldclientcode; public string cldclientcode { get { return _cldclientcode; } set { SetValue(ref _cldclientcode, value, nameof(cldclientcode)); } }
        private string _ceasiestfacility; public string ceasiestfacility { get { return _ceasiestfacility; } set { SetValue(ref _ceasiestfacility, value, nameof(ceasiestfacility)); } }
        private string _ceasifacility; public string ceasifacility { get { return _ceasifacility; } set { SetValue(ref _ceasifacility, value, nameof(ceasifacility)); } }
        private string _cnationdescription; public string cnationdescription { get { return _cnationdescription; } set { SetValue(ref _cnationdescription, value, nameof(cnationdescription)); } }
        private string _cclosureinitby; public string cclosureinitby { get { return _cclosureinitby; } set { SetValue(ref _cclosureinitby, value, nameof(cclosureinitby)); } }
        /// <summary>
        /// CSMSREG, CDOWNLOADEMAILIDTORTA and CPLPROCESSINGSTANDINST are plain strings, so the type
        /// does not limit them to any fixed set of values.
        /// </summary>
        private string _CSMSREG; public string CSMSREG { get { return _CSMSREG; } set { SetValue(ref _CSMSREG, value, nameof(CSMSREG)); } }
        private string _CDOWNLOADEMAILIDTORTA; public string CDOWNLOADEMAILIDTORTA { get { return _CDOWNLOADEMAILIDTORTA; } set { SetValue(ref _CDOWNLOADEMAILIDTORTA, value, nameof(CDOWNLOADEMAILIDTORTA)); } }
        private string _CPLPROCESSINGSTANDINST; public string CPLPROCESSINGSTANDINST { get { return _CPLPROCESSINGSTANDINST; } set { SetValue(ref _CPLPROCESSINGSTANDINST, value, nameof(CPLPROCESSINGSTANDINST)); } }
        private string _CUID; public string CUID { get { return _CUID; } set { SetValue(ref _CUID, value, nameof(CUID)); } }
        private string _CRGESS; public string CRGESS { get { return _CRGESS; } set { SetValue(ref _CRGESS, value, nameof(CRGESS)); } }
        private string _CBSDAACCOUNT; public string CBSDAACCOUNT { get { return _CBSDAACCOUNT; } set { SetValue(ref _CBSDAACCOUNT, value, nameof(CBSDAACCOUNT)); } }
        private string _CARTYPE; public string CARTYPE { get { return _CARTYPE; } set { SetValue(ref _CARTYPE, value, nameof(CARTYPE)); } }
        private string _cmobilenumber1; public string cmobilenumber1 { get { return _cmobilenumber1; } set { SetValue(ref _cmobilenumber1, value, nameof(cmobilenumber1)); } }
        private string _cdividendbankbranch; public string cdividendbankbranch { get { return _cdividendbankbranch; } set { SetValue(ref _cdividendbankbranch, value, nameof(cdividendbankbranch)); } }
        private string _cholder; public string cholder { get { return _cholder; } set { SetValue(ref _cholder, value, nameof(cholder)); } }
        private string _coccupation; public string coccupation { get { return _coccupation; } set { SetValue(ref _coccupation, value, nameof(coccupation)); } }
        private string _cstdesc; public string cstdesc { get { return _cstdesc; } set { SetValue(ref _cstdesc, value, nameof(cstdesc)); } }
        /// <summary>
        /// CFootNote is in mixed case, so the nameof string passed to SetValue is exactly
        /// "CFootNote".
        /// </summary>
        private string _CFootNote; public string CFootNote { get { return _CFootNote; } set { SetValue(ref _CFootNote, value, nameof(CFootNote)); } }
        private string _CCLIENTSTATE; public string CCLIENTSTATE { get { return _CCLIENTSTATE; } set { SetValue(ref _CCLIENTSTATE, value, nameof(CCLIENTSTATE)); } }
        private string _CCLIENTCOUNTRY; public string CCLIENTCOUNTRY { get { return _CCLIENTCOUNTRY; } set { SetValue(ref _CCLIENTCOUNTRY, value, nameof(CCLIENTCOUNTRY)); } }
        private string _cfeesmaincode; public string cfeesmaincode { get { return _cfeesmaincode; } set { SetValue(ref _cfeesmaincode, value, nameof(cfeesmaincode)); } }
        private string _CEMAILADDRESSBCC; public string CEMAILADDRESSBCC { get { return _CEMAILADDRESSBCC; } set { SetValue(ref _CEMAILADDRESSBCC, value, nameof(CEMAILADDRESSBCC)); } }
        private string _CEMAILADDRESSCC; public string CEMAILADDRESSCC { get { return _CEMAILADDRESSCC; } set { SetValue(ref _CEMAILADDRESSCC, value, nameof(CEMAILADDRESSCC)); } }
        /// <summary>
        /// Nominee data is flat: NMCNOMINEENM, then three numbered slots each with a name, a
        /// residual code and a share, and three guardian names further down.
        /// </summary>
        private string _NMCNOMINEENM; public string NMCNOMINEENM { get { return _NMCNOMINEENM; } set { SetValue(ref _NMCNOMINEENM, value, nameof(NMCNOMINEENM)); } }
        private string _NM1CNOMINEENM; public string NM1CNOMINEENM { get { return _NM1CNOMINEENM; } set { SetValue(ref _NM1CNOMINEENM, value, nameof(NM1CNOMINEENM)); } }
        private string _NM2CNOMINEENM; public string NM2CNOMINEENM { get { return _NM2CNOMINEENM; } set { SetValue(ref _NM2CNOMINEENM, value, nameof(NM2CNOMINEENM)); } }
        private string _NM3CNOMINEENM; public string NM3CNOMINEENM { get { return _NM3CNOMINEENM; } set { SetValue(ref _NM3CNOMINEENM, value, nameof(NM3CNOMINEENM)); } }
        private string _NM1CRESIDUALCODE; public string NM1CRESIDUALCODE { get { return _NM1CRESIDUALCODE; } set { SetValue(ref _NM1CRESIDUALCODE, value, nameof(NM1CRESIDUALCODE)); } }
        private string _NM2CRESIDUALCODE; public string NM2CRESIDUALCODE { get { return _NM2CRESIDUALCODE; } set { SetValue(ref _NM2CRESIDUALCODE, value, nameof(NM2CRESIDUALCODE)); } }
        private string _NM3CRESIDUALCODE; public string NM3CRESIDUALCODE { get { return _NM3CRESIDUALCODE; } set { SetValue(ref _NM3CRESIDUALCODE, value, nameof(NM3CRESIDUALCODE)); } }
        /// <summary>
        /// The three share percentages are ints, so a share such as 33.5 cannot be held. Shares of
        /// 33, 33 and 34 are stored as given, and nothing in this class checks that they add up to
        /// 100.
        /// </summary>
        private int _NM1NSHAREPERCENT; public int NM1NSHAREPERCENT { get { return _NM1NSHAREPERCENT; } set { SetValue(ref _NM1NSHAREPERCENT, value, nameof(NM1NSHAREPERCENT)); } }
        private int _NM2NSHAREPERCENT; public int NM2NSHAREPERCENT { get { return _NM2NSHAREPERCENT; } set { SetValue(ref _NM2NSHAREPERCENT, value, nameof(NM2NSHAREPERCENT)); } }
        private int _NM3NSHAREPERCENT; public int NM3NSHAREPERCENT { get { return _NM3NSHAREPERCENT; } set { SetValue(ref _NM3NSHAREPERCENT, value, nameof(NM3NSHAREPERCENT)); } }
        private string _NMGR1CNMGRNAME; public string NMGR1CNMGRNAME { get { return _NMGR1CNMGRNAME; } set { SetValue(ref _NMGR1CNMGRNAME, value, nameof(NMGR1CNMGRNAME)); } }
        private string _NMGR2CNMGRNAME; public string NMGR2CNMGRNAME { get { return _NMGR2CNMGRNAME; } set { SetValue(ref _NMGR2CNMGRNAME, value, nameof(NMGR2CNMGRNAME)); } }
        private string _NMGR3CNMGRNAME; public string NMGR3CNMGRNAME { get { return _NMGR3CNMGRNAME; } set { SetValue(ref _NMGR3CNMGRNAME, value, nameof(NMGR3CNMGRNAME)); } }
        private string _ccasflag; public string ccasflag { get { return _ccasflag; } set { SetValue(ref _ccasflag, value, nameof(ccasflag)); } }
        private string _cdigitalstatus; public string cdigitalstatus { get { return _cdigitalstatus; } set { SetValue(ref _cdigitalstatus, value, nameof(cdigitalstatus)); } }
        private string _caidescription; public string caidescription { get { return _caidescription; } set { SetValue(ref _caidescription, value, nameof(caidescription)); } }
        private string _cshuid; public string cshuid { get { return _cshuid; } set { SetValue(ref _cshuid, value, nameof(cshuid)); } }
        private string _cthuid; public string cthuid { get { return _cthuid; } set { SetValue(ref _cthuid, value, nameof(cthuid)); } }
        /// <summary>
        /// CloseACBOASNAMESC is a List that reads null until assigned. SetValue runs only when a
        /// whole list is assigned, so adding or removing items in place never passes through it.
        /// The property shares its name with its element type, which C# allows.
        /// </summary>
        private List<CloseACBOASNAMESC> _CloseACBOASNAMESC; public List<CloseACBOASNAMESC> CloseACBOASNAMESC { get { return _CloseACBOASNAMESC; } set { SetValue(ref _CloseACBOASNAMESC, value, nameof(CloseACBOASNAMESC)); } }
    }
}
