/*
 * One nominee of the nominee register, numbered in report order: client, nominee name, address (also joined as one text), minor and guardian details, share and identity.
 */
using System;

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Flat row for one nominee. Each object carries one nominee's fields next to the client's
    /// fields, with a parallel set of guardian fields (the NMGUARDIAN and NMGR properties). Every
    /// setter passes the value and its name to SetValue. The class derives nothing, so the full
    /// address, the name parts and both share percentages are all set independently. A few
    /// properties keep lower or mixed case (daccountopeningdate, cClientShName, cClientThName), and
    /// nameof hands SetValue exactly that casing.
    /// </summary>
    public class ReportNomineeRegSC : ModelBase<ReportNomineeRegSC>
    {
        /// <summary>
        /// Set by the caller; nothing in the class keeps it unique or gapless.
        /// </summary>
        private int _NSERIALNO; public int NSERIALNO { get { return _NSERIALNO; } set { SetValue(ref _NSERIALNO, value, nameof(NSERIALNO)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CDPINTERNALREFERENCENO; public string CDPINTERNALREFERENCENO { get { return _CDPINTERNALREFERENCENO; } set { SetValue(ref _CDPINTERNALREFERENCENO, value, nameof(CDPINTERNALREFERENCENO)); } }
        /// <summary>
        /// An int kept apart from NSERIALNO, so it reads 0 when the loader does not set it.
        /// </summary>
        private int _NNOMINEENO; public int NNOMINEENO { get { return _NNOMINEENO; } set { SetValue(ref _NNOMINEENO, value, nameof(NNOMINEENO)); } }
        /// <summary>
        /// The first name sits here, while the middle and last names are declared further down.
        /// Nothing concatenates them, so a reader building a full name must join the parts and
        /// allow for null ones.
        /// </summary>
        private string _CNOMINEENAME; public string CNOMINEENAME { get { return _CNOMINEENAME; } set { SetValue(ref _CNOMINEENAME, value, nameof(CNOMINEENAME)); } }
        private string _CNOMINEEADDRESS1; public string CNOMINEEADDRESS1 { get { return _CNOMINEEADDRESS1; } set { SetValue(ref _CNOMINEEADDRESS1, value, nameof(CNOMINEEADDRESS1)); } }
        private string _CNOMINEEADDRESS2; public string CNOMINEEADDRESS2 { get { return _CNOMINEEADDRESS2; } set { SetValue(ref _CNOMINEEADDRESS2, value, nameof(CNOMINEEADDRESS2)); } }
        /// <summary>
        /// Text rather than a bool. No rule ties it to DMINORDATEOFBIRTH, so a row can carry a
        /// birth date alongside any CMINOR value.
        /// </summary>
        private string _CMINOR; public string CMINOR { get { return _CMINOR; } set { SetValue(ref _CMINOR, value, nameof(CMINOR)); } }
        /// <summary>
        /// Nullable, so an absent birth date reads null rather than DateTime.MinValue.
        /// </summary>
        private DateTime? _DMINORDATEOFBIRTH; public DateTime? DMINORDATEOFBIRTH { get { return _DMINORDATEOFBIRTH; } set { SetValue(ref _DMINORDATEOFBIRTH, value, nameof(DMINORDATEOFBIRTH)); } }
        private string _CNOMINEEMIDDLENAME; public string CNOMINEEMIDDLENAME { get { return _CNOMINEEMIDDLENAME; } set { SetValue(ref _CNOMINEEMIDDLENAME, value, nameof(CNOMINEEMIDDLENAME)); } }
        private string _CNOMINEELASTNAME; public string CNOMINEELASTNAME { get { return _CNOMINEELASTNAME; } set { SetValue(ref _CNOMINEELASTNAME, value, nameof(CNOMINEELASTNAME)); } }
        /// <summary>
        /// Plain int, 0 when unset, and not checked against NNOMINEENO or NSERIALNO.
        /// </summary>
        private int _NREGNO; public int NREGNO { get { return _NREGNO; } set { SetValue(ref _NREGNO, value, nameof(NREGNO)); } }
        /// <summary>
        /// The third address line and the city, state, country and pin are declared apart from
        /// lines one and two. Declaration order has no effect on the class, but readers must gather
        /// all of them.
        /// </summary>
        private string _CNOMINEEADDRESS3; public string CNOMINEEADDRESS3 { get { return _CNOMINEEADDRESS3; } set { SetValue(ref _CNOMINEEADDRESS3, value, nameof(CNOMINEEADDRESS3)); } }
        private string _CNOMINEECITY; public string CNOMINEECITY { get { return _CNOMINEECITY; } set { SetValue(ref _CNOMINEECITY, value, nameof(CNOMINEECITY)); } }
        private string _CNOMINEESTATE; public string CNOMINEESTATE { get { return _CNOMINEESTATE; } set { SetValue(ref _CNOMINEESTATE, value, nameof(CNOMINEESTATE)); } }
        private string _CNOMINEECOUNTRY; public string CNOMINEECOUNTRY { get { return _CNOMINEECOUNTRY; } set { SetValue(ref _CNOMINEECOUNTRY, value, nameof(CNOMINEECOUNTRY)); } }
        private string _CNOMINEEPIN; public string CNOMINEEPIN { get { return _CNOMINEEPIN; } set { SetValue(ref _CNOMINEEPIN, value, nameof(CNOMINEEPIN)); } }
        /// <summary>
        /// Nullable like the birth date. Comparisons with a null date are false in both directions.
        /// </summary>
        private DateTime? _DNOMINEESETUPDATE; public DateTime? DNOMINEESETUPDATE { get { return _DNOMINEESETUPDATE; } set { SetValue(ref _DNOMINEESETUPDATE, value, nameof(DNOMINEESETUPDATE)); } }
        private string _CNOMINEEEMAIL; public string CNOMINEEEMAIL { get { return _CNOMINEEEMAIL; } set { SetValue(ref _CNOMINEEEMAIL, value, nameof(CNOMINEEEMAIL)); } }
        private string _CNOMINEEPHONE; public string CNOMINEEPHONE { get { return _CNOMINEEPHONE; } set { SetValue(ref _CNOMINEEPHONE, value, nameof(CNOMINEEPHONE)); } }
        /// <summary>
        /// Whole percentages only. A three-way split of 33.33 each cannot be held, and assigning a
        /// computed 33.33 needs an explicit cast, which truncates it to 33.
        /// </summary>
        private int _NSHAREPERCENT; public int NSHAREPERCENT { get { return _NSHAREPERCENT; } set { SetValue(ref _NSHAREPERCENT, value, nameof(NSHAREPERCENT)); } }
        private string _CRESIDUALCODE; public string CRESIDUALCODE { get { return _CRESIDUALCODE; } set { SetValue(ref _CRESIDUALCODE, value, nameof(CRESIDUALCODE)); } }
        private string _CRELATIONSHIP; public string CRELATIONSHIP { get { return _CRELATIONSHIP; } set { SetValue(ref _CRELATIONSHIP, value, nameof(CRELATIONSHIP)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CDPSTATUSDESCRIPTION; public string CDPSTATUSDESCRIPTION { get { return _CDPSTATUSDESCRIPTION; } set { SetValue(ref _CDPSTATUSDESCRIPTION, value, nameof(CDPSTATUSDESCRIPTION)); } }
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        private string _CFAMILYCODE; public string CFAMILYCODE { get { return _CFAMILYCODE; } set { SetValue(ref _CFAMILYCODE, value, nameof(CFAMILYCODE)); } }
        private string _CCLIENTLDCODE; public string CCLIENTLDCODE { get { return _CCLIENTLDCODE; } set { SetValue(ref _CCLIENTLDCODE, value, nameof(CCLIENTLDCODE)); } }
        private string _CREMARK; public string CREMARK { get { return _CREMARK; } set { SetValue(ref _CREMARK, value, nameof(CREMARK)); } }
        /// <summary>
        /// Stored independently of the address parts: setting CNOMINEEADDRESS1 or any other part
        /// leaves this text unchanged.
        /// </summary>
        private string _CNOMINEEFULLADDRESS; public string CNOMINEEFULLADDRESS { get { return _CNOMINEEFULLADDRESS; } set { SetValue(ref _CNOMINEEFULLADDRESS, value, nameof(CNOMINEEFULLADDRESS)); } }
        /// <summary>
        /// A string, while the other dates in this class are DateTime values. Any date logic on it
        /// needs parsing first.
        /// </summary>
        private string _CPOAMINORDATE; public string CPOAMINORDATE { get { return _CPOAMINORDATE; } set { SetValue(ref _CPOAMINORDATE, value, nameof(CPOAMINORDATE)); } }
        /// <summary>
        /// The guardian address mirrors the nominee address field by field, but the class keeps the
        /// two sets fully separate.
        /// </summary>
        private string _CNMGUARDIANNAME; public string CNMGUARDIANNAME { get { return _CNMGUARDIANNAME; } set { SetValue(ref _CNMGUARDIANNAME, value, nameof(CNMGUARDIANNAME)); } }
        private string _CNMGUARDIANADDRESS1; public string CNMGUARDIANADDRESS1 { get { return _CNMGUARDIANADDRESS1; } set { SetValue(ref _CNMGUARDIANADDRESS1, value, nameof(CNMGUARDIANADDRESS1)); } }
        private string _CNMGUARDIANADDRESS2; public string CNMGUARDIANADDRESS2 { get { return _CNMGUARDIANADDRESS2; } set { SetValue(ref _CNMGUARDIANADDRESS2, value, nameof(CNMGUARDIANADDRESS2)); } }
        private string _CNMGUARDIANADDRESS3; public string CNMGUARDIANADDRESS3 { get { return _CNMGUARDIANADDRESS3; } set { SetValue(ref _CNMGUARDIANADDRESS3, value, nameof(CNMGUARDIANADDRESS3)); } }
        private string _CNMGUARDIANCITY; public string CNMGUARDIANCITY { get { return _CNMGUARDIANCITY; } set { SetValue(ref _CNMGUARDIANCITY, value, nameof(CNMGUARDIANCITY)); } }
        private string _CNMGUARDIANSTATE; public string CNMGUARDIANSTATE { get { return _CNMGUARDIANSTATE; } set { SetValue(ref _CNMGUARDIANSTATE, value, nameof(CNMGUARDIANSTATE)); } }
        private string _CNMGUARDIANCOUNTRY; public string CNMGUARDIANCOUNTRY { get { return _CNMGUARDIANCOUNTRY; } set { SetValue(ref _CNMGUARDIANCOUNTRY, value, nameof(CNMGUARDIANCOUNTRY)); } }
        private string _CNMGUARDIANPIN; public string CNMGUARDIANPIN { get { return _CNMGUARDIANPIN; } set { SetValue(ref _CNMGUARDIANPIN, value, nameof(CNMGUARDIANPIN)); } }
        private string _CNMGRRESIDUALCODE; public string CNMGRRESIDUALCODE { get { return _CNMGRRESIDUALCODE; } set { SetValue(ref _CNMGRRESIDUALCODE, value, nameof(CNMGRRESIDUALCODE)); } }
        /// <summary>
        /// Also an int, so the same whole-number rule as NSHAREPERCENT applies: 12.5 cannot be
        /// stored, and an explicit cast truncates it to 12.
        /// </summary>
        private int _NNMGRSHAREPERCENT; public int NNMGRSHAREPERCENT { get { return _NNMGRSHAREPERCENT; } set { SetValue(ref _NNMGRSHAREPERCENT, value, nameof(NNMGRSHAREPERCENT)); } }
        private string _CNMGRRELATION; public string CNMGRRELATION { get { return _CNMGRRELATION; } set { SetValue(ref _CNMGRRELATION, value, nameof(CNMGRRELATION)); } }
        private string _CNOMINEEPAN; public string CNOMINEEPAN { get { return _CNOMINEEPAN; } set { SetValue(ref _CNOMINEEPAN, value, nameof(CNOMINEEPAN)); } }
        private string _CNOMINEEUID; public string CNOMINEEUID { get { return _CNOMINEEUID; } set { SetValue(ref _CNOMINEEUID, value, nameof(CNOMINEEUID)); } }
        /// <summary>
        /// Not nullable, unlike the nominee dates above, so an unset value reads DateTime.MinValue
        /// instead of null.
        /// </summary>
        private DateTime _daccountopeningdate; public DateTime daccountopeningdate { get { return _daccountopeningdate; } set { SetValue(ref _daccountopeningdate, value, nameof(daccountopeningdate)); } }
        /// <summary>
        /// Lower-camel names, while ReportHoldingSC uses CCLIENTSHNAME and CCLIENTTHNAME.
        /// Case-sensitive name matching treats these as different names.
        /// </summary>
        private string _cClientShName; public string cClientShName { get { return _cClientShName; } set { SetValue(ref _cClientShName, value, nameof(cClientShName)); } }
        private string _cClientThName; public string cClientThName { get { return _cClientThName; } set { SetValue(ref _cClientThName, value, nameof(cClientThName)); } }
    }
}
