/*
 * The fourth back-office section of an account: back-office freeze and reason, statement
 * (CAS) flags, category, ECS and e-mail and SMS flags.
 */

namespace BelmeRa.Model.Masters.Client
{
    /// <summary>
    /// Holds twenty-one properties for one back-office section of an account: twenty strings and
    /// one int, NDISFLAG. Each property keeps its value in a private field named like the property
    /// with a leading underscore. The getter returns that field. The setter passes the field by
    /// reference, the new value and the property's own name (taken with nameof) to SetValue from
    /// ModelBase&lt;BackOfficeFourthSC&gt;, so renaming a property also changes the name SetValue
    /// receives. No getter or setter here touches another property's field.
    /// </summary>
    public class BackOfficeFourthSC : ModelBase<BackOfficeFourthSC>
    {
        /// <summary>
        /// CBACKOFFFREEZREASON and CBACKOFFICEFREEZ are separate strings, and setting one leaves
        /// the other as it was; no code here requires a reason when the other is set.
        /// </summary>
        private string _CBACKOFFFREEZREASON; public string CBACKOFFFREEZREASON { get { return _CBACKOFFFREEZREASON; } set { SetValue(ref _CBACKOFFFREEZREASON, value, nameof(CBACKOFFFREEZREASON)); } }
        private string _CBACKOFFICEFREEZ; public string CBACKOFFICEFREEZ { get { return _CBACKOFFICEFREEZ; } set { SetValue(ref _CBACKOFFICEFREEZ, value, nameof(CBACKOFFICEFREEZ)); } }
        /// <summary>
        /// CCASFLAG and CCASMODE also exist on BackOfficeSecondSC with their own fields, and
        /// nothing in either class copies a value across, so each section keeps its own copy.
        /// </summary>
        private string _CCASFLAG; public string CCASFLAG { get { return _CCASFLAG; } set { SetValue(ref _CCASFLAG, value, nameof(CCASFLAG)); } }
        private string _CCASMODE; public string CCASMODE { get { return _CCASMODE; } set { SetValue(ref _CCASMODE, value, nameof(CCASMODE)); } }
        /// <summary>
        /// CCASPREFERDP and CPREFEREDDP on BackOfficeSecondSC are different properties despite the
        /// close spelling, and each setter passes its own exact name.
        /// </summary>
        private string _CCASPREFERDP; public string CCASPREFERDP { get { return _CCASPREFERDP; } set { SetValue(ref _CCASPREFERDP, value, nameof(CCASPREFERDP)); } }
        private string _CCATEGORY; public string CCATEGORY { get { return _CCATEGORY; } set { SetValue(ref _CCATEGORY, value, nameof(CCATEGORY)); } }
        private string _CECSFLAG; public string CECSFLAG { get { return _CECSFLAG; } set { SetValue(ref _CECSFLAG, value, nameof(CECSFLAG)); } }
        private string _CEMAILFORSMS; public string CEMAILFORSMS { get { return _CEMAILFORSMS; } set { SetValue(ref _CEMAILFORSMS, value, nameof(CEMAILFORSMS)); } }
        private string _CFAXINDEMINITY; public string CFAXINDEMINITY { get { return _CFAXINDEMINITY; } set { SetValue(ref _CFAXINDEMINITY, value, nameof(CFAXINDEMINITY)); } }
        private string _CGSTNUMBER; public string CGSTNUMBER { get { return _CGSTNUMBER; } set { SetValue(ref _CGSTNUMBER, value, nameof(CGSTNUMBER)); } }
        private string _CGSTSTATE; public string CGSTSTATE { get { return _CGSTSTATE; } set { SetValue(ref _CGSTSTATE, value, nameof(CGSTSTATE)); } }
        /// <summary>
        /// The CKRAHOLDER…REG and CKYCNUMBERHOLDER… properties are numbered 1 to 3, each with its
        /// own field, so a value set for 1 does not reach 2 or 3. They are also separate from
        /// CCKYCNOCKYC1 to 3 on CKYCDetailsSC.
        /// </summary>
        private string _CKRAHOLDER1REG; public string CKRAHOLDER1REG { get { return _CKRAHOLDER1REG; } set { SetValue(ref _CKRAHOLDER1REG, value, nameof(CKRAHOLDER1REG)); } }
        private string _CKRAHOLDER2REG; public string CKRAHOLDER2REG { get { return _CKRAHOLDER2REG; } set { SetValue(ref _CKRAHOLDER2REG, value, nameof(CKRAHOLDER2REG)); } }
        private string _CKRAHOLDER3REG; public string CKRAHOLDER3REG { get { return _CKRAHOLDER3REG; } set { SetValue(ref _CKRAHOLDER3REG, value, nameof(CKRAHOLDER3REG)); } }
        private string _CKYCNUMBERHOLDER1; public string CKYCNUMBERHOLDER1 { get { return _CKYCNUMBERHOLDER1; } set { SetValue(ref _CKYCNUMBERHOLDER1, value, nameof(CKYCNUMBERHOLDER1)); } }
        private string _CKYCNUMBERHOLDER2; public string CKYCNUMBERHOLDER2 { get { return _CKYCNUMBERHOLDER2; } set { SetValue(ref _CKYCNUMBERHOLDER2, value, nameof(CKYCNUMBERHOLDER2)); } }
        private string _CKYCNUMBERHOLDER3; public string CKYCNUMBERHOLDER3 { get { return _CKYCNUMBERHOLDER3; } set { SetValue(ref _CKYCNUMBERHOLDER3, value, nameof(CKYCNUMBERHOLDER3)); } }
        private string _CRESTRICTDISISSUE; public string CRESTRICTDISISSUE { get { return _CRESTRICTDISISSUE; } set { SetValue(ref _CRESTRICTDISISSUE, value, nameof(CRESTRICTDISISSUE)); } }
        private string _CSPECIALCATEGORY; public string CSPECIALCATEGORY { get { return _CSPECIALCATEGORY; } set { SetValue(ref _CSPECIALCATEGORY, value, nameof(CSPECIALCATEGORY)); } }
        private string _CTRUST; public string CTRUST { get { return _CTRUST; } set { SetValue(ref _CTRUST, value, nameof(CTRUST)); } }
        /// <summary>
        /// NDISFLAG is an int that reads 0 until set, so callers cannot tell an unset value from an
        /// explicit 0.
        /// </summary>
        private int _NDISFLAG; public int NDISFLAG { get { return _NDISFLAG; } set { SetValue(ref _NDISFLAG, value, nameof(NDISFLAG)); } }
    }
}
