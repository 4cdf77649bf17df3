/*
 * Filters of the remissier report; the report base filters are all it needs.
 */
namespace BelmeRa.Model.Reports
{
    public class ReportRemissierParamSC : ReportBaseSC
    {
    }
}
