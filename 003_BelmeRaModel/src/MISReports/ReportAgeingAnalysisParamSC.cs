/*
 * The Ageing Analysis report filter: its own options on top of the common report filter.
 */
using BelmeRa.Model.Reports;

namespace BelmeRa.Model.MISReports
{
    public class ReportAgeingAnalysisParamSC : ReportBaseSC
    {
        private string _cStatus; public string cStatus { get { return _cStatus; } set { SetValue(ref _cStatus, value, nameof(cStatus)); } }
        private int _nPendingdays; public int nPendingdays { get { return _nPendingdays; } set { SetValue(ref _nPendingdays, value, nameof(nPendingdays)); } }
        private string _cExcel; public string cExcel { get { return _cExcel; } set { SetValue(ref _cExcel, value, nameof(cExcel)); } }
    }
}
