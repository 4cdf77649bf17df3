/*
 * One client of a printed bill, holding or transaction statement run, with the mail address it goes to.
 */

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Carries one client in a bill, holding or transaction statement run. Unlike vwRptClientListSC
    /// and vwRptClientAddrSC, it keeps city, pin code, state, country, telephone and fax in
    /// separate fields. Each setter passes its backing field, value and nameof name to SetValue of
    /// ModelBase&lt;vwRptGlobBillClientListSC&gt;.
    /// </summary>
    public class vwRptGlobBillClientListSC : ModelBase<vwRptGlobBillClientListSC>
    {
        private string _cBranchCode; public string cBranchCode { get { return _cBranchCode; } set { SetValue(ref _cBranchCode, value, nameof(cBranchCode)); } }
        private string _cBranchName; public string cBranchName { get { return _cBranchName; } set { SetValue(ref _cBranchName, value, nameof(cBranchName)); } }
        /// <summary>
        /// The three address lines are separate strings that default to null, and nothing here
        /// joins them.
        /// </summary>
        private string _cClientAddress1; public string cClientAddress1 { get { return _cClientAddress1; } set { SetValue(ref _cClientAddress1, value, nameof(cClientAddress1)); } }
        private string _cClientAddress2; public string cClientAddress2 { get { return _cClientAddress2; } set { SetValue(ref _cClientAddress2, value, nameof(cClientAddress2)); } }
        private string _cClientAddress3; public string cClientAddress3 { get { return _cClientAddress3; } set { SetValue(ref _cClientAddress3, value, nameof(cClientAddress3)); } }
        private string _cClientBoId; public string cClientBoId { get { return _cClientBoId; } set { SetValue(ref _cClientBoId, value, nameof(cClientBoId)); } }
        /// <summary>
        /// City, country, pin code and state are separate here. Copying from a class that combines
        /// them means splitting cClientCityPin or cClientStateCountry.
        /// </summary>
        private string _cClientCity; public string cClientCity { get { return _cClientCity; } set { SetValue(ref _cClientCity, value, nameof(cClientCity)); } }
        private string _cClientCountry; public string cClientCountry { get { return _cClientCountry; } set { SetValue(ref _cClientCountry, value, nameof(cClientCountry)); } }
        /// <summary>
        /// Fax and telephone are separate strings, unlike cClientPhoneFaxno in the other client
        /// classes.
        /// </summary>
        private string _cClientFaxno; public string cClientFaxno { get { return _cClientFaxno; } set { SetValue(ref _cClientFaxno, value, nameof(cClientFaxno)); } }
        private string _cClientName; public string cClientName { get { return _cClientName; } set { SetValue(ref _cClientName, value, nameof(cClientName)); } }
        /// <summary>
        /// Text, so leading characters are kept exactly as given.
        /// </summary>
        private string _cClientPinCode; public string cClientPinCode { get { return _cClientPinCode; } set { SetValue(ref _cClientPinCode, value, nameof(cClientPinCode)); } }
        private string _cClientState; public string cClientState { get { return _cClientState; } set { SetValue(ref _cClientState, value, nameof(cClientState)); } }
        private string _cClientTelePhoneno; public string cClientTelePhoneno { get { return _cClientTelePhoneno; } set { SetValue(ref _cClientTelePhoneno, value, nameof(cClientTelePhoneno)); } }
        /// <summary>
        /// The family code and family name are not kept in step here.
        /// </summary>
        private string _cFamilyCode; public string cFamilyCode { get { return _cFamilyCode; } set { SetValue(ref _cFamilyCode, value, nameof(cFamilyCode)); } }
        private string _cFamilyName; public string cFamilyName { get { return _cFamilyName; } set { SetValue(ref _cFamilyName, value, nameof(cFamilyName)); } }
        /// <summary>
        /// An int firm key that reads 0 when unset.
        /// </summary>
        private int _nFirmnumber; public int nFirmnumber { get { return _nFirmnumber; } set { SetValue(ref _nFirmnumber, value, nameof(nFirmnumber)); } }
    }
}
