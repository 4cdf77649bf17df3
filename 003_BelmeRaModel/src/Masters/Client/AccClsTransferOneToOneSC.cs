/*
 * One account closure or transfer request: the closing account with its addresses and
 * status, the closure type, reason and balance, the dates of notice, receipt and approval,
 * and the ledger balances and last bill and transaction dates shown with it.
 */
using System;

namespace BelmeRa.Model.Masters.Client
{
    /// <summary>
    /// Every property follows one pattern: a private backing field, a getter that returns it, and a
    /// setter that passes the field by reference, the new value and nameof(the property) to
    /// SetValue inherited from ModelBase. Because nameof is used, renaming a property also changes
    /// the name passed to SetValue. Unset strings, DateTime? and double? members read as null, and
    /// the int and long members read as 0.
    /// </summary>
    public class AccClsTransferOneToOneSC : ModelBase<AccClsTransferOneToOneSC>
    {
        /// <summary>
        /// Branch code and branch name are two separate strings, and setting one does not change
        /// the other.
        /// </summary>
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        private string _CBRANCHNAME; public string CBRANCHNAME { get { return _CBRANCHNAME; } set { SetValue(ref _CBRANCHNAME, value, nameof(CBRANCHNAME)); } }
        /// <summary>
        /// These three address lines, with city, country, pin code and state below, form one
        /// address set. The CPCLIENT-prefixed block from CPCLIENTADDRESS1 onward is a second set
        /// with the same seven string fields.
        /// </summary>
        private string _CCLIENTADDRESS1; public string CCLIENTADDRESS1 { get { return _CCLIENTADDRESS1; } set { SetValue(ref _CCLIENTADDRESS1, value, nameof(CCLIENTADDRESS1)); } }
        private string _CCLIENTADDRESS2; public string CCLIENTADDRESS2 { get { return _CCLIENTADDRESS2; } set { SetValue(ref _CCLIENTADDRESS2, value, nameof(CCLIENTADDRESS2)); } }
        private string _CCLIENTADDRESS3; public string CCLIENTADDRESS3 { get { return _CCLIENTADDRESS3; } set { SetValue(ref _CCLIENTADDRESS3, value, nameof(CCLIENTADDRESS3)); } }
        /// <summary>
        /// The account id is text, the same type as CCLIENTBOID in AcClsTranfOnetoOneParam, so it
        /// can be assigned between the two without conversion.
        /// </summary>
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTCITY; public string CCLIENTCITY { get { return _CCLIENTCITY; } set { SetValue(ref _CCLIENTCITY, value, nameof(CCLIENTCITY)); } }
        private string _CCLIENTCOUNTRY; public string CCLIENTCOUNTRY { get { return _CCLIENTCOUNTRY; } set { SetValue(ref _CCLIENTCOUNTRY, value, nameof(CCLIENTCOUNTRY)); } }
        /// <summary>
        /// CCLIENTNAME and CCLIENTSTATUS match the two string properties of AcTranferToBOName in
        /// name and type.
        /// </summary>
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CCLIENTPINCODE; public string CCLIENTPINCODE { get { return _CCLIENTPINCODE; } set { SetValue(ref _CCLIENTPINCODE, value, nameof(CCLIENTPINCODE)); } }
        private string _CCLIENTSTATE; public string CCLIENTSTATE { get { return _CCLIENTSTATE; } set { SetValue(ref _CCLIENTSTATE, value, nameof(CCLIENTSTATE)); } }
        private string _CCLIENTSTATUS; public string CCLIENTSTATUS { get { return _CCLIENTSTATUS; } set { SetValue(ref _CCLIENTSTATUS, value, nameof(CCLIENTSTATUS)); } }
        /// <summary>
        /// Despite the C prefix, this is a nullable DateTime, so a request without an approval date
        /// holds null rather than DateTime.MinValue.
        /// </summary>
        private DateTime? _CCLOSUREAPPROVALDATE; public DateTime? CCLOSUREAPPROVALDATE { get { return _CCLOSUREAPPROVALDATE; } set { SetValue(ref _CCLOSUREAPPROVALDATE, value, nameof(CCLOSUREAPPROVALDATE)); } }
        /// <summary>
        /// The closure balance is a string, unlike the double? ledger balances further down, so any
        /// arithmetic on it needs parsing first.
        /// </summary>
        private string _CCLOSUREBALANCE; public string CCLOSUREBALANCE { get { return _CCLOSUREBALANCE; } set { SetValue(ref _CCLOSUREBALANCE, value, nameof(CCLOSUREBALANCE)); } }
        /// <summary>
        /// This description and the reason code below are separate strings. AcTransferReasonSC
        /// holds a code and description pair as CCLOSURECODE and CCLOSUREDESC, so copying from it
        /// means mapping CCLOSURECODE onto CCLOSUREREASONCODE by hand.
        /// </summary>
        private string _CCLOSUREDESC; public string CCLOSUREDESC { get { return _CCLOSUREDESC; } set { SetValue(ref _CCLOSUREDESC, value, nameof(CCLOSUREDESC)); } }
        private string _CCLOSUREREASONCODE; public string CCLOSUREREASONCODE { get { return _CCLOSUREREASONCODE; } set { SetValue(ref _CCLOSUREREASONCODE, value, nameof(CCLOSUREREASONCODE)); } }
        /// <summary>
        /// Closure type here and CTRANSFERTYPE further down are independent strings. Neither is
        /// derived from the other.
        /// </summary>
        private string _CCLOSURETYPE; public string CCLOSURETYPE { get { return _CCLOSURETYPE; } set { SetValue(ref _CCLOSURETYPE, value, nameof(CCLOSURETYPE)); } }
        private string _CFAMILYCODE; public string CFAMILYCODE { get { return _CFAMILYCODE; } set { SetValue(ref _CFAMILYCODE, value, nameof(CFAMILYCODE)); } }
        private string _CFAMILYNAME; public string CFAMILYNAME { get { return _CFAMILYNAME; } set { SetValue(ref _CFAMILYNAME, value, nameof(CFAMILYNAME)); } }
        private string _CFILENAME; public string CFILENAME { get { return _CFILENAME; } set { SetValue(ref _CFILENAME, value, nameof(CFILENAME)); } }
        /// <summary>
        /// The freeze marker is held as a string, not a bool, so its values are whatever text
        /// callers store.
        /// </summary>
        private string _CFREEZACCOUNT; public string CFREEZACCOUNT { get { return _CFREEZACCOUNT; } set { SetValue(ref _CFREEZACCOUNT, value, nameof(CFREEZACCOUNT)); } }
        private string _CLDCLIENTCODE; public string CLDCLIENTCODE { get { return _CLDCLIENTCODE; } set { SetValue(ref _CLDCLIENTCODE, value, nameof(CLDCLIENTCODE)); } }
        private string _CLOOSESLIP; public string CLOOSESLIP { get { return _CLOOSESLIP; } set { SetValue(ref _CLOOSESLIP, value, nameof(CLOOSESLIP)); } }
        private string _CMACHINEIP; public string CMACHINEIP { get { return _CMACHINEIP; } set { SetValue(ref _CMACHINEIP, value, nameof(CMACHINEIP)); } }
        /// <summary>
        /// CMAKER and CMACHINEIP are plain strings. The type imposes no format on either.
        /// </summary>
        private string _CMAKER; public string CMAKER { get { return _CMAKER; } set { SetValue(ref _CMAKER, value, nameof(CMAKER)); } }
        private string _CMARKETTYPE; public string CMARKETTYPE { get { return _CMARKETTYPE; } set { SetValue(ref _CMARKETTYPE, value, nameof(CMARKETTYPE)); } }
        /// <summary>
        /// The second address set, field for field parallel to CCLIENTADDRESS1 through CCLIENTSTATE
        /// above.
        /// </summary>
        private string _CPCLIENTADDRESS1; public string CPCLIENTADDRESS1 { get { return _CPCLIENTADDRESS1; } set { SetValue(ref _CPCLIENTADDRESS1, value, nameof(CPCLIENTADDRESS1)); } }
        private string _CPCLIENTADDRESS2; public string CPCLIENTADDRESS2 { get { return _CPCLIENTADDRESS2; } set { SetValue(ref _CPCLIENTADDRESS2, value, nameof(CPCLIENTADDRESS2)); } }
        private string _CPCLIENTADDRESS3; public string CPCLIENTADDRESS3 { get { return _CPCLIENTADDRESS3; } set { SetValue(ref _CPCLIENTADDRESS3, value, nameof(CPCLIENTADDRESS3)); } }
        private string _CPCLIENTCITY; public string CPCLIENTCITY { get { return _CPCLIENTCITY; } set { SetValue(ref _CPCLIENTCITY, value, nameof(CPCLIENTCITY)); } }
        private string _CPCLIENTCOUNTRY; public string CPCLIENTCOUNTRY { get { return _CPCLIENTCOUNTRY; } set { SetValue(ref _CPCLIENTCOUNTRY, value, nameof(CPCLIENTCOUNTRY)); } }
        private string _CPCLIENTPINCODE; public string CPCLIENTPINCODE { get { return _CPCLIENTPINCODE; } set { SetValue(ref _CPCLIENTPINCODE, value, nameof(CPCLIENTPINCODE)); } }
        private string _CPCLIENTSTATE; public string CPCLIENTSTATE { get { return _CPCLIENTSTATE; } set { SetValue(ref _CPCLIENTSTATE, value, nameof(CPCLIENTSTATE)); } }
        private string _CREFNO; public string CREFNO { get { return _CREFNO; } set { SetValue(ref _CREFNO, value, nameof(CREFNO)); } }
        private string _CREMARKS; public string CREMARKS { get { return _CREMARKS; } set { SetValue(ref _CREMARKS, value, nameof(CREMARKS)); } }
        /// <summary>
        /// This is another nullable DateTime behind a C prefix, so an unrequested date is null.
        /// </summary>
        private DateTime? _CREQUESTEDCLOSUREDATE; public DateTime? CREQUESTEDCLOSUREDATE { get { return _CREQUESTEDCLOSUREDATE; } set { SetValue(ref _CREQUESTEDCLOSUREDATE, value, nameof(CREQUESTEDCLOSUREDATE)); } }
        /// <summary>
        /// Status description and status flag are two strings set separately, and neither is
        /// computed from the other.
        /// </summary>
        private string _CSTATUSDESCRIPTION; public string CSTATUSDESCRIPTION { get { return _CSTATUSDESCRIPTION; } set { SetValue(ref _CSTATUSDESCRIPTION, value, nameof(CSTATUSDESCRIPTION)); } }
        private string _CSTATUSFLAG; public string CSTATUSFLAG { get { return _CSTATUSFLAG; } set { SetValue(ref _CSTATUSFLAG, value, nameof(CSTATUSFLAG)); } }
        private string _CTRANSFERTYPE; public string CTRANSFERTYPE { get { return _CTRANSFERTYPE; } set { SetValue(ref _CTRANSFERTYPE, value, nameof(CTRANSFERTYPE)); } }
        private string _CTRFFROMPOOL; public string CTRFFROMPOOL { get { return _CTRFFROMPOOL; } set { SetValue(ref _CTRFFROMPOOL, value, nameof(CTRFFROMPOOL)); } }
        /// <summary>
        /// Notice and receipt dates are both nullable, so either can be absent on its own.
        /// </summary>
        private DateTime? _DDATEOFNOTICE; public DateTime? DDATEOFNOTICE { get { return _DDATEOFNOTICE; } set { SetValue(ref _DDATEOFNOTICE, value, nameof(DDATEOFNOTICE)); } }
        private DateTime? _DDATEOFRECEIPT; public DateTime? DDATEOFRECEIPT { get { return _DDATEOFRECEIPT; } set { SetValue(ref _DDATEOFRECEIPT, value, nameof(DDATEOFRECEIPT)); } }
        /// <summary>
        /// Last bill date and last transaction date are nullable and are null when the account has
        /// neither.
        /// </summary>
        private DateTime? _DLASTBILLDATE; public DateTime? DLASTBILLDATE { get { return _DLASTBILLDATE; } set { SetValue(ref _DLASTBILLDATE, value, nameof(DLASTBILLDATE)); } }
        private DateTime? _DLASTTRANDATE; public DateTime? DLASTTRANDATE { get { return _DLASTTRANDATE; } set { SetValue(ref _DLASTTRANDATE, value, nameof(DLASTTRANDATE)); } }
        /// <summary>
        /// Both ledger balances are double?, so a missing balance is null rather than 0. For
        /// example, a caller can tell an absent CDSL ledger from one that holds exactly 0.0.
        /// </summary>
        private double? _NCDSLLEDGERBAL; public double? NCDSLLEDGERBAL { get { return _NCDSLLEDGERBAL; } set { SetValue(ref _NCDSLLEDGERBAL, value, nameof(NCDSLLEDGERBAL)); } }
        /// <summary>
        /// The firm number is int, matching NFIRMNUMBER in AcClsTranfOnetoOneParam, so it copies
        /// across directly.
        /// </summary>
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private int _NINITIATEDBYDP; public int NINITIATEDBYDP { get { return _NINITIATEDBYDP; } set { SetValue(ref _NINITIATEDBYDP, value, nameof(NINITIATEDBYDP)); } }
        private double? _NLEDGERBALANCE; public double? NLEDGERBALANCE { get { return _NLEDGERBALANCE; } set { SetValue(ref _NLEDGERBALANCE, value, nameof(NLEDGERBALANCE)); } }
        /// <summary>
        /// The serial number is long, wider than the int fields around it. An unset serial reads 0.
        /// </summary>
        private long _NSERIALNO; public long NSERIALNO { get { return _NSERIALNO; } set { SetValue(ref _NSERIALNO, value, nameof(NSERIALNO)); } }
        /// <summary>
        /// NTRANNO is int here but short in AcClsTranfOnetoOneParam. Copying it there needs an
        /// explicit cast, and short holds only -32768 to 32767. For example, an unchecked cast of
        /// 40000 gives -25536 (40000 − 65536).
        /// </summary>
        private int _NTRANNO; public int NTRANNO { get { return _NTRANNO; } set { SetValue(ref _NTRANNO, value, nameof(NTRANNO)); } }
        /// <summary>
        /// CCLOSUREDESC1 and CCLOSUREDESC2 are two more independent description strings alongside
        /// CCLOSUREDESC. Setting one does not affect the others.
        /// </summary>
        private string _CCLOSUREDESC1; public string CCLOSUREDESC1 { get { return _CCLOSUREDESC1; } set { SetValue(ref _CCLOSUREDESC1, value, nameof(CCLOSUREDESC1)); } }
        private string _CCLOSUREDESC2; public string CCLOSUREDESC2 { get { return _CCLOSUREDESC2; } set { SetValue(ref _CCLOSUREDESC2, value, nameof(CCLOSUREDESC2)); } }
    }
}
