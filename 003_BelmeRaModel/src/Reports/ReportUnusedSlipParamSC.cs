/*
 * Filters of the unused slip report; the report base filters are all it needs.
 */
namespace BelmeRa.Model.Reports
{
    public class ReportUnusedSlipParamSC : ReportBaseSC
    {
    }
}
