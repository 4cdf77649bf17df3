/*
 * The client risk category summary: the firm asked for and, per row, the customer occupation type,
 * the number of clients and the low, medium, high and special category counts.
 */

namespace BelmeRa.Model.Reports
{
    public class RiskCategorywiseSummarySC : ModelBase<RiskCategorywiseSummarySC>
    {
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private string _CCUSTOMEROCCUPATIONTYPE; public string CCUSTOMEROCCUPATIONTYPE { get { return _CCUSTOMEROCCUPATIONTYPE; } set { SetValue(ref _CCUSTOMEROCCUPATIONTYPE, value, nameof(CCUSTOMEROCCUPATIONTYPE)); } }
        private int _NRECS; public int NRECS { get { return _NRECS; } set { SetValue(ref _NRECS, value, nameof(NRECS)); } }
        private string _CLOWRISK; public string CLOWRISK { get { return _CLOWRISK; } set { SetValue(ref _CLOWRISK, value, nameof(CLOWRISK)); } }
        private string _CMEDIUMRISK; public string CMEDIUMRISK { get { return _CMEDIUMRISK; } set { SetValue(ref _CMEDIUMRISK, value, nameof(CMEDIUMRISK)); } }
        private string _CHIGHRISK; public string CHIGHRISK { get { return _CHIGHRISK; } set { SetValue(ref _CHIGHRISK, value, nameof(CHIGHRISK)); } }
        private string _CSPCATEGORY; public string CSPCATEGORY { get { return _CSPCATEGORY; } set { SetValue(ref _CSPCATEGORY, value, nameof(CSPCATEGORY)); } }
    }
}
