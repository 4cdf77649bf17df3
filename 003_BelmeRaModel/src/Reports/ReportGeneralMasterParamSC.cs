/*
 * Filters of the general master report; the report base filters are all it needs.
 */
namespace BelmeRa.Model.Reports
{
    public class ReportGeneralMasterParamSC : ReportBaseSC
    {
    }
}
