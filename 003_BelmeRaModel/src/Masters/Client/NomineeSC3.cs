/*
 * The third nominee of an account and the nominee's guardian.
 */
using System;

namespace BelmeRa.Model.Masters.Client
{
    /// <summary>
    /// Holds the third nominee with the same 56 properties, names and types as NomineeSC2, each a
    /// private field behind a property whose setter calls SetValue. Like NomineeSC2, it has no
    /// CGUARDIAN block and no CMENTALLYDISABLED, CMINORPAN, CMINORUID or CMINORUIDFLAG. The class
    /// names itself as ModelBase's type argument.
    /// </summary>
    public class NomineeSC3 : ModelBase<NomineeSC3>
    {
        /// <summary>
        /// No setter here assigns its field directly. Each one passes the field by ref, the
        /// incoming value and a nameof name to SetValue, so whatever that call does applies
        /// uniformly, and a renamed property carries its new name into the call.
        /// </summary>
        private string _CGRREASONCODE; public string CGRREASONCODE { get { return _CGRREASONCODE; } set { SetValue(ref _CGRREASONCODE, value, nameof(CGRREASONCODE)); } }
        /// <summary>
        /// CMINOR is kept as text. The class accepts any string or null and does not turn it into a
        /// bool or check its value.
        /// </summary>
        private string _CMINOR; public string CMINOR { get { return _CMINOR; } set { SetValue(ref _CMINOR, value, nameof(CMINOR)); } }
        /// <summary>
        /// Guardian address lines, city, state, pin and country are separate strings. They are
        /// neither joined nor ordered by this class.
        /// </summary>
        private string _CNMGUARDIANADDRESS1; public string CNMGUARDIANADDRESS1 { get { return _CNMGUARDIANADDRESS1; } set { SetValue(ref _CNMGUARDIANADDRESS1, value, nameof(CNMGUARDIANADDRESS1)); } }
        private string _CNMGUARDIANADDRESS2; public string CNMGUARDIANADDRESS2 { get { return _CNMGUARDIANADDRESS2; } set { SetValue(ref _CNMGUARDIANADDRESS2, value, nameof(CNMGUARDIANADDRESS2)); } }
        private string _CNMGUARDIANADDRESS3; public string CNMGUARDIANADDRESS3 { get { return _CNMGUARDIANADDRESS3; } set { SetValue(ref _CNMGUARDIANADDRESS3, value, nameof(CNMGUARDIANADDRESS3)); } }
        private string _CNMGUARDIANCITY; public string CNMGUARDIANCITY { get { return _CNMGUARDIANCITY; } set { SetValue(ref _CNMGUARDIANCITY, value, nameof(CNMGUARDIANCITY)); } }
        private string _CNMGUARDIANCOUNTRY; public string CNMGUARDIANCOUNTRY { get { return _CNMGUARDIANCOUNTRY; } set { SetValue(ref _CNMGUARDIANCOUNTRY, value, nameof(CNMGUARDIANCOUNTRY)); } }
        private string _CNMGUARDIANEMAIL; public string CNMGUARDIANEMAIL { get { return _CNMGUARDIANEMAIL; } set { SetValue(ref _CNMGUARDIANEMAIL, value, nameof(CNMGUARDIANEMAIL)); } }
        /// <summary>
        /// Each FORMASK property is stored in its own field. Changing the plain email, PAN or phone
        /// does not change its FORMASK partner, and changing the partner does not change the plain
        /// value.
        /// </summary>
        private string _CNMGUARDIANEMAILFORMASK; public string CNMGUARDIANEMAILFORMASK { get { return _CNMGUARDIANEMAILFORMASK; } set { SetValue(ref _CNMGUARDIANEMAILFORMASK, value, nameof(CNMGUARDIANEMAILFORMASK)); } }
        private string _CNMGUARDIANFAX; public string CNMGUARDIANFAX { get { return _CNMGUARDIANFAX; } set { SetValue(ref _CNMGUARDIANFAX, value, nameof(CNMGUARDIANFAX)); } }
        /// <summary>
        /// The guardian's name is kept as three separate parts, with no combined name produced
        /// here.
        /// </summary>
        private string _CNMGUARDIANFIRSTNAME; public string CNMGUARDIANFIRSTNAME { get { return _CNMGUARDIANFIRSTNAME; } set { SetValue(ref _CNMGUARDIANFIRSTNAME, value, nameof(CNMGUARDIANFIRSTNAME)); } }
        private string _CNMGUARDIANISDCODE; public string CNMGUARDIANISDCODE { get { return _CNMGUARDIANISDCODE; } set { SetValue(ref _CNMGUARDIANISDCODE, value, nameof(CNMGUARDIANISDCODE)); } }
        private string _CNMGUARDIANLASTNAME; public string CNMGUARDIANLASTNAME { get { return _CNMGUARDIANLASTNAME; } set { SetValue(ref _CNMGUARDIANLASTNAME, value, nameof(CNMGUARDIANLASTNAME)); } }
        private string _CNMGUARDIANMIDDLENAME; public string CNMGUARDIANMIDDLENAME { get { return _CNMGUARDIANMIDDLENAME; } set { SetValue(ref _CNMGUARDIANMIDDLENAME, value, nameof(CNMGUARDIANMIDDLENAME)); } }
        private string _CNMGUARDIANPAN; public string CNMGUARDIANPAN { get { return _CNMGUARDIANPAN; } set { SetValue(ref _CNMGUARDIANPAN, value, nameof(CNMGUARDIANPAN)); } }
        private string _CNMGUARDIANPANFORMASK; public string CNMGUARDIANPANFORMASK { get { return _CNMGUARDIANPANFORMASK; } set { SetValue(ref _CNMGUARDIANPANFORMASK, value, nameof(CNMGUARDIANPANFORMASK)); } }
        private string _CNMGUARDIANPHONE; public string CNMGUARDIANPHONE { get { return _CNMGUARDIANPHONE; } set { SetValue(ref _CNMGUARDIANPHONE, value, nameof(CNMGUARDIANPHONE)); } }
        private string _CNMGUARDIANPHONEFORMASK; public string CNMGUARDIANPHONEFORMASK { get { return _CNMGUARDIANPHONEFORMASK; } set { SetValue(ref _CNMGUARDIANPHONEFORMASK, value, nameof(CNMGUARDIANPHONEFORMASK)); } }
        private string _CNMGUARDIANPIN; public string CNMGUARDIANPIN { get { return _CNMGUARDIANPIN; } set { SetValue(ref _CNMGUARDIANPIN, value, nameof(CNMGUARDIANPIN)); } }
        private string _CNMGUARDIANSTATE; public string CNMGUARDIANSTATE { get { return _CNMGUARDIANSTATE; } set { SetValue(ref _CNMGUARDIANSTATE, value, nameof(CNMGUARDIANSTATE)); } }
        /// <summary>
        /// CNMGUARDIANSTATUS is stored as set. Setting any other property leaves it unchanged.
        /// </summary>
        private string _CNMGUARDIANSTATUS; public string CNMGUARDIANSTATUS { get { return _CNMGUARDIANSTATUS; } set { SetValue(ref _CNMGUARDIANSTATUS, value, nameof(CNMGUARDIANSTATUS)); } }
        private string _CNMGUARDIANUID; public string CNMGUARDIANUID { get { return _CNMGUARDIANUID; } set { SetValue(ref _CNMGUARDIANUID, value, nameof(CNMGUARDIANUID)); } }
        /// <summary>
        /// The nominee's address fields are separate from the guardian's. Nothing fills one from
        /// the other.
        /// </summary>
        private string _CNOMINEEADDRESS1; public string CNOMINEEADDRESS1 { get { return _CNOMINEEADDRESS1; } set { SetValue(ref _CNOMINEEADDRESS1, value, nameof(CNOMINEEADDRESS1)); } }
        private string _CNOMINEEADDRESS2; public string CNOMINEEADDRESS2 { get { return _CNOMINEEADDRESS2; } set { SetValue(ref _CNOMINEEADDRESS2, value, nameof(CNOMINEEADDRESS2)); } }
        private string _CNOMINEEADDRESS3; public string CNOMINEEADDRESS3 { get { return _CNOMINEEADDRESS3; } set { SetValue(ref _CNOMINEEADDRESS3, value, nameof(CNOMINEEADDRESS3)); } }
        private string _CNOMINEECITY; public string CNOMINEECITY { get { return _CNOMINEECITY; } set { SetValue(ref _CNOMINEECITY, value, nameof(CNOMINEECITY)); } }
        private string _CNOMINEECOUNTRY; public string CNOMINEECOUNTRY { get { return _CNOMINEECOUNTRY; } set { SetValue(ref _CNOMINEECOUNTRY, value, nameof(CNOMINEECOUNTRY)); } }
        private string _CNOMINEEEMAIL; public string CNOMINEEEMAIL { get { return _CNOMINEEEMAIL; } set { SetValue(ref _CNOMINEEEMAIL, value, nameof(CNOMINEEEMAIL)); } }
        private string _CNOMINEEEMAILFORMASK; public string CNOMINEEEMAILFORMASK { get { return _CNOMINEEEMAILFORMASK; } set { SetValue(ref _CNOMINEEEMAILFORMASK, value, nameof(CNOMINEEEMAILFORMASK)); } }
        private string _CNOMINEEFAX; public string CNOMINEEFAX { get { return _CNOMINEEFAX; } set { SetValue(ref _CNOMINEEFAX, value, nameof(CNOMINEEFAX)); } }
        /// <summary>
        /// The guardian relationship and residual flag are independent of CNOMINEERELATIONSHIP and
        /// CNOMINEERESIDUALFLAG. Each keeps only the value written through its own property.
        /// </summary>
        private string _CNOMINEEGUARDIANRELATIONSHIP; public string CNOMINEEGUARDIANRELATIONSHIP { get { return _CNOMINEEGUARDIANRELATIONSHIP; } set { SetValue(ref _CNOMINEEGUARDIANRELATIONSHIP, value, nameof(CNOMINEEGUARDIANRELATIONSHIP)); } }
        private string _CNOMINEEGUARDIANRESIDUALFLAG; public string CNOMINEEGUARDIANRESIDUALFLAG { get { return _CNOMINEEGUARDIANRESIDUALFLAG; } set { SetValue(ref _CNOMINEEGUARDIANRESIDUALFLAG, value, nameof(CNOMINEEGUARDIANRESIDUALFLAG)); } }
        private string _CNOMINEEISDCODE; public string CNOMINEEISDCODE { get { return _CNOMINEEISDCODE; } set { SetValue(ref _CNOMINEEISDCODE, value, nameof(CNOMINEEISDCODE)); } }
        private string _CNOMINEELASTNAME; public string CNOMINEELASTNAME { get { return _CNOMINEELASTNAME; } set { SetValue(ref _CNOMINEELASTNAME, value, nameof(CNOMINEELASTNAME)); } }
        private string _CNOMINEEMIDDLENAME; public string CNOMINEEMIDDLENAME { get { return _CNOMINEEMIDDLENAME; } set { SetValue(ref _CNOMINEEMIDDLENAME, value, nameof(CNOMINEEMIDDLENAME)); } }
        /// <summary>
        /// CNOMINEENAME, CNOMINEEMIDDLENAME and CNOMINEELASTNAME are set independently, and none is
        /// derived from the others.
        /// </summary>
        private string _CNOMINEENAME; public string CNOMINEENAME { get { return _CNOMINEENAME; } set { SetValue(ref _CNOMINEENAME, value, nameof(CNOMINEENAME)); } }
        private string _CNOMINEEPAN; public string CNOMINEEPAN { get { return _CNOMINEEPAN; } set { SetValue(ref _CNOMINEEPAN, value, nameof(CNOMINEEPAN)); } }
        private string _CNOMINEEPANFORMASK; public string CNOMINEEPANFORMASK { get { return _CNOMINEEPANFORMASK; } set { SetValue(ref _CNOMINEEPANFORMASK, value, nameof(CNOMINEEPANFORMASK)); } }
        private string _CNOMINEEPHONE; public string CNOMINEEPHONE { get { return _CNOMINEEPHONE; } set { SetValue(ref _CNOMINEEPHONE, value, nameof(CNOMINEEPHONE)); } }
        private string _CNOMINEEPHONEFORMASK; public string CNOMINEEPHONEFORMASK { get { return _CNOMINEEPHONEFORMASK; } set { SetValue(ref _CNOMINEEPHONEFORMASK, value, nameof(CNOMINEEPHONEFORMASK)); } }
        private string _CNOMINEEPIN; public string CNOMINEEPIN { get { return _CNOMINEEPIN; } set { SetValue(ref _CNOMINEEPIN, value, nameof(CNOMINEEPIN)); } }
        private string _CNOMINEERELATIONSHIP; public string CNOMINEERELATIONSHIP { get { return _CNOMINEERELATIONSHIP; } set { SetValue(ref _CNOMINEERELATIONSHIP, value, nameof(CNOMINEERELATIONSHIP)); } }
        private string _CNOMINEERESIDUALFLAG; public string CNOMINEERESIDUALFLAG { get { return _CNOMINEERESIDUALFLAG; } set { SetValue(ref _CNOMINEERESIDUALFLAG, value, nameof(CNOMINEERESIDUALFLAG)); } }
        private string _CNOMINEESTATE; public string CNOMINEESTATE { get { return _CNOMINEESTATE; } set { SetValue(ref _CNOMINEESTATE, value, nameof(CNOMINEESTATE)); } }
        private string _CNOMINEESTATUS; public string CNOMINEESTATUS { get { return _CNOMINEESTATUS; } set { SetValue(ref _CNOMINEESTATUS, value, nameof(CNOMINEESTATUS)); } }
        private string _CNOMINEEUID; public string CNOMINEEUID { get { return _CNOMINEEUID; } set { SetValue(ref _CNOMINEEUID, value, nameof(CNOMINEEUID)); } }
        /// <summary>
        /// CNOMINEEUIDSTATUS and CUIDFLAG are stored apart from CNOMINEEUID. Setting the identifier
        /// updates neither of them.
        /// </summary>
        private string _CNOMINEEUIDSTATUS; public string CNOMINEEUIDSTATUS { get { return _CNOMINEEUIDSTATUS; } set { SetValue(ref _CNOMINEEUIDSTATUS, value, nameof(CNOMINEEUIDSTATUS)); } }
        private string _CREASONCODE; public string CREASONCODE { get { return _CREASONCODE; } set { SetValue(ref _CREASONCODE, value, nameof(CREASONCODE)); } }
        private string _CUIDFLAG; public string CUIDFLAG { get { return _CUIDFLAG; } set { SetValue(ref _CUIDFLAG, value, nameof(CUIDFLAG)); } }
        /// <summary>
        /// DNOMINEEDOB and DNOMINEESETUPDATE are DateTime? and hold null until set. Reading .Value
        /// while HasValue is false throws InvalidOperationException.
        /// </summary>
        private DateTime? _DNOMINEEDOB; public DateTime? DNOMINEEDOB { get { return _DNOMINEEDOB; } set { SetValue(ref _DNOMINEEDOB, value, nameof(DNOMINEEDOB)); } }
        private DateTime? _DNOMINEESETUPDATE; public DateTime? DNOMINEESETUPDATE { get { return _DNOMINEESETUPDATE; } set { SetValue(ref _DNOMINEESETUPDATE, value, nameof(DNOMINEESETUPDATE)); } }
        /// <summary>
        /// Both share values are double with no range check, starting at 0.0. Floating-point sums
        /// are not exact: 0.1 + 0.2 gives 0.30000000000000004, so a total compared with == may
        /// differ slightly from the expected figure.
        /// </summary>
        private double _NNOMINEEGUARDIANSHARES; public double NNOMINEEGUARDIANSHARES { get { return _NNOMINEEGUARDIANSHARES; } set { SetValue(ref _NNOMINEEGUARDIANSHARES, value, nameof(NNOMINEEGUARDIANSHARES)); } }
        private double _NNOMINEESHARES; public double NNOMINEESHARES { get { return _NNOMINEESHARES; } set { SetValue(ref _NNOMINEESHARES, value, nameof(NNOMINEESHARES)); } }
        /// <summary>
        /// NREGNO defaults to 0, and the class keeps no marker showing whether it was ever
        /// assigned.
        /// </summary>
        private int _NREGNO; public int NREGNO { get { return _NREGNO; } set { SetValue(ref _NREGNO, value, nameof(NREGNO)); } }
        /// <summary>
        /// These two names keep mixed casing, unlike the upper-case names above. nameof passes the
        /// casing as written, so text matching on property names sees exactly
        /// CNomineeDetailsRevertStatus and CNomineeGuardianDetailsRevertStatus.
        /// </summary>
        private string _CNomineeDetailsRevertStatus; public string CNomineeDetailsRevertStatus { get { return _CNomineeDetailsRevertStatus; } set { SetValue(ref _CNomineeDetailsRevertStatus, value, nameof(CNomineeDetailsRevertStatus)); } }
        private string _CNomineeGuardianDetailsRevertStatus; public string CNomineeGuardianDetailsRevertStatus { get { return _CNomineeGuardianDetailsRevertStatus; } set { SetValue(ref _CNomineeGuardianDetailsRevertStatus, value, nameof(CNomineeGuardianDetailsRevertStatus)); } }
    }
}
