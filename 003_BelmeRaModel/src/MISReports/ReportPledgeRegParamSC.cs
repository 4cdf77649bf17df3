/*
 * The Pledge Reg report filter: its own options on top of the common report filter.
 */
using BelmeRa.Model.Reports;

namespace BelmeRa.Model.MISReports
{
    public class ReportPledgeRegParamSC : ReportBaseSC
    {
        private string _CWINTYPE; public string CWINTYPE { get { return _CWINTYPE; } set { SetValue(ref _CWINTYPE, value, nameof(CWINTYPE)); } }
    }
}
