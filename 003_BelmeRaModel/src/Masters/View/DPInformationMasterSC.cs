/*
 * One depository participant of the DP information view: type, name, SEBI registration, status, bank
 * account and address.
 */
namespace BelmeRa.Model.Masters.View
{
    /// <summary>
    /// Holds one depository participant of the DP information view: ids, type, name, SEBI
    /// registration, status and suspension date, bank id and account with its currency, and a full
    /// postal and contact block. Each property stores its value through ModelBase's SetValue with
    /// the property name from nameof. The class validates and derives nothing, so status and
    /// suspension date are not checked against each other. Apart from the ids and the currency, all
    /// values are strings and are kept exactly as loaded.
    /// </summary>
    public class DPInformationMasterSC : ModelBase<DPInformationMasterSC>
    {
        /// <summary>
        /// NDPID is a long, the same type SubFamilyMasterSC uses for its NDPID, so the two can be
        /// compared without conversion. NCHID is an int.
        /// </summary>
        private long _NDPID; public long NDPID { get { return _NDPID; } set { SetValue(ref _NDPID, value, nameof(NDPID)); } }
        private int _NCHID; public int NCHID { get { return _NCHID; } set { SetValue(ref _NCHID, value, nameof(NCHID)); } }
        private string _CDPTYPE; public string CDPTYPE { get { return _CDPTYPE; } set { SetValue(ref _CDPTYPE, value, nameof(CDPTYPE)); } }
        private string _CDPNAME; public string CDPNAME { get { return _CDPNAME; } set { SetValue(ref _CDPNAME, value, nameof(CDPNAME)); } }
        /// <summary>
        /// The property name CDPSEBIREGISTRATIONNIMBER is spelled this way, and nameof passes that
        /// exact spelling to SetValue. Any binding or mapping must use it.
        /// </summary>
        private string _CDPSEBIREGISTRATIONNIMBER; public string CDPSEBIREGISTRATIONNIMBER { get { return _CDPSEBIREGISTRATIONNIMBER; } set { SetValue(ref _CDPSEBIREGISTRATIONNIMBER, value, nameof(CDPSEBIREGISTRATIONNIMBER)); } }
        private string _CDPSTATUS; public string CDPSTATUS { get { return _CDPSTATUS; } set { SetValue(ref _CDPSTATUS, value, nameof(CDPSTATUS)); } }
        /// <summary>
        /// CDPSUSPENSIONDATE is a string, not a DateTime, so no date parsing or ordering happens
        /// here.
        /// </summary>
        private string _CDPSUSPENSIONDATE; public string CDPSUSPENSIONDATE { get { return _CDPSUSPENSIONDATE; } set { SetValue(ref _CDPSUSPENSIONDATE, value, nameof(CDPSUSPENSIONDATE)); } }
        /// <summary>
        /// CBANKID is a string, while BankViewMasterSC keys banks by the int NBANKID. A lookup
        /// between them has to convert one side.
        /// </summary>
        private string _CBANKID; public string CBANKID { get { return _CBANKID; } set { SetValue(ref _CBANKID, value, nameof(CBANKID)); } }
        private string _CDPACCOUNT; public string CDPACCOUNT { get { return _CDPACCOUNT; } set { SetValue(ref _CDPACCOUNT, value, nameof(CDPACCOUNT)); } }
        /// <summary>
        /// NDPACCOUNTCURRENCY is an int code that reads as 0 until set. Its values are not defined
        /// in this class.
        /// </summary>
        private int _NDPACCOUNTCURRENCY; public int NDPACCOUNTCURRENCY { get { return _NDPACCOUNTCURRENCY; } set { SetValue(ref _NDPACCOUNTCURRENCY, value, nameof(NDPACCOUNTCURRENCY)); } }
        private string _CLINE1; public string CLINE1 { get { return _CLINE1; } set { SetValue(ref _CLINE1, value, nameof(CLINE1)); } }
        private string _CLINE2; public string CLINE2 { get { return _CLINE2; } set { SetValue(ref _CLINE2, value, nameof(CLINE2)); } }
        private string _CLINE3; public string CLINE3 { get { return _CLINE3; } set { SetValue(ref _CLINE3, value, nameof(CLINE3)); } }
        private string _CCITY; public string CCITY { get { return _CCITY; } set { SetValue(ref _CCITY, value, nameof(CCITY)); } }
        private string _CSTATE; public string CSTATE { get { return _CSTATE; } set { SetValue(ref _CSTATE, value, nameof(CSTATE)); } }
        private string _CCOUNTRY; public string CCOUNTRY { get { return _CCOUNTRY; } set { SetValue(ref _CCOUNTRY, value, nameof(CCOUNTRY)); } }
        private string _CPIN; public string CPIN { get { return _CPIN; } set { SetValue(ref _CPIN, value, nameof(CPIN)); } }
        private string _CTEL1; public string CTEL1 { get { return _CTEL1; } set { SetValue(ref _CTEL1, value, nameof(CTEL1)); } }
        private string _CTEL2; public string CTEL2 { get { return _CTEL2; } set { SetValue(ref _CTEL2, value, nameof(CTEL2)); } }
        private string _CFAX; public string CFAX { get { return _CFAX; } set { SetValue(ref _CFAX, value, nameof(CFAX)); } }
        private string _CEMAIL; public string CEMAIL { get { return _CEMAIL; } set { SetValue(ref _CEMAIL, value, nameof(CEMAIL)); } }
    }
}
