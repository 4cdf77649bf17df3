/*
 * The Client Billing Frq report filter: its own options on top of the common report filter.
 */
using BelmeRa.Model.Reports;

namespace BelmeRa.Model.MISReports
{
    public class ClientBillingFrqParam : ReportBaseSC
    {
        private int _NBILLINGFREQUENCY; public int NBILLINGFREQUENCY { get { return _NBILLINGFREQUENCY; } set { SetValue(ref _NBILLINGFREQUENCY, value, nameof(NBILLINGFREQUENCY)); } }
        private int _CCLIENTBOID; public int CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
    }
}
