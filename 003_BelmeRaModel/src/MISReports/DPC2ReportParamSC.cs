/*
 * The DPC2Report report filter: its own options on top of the common report filter.
 */
using BelmeRa.Model.Reports;

namespace BelmeRa.Model.MISReports
{
    public class DPC2ReportParamSC : ReportBaseSC
    {
        private string _NCUSTOMERSTATUSCODE; public string NCUSTOMERSTATUSCODE { get { return _NCUSTOMERSTATUSCODE; } set { SetValue(ref _NCUSTOMERSTATUSCODE, value, nameof(NCUSTOMERSTATUSCODE)); } }
    }
}
