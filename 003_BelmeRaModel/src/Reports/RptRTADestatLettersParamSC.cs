/*
 * Filters of the RTA destat letters: DRN range and whether an RTA list is given.
 */
namespace BelmeRa.Model.Reports
{
    public class RptRTADestatLettersParamSC : ReportBaseSC
    {
        private string _cDrnNoFrom; public string cDrnNoFrom { get { return _cDrnNoFrom; } set { SetValue(ref _cDrnNoFrom, value, nameof(cDrnNoFrom)); } }
        private string _cDrnNoTo; public string cDrnNoTo { get { return _cDrnNoTo; } set { SetValue(ref _cDrnNoTo, value, nameof(cDrnNoTo)); } }
        private bool _IsRTALIST; public bool IsRTALIST { get { return _IsRTALIST; } set { SetValue(ref _IsRTALIST, value, nameof(IsRTALIST)); } }
    }
}
