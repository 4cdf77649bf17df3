/*
 * One exchange of the exchange information view: id, clearing house, address and contact.
 */
namespace BelmeRa.Model.Masters.View
{
    /// <summary>
    /// Holds one exchange of the exchange information view: id and name, the linked clearing
    /// house's id and name, a two-line address with city, state, country and PIN, phones, fax,
    /// email and a contact name. Each property stores through ModelBase's SetValue with its name
    /// from nameof. The class does no validation or lookup, so the clearing house name is not
    /// filled from NClearingHouseID here.
    /// </summary>
    public class ExchangeInformationMasterSC : ModelBase<ExchangeInformationMasterSC>
    {
        /// <summary>
        /// ID and NClearingHouseID are ints that read as 0 until set.
        /// </summary>
        private int _ID; public int ID { get { return _ID; } set { SetValue(ref _ID, value, nameof(ID)); } }
        private int _NClearingHouseID; public int NClearingHouseID { get { return _NClearingHouseID; } set { SetValue(ref _NClearingHouseID, value, nameof(NClearingHouseID)); } }
        /// <summary>
        /// Several names here use mixed case (ID, CName, CClearingHouseName, CContactName), unlike
        /// the all-caps names of the other view models. Code that matches fields by name must use
        /// these exact spellings.
        /// </summary>
        private string _CName; public string CName { get { return _CName; } set { SetValue(ref _CName, value, nameof(CName)); } }
        private string _CClearingHouseName; public string CClearingHouseName { get { return _CClearingHouseName; } set { SetValue(ref _CClearingHouseName, value, nameof(CClearingHouseName)); } }
        /// <summary>
        /// This view has only CLINE1 and CLINE2, while the bank, CM and DP views also carry CLINE3.
        /// </summary>
        private string _CLINE1; public string CLINE1 { get { return _CLINE1; } set { SetValue(ref _CLINE1, value, nameof(CLINE1)); } }
        private string _CLINE2; public string CLINE2 { get { return _CLINE2; } set { SetValue(ref _CLINE2, value, nameof(CLINE2)); } }
        private string _CCITY; public string CCITY { get { return _CCITY; } set { SetValue(ref _CCITY, value, nameof(CCITY)); } }
        private string _CSTATE; public string CSTATE { get { return _CSTATE; } set { SetValue(ref _CSTATE, value, nameof(CSTATE)); } }
        private string _CCOUNTRY; public string CCOUNTRY { get { return _CCOUNTRY; } set { SetValue(ref _CCOUNTRY, value, nameof(CCOUNTRY)); } }
        private string _CPIN; public string CPIN { get { return _CPIN; } set { SetValue(ref _CPIN, value, nameof(CPIN)); } }
        private string _CTEL1; public string CTEL1 { get { return _CTEL1; } set { SetValue(ref _CTEL1, value, nameof(CTEL1)); } }
        private string _CTEL2; public string CTEL2 { get { return _CTEL2; } set { SetValue(ref _CTEL2, value, nameof(CTEL2)); } }
        private string _CFAX; public string CFAX { get { return _CFAX; } set { SetValue(ref _CFAX, value, nameof(CFAX)); } }
        private string _CEMAIL; public string CEMAIL { get { return _CEMAIL; } set { SetValue(ref _CEMAIL, value, nameof(CEMAIL)); } }
        private string _CContactName; public string CContactName { get { return _CContactName; } set { SetValue(ref _CContactName, value, nameof(CContactName)); } }
    }
}
