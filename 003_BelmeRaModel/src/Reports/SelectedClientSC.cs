/*
 * One client picked for a report run: BO id, name, branch, family and group, status and flags,
 * correspondence and permanent addresses, account dates, and for a single-client request the report
 * type and its date range. Every value goes through SetValue.
 */
using System;

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Holds one selected client as 53 settable properties, each a backing field plus a setter that
    /// hands the field by ref, the value and its nameof string to the inherited SetValue. Most
    /// values are strings, including the yes/no style flags, so the class puts no limit on their
    /// content. The correspondence and permanent address groups are stored side by side with no
    /// copying between them. Three numbers, two nullable account dates, a ReportListType and two
    /// non-nullable range dates complete the row, and none of them is checked against another.
    /// </summary>
    public class SelectedClientSC : ModelBase<SelectedClientSC>
    {
        /// <summary>
        /// nFirmnumber is an int that reads 0 until assigned.
        /// </summary>
        private int _nFirmnumber; public int nFirmnumber { get { return _nFirmnumber; } set { SetValue(ref _nFirmnumber, value, nameof(nFirmnumber)); } }
        private string _cClientBoId; public string cClientBoId { get { return _cClientBoId; } set { SetValue(ref _cClientBoId, value, nameof(cClientBoId)); } }
        private string _cClientName; public string cClientName { get { return _cClientName; } set { SetValue(ref _cClientName, value, nameof(cClientName)); } }
        private string _cBranchCode; public string cBranchCode { get { return _cBranchCode; } set { SetValue(ref _cBranchCode, value, nameof(cBranchCode)); } }
        private string _cFamilyCode; public string cFamilyCode { get { return _cFamilyCode; } set { SetValue(ref _cFamilyCode, value, nameof(cFamilyCode)); } }
        private string _cGroupCode; public string cGroupCode { get { return _cGroupCode; } set { SetValue(ref _cGroupCode, value, nameof(cGroupCode)); } }
        /// <summary>
        /// cClientStatus is a string, while nCustomerStatuscode further down is an int. The two are
        /// set independently, and neither is derived from the other.
        /// </summary>
        private string _cClientStatus; public string cClientStatus { get { return _cClientStatus; } set { SetValue(ref _cClientStatus, value, nameof(cClientStatus)); } }
        /// <summary>
        /// CLDCLIENTCODE, cdpinternalreferenceno and cdpaccount are plain strings with no format
        /// checks here.
        /// </summary>
        private string _CLDCLIENTCODE; public string CLDCLIENTCODE { get { return _CLDCLIENTCODE; } set { SetValue(ref _CLDCLIENTCODE, value, nameof(CLDCLIENTCODE)); } }
        private string _cdpinternalreferenceno; public string cdpinternalreferenceno { get { return _cdpinternalreferenceno; } set { SetValue(ref _cdpinternalreferenceno, value, nameof(cdpinternalreferenceno)); } }
        private string _cdpaccount; public string cdpaccount { get { return _cdpaccount; } set { SetValue(ref _cdpaccount, value, nameof(cdpaccount)); } }
        /// <summary>
        /// cClientPOA through cFreezaccount are strings, not bools, so a flag can hold any text as
        /// well as null when unassigned.
        /// </summary>
        private string _cClientPOA; public string cClientPOA { get { return _cClientPOA; } set { SetValue(ref _cClientPOA, value, nameof(cClientPOA)); } }
        private string _cDigitalStatus; public string cDigitalStatus { get { return _cDigitalStatus; } set { SetValue(ref _cDigitalStatus, value, nameof(cDigitalStatus)); } }
        private string _cEasiFacility; public string cEasiFacility { get { return _cEasiFacility; } set { SetValue(ref _cEasiFacility, value, nameof(cEasiFacility)); } }
        private string _cEasiestFacility; public string cEasiestFacility { get { return _cEasiestFacility; } set { SetValue(ref _cEasiestFacility, value, nameof(cEasiestFacility)); } }
        private string _cNoHolding; public string cNoHolding { get { return _cNoHolding; } set { SetValue(ref _cNoHolding, value, nameof(cNoHolding)); } }
        private string _cOmitBill; public string cOmitBill { get { return _cOmitBill; } set { SetValue(ref _cOmitBill, value, nameof(cOmitBill)); } }
        private string _cOmitBoHoldingStatement; public string cOmitBoHoldingStatement { get { return _cOmitBoHoldingStatement; } set { SetValue(ref _cOmitBoHoldingStatement, value, nameof(cOmitBoHoldingStatement)); } }
        private string _cOmitTranstmtWhileBillPrn; public string cOmitTranstmtWhileBillPrn { get { return _cOmitTranstmtWhileBillPrn; } set { SetValue(ref _cOmitTranstmtWhileBillPrn, value, nameof(cOmitTranstmtWhileBillPrn)); } }
        private string _cOmittransactionstatement; public string cOmittransactionstatement { get { return _cOmittransactionstatement; } set { SetValue(ref _cOmittransactionstatement, value, nameof(cOmittransactionstatement)); } }
        private string _cFreezaccount; public string cFreezaccount { get { return _cFreezaccount; } set { SetValue(ref _cFreezaccount, value, nameof(cFreezaccount)); } }
        /// <summary>
        /// cITPanNumber is stored as given, with no length or format check.
        /// </summary>
        private string _cITPanNumber; public string cITPanNumber { get { return _cITPanNumber; } set { SetValue(ref _cITPanNumber, value, nameof(cITPanNumber)); } }
        /// <summary>
        /// The correspondence address runs from cClientAddress1 to cEmailAddress, and its fields
        /// are independent of the cP-prefixed permanent set below.
        /// </summary>
        private string _cClientAddress1; public string cClientAddress1 { get { return _cClientAddress1; } set { SetValue(ref _cClientAddress1, value, nameof(cClientAddress1)); } }
        private string _cClientAddress2; public string cClientAddress2 { get { return _cClientAddress2; } set { SetValue(ref _cClientAddress2, value, nameof(cClientAddress2)); } }
        private string _cClientAddress3; public string cClientAddress3 { get { return _cClientAddress3; } set { SetValue(ref _cClientAddress3, value, nameof(cClientAddress3)); } }
        private string _cClientCity; public string cClientCity { get { return _cClientCity; } set { SetValue(ref _cClientCity, value, nameof(cClientCity)); } }
        private string _cClientState; public string cClientState { get { return _cClientState; } set { SetValue(ref _cClientState, value, nameof(cClientState)); } }
        private string _cClientCountry; public string cClientCountry { get { return _cClientCountry; } set { SetValue(ref _cClientCountry, value, nameof(cClientCountry)); } }
        private string _cClientPincode; public string cClientPincode { get { return _cClientPincode; } set { SetValue(ref _cClientPincode, value, nameof(cClientPincode)); } }
        private string _cClientTelephoneno; public string cClientTelephoneno { get { return _cClientTelephoneno; } set { SetValue(ref _cClientTelephoneno, value, nameof(cClientTelephoneno)); } }
        private string _cClientFaxno; public string cClientFaxno { get { return _cClientFaxno; } set { SetValue(ref _cClientFaxno, value, nameof(cClientFaxno)); } }
        private string _cEmailAddress; public string cEmailAddress { get { return _cEmailAddress; } set { SetValue(ref _cEmailAddress, value, nameof(cEmailAddress)); } }
        /// <summary>
        /// Assigning the cP permanent fields does not fill the correspondence fields, so a client
        /// with one shared address needs both groups set.
        /// </summary>
        private string _cPClientAddress1; public string cPClientAddress1 { get { return _cPClientAddress1; } set { SetValue(ref _cPClientAddress1, value, nameof(cPClientAddress1)); } }
        private string _cPClientAddress2; public string cPClientAddress2 { get { return _cPClientAddress2; } set { SetValue(ref _cPClientAddress2, value, nameof(cPClientAddress2)); } }
        private string _cPClientAddress3; public string cPClientAddress3 { get { return _cPClientAddress3; } set { SetValue(ref _cPClientAddress3, value, nameof(cPClientAddress3)); } }
        private string _cPClientcity; public string cPClientcity { get { return _cPClientcity; } set { SetValue(ref _cPClientcity, value, nameof(cPClientcity)); } }
        private string _cPClientstate; public string cPClientstate { get { return _cPClientstate; } set { SetValue(ref _cPClientstate, value, nameof(cPClientstate)); } }
        private string _cPClientCountry; public string cPClientCountry { get { return _cPClientCountry; } set { SetValue(ref _cPClientCountry, value, nameof(cPClientCountry)); } }
        private string _cPClientPincode; public string cPClientPincode { get { return _cPClientPincode; } set { SetValue(ref _cPClientPincode, value, nameof(cPClientPincode)); } }
        private string _cPClientTelephoneno; public string cPClientTelephoneno { get { return _cPClientTelephoneno; } set { SetValue(ref _cPClientTelephoneno, value, nameof(cPClientTelephoneno)); } }
        private string _cPClientFaxno; public string cPClientFaxno { get { return _cPClientFaxno; } set { SetValue(ref _cPClientFaxno, value, nameof(cPClientFaxno)); } }
        private string _cPEmailAddress; public string cPEmailAddress { get { return _cPEmailAddress; } set { SetValue(ref _cPEmailAddress, value, nameof(cPEmailAddress)); } }
        /// <summary>
        /// cPTelindicator is a string that stands alone in the permanent group, with no matching
        /// field in the correspondence group.
        /// </summary>
        private string _cPTelindicator; public string cPTelindicator { get { return _cPTelindicator; } set { SetValue(ref _cPTelindicator, value, nameof(cPTelindicator)); } }
        /// <summary>
        /// cCustomerCategorycode is a string, while nCustomerCategorycode below is an int. Both
        /// exist separately, so setting one leaves the other at null or 0.
        /// </summary>
        private string _cCustomerCategorycode; public string cCustomerCategorycode { get { return _cCustomerCategorycode; } set { SetValue(ref _cCustomerCategorycode, value, nameof(cCustomerCategorycode)); } }
        private string _cCustomereducationcode; public string cCustomereducationcode { get { return _cCustomereducationcode; } set { SetValue(ref _cCustomereducationcode, value, nameof(cCustomereducationcode)); } }
        /// <summary>
        /// CCUSTOMERSUBSTATUSCODE is text, while nBoSubStatus below is an int, and they are not
        /// kept in step.
        /// </summary>
        private string _CCUSTOMERSUBSTATUSCODE; public string CCUSTOMERSUBSTATUSCODE { get { return _CCUSTOMERSUBSTATUSCODE; } set { SetValue(ref _CCUSTOMERSUBSTATUSCODE, value, nameof(CCUSTOMERSUBSTATUSCODE)); } }
        private int _nCustomerCategorycode; public int nCustomerCategorycode { get { return _nCustomerCategorycode; } set { SetValue(ref _nCustomerCategorycode, value, nameof(nCustomerCategorycode)); } }
        private int _nCustomerStatuscode; public int nCustomerStatuscode { get { return _nCustomerStatuscode; } set { SetValue(ref _nCustomerStatuscode, value, nameof(nCustomerStatuscode)); } }
        private int _nBoSubStatus; public int nBoSubStatus { get { return _nBoSubStatus; } set { SetValue(ref _nBoSubStatus, value, nameof(nBoSubStatus)); } }
        /// <summary>
        /// dAcOpen and dAcClose are nullable, so an open account can leave dAcClose null. Nothing
        /// checks that dAcClose falls after dAcOpen.
        /// </summary>
        private DateTime? _dAcOpen; public DateTime? dAcOpen { get { return _dAcOpen; } set { SetValue(ref _dAcOpen, value, nameof(dAcOpen)); } }
        private DateTime? _dAcClose; public DateTime? dAcClose { get { return _dAcClose; } set { SetValue(ref _dAcClose, value, nameof(dAcClose)); } }
        /// <summary>
        /// ReportType reads as the zero value of ReportListType until assigned.
        /// </summary>
        private ReportListType _ReportType; public ReportListType ReportType { get { return _ReportType; } set { SetValue(ref _ReportType, value, nameof(ReportType)); } }
        /// <summary>
        /// DFROMDATE and DTODATE are non-nullable and default to DateTime.MinValue. They are stored
        /// as given, so a range from the 10th to the 5th is kept without complaint.
        /// </summary>
        private DateTime _DFROMDATE; public DateTime DFROMDATE { get { return _DFROMDATE; } set { SetValue(ref _DFROMDATE, value, nameof(DFROMDATE)); } }
        private DateTime _DTODATE; public DateTime DTODATE { get { return _DTODATE; } set { SetValue(ref _DTODATE, value, nameof(DTODATE)); } }
    }
}
