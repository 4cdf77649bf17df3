/*
 * One clearing member of the CM information view: ids, accounts, settlement-pocket option and address.
 */
namespace BelmeRa.Model.Masters.View
{
    /// <summary>
    /// Holds one clearing member of the CM information view: two numeric ids, its CM id, name and
    /// trade id, several account strings, the settlement-pocket option and a postal address. Each
    /// property stores through ModelBase's SetValue with its name from nameof, and the class adds
    /// no checks or derived values. Every account is a string, so the values keep any leading zeros
    /// or letters exactly as loaded.
    /// </summary>
    public class CMMasterSC : ModelBase<CMMasterSC>
    {
        /// <summary>
        /// NCLHSID and NEXID are ints that read as 0 until set, so an unset id cannot be told apart
        /// from a real id of 0.
        /// </summary>
        private int _NCLHSID; public int NCLHSID { get { return _NCLHSID; } set { SetValue(ref _NCLHSID, value, nameof(NCLHSID)); } }
        private int _NEXID; public int NEXID { get { return _NEXID; } set { SetValue(ref _NEXID, value, nameof(NEXID)); } }
        private string _CCMID; public string CCMID { get { return _CCMID; } set { SetValue(ref _CCMID, value, nameof(CCMID)); } }
        private string _CCMNAME; public string CCMNAME { get { return _CCMNAME; } set { SetValue(ref _CCMNAME, value, nameof(CCMNAME)); } }
        private string _CTRADEID; public string CTRADEID { get { return _CTRADEID; } set { SetValue(ref _CTRADEID, value, nameof(CTRADEID)); } }
        /// <summary>
        /// CCISAAC, CEARLYPAYINAC, CPRINCIPLEAC and CUNIFIEDAC are independent strings, and nothing
        /// here requires any of them to be present.
        /// </summary>
        private string _CCISAAC; public string CCISAAC { get { return _CCISAAC; } set { SetValue(ref _CCISAAC, value, nameof(CCISAAC)); } }
        private string _CEARLYPAYINAC; public string CEARLYPAYINAC { get { return _CEARLYPAYINAC; } set { SetValue(ref _CEARLYPAYINAC, value, nameof(CEARLYPAYINAC)); } }
        /// <summary>
        /// COPTSETTLEMENTPOCKET is a string, not a bool, so any text stored is kept as is.
        /// </summary>
        private string _COPTSETTLEMENTPOCKET; public string COPTSETTLEMENTPOCKET { get { return _COPTSETTLEMENTPOCKET; } set { SetValue(ref _COPTSETTLEMENTPOCKET, value, nameof(COPTSETTLEMENTPOCKET)); } }
        private string _CPRINCIPLEAC; public string CPRINCIPLEAC { get { return _CPRINCIPLEAC; } set { SetValue(ref _CPRINCIPLEAC, value, nameof(CPRINCIPLEAC)); } }
        private string _CUNIFIEDAC; public string CUNIFIEDAC { get { return _CUNIFIEDAC; } set { SetValue(ref _CUNIFIEDAC, value, nameof(CUNIFIEDAC)); } }
        private string _CLINE1; public string CLINE1 { get { return _CLINE1; } set { SetValue(ref _CLINE1, value, nameof(CLINE1)); } }
        private string _CLINE2; public string CLINE2 { get { return _CLINE2; } set { SetValue(ref _CLINE2, value, nameof(CLINE2)); } }
        private string _CLINE3; public string CLINE3 { get { return _CLINE3; } set { SetValue(ref _CLINE3, value, nameof(CLINE3)); } }
        private string _CCITY; public string CCITY { get { return _CCITY; } set { SetValue(ref _CCITY, value, nameof(CCITY)); } }
        private string _CSTATE; public string CSTATE { get { return _CSTATE; } set { SetValue(ref _CSTATE, value, nameof(CSTATE)); } }
        private string _CCOUNTRY; public string CCOUNTRY { get { return _CCOUNTRY; } set { SetValue(ref _CCOUNTRY, value, nameof(CCOUNTRY)); } }
        private string _CPIN; public string CPIN { get { return _CPIN; } set { SetValue(ref _CPIN, value, nameof(CPIN)); } }
    }
}
