/*
 * Filters of the courier master report; the report base filters are all it needs.
 */
namespace BelmeRa.Model.Reports
{
    public class ReportCourierMasterParamSC : ReportBaseSC
    {
    }
}
