/*
 * The Extra Charges Bifurcation Report report filter: its own options on top of the common report filter.
 */
using BelmeRa.Model.Reports;

namespace BelmeRa.Model.MISReports
{
    public class ExtraChargesBifurcationReportParamSC : ReportBaseSC
    {
        private bool _CHKBLLNUMBER; public bool CHKBLLNUMBER { get { return _CHKBLLNUMBER; } set { SetValue(ref _CHKBLLNUMBER, value, nameof(CHKBLLNUMBER)); } }
        private bool _CHKHOLDVALUE; public bool CHKHOLDVALUE { get { return _CHKHOLDVALUE; } set { SetValue(ref _CHKHOLDVALUE, value, nameof(CHKHOLDVALUE)); } }
    }
}
