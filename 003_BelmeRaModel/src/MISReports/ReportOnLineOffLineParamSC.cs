/*
 * The On Line Off Line report filter: its own options on top of the common report filter.
 */
using BelmeRa.Model.Reports;

namespace BelmeRa.Model.MISReports
{
    public class ReportOnLineOffLineParamSC : ReportBaseSC
    {
        private string _cOption; public string cOption { get { return _cOption; } set { SetValue(ref _cOption, value, nameof(cOption)); } }
        private int _nFiletype; public int nFiletype { get { return _nFiletype; } set { SetValue(ref _nFiletype, value, nameof(nFiletype)); } }
    }
}
