/*
 * The Bill Analysis Report report filter: its own options on top of the common report filter.
 */
using BelmeRa.Model.Reports;

namespace BelmeRa.Model.MISReports
{
    public class ReportBillAnalysisReportParamSC : ReportBaseSC
    {
        private string _cminlimit; public string cminlimit { get { return _cminlimit; } set { SetValue(ref _cminlimit, value, nameof(cminlimit)); } }
        private string _cmaxlimit; public string cmaxlimit { get { return _cmaxlimit; } set { SetValue(ref _cmaxlimit, value, nameof(cmaxlimit)); } }
    }
}
