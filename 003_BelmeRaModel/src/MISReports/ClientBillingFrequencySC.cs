/*
 * One row of a report as BillingFrequencyDetailsBLL fills it from the DAL's table.
 */

namespace BelmeRa.Model.MISReports
{
    public class ClientBillingFrequencySC : ModelBase<ClientBillingFrequencySC>
    {
        /// <summary>
        /// NBILLINGFREQUENCY is an int, the same type as on ClientBillingFrqParam, so a chosen
        /// row's value can be passed to that filter as is; NTOTAL below stays 0 until set.
        /// </summary>
        private int _NBILLINGFREQUENCY; public int NBILLINGFREQUENCY { get { return _NBILLINGFREQUENCY; } set { SetValue(ref _NBILLINGFREQUENCY, value, nameof(NBILLINGFREQUENCY)); } }
        private string _CBILLINGDESCRIPTION; public string CBILLINGDESCRIPTION { get { return _CBILLINGDESCRIPTION; } set { SetValue(ref _CBILLINGDESCRIPTION, value, nameof(CBILLINGDESCRIPTION)); } }
        private int _NTOTAL; public int NTOTAL { get { return _NTOTAL; } set { SetValue(ref _NTOTAL, value, nameof(NTOTAL)); } }
    }
}
