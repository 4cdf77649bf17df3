/*
 * The filter of a report that ClientOpenCloseBLL reads, on top of the common report filter.
 */

namespace BelmeRa.Model.MISReports
{
    public class ClientStatusOpenCloseParam : BelmeRa.Model.Reports.ReportBaseSC
    {
    }
}
