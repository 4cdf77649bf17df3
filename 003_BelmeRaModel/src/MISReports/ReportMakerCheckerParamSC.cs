/*
 * The Maker Checker report filter: its own options on top of the common report filter.
 */
using BelmeRa.Model.Reports;

namespace BelmeRa.Model.MISReports
{
    public class ReportMakerCheckerParamSC : ReportBaseSC
    {
        private int _NFiletype; public int NFiletype { get { return _NFiletype; } set { SetValue(ref _NFiletype, value, nameof(NFiletype)); } }
        private string _CISIN; public string CISIN { get { return _CISIN; } set { SetValue(ref _CISIN, value, nameof(CISIN)); } }
        private int _NCMBEXCHANGE; public int NCMBEXCHANGE { get { return _NCMBEXCHANGE; } set { SetValue(ref _NCMBEXCHANGE, value, nameof(NCMBEXCHANGE)); } }
    }
}
