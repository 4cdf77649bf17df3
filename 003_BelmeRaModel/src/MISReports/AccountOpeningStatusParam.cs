/*
 * The filter of a report that AccountOpeningStatusBLL reads, on top of the common report filter.
 */

namespace BelmeRa.Model.MISReports
{
    public class AccountOpeningStatusParam : BelmeRa.Model.Reports.ReportBaseSC
    {
    }
}
