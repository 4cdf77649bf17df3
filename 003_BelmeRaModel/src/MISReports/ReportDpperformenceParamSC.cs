/*
 * The Dpperformence report filter: its own options on top of the common report filter.
 */
using BelmeRa.Model.Reports;

namespace BelmeRa.Model.MISReports
{
    public class ReportDpperformenceParamSC : ReportBaseSC
    {
        private string _coption; public string coption { get { return _coption; } set { SetValue(ref _coption, value, nameof(coption)); } }
    }
}
