/*
 * The daily hit report filter: menu, operator and software selection and other details, on top
 * of the common report filter.
 */
using BelmeRa.Model.Reports;

namespace BelmeRa.Model.Utilities
{
    public class DailyHitReportParamSC : ReportBaseSC
    {
        private string _COTHERDETAILS; public string COTHERDETAILS { get { return _COTHERDETAILS; } set { SetValue(ref _COTHERDETAILS, value, nameof(COTHERDETAILS)); } }
        private string _CMENUSELECTION; public string CMENUSELECTION { get { return _CMENUSELECTION; } set { SetValue(ref _CMENUSELECTION, value, nameof(CMENUSELECTION)); } }
        private string _COPERATORSELECTION; public string COPERATORSELECTION { get { return _COPERATORSELECTION; } set { SetValue(ref _COPERATORSELECTION, value, nameof(COPERATORSELECTION)); } }
        private string _AllSOFTWARE; public string AllSOFTWARE { get { return _AllSOFTWARE; } set { SetValue(ref _AllSOFTWARE, value, nameof(AllSOFTWARE)); } }
    }
}
