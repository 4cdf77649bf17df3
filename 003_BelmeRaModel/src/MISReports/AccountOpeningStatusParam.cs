/*
 * The filter of a report that AccountOpeningStatusBLL reads, on top of the common report filter.
 */

namespace BelmeRa.Model.MISReports
{
    public class AccountOpeningStatusParam : BelmeRa.Model.Reports.ReportBaseSC
    {
        private string _Holder; public string Holder { get { return _Holder; } set { SetValue(ref _Holder, value, nameof(Holder)); } }
    }
}
