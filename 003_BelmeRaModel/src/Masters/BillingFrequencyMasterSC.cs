/*
 * One entry of the billing frequency list kept in the category master: its code and
 * description, as listed and saved by CategoryMasterDAL.
 */

namespace BelmeRa.Model.Masters
{
    public class BillingFrequencyMasterSC : ModelBase<BillingFrequencyMasterSC>
    {
        private string _CBILLINGDESCRIPTION; public string CBILLINGDESCRIPTION { get { return _CBILLINGDESCRIPTION; } set { SetValue(ref _CBILLINGDESCRIPTION, value, nameof(CBILLINGDESCRIPTION)); } }
        private int _NBILLINGFREQUENCY; public int NBILLINGFREQUENCY { get { return _NBILLINGFREQUENCY; } set { SetValue(ref _NBILLINGFREQUENCY, value, nameof(NBILLINGFREQUENCY)); } }
    }
}
