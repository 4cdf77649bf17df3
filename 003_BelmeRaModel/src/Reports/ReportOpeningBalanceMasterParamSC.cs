/*
 * Filters of the opening balance master report; the report base filters are all it needs.
 */
namespace BelmeRa.Model.Reports
{
    public class ReportOpeningBalanceMasterParamSC : ReportBaseSC
    {
    }
}
