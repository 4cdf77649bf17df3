/*
 * The Digital Status report filter: its own options on top of the common report filter.
 */
using BelmeRa.Model.Reports;

namespace BelmeRa.Model.MISReports
{
    public class ReportDigitalStatusParamSC : ReportBaseSC
    {
        private int _nFiletype; public int nFiletype { get { return _nFiletype; } set { SetValue(ref _nFiletype, value, nameof(nFiletype)); } }
    }
}
