/*
 * Filters of the remissier report: the report base filters and the window that picks the break-up or the refund report.
 */
namespace BelmeRa.Model.Reports
{
    public class ReportRemissierParamSC : ReportBaseSC
    {
        private WindowType __WindowType; public WindowType _WindowType { get { return __WindowType; } set { SetValue(ref __WindowType, value, nameof(_WindowType)); } }
    }
}
