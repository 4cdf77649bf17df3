/*
 * One security (ISIN): names, status, registrar, address, issuer, closing rate and the
 * demat/remat hold flags.
 */
using System;

namespace BelmeRa.Model.Masters
{
    /// <summary>
    /// Every setter goes through SetValue with its own nameof name, and nothing runs at
    /// construction: strings stay null and numbers zero until assigned, so a new instance reads as
    /// an empty security.
    /// </summary>
    public class ISINMasterSC : ModelBase<ISINMasterSC>
    {
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        private string _CISINDESCRIPTION; public string CISINDESCRIPTION { get { return _CISINDESCRIPTION; } set { SetValue(ref _CISINDESCRIPTION, value, nameof(CISINDESCRIPTION)); } }
        private string _CSECURITYDESCRIPTION; public string CSECURITYDESCRIPTION { get { return _CSECURITYDESCRIPTION; } set { SetValue(ref _CSECURITYDESCRIPTION, value, nameof(CSECURITYDESCRIPTION)); } }
        /// <summary>
        /// NRTAID is an int, the same type as in ISINMainSC, so the value moves between the two
        /// classes without conversion.
        /// </summary>
        private int _NRTAID; public int NRTAID { get { return _NRTAID; } set { SetValue(ref _NRTAID, value, nameof(NRTAID)); } }
        /// <summary>
        /// NMARKETLOT and NISINPAIDUPVAL are ints, so they hold whole numbers up to 2,147,483,647
        /// and no fractional part.
        /// </summary>
        private int _NMARKETLOT; public int NMARKETLOT { get { return _NMARKETLOT; } set { SetValue(ref _NMARKETLOT, value, nameof(NMARKETLOT)); } }
        /// <summary>
        /// The status is kept as a description and as a code, and this class derives neither from
        /// the other, so whoever fills the row sets both.
        /// </summary>
        private string _CISINSTATUSDESC; public string CISINSTATUSDESC { get { return _CISINSTATUSDESC; } set { SetValue(ref _CISINSTATUSDESC, value, nameof(CISINSTATUSDESC)); } }
        private string _CISINSTATUS; public string CISINSTATUS { get { return _CISINSTATUS; } set { SetValue(ref _CISINSTATUS, value, nameof(CISINSTATUS)); } }
        /// <summary>
        /// CISINSUSPENSIONFLAG, like the two hold flags at the end, is a string rather than a bool,
        /// so this class does not limit which values it takes.
        /// </summary>
        private string _CISINSUSPENSIONFLAG; public string CISINSUSPENSIONFLAG { get { return _CISINSUSPENSIONFLAG; } set { SetValue(ref _CISINSUSPENSIONFLAG, value, nameof(CISINSUSPENSIONFLAG)); } }
        private int _NISINPAIDUPVAL; public int NISINPAIDUPVAL { get { return _NISINPAIDUPVAL; } set { SetValue(ref _NISINPAIDUPVAL, value, nameof(NISINPAIDUPVAL)); } }
        /// <summary>
        /// The address, phone, fax and e-mail members are free strings with no length or format
        /// check here.
        /// </summary>
        private string _CISINLINE1; public string CISINLINE1 { get { return _CISINLINE1; } set { SetValue(ref _CISINLINE1, value, nameof(CISINLINE1)); } }
        private string _CISINLINE2; public string CISINLINE2 { get { return _CISINLINE2; } set { SetValue(ref _CISINLINE2, value, nameof(CISINLINE2)); } }
        private string _CISINLINE3; public string CISINLINE3 { get { return _CISINLINE3; } set { SetValue(ref _CISINLINE3, value, nameof(CISINLINE3)); } }
        private string _CISINCITY; public string CISINCITY { get { return _CISINCITY; } set { SetValue(ref _CISINCITY, value, nameof(CISINCITY)); } }
        private string _CISINSTATE; public string CISINSTATE { get { return _CISINSTATE; } set { SetValue(ref _CISINSTATE, value, nameof(CISINSTATE)); } }
        private string _CISINCOUNTRY; public string CISINCOUNTRY { get { return _CISINCOUNTRY; } set { SetValue(ref _CISINCOUNTRY, value, nameof(CISINCOUNTRY)); } }
        private string _CISINPIN; public string CISINPIN { get { return _CISINPIN; } set { SetValue(ref _CISINPIN, value, nameof(CISINPIN)); } }
        private string _CISINPHONE1; public string CISINPHONE1 { get { return _CISINPHONE1; } set { SetValue(ref _CISINPHONE1, value, nameof(CISINPHONE1)); } }
        private string _CISINPHONE2; public string CISINPHONE2 { get { return _CISINPHONE2; } set { SetValue(ref _CISINPHONE2, value, nameof(CISINPHONE2)); } }
        private string _CISINFAX; public string CISINFAX { get { return _CISINFAX; } set { SetValue(ref _CISINFAX, value, nameof(CISINFAX)); } }
        private string _CISINEMAIL; public string CISINEMAIL { get { return _CISINEMAIL; } set { SetValue(ref _CISINEMAIL, value, nameof(CISINEMAIL)); } }
        /// <summary>
        /// NISSUERID is a long, wider than the int identifiers above, so it accepts values past
        /// 2,147,483,647.
        /// </summary>
        private long _NISSUERID; public long NISSUERID { get { return _NISSUERID; } set { SetValue(ref _NISSUERID, value, nameof(NISSUERID)); } }
        private string _CISINLISTEDDESCRIPTION; public string CISINLISTEDDESCRIPTION { get { return _CISINLISTEDDESCRIPTION; } set { SetValue(ref _CISINLISTEDDESCRIPTION, value, nameof(CISINLISTEDDESCRIPTION)); } }
        /// <summary>
        /// NCLOSINGRATE is a double, so a rate such as 0.1 is stored as the nearest binary value
        /// and exact equality tests on rates can fail.
        /// </summary>
        private double _NCLOSINGRATE; public double NCLOSINGRATE { get { return _NCLOSINGRATE; } set { SetValue(ref _NCLOSINGRATE, value, nameof(NCLOSINGRATE)); } }
        /// <summary>
        /// DLASTCLRATEON cannot be null, so a security with no closing rate date set shows
        /// DateTime.MinValue.
        /// </summary>
        private DateTime _DLASTCLRATEON; public DateTime DLASTCLRATEON { get { return _DLASTCLRATEON; } set { SetValue(ref _DLASTCLRATEON, value, nameof(DLASTCLRATEON)); } }
        /// <summary>
        /// CHOLDDEMATFLAG and CHOLDREMATFLAG are set independently, so a row can carry either hold,
        /// both or neither.
        /// </summary>
        private string _CHOLDDEMATFLAG; public string CHOLDDEMATFLAG { get { return _CHOLDDEMATFLAG; } set { SetValue(ref _CHOLDDEMATFLAG, value, nameof(CHOLDDEMATFLAG)); } }
        private string _CHOLDREMATFLAG; public string CHOLDREMATFLAG { get { return _CHOLDREMATFLAG; } set { SetValue(ref _CHOLDREMATFLAG, value, nameof(CHOLDREMATFLAG)); } }
    }
}
