/*
 * Filters of the RTA remat setup and rejection letters: RRN range and whether an RTA list is given.
 */
namespace BelmeRa.Model.Reports
{
    public class RptRTARematSetupAndRejectionLetterParamSC : ReportBaseSC
    {
        private string _CRRNFROM; public string CRRNFROM { get { return _CRRNFROM; } set { SetValue(ref _CRRNFROM, value, nameof(CRRNFROM)); } }
        private string _CRRNTO; public string CRRNTO { get { return _CRRNTO; } set { SetValue(ref _CRRNTO, value, nameof(CRRNTO)); } }
        private bool _IsRTAtList; public bool IsRTAtList { get { return _IsRTAtList; } set { SetValue(ref _IsRTAtList, value, nameof(IsRTAtList)); } }
    }
}
