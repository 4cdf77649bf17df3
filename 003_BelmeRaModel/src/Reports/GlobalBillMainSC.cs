/*
 * One client's global bill: the bill and holding client ids and firms, the client's identity,
 * address, contact, PAN, status and category, the transaction window, the previous, paid, other and
 * bill balances (as numbers and as printed Dr/Cr text), and the lists its bill prints:
 * transactions, first-page fees, charged transactions, holdings, ledger, bill summary,
 * stamp duty and accounting information.
 */
using System.Collections.Generic;

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Carries one client's global bill: bill-level scalars plus the lists its sections print. It
    /// derives from ModelBase with its own type as the type argument. Every property is a private
    /// field whose setter calls the inherited SetValue with the field by reference, the value and
    /// the nameof name, with no checks or derived values. Balances are stored twice, as doubles and
    /// as strings, and the setters never sync the two forms. The list properties have no
    /// initialiser, so each is null until a caller assigns it.
    /// </summary>
    public class GlobalBillMainSC : ModelBase<GlobalBillMainSC>
    {
        /// <summary>
        /// INDEX is a plain int, so it reads 0 until set. Nothing in this class assigns it from the
        /// bill's position in any collection.
        /// </summary>
        private int _INDEX; public int INDEX { get { return _INDEX; } set { SetValue(ref _INDEX, value, nameof(INDEX)); } }
        /// <summary>
        /// NFIRMNUMBER, NBILLFIRMNUMBER and NHOLDFIRMNUMBER are independent ints. Setting one
        /// leaves the other two at whatever they held, which is 0 if never set.
        /// </summary>
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private int _NBILLFIRMNUMBER; public int NBILLFIRMNUMBER { get { return _NBILLFIRMNUMBER; } set { SetValue(ref _NBILLFIRMNUMBER, value, nameof(NBILLFIRMNUMBER)); } }
        private int _NHOLDFIRMNUMBER; public int NHOLDFIRMNUMBER { get { return _NHOLDFIRMNUMBER; } set { SetValue(ref _NHOLDFIRMNUMBER, value, nameof(NHOLDFIRMNUMBER)); } }
        /// <summary>
        /// The financial year is free text, and no format is checked here.
        /// </summary>
        private string _CFINANCIALYEAR; public string CFINANCIALYEAR { get { return _CFINANCIALYEAR; } set { SetValue(ref _CFINANCIALYEAR, value, nameof(CFINANCIALYEAR)); } }
        /// <summary>
        /// CCLIENTBOID, CBILLCLBOID and CHOLDCLBOID are separate strings. Nothing copies one into
        /// another, so the bill and holding ids stay null unless set explicitly.
        /// </summary>
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CBILLCLBOID; public string CBILLCLBOID { get { return _CBILLCLBOID; } set { SetValue(ref _CBILLCLBOID, value, nameof(CBILLCLBOID)); } }
        private string _CHOLDCLBOID; public string CHOLDCLBOID { get { return _CHOLDCLBOID; } set { SetValue(ref _CHOLDCLBOID, value, nameof(CHOLDCLBOID)); } }
        private string _CLDCLIENTCODE; public string CLDCLIENTCODE { get { return _CLDCLIENTCODE; } set { SetValue(ref _CLDCLIENTCODE, value, nameof(CLDCLIENTCODE)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CCLIENTSHNAME; public string CCLIENTSHNAME { get { return _CCLIENTSHNAME; } set { SetValue(ref _CCLIENTSHNAME, value, nameof(CCLIENTSHNAME)); } }
        private string _CCLIENTTHNAME; public string CCLIENTTHNAME { get { return _CCLIENTTHNAME; } set { SetValue(ref _CCLIENTTHNAME, value, nameof(CCLIENTTHNAME)); } }
        private string _CGUARDIANNAME; public string CGUARDIANNAME { get { return _CGUARDIANNAME; } set { SetValue(ref _CGUARDIANNAME, value, nameof(CGUARDIANNAME)); } }
        /// <summary>
        /// The address lines, city/pin, city/state/pin and state/country parts are separate
        /// strings. None is built from another here, so a caller wanting a combined address must
        /// join them itself.
        /// </summary>
        private string _CCLIENTADDRESS1; public string CCLIENTADDRESS1 { get { return _CCLIENTADDRESS1; } set { SetValue(ref _CCLIENTADDRESS1, value, nameof(CCLIENTADDRESS1)); } }
        private string _CCLIENTADDRESS2; public string CCLIENTADDRESS2 { get { return _CCLIENTADDRESS2; } set { SetValue(ref _CCLIENTADDRESS2, value, nameof(CCLIENTADDRESS2)); } }
        private string _CCLIENTADDRESS3; public string CCLIENTADDRESS3 { get { return _CCLIENTADDRESS3; } set { SetValue(ref _CCLIENTADDRESS3, value, nameof(CCLIENTADDRESS3)); } }
        private string _CCLIENTCITYPIN; public string CCLIENTCITYPIN { get { return _CCLIENTCITYPIN; } set { SetValue(ref _CCLIENTCITYPIN, value, nameof(CCLIENTCITYPIN)); } }
        private string _CCLIENTCITYSTATPIN; public string CCLIENTCITYSTATPIN { get { return _CCLIENTCITYSTATPIN; } set { SetValue(ref _CCLIENTCITYSTATPIN, value, nameof(CCLIENTCITYSTATPIN)); } }
        private string _CCLIENTSTATECOUNTRY; public string CCLIENTSTATECOUNTRY { get { return _CCLIENTSTATECOUNTRY; } set { SetValue(ref _CCLIENTSTATECOUNTRY, value, nameof(CCLIENTSTATECOUNTRY)); } }
        /// <summary>
        /// Phone/fax, email and PAN each come as a pair: this property and a matching ORIGINAL
        /// property. Each setter writes only its own field, so the two values can differ and both
        /// stay null until set.
        /// </summary>
        private string _CCLIENTPHONEFAXNO; public string CCLIENTPHONEFAXNO { get { return _CCLIENTPHONEFAXNO; } set { SetValue(ref _CCLIENTPHONEFAXNO, value, nameof(CCLIENTPHONEFAXNO)); } }
        private string _CCLIENTPHONEFAXNOORIGINAL; public string CCLIENTPHONEFAXNOORIGINAL { get { return _CCLIENTPHONEFAXNOORIGINAL; } set { SetValue(ref _CCLIENTPHONEFAXNOORIGINAL, value, nameof(CCLIENTPHONEFAXNOORIGINAL)); } }
        private string _CEMAILADDRESS; public string CEMAILADDRESS { get { return _CEMAILADDRESS; } set { SetValue(ref _CEMAILADDRESS, value, nameof(CEMAILADDRESS)); } }
        private string _CEMAILADDRESSORIGINAL; public string CEMAILADDRESSORIGINAL { get { return _CEMAILADDRESSORIGINAL; } set { SetValue(ref _CEMAILADDRESSORIGINAL, value, nameof(CEMAILADDRESSORIGINAL)); } }
        /// <summary>
        /// The CC and BCC addresses are plain strings, with no splitting or format check here.
        /// </summary>
        private string _CEMAILADDRESSCC; public string CEMAILADDRESSCC { get { return _CEMAILADDRESSCC; } set { SetValue(ref _CEMAILADDRESSCC, value, nameof(CEMAILADDRESSCC)); } }
        private string _CEMAILADDRESSBCC; public string CEMAILADDRESSBCC { get { return _CEMAILADDRESSBCC; } set { SetValue(ref _CEMAILADDRESSBCC, value, nameof(CEMAILADDRESSBCC)); } }
        private string _CITPANNUMBER; public string CITPANNUMBER { get { return _CITPANNUMBER; } set { SetValue(ref _CITPANNUMBER, value, nameof(CITPANNUMBER)); } }
        private string _CITPANNUMBERORIGINAL; public string CITPANNUMBERORIGINAL { get { return _CITPANNUMBERORIGINAL; } set { SetValue(ref _CITPANNUMBERORIGINAL, value, nameof(CITPANNUMBERORIGINAL)); } }
        /// <summary>
        /// CCLIENTPOA is a string, not a bool, so a reader has to interpret its text.
        /// </summary>
        private string _CCLIENTPOA; public string CCLIENTPOA { get { return _CCLIENTPOA; } set { SetValue(ref _CCLIENTPOA, value, nameof(CCLIENTPOA)); } }
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        private string _CBRANCHNAME; public string CBRANCHNAME { get { return _CBRANCHNAME; } set { SetValue(ref _CBRANCHNAME, value, nameof(CBRANCHNAME)); } }
        private string _CFAMILYCODE; public string CFAMILYCODE { get { return _CFAMILYCODE; } set { SetValue(ref _CFAMILYCODE, value, nameof(CFAMILYCODE)); } }
        private string _CFAMILYNAME; public string CFAMILYNAME { get { return _CFAMILYNAME; } set { SetValue(ref _CFAMILYNAME, value, nameof(CFAMILYNAME)); } }
        private string _CCUSTOMERCATEGORY; public string CCUSTOMERCATEGORY { get { return _CCUSTOMERCATEGORY; } set { SetValue(ref _CCUSTOMERCATEGORY, value, nameof(CCUSTOMERCATEGORY)); } }
        private string _CCUSTOMERSTATUS; public string CCUSTOMERSTATUS { get { return _CCUSTOMERSTATUS; } set { SetValue(ref _CCUSTOMERSTATUS, value, nameof(CCUSTOMERSTATUS)); } }
        private string _CCUSTOMERSUBSTATUS; public string CCUSTOMERSUBSTATUS { get { return _CCUSTOMERSUBSTATUS; } set { SetValue(ref _CCUSTOMERSUBSTATUS, value, nameof(CCUSTOMERSUBSTATUS)); } }
        /// <summary>
        /// CDPSTATUSDESCRIPTION and CDPSTATUSDESCRIPTION1 are separate fields. Setting one does not
        /// fill the other.
        /// </summary>
        private string _CDPSTATUSDESCRIPTION; public string CDPSTATUSDESCRIPTION { get { return _CDPSTATUSDESCRIPTION; } set { SetValue(ref _CDPSTATUSDESCRIPTION, value, nameof(CDPSTATUSDESCRIPTION)); } }
        private string _CDPSTATUSDESCRIPTION1; public string CDPSTATUSDESCRIPTION1 { get { return _CDPSTATUSDESCRIPTION1; } set { SetValue(ref _CDPSTATUSDESCRIPTION1, value, nameof(CDPSTATUSDESCRIPTION1)); } }
        /// <summary>
        /// The transaction window's start and end are held as strings, not DateTime. Nothing parses
        /// them or checks that the start comes before the end, and a reader gets back exactly the
        /// text that was set.
        /// </summary>
        private string _CDSTARTTRANSACTIONDATE; public string CDSTARTTRANSACTIONDATE { get { return _CDSTARTTRANSACTIONDATE; } set { SetValue(ref _CDSTARTTRANSACTIONDATE, value, nameof(CDSTARTTRANSACTIONDATE)); } }
        private string _CDENDTRANSACTIONDATE; public string CDENDTRANSACTIONDATE { get { return _CDENDTRANSACTIONDATE; } set { SetValue(ref _CDENDTRANSACTIONDATE, value, nameof(CDENDTRANSACTIONDATE)); } }
        /// <summary>
        /// COMITBILL is text rather than a bool, so any yes/no meaning comes from whoever sets and
        /// reads it.
        /// </summary>
        private string _COMITBILL; public string COMITBILL { get { return _COMITBILL; } set { SetValue(ref _COMITBILL, value, nameof(COMITBILL)); } }
        private string _CSACDESC; public string CSACDESC { get { return _CSACDESC; } set { SetValue(ref _CSACDESC, value, nameof(CSACDESC)); } }
        /// <summary>
        /// nserviceaccode is a long, so it can hold codes beyond the int range. It reads 0 until
        /// set.
        /// </summary>
        private long _nserviceaccode; public long nserviceaccode { get { return _nserviceaccode; } set { SetValue(ref _nserviceaccode, value, nameof(nserviceaccode)); } }
        /// <summary>
        /// The balances are doubles, so binary rounding applies: 0.1 + 0.2 does not equal 0.3
        /// exactly.
        /// </summary>
        private double _NPREVBAL; public double NPREVBAL { get { return _NPREVBAL; } set { SetValue(ref _NPREVBAL, value, nameof(NPREVBAL)); } }
        private double _NPAYBAL; public double NPAYBAL { get { return _NPAYBAL; } set { SetValue(ref _NPAYBAL, value, nameof(NPAYBAL)); } }
        private double _NOTHERBAL; public double NOTHERBAL { get { return _NOTHERBAL; } set { SetValue(ref _NOTHERBAL, value, nameof(NOTHERBAL)); } }
        private double _NBILLTOTAMT; public double NBILLTOTAMT { get { return _NBILLTOTAMT; } set { SetValue(ref _NBILLTOTAMT, value, nameof(NBILLTOTAMT)); } }
        /// <summary>
        /// TOTAL is stored, not computed. With NPREVBAL 100 and NPAYBAL 40 it still holds whatever
        /// was assigned, because nothing here adds or subtracts the balances.
        /// </summary>
        private double _TOTAL; public double TOTAL { get { return _TOTAL; } set { SetValue(ref _TOTAL, value, nameof(TOTAL)); } }
        /// <summary>
        /// The string balances are independent of their numeric twins. Setting NPREVBAL to 250
        /// leaves CPREVBAL at its earlier text, or null.
        /// </summary>
        private string _CPREVBAL; public string CPREVBAL { get { return _CPREVBAL; } set { SetValue(ref _CPREVBAL, value, nameof(CPREVBAL)); } }
        private string _CPAYBAL; public string CPAYBAL { get { return _CPAYBAL; } set { SetValue(ref _CPAYBAL, value, nameof(CPAYBAL)); } }
        private string _COTHERBAL; public string COTHERBAL { get { return _COTHERBAL; } set { SetValue(ref _COTHERBAL, value, nameof(COTHERBAL)); } }
        private string _CBILLTOTAMT; public string CBILLTOTAMT { get { return _CBILLTOTAMT; } set { SetValue(ref _CBILLTOTAMT, value, nameof(CBILLTOTAMT)); } }
        private string _CTOTAL; public string CTOTAL { get { return _CTOTAL; } set { SetValue(ref _CTOTAL, value, nameof(CTOTAL)); } }
        /// <summary>
        /// Each list is null until assigned, so a reader must check for null before iterating. The
        /// setter only runs when the whole list reference is replaced. Calling Add on the list
        /// returned by the getter changes its contents without going through SetValue.
        /// </summary>
        private List<ReportALLTranscationSC> _ReportALLTranscationSC; public List<ReportALLTranscationSC> ReportALLTranscationSC { get { return _ReportALLTranscationSC; } set { SetValue(ref _ReportALLTranscationSC, value, nameof(ReportALLTranscationSC)); } }
        private List<ReportGlobalBillFirstPageSC> _ReportGlobalBillFirstPageSC; public List<ReportGlobalBillFirstPageSC> ReportGlobalBillFirstPageSC { get { return _ReportGlobalBillFirstPageSC; } set { SetValue(ref _ReportGlobalBillFirstPageSC, value, nameof(ReportGlobalBillFirstPageSC)); } }
        private List<ReportTranscationOnlySC> _ReportTranscationOnlySC; public List<ReportTranscationOnlySC> ReportTranscationOnlySC { get { return _ReportTranscationOnlySC; } set { SetValue(ref _ReportTranscationOnlySC, value, nameof(ReportTranscationOnlySC)); } }
        private List<ReportGlobalHoldingSC> _ReportGlobalHoldingSC; public List<ReportGlobalHoldingSC> ReportGlobalHoldingSC { get { return _ReportGlobalHoldingSC; } set { SetValue(ref _ReportGlobalHoldingSC, value, nameof(ReportGlobalHoldingSC)); } }
        private List<ReportGlobalLedgerSC> _ReportGlobalLedgerSC; public List<ReportGlobalLedgerSC> ReportGlobalLedgerSC { get { return _ReportGlobalLedgerSC; } set { SetValue(ref _ReportGlobalLedgerSC, value, nameof(ReportGlobalLedgerSC)); } }
        private List<ReportGlobalSummarySC> _ReportGlobalSummarySC; public List<ReportGlobalSummarySC> ReportGlobalSummarySC { get { return _ReportGlobalSummarySC; } set { SetValue(ref _ReportGlobalSummarySC, value, nameof(ReportGlobalSummarySC)); } }
        /// <summary>
        /// Unlike its neighbours, this list's element type has no SC suffix. It follows the same
        /// pattern: null until set, and the setter fires only on reassignment.
        /// </summary>
        private List<ReportGlobalAccountingInfo> _ReportGlobalAccountingInfo; public List<ReportGlobalAccountingInfo> ReportGlobalAccountingInfo { get { return _ReportGlobalAccountingInfo; } set { SetValue(ref _ReportGlobalAccountingInfo, value, nameof(ReportGlobalAccountingInfo)); } }
        private List<ReportGlobalStampDutySC> _ReportGlobalStampDutySC; public List<ReportGlobalStampDutySC> ReportGlobalStampDutySC { get { return _ReportGlobalStampDutySC; } set { SetValue(ref _ReportGlobalStampDutySC, value, nameof(ReportGlobalStampDutySC)); } }
    }
}
