/*
 * Filters of the auto batch report; the report base filters are all it needs.
 */
namespace BelmeRa.Model.Reports.Main_Reports
{
    public class ReportAutoBatchSc : ReportBaseSC
    {
    }
}
