/*
 * Filter of the holding-type-wise report: on top of the report base (firm, holding and market
 * dates, code, branch, family and group ranges, UDS clients), one client, the zero-holding choice,
 * the holding types picked and whether the new closing rates are used.
 */

namespace BelmeRa.Model.Reports.Main_Reports
{
    public class HoldingTypeWiseReportSC : ReportBaseSC
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _ZeroHolding; public string ZeroHolding { get { return _ZeroHolding; } set { SetValue(ref _ZeroHolding, value, nameof(ZeroHolding)); } }
        private string _cHOLDINGTYPE; public string cHOLDINGTYPE { get { return _cHOLDINGTYPE; } set { SetValue(ref _cHOLDINGTYPE, value, nameof(cHOLDINGTYPE)); } }
        private bool _IsNewClosingRate; public bool IsNewClosingRate { get { return _IsNewClosingRate; } set { SetValue(ref _IsNewClosingRate, value, nameof(IsNewClosingRate)); } }
    }
}
