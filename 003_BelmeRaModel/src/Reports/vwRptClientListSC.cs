/*
 * One client printed in a holding statement run.
 */

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Carries one client listed in a holding statement run. Each of its properties has the same
    /// name and type as one in vwRptClientAddrSC, so the values a caller reads can be copied across
    /// field by field. Like that class, it combines city with pin, state with country, and phone
    /// with fax. Each setter goes through SetValue of ModelBase&lt;vwRptClientListSC&gt; with a
    /// nameof name.
    /// </summary>
    public class vwRptClientListSC : ModelBase<vwRptClientListSC>
    {
        /// <summary>
        /// Branch code and name come as given, and neither is looked up from the other.
        /// </summary>
        private string _cBranchCode; public string cBranchCode { get { return _cBranchCode; } set { SetValue(ref _cBranchCode, value, nameof(cBranchCode)); } }
        private string _cBranchName; public string cBranchName { get { return _cBranchName; } set { SetValue(ref _cBranchName, value, nameof(cBranchName)); } }
        private string _cClientAddress1; public string cClientAddress1 { get { return _cClientAddress1; } set { SetValue(ref _cClientAddress1, value, nameof(cClientAddress1)); } }
        private string _cClientAddress2; public string cClientAddress2 { get { return _cClientAddress2; } set { SetValue(ref _cClientAddress2, value, nameof(cClientAddress2)); } }
        private string _cClientAddress3; public string cClientAddress3 { get { return _cClientAddress3; } set { SetValue(ref _cClientAddress3, value, nameof(cClientAddress3)); } }
        /// <summary>
        /// The client id is text and defaults to null until set.
        /// </summary>
        private string _cClientBoId; public string cClientBoId { get { return _cClientBoId; } set { SetValue(ref _cClientBoId, value, nameof(cClientBoId)); } }
        /// <summary>
        /// One combined city-and-pin string, in contrast to the split fields of
        /// vwRptGlobBillClientListSC.
        /// </summary>
        private string _cClientCityPin; public string cClientCityPin { get { return _cClientCityPin; } set { SetValue(ref _cClientCityPin, value, nameof(cClientCityPin)); } }
        private string _cClientName; public string cClientName { get { return _cClientName; } set { SetValue(ref _cClientName, value, nameof(cClientName)); } }
        private string _cClientPhoneFaxno; public string cClientPhoneFaxno { get { return _cClientPhoneFaxno; } set { SetValue(ref _cClientPhoneFaxno, value, nameof(cClientPhoneFaxno)); } }
        /// <summary>
        /// POA text stored as given, with no check.
        /// </summary>
        private string _cClientPOA; public string cClientPOA { get { return _cClientPOA; } set { SetValue(ref _cClientPOA, value, nameof(cClientPOA)); } }
        private string _cClientShName; public string cClientShName { get { return _cClientShName; } set { SetValue(ref _cClientShName, value, nameof(cClientShName)); } }
        private string _cClientStateCountry; public string cClientStateCountry { get { return _cClientStateCountry; } set { SetValue(ref _cClientStateCountry, value, nameof(cClientStateCountry)); } }
        private string _cClientThName; public string cClientThName { get { return _cClientThName; } set { SetValue(ref _cClientThName, value, nameof(cClientThName)); } }
        /// <summary>
        /// Status, sub-status and DP status description are independent strings.
        /// </summary>
        private string _cCustomerStatus; public string cCustomerStatus { get { return _cCustomerStatus; } set { SetValue(ref _cCustomerStatus, value, nameof(cCustomerStatus)); } }
        private string _cCustomerSubStatus; public string cCustomerSubStatus { get { return _cCustomerSubStatus; } set { SetValue(ref _cCustomerSubStatus, value, nameof(cCustomerSubStatus)); } }
        private string _cDpStatusDescription; public string cDpStatusDescription { get { return _cDpStatusDescription; } set { SetValue(ref _cDpStatusDescription, value, nameof(cDpStatusDescription)); } }
        /// <summary>
        /// Only a single email field is held here, with no CC, BCC or original copy.
        /// </summary>
        private string _cEmailAddress; public string cEmailAddress { get { return _cEmailAddress; } set { SetValue(ref _cEmailAddress, value, nameof(cEmailAddress)); } }
        private string _cFamilyCode; public string cFamilyCode { get { return _cFamilyCode; } set { SetValue(ref _cFamilyCode, value, nameof(cFamilyCode)); } }
        private string _cLDClientCode; public string cLDClientCode { get { return _cLDClientCode; } set { SetValue(ref _cLDClientCode, value, nameof(cLDClientCode)); } }
        /// <summary>
        /// An int that reads 0 when unset.
        /// </summary>
        private int _nFirmnumber; public int nFirmnumber { get { return _nFirmnumber; } set { SetValue(ref _nFirmnumber, value, nameof(nFirmnumber)); } }
    }
}
